// Stand-in for the decoder maker's client library Pes.DecoderService and for the decoder itself,
// not the real library: an in-process object that keeps a decoder's state, with no server behind it.
using System.Collections.Generic;

namespace Pes.DecoderService.Commands
{
    /// <summary>
    /// A command for cell CellIndex of output DecodreIndex.
    /// </summary>
    public class VideoCell
    {
        public enum VideoOperType
        {
            Start,
            VodFile,
            Clear,
            SetFilter,
            Play,
            Pause,
            Fast,
            Normal,
            Slow,
            FrameIn,
            SetTime,
            GetTime
        }

        public int DecodreIndex { get; set; }

        public int CellIndex { get; set; }

        public VideoOperType OperType { get; set; }

        public List<AvObject> AvObjectList { get; set; }

        public string StartTime { get; set; }

        public string EndTime { get; set; }

        /// <summary>
        /// The position to seek to, in milliseconds from StartTime.
        /// </summary>
        public int Play_SetTime { get; set; }

        public int brightness { get; set; }

        public int contrast { get; set; }

        public int saturation { get; set; }

        public int hue { get; set; }
    }
}
