namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// Address and account of a server.
    /// </summary>
    public class MLoginInfo
    {
        public string ServerIP { get; set; }

        public int ServerPort { get; set; }

        public string UserName { get; set; }

        public string UserPassword { get; set; }
    }
}
