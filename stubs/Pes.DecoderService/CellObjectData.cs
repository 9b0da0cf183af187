// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
using Pes.DecoderService.Commands;

namespace Pes.DecoderService
{
    /// <summary>
    /// The state of one cell. An empty cell has no description, position "0" and picture values 127.
    /// </summary>
    public class CellObjectData
    {
        public CellObjectData(int cellIndex)
        {
            CellIndex = cellIndex;
            brightness = contrast = hue = saturation = 127;
            postime = "0";
        }

        public int CellIndex { get; set; }

        public string Description { get; set; }

        public string ChannelName { get; set; }

        public int brightness { get; set; }

        public int contrast { get; set; }

        public int hue { get; set; }

        public int saturation { get; set; }

        /// <summary>
        /// The play position in milliseconds from the start of the recording, as text.
        /// </summary>
        public string postime { get; set; }

        /// <summary>
        /// The last of Play, Pause, Fast, Normal, Slow and FrameIn that the cell got since its stream
        /// was opened, or null.
        /// </summary>
        public VideoCell.VideoOperType? PlayState { get; set; }

        internal CellObjectData Copy()
        {
            return (CellObjectData)MemberwiseClone();
        }
    }
}
