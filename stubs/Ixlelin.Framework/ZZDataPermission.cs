// Ixlelin.Framework.ZZDataPermission (stubs/): DataAccessRight() loads the user's security codes for a table
// from ZZDATARIGHT. Row-level data security is a plain stand-in: AccessCondition, UpdateCondition and
// DeleteCondition leave the condition as it is.
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class ZZDataPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }
        public string TABLE_NAME { get; set; }
        public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

        public void DataAccessRight()
        {
            List<Dictionary<string, object>> rows = Trans.Rows("SELECT * FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID ?? "", TABLE_NAME);
            ACCESS_AUTH = rows.Count == 0 ? new VContexts() : new VContexts(rows[0]);
        }

        public void AccessCondition(Condition oCondition)
        {
        }

        public void UpdateCondition(Condition oCondition)
        {
        }

        public void DeleteCondition(Condition oCondition)
        {
        }
    }
}
