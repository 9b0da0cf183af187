namespace DALMELIO.Model.ISDK.Record
{
    /// <summary>
    /// A recording on the local disk, handed to MIVideoScreen.OpenLocalRecord.
    /// </summary>
    public interface ILocalRecord
    {
    }
}
