// Ixlelin.Framework: a small working replacement of the maker's framework services (stubs/).
// Their settings live in the framework tables of stubs/framework.sql.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework
{
    public class VContexts
    {
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public VContexts()
        {
        }

        internal VContexts(Dictionary<string, object> row)
        {
            foreach (KeyValuePair<string, object> kv in row) _Values[kv.Key] = new XConvert().ToString(kv.Value);
        }

        public string this[string name]
        {
            get { return getValue(name); }
            set { _Values[name] = value ?? ""; }
        }

        public int Count { get { return _Values.Count; } }

        public string getValue(string name)
        {
            string v;
            return _Values.TryGetValue(name, out v) ? v : "";
        }

        public int getInteger(string name)
        {
            return (int)new XConvert().ToDecimal(getValue(name));
        }

        public bool getBoolean(string name)
        {
            return getValue(name).ToUpperInvariant() == "YES";
        }
    }

    public class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG = false;

        public static void Debug(string file, string text)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(file + ": " + text);
        }

        public static void Error(string file, object error)
        {
            Console.Error.WriteLine(file + ": " + error);
        }
    }

    public class ZZDocsPermission
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public bool AccessRight(string uid, string logonId, string right)
        {
            return Trans.Rows("SELECT 1 FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", uid, logonId ?? "", right).Count > 0;
        }
    }

    public class ZZDefault
    {
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }
        public string ZZLOGON_ID { get; set; }

        private string Find(string column)
        {
            List<Dictionary<string, object>> rows = Trans.Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, column);
            return rows.Count == 0 ? null : new XConvert().ToString(rows[0]["DEFAULT_VALUE"]);
        }

        public string getDefault(string column, string value)
        {
            return Find(column) ?? value;
        }

        public decimal getDefault(string column, decimal value)
        {
            string d = Find(column);
            return d == null ? value : new XConvert().ToDecimal(d);
        }

        public DateTime getDefault(string column, DateTime value)
        {
            string d = Find(column);
            return d == null ? value : new XConvert().ToDateTime(d);
        }
    }

    public class ZZSetting
    {
        public string ZZLOGON_ID { get; set; }
        public StreamContext Trans { get; set; }

        public bool getBoolean(string code, string defaultText)
        {
            List<Dictionary<string, object>> rows = Trans.Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0", code);
            return (rows.Count == 0 ? defaultText : rows[0]["SETTING_VALUE"].ToString()).ToUpperInvariant() == "YES";
        }
    }

    public class ZZCaptions
    {
        private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public string DbName { get; set; }

        public void LoadCaption()
        {
            foreach (Dictionary<string, object> row in new StreamContext(DbName).Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
                _Captions[row["UID_CODE"] + "/" + row["LABEL_ID"]] = row["CAPTION"].ToString();
        }

        public string Caption(string uid, string labelId)
        {
            string c;
            return _Captions.TryGetValue(uid + "/" + labelId, out c) ? c : labelId;
        }

        public string Caption(string labelId)
        {
            return Caption("", labelId);
        }
    }

    public class ZZSQLStatement
    {
        public StreamContext Trans { get; set; }
        public string UID_CODE { get; set; }
        public string ZZLiveBlock { get; set; }
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string usqlCode)
        {
            List<Dictionary<string, object>> rows = Trans.Rows("SELECT SQL_TEXT FROM ZZUSQL WHERE USQL_CODE = @p0", usqlCode);
            oZZQLite = new ZZQLite(rows[0]["SQL_TEXT"].ToString(), Restrict);
        }
    }

    public class ZZQLite
    {
        private readonly string _Select;
        private readonly string _Order;
        private readonly int _Restrict;
        private readonly List<string> _Where = new List<string>();

        internal ZZQLite(string text, int restrict)
        {
            int k = text.ToUpperInvariant().LastIndexOf(" ORDER BY ");
            _Select = k < 0 ? text : text.Substring(0, k);
            _Order = k < 0 ? "" : text.Substring(k);
            _Restrict = restrict;
            int from = _Select.ToUpperInvariant().IndexOf(" FROM ");
            AttributeMappings = _Select.Substring(6, from - 6).Split(',').Select(c =>
            {
                string[] parts = Regex.Split(c.Trim(), @"\s+AS\s+", RegexOptions.IgnoreCase);
                string[] tc = parts[0].Split('.');
                return new AttributeMapping { TableName = tc[0], ColumnName = tc[1], Name = parts.Length > 1 ? parts[1] : tc[1] };
            }).ToList();
        }

        public List<AttributeMapping> AttributeMappings { get; private set; }
        public string SQLStatement { get; private set; }

        public void AddXWhereClause(string mode, string columns, string text)
        {
            if (string.IsNullOrEmpty(columns) || string.IsNullOrEmpty(text)) return;
            string[] cols = mode == "ZZLOOKUP_ANY_COLUMN" ? columns.Split(new[] { ';' }, StringSplitOptions.RemoveEmptyEntries) : new[] { columns };
            _Where.Add("(" + string.Join(" OR ", cols.Select(c => Sql.Contains(c, Sql.Quote(text)))) + ")");
        }

        internal void AddEqual(string column, string value)
        {
            _Where.Add(Sql.Ident(column) + " = " + Sql.Quote(value));
        }

        public void Make()
        {
            SQLStatement = _Select + (_Where.Count > 0 ? " WHERE " + string.Join(" AND ", _Where) : "") + _Order
                + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }
    }

    public class ZZCOLUMN
    {
        public StreamContext Trans { get; set; }
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string table, string column)
        {
            PK_COLUMN_BIT = Trans.Keys(table).Contains(column.ToUpperInvariant());
        }
    }

    public class ZZCDF
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> ZZCDFS { get; private set; }

        public void Process()
        {
            ZZCDFS = Trans.Rows("SELECT * FROM ZZCDF WHERE UID_CODE = @p0 ORDER BY ORDINAL", UID_CODE).Select(r => new VContexts(r)).ToList();
        }
    }

    public class XDepend
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public List<VContexts> Depends { get; private set; }

        public void Process()
        {
            Depends = new List<VContexts>();
        }
    }

    public class XOption
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
    }

    public class ZZHDKeyLib
    {
        public StreamContext Trans { get; set; }
    }
}

namespace Ixlelin.Framework.Business
{
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; }
        public string ZZLOGON_ID { get; set; }
    }

    public class XEventArgs
    {
        public string UDEF_CODE { get; set; }
        public string Events { get; set; }
        public string STATUS_CODE { get; set; }
        public string Sender { get; set; }
        public int Top { get; set; }
        public VContexts Data { get; } = new VContexts();
    }
}

namespace Ixlelin.Framework.Util
{
    public class XConvert
    {
        public string ZZLiveBlock { get; set; }
        public StreamContext Trans { get; set; }

        public string ToString(object value)
        {
            if (value is DateTime) return ToDateTimeString((DateTime)value);
            if (value is decimal) return ((decimal)value).ToString("0.##########", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture) ?? "";
        }

        public decimal ToDecimal(string value)
        {
            decimal d;
            return decimal.TryParse(value, NumberStyles.Number, CultureInfo.InvariantCulture, out d) ? d : 0;
        }

        public DateTime ToDateTime(string value)
        {
            DateTime d;
            return DateTime.TryParse(value, CultureInfo.InvariantCulture, DateTimeStyles.None, out d) ? d : new DateTime();
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }

    public class ZZGeneral
    {
        public static string DbName()
        {
            return (HttpRuntime.AppDomainAppId != null ? ConfigurationManager.AppSettings["DbName"] : null) ?? "IXLELIN";
        }

        public static string XRequest(string name)
        {
            return HttpContext.Current == null ? "" : HttpContext.Current.Request[name] ?? "";
        }

        public static string Base64Encoder(string text)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(text));
        }
    }

    public class Spliter
    {
        private readonly string _Text;
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public Spliter(string text)
        {
            _Text = text ?? "";
        }

        public char Separator { get; set; }
        public char Separatorb { get; set; }
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            foreach (string part in _Text.Split(Separator))
            {
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(part)) : part;
                int k = pair.IndexOf(Separatorb);
                if (k > 0) _Values[pair.Substring(0, k)] = pair.Substring(k + 1);
            }
        }

        public string this[string name]
        {
            get { string v; return _Values.TryGetValue(name, out v) ? v : ""; }
        }
    }
}
