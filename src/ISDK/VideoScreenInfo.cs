namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// A cell's state as last read from the decoder. Postime is the play position in milliseconds.
    /// </summary>
    public class VideoScreenInfo
    {
        public bool IsError { get; set; }

        public string ChannelName { get; set; }

        public string Title { get; set; }

        public int Brightness { get; set; }

        public int Contrast { get; set; }

        public int Hue { get; set; }

        public int Saturation { get; set; }

        public long Postime { get; set; }
    }
}
