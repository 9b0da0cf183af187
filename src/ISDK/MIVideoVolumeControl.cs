namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Volume control of an open cell. The decoder library offers none.
    /// </summary>
    public interface MIVideoVolumeControl
    {
    }
}
