/*
 * Gives each test a database rebuilt from the program's SQL scripts, plus helpers to query it
 * directly and to build the business object as the screen does. Every test rebuilds the same
 * database, so the assembly attribute turns off parallel runs. Sql opens a fresh connection for
 * each call, and tests must close the Trans of any logic object they build.
 */
using System;
using System.IO;
using Dot.StreamObject;
using Ixlelin.Framework.Util;
using Ixlelin.UserPanel;
using Npgsql;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace UID02113B.Tests
{
    // Each test starts from the program's own tables, metadata and sample data, in the database of IXLELIN_CONNECTION.
    public abstract class DbTest
    {
        protected DbTest()
        {
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(root, "run.sh"))) root = Path.GetDirectoryName(root);
            // DROP OWNED BY removes every object the connecting user owns, which also clears rows
            // left by the previous test. The framework tables are created before the screen's
            // tables and the sample rows.
            Sql("DROP OWNED BY CURRENT_USER;" + File.ReadAllText(Path.Combine(root, "stubs/framework.sql"))
                + File.ReadAllText(Path.Combine(root, "src/sql/UID02113B.sql")) + File.ReadAllText(Path.Combine(root, "src/sql/sample.sql")));
        }

        protected static object Sql(string sql)
        {
            using (NpgsqlConnection oConn = new NpgsqlConnection(Environment.GetEnvironmentVariable("IXLELIN_CONNECTION")))
            {
                oConn.Open();
                // ExecuteScalar returns the first column of the first row, or null when there is
                // none.
                using (NpgsqlCommand oCmd = new NpgsqlCommand(sql, oConn)) return oCmd.ExecuteScalar();
            }
        }

        // The business object as UID02113BUI sets it up.
        protected static UID02113BM Logic(string logonId)
        {
            UID02113BM oLogic = new UID02113BM();
            oLogic.Trans = new StreamContext(ZZGeneral.DbName());
            oLogic.Trans.Writeable = true;
            oLogic.ZZLiveBlock = "DEMO";
            oLogic.ZZLOGON_ID = logonId;
            oLogic.Initialize();
            return oLogic;
        }
    }
}
