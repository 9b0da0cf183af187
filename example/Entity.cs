using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDSDK.Example
{
    /// <summary>
    /// The caller's own encoder or server, as the video-management program hands it in.
    /// </summary>
    public class Entity : MIEntity
    {
        public string ObjName { get; set; }

        public string Remark { get; set; }

        public MIEntity HostServer { get; set; }

        public MLoginInfo LoginInfo { get; set; }
    }
}
