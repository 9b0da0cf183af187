using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// A recording of an encoder kept on its server, and the span of it to play.
    /// </summary>
    public class MManageServerRecordInfo
    {
        public MIEntity RelationEncoder { get; set; }

        public int LevelID { get; set; }

        public DateTime BeginPlayTime { get; set; }

        public DateTime EndPlayTime { get; set; }

        public DateTime BeginDateTime { get; set; }

        public DateTime EndDateTime { get; set; }
    }
}
