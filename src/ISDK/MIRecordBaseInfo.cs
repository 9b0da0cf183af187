using System;

namespace DALMELIO.Model.ISDK
{
    /// <summary>
    /// The span that a recording covers.
    /// </summary>
    public interface MIRecordBaseInfo
    {
        DateTime BeginDateTime { get; set; }

        DateTime EndDateTime { get; set; }
    }
}
