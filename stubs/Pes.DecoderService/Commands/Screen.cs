// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
namespace Pes.DecoderService.Commands
{
    /// <summary>
    /// A command for a whole output: Init re-splits it into CellCount cells, Clear empties its cells.
    /// </summary>
    public class Screen
    {
        public enum ScreenOperType
        {
            Init,
            Clear
        }

        public int ScreenIndex { get; set; }

        public int CellCount { get; set; }

        public ScreenOperType OperType { get; set; }
    }
}
