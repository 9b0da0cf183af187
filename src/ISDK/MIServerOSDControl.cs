namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Server-side on-screen display of an open cell. The decoder library offers none.
    /// </summary>
    public interface MIServerOSDControl
    {
    }
}
