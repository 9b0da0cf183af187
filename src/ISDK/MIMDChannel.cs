namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// One output channel of a multi-decoder, split into cells.
    /// </summary>
    public interface MIMDChannel
    {
        int ChannelID { get; set; }

        int ScreenCount { get; set; }

        int TotleCount { get; }

        MIVideoScreen CreateVideoScreen(int screenID);

        void GetVideoScreenInfo();

        bool CloseAllScreen();
    }
}
