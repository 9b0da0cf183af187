namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// What the decoder needs to fetch a stream from the video server that hosts an encoder.
    /// </summary>
    public class MMDLoginInfo
    {
        public string PVGIPAddress { get; set; }

        public int PVGPort { get; set; }

        public string PVGUid { get; set; }

        public string PVGPassWord { get; set; }

        public string AvName { get; set; }

        public string Description { get; set; }

        public int StreamType { get; set; }

        public int VodType { get; set; }
    }
}
