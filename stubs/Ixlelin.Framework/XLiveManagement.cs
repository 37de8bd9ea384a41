// Stand-in of the maker's sign-in service (stubs/): a signed-in block is a row of the table ZZLIVEBLOCK
// (stubs/framework.sql) giving its LOGON_ID and LOGON_LANG. An unknown block gives "" (and so no rights).
using System.Collections.Generic;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    public class XLiveManagement
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public string DbName { get; set; }

        public VContexts this[string liveBlock]
        {
            get
            {
                List<Dictionary<string, object>> rows = new StreamContext(DbName).Rows("SELECT LOGON_ID, LOGON_LANG FROM ZZLIVEBLOCK WHERE LIVE_BLOCK = @p0", liveBlock ?? "");
                return rows.Count == 0 ? new VContexts() : new VContexts(rows[0]);
            }
        }
    }
}
