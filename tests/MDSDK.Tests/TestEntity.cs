using DALMELIO.Model.ISDK;

namespace DALMELIO.Model.MDSDK.Tests
{
    /// <summary>
    /// The caller's encoder or server.
    /// </summary>
    public class TestEntity : MIEntity
    {
        public string ObjName { get; set; }

        public string Remark { get; set; }

        public MIEntity HostServer { get; set; }

        public MLoginInfo LoginInfo { get; set; }
    }
}
