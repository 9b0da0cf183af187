namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Stream information of an open cell. The decoder library offers none.
    /// </summary>
    public interface MIStreamInfoControl
    {
    }
}
