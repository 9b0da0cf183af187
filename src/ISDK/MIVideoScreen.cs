using DALMELIO.Model.ISDK.Record;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// One cell of a channel, which shows a live stream or a recording.
    /// </summary>
    public interface MIVideoScreen
    {
        int ChannelID { get; set; }

        int ScreenID { get; set; }

        VideoScreenInfo ScreenInfo { get; set; }

        string Description { get; set; }

        VideoScreenInfo LastScreenInfo { get; set; }

        bool IsOpenWin { get; set; }

        MIRealTimeControl OpenEncoder(MIEntity encoder, string param);

        MIPlaybackControl OpenServerRecord(MManageServerRecordInfo serverRecordInfo);

        MIPlaybackControl OpenLocalRecord(ILocalRecord localRecord);

        bool StopPlay();

        void SetWatermark(IWatermarkInfo watermark);
    }
}
