namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// A device or server known to the caller, such as an encoder and the server that hosts it.
    /// </summary>
    public interface MIEntity
    {
        string ObjName { get; set; }

        string Remark { get; set; }

        MIEntity HostServer { get; set; }

        MLoginInfo LoginInfo { get; set; }
    }
}
