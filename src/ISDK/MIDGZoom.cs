namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Digital zoom of an open cell. The decoder library offers none.
    /// </summary>
    public interface MIDGZoom
    {
    }
}
