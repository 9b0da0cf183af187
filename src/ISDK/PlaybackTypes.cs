namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Where a recording is played from.
    /// </summary>
    public enum PlaybackTypes
    {
        Server
    }
}
