namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// A watermark that a caller hands to MIVideoScreen.SetWatermark.
    /// </summary>
    public interface IWatermarkInfo
    {
    }
}
