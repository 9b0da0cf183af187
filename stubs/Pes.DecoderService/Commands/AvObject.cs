// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
namespace Pes.DecoderService.Commands
{
    /// <summary>
    /// A stream on a video server, for a cell to show.
    /// </summary>
    public class AvObject
    {
        public AvObject(string ip, int port, string userName, string password, string avName, int streamType,
                        string description)
        {
            this.avName = avName;
            this.description = description;
        }

        public string avName { get; private set; }

        public string description { get; private set; }

        public int vodType { get; set; }
    }
}
