namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Handle for a recording open in a cell.
    /// </summary>
    public interface MIPlaybackControl
    {
        MIEntity RelationEncoder { get; set; }

        PlaybackTypes PlaybackType { get; set; }

        MManageServerRecordInfo ServerRecordInfo { get; set; }

        MITimePlayControl TimePlayCtrl { get; set; }
    }
}
