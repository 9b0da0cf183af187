namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// On-screen display of an open cell. The decoder library offers none.
    /// </summary>
    public interface MIOSD
    {
    }
}
