// Dot.StreamObject: a small working replacement of the maker's data layer (stubs/), on PostgreSQL
// through Npgsql. Entities map by [AttributeMapping]; keys come from the database's catalog.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Npgsql;

namespace Dot.StreamObject
{
    [AttributeUsage(AttributeTargets.Property)]
    public class AttributeMapping : Attribute
    {
        public string Name { get; set; }
        public string TableName { get; set; }
        public string ColumnName { get; set; }
    }

    public class EntityObject
    {
        public bool Verified { get; set; }
    }

    public class LogisticException : Exception
    {
        public LogisticException(string Name, string Logistic, string Refx) : base(Name + " " + Logistic + " " + Refx)
        {
            this.Name = Name;
            this.Logistic = Logistic;
            this.Refx = Refx;
        }
        public string Name { get; private set; }
        public string Logistic { get; private set; }
        public string Refx { get; private set; }
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }
    }

    internal static class Sql
    {
        public static string Ident(string column)
        {
            if (!Regex.IsMatch(column, @"^[A-Za-z_]\w*(\.[A-Za-z_]\w*)?$"))
                throw new ArgumentException("Not a column: " + column);
            return column;
        }

        public static string Contains(string column, string text)
        {
            return "strpos(lower(CAST(" + Ident(column) + " AS text)), lower(" + text + ")) > 0";
        }

        public static string Quote(string value)
        {
            return "'" + value.Replace("'", "''") + "'";
        }
    }

    public class StreamContext
    {
        private static readonly Dictionary<string, List<string>> _Keys = new Dictionary<string, List<string>>();
        private readonly string _Connection;
        private NpgsqlConnection _Conn;
        private NpgsqlTransaction _Tx;

        public StreamContext(string DbName)
        {
            // Web.config names the connection in the program; elsewhere (the tests) IXLELIN_CONNECTION does.
            ConnectionStringSettings oSetting = System.Web.HttpRuntime.AppDomainAppId != null ? ConfigurationManager.ConnectionStrings[DbName ?? ""] : null;
            _Connection = oSetting != null ? oSetting.ConnectionString : Environment.GetEnvironmentVariable("IXLELIN_CONNECTION");
        }

        public bool Writeable { get; set; }

        public void Commit()
        {
            if (_Tx != null) _Tx.Commit();
            _Tx = null;
        }

        public void RollBack()
        {
            if (_Tx != null) _Tx.Rollback();
            _Tx = null;
        }

        public void Close()
        {
            RollBack();
            if (_Conn != null) _Conn.Dispose();
            _Conn = null;
        }

        internal List<object[]> Read(string sql, object[] values, out string[] names)
        {
            NpgsqlConnection oConn = _Conn ?? new NpgsqlConnection(_Connection);
            if (oConn.State != System.Data.ConnectionState.Open) oConn.Open();
            if (Writeable) _Conn = oConn;
            if (Writeable && _Tx == null) _Tx = oConn.BeginTransaction();
            try
            {
                using (NpgsqlCommand oCmd = new NpgsqlCommand(sql, oConn, _Tx))
                {
                    for (int i = 0; i < values.Length; i++)
                        oCmd.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
                    using (NpgsqlDataReader oReader = oCmd.ExecuteReader())
                    {
                        names = Enumerable.Range(0, oReader.FieldCount).Select(oReader.GetName).ToArray();
                        List<object[]> rows = new List<object[]>();
                        while (oReader.Read())
                        {
                            object[] row = new object[oReader.FieldCount];
                            oReader.GetValues(row);
                            rows.Add(row.Select(v => v == DBNull.Value ? null : v).ToArray());
                        }
                        return rows;
                    }
                }
            }
            finally
            {
                if (!Writeable) oConn.Dispose();
            }
        }

        internal List<Dictionary<string, object>> Rows(string sql, params object[] values)
        {
            string[] names;
            return Read(sql, values, out names).Select(row => Enumerable.Range(0, names.Length)
                .ToDictionary(i => names[i], i => row[i], StringComparer.OrdinalIgnoreCase)).ToList();
        }

        internal List<string> Keys(string table)
        {
            lock (_Keys)
            {
                List<string> keys;
                if (!_Keys.TryGetValue(table.ToUpperInvariant(), out keys))
                {
                    keys = Rows("SELECT a.attname FROM pg_index i JOIN pg_attribute a ON a.attrelid = i.indrelid AND a.attnum = ANY(i.indkey)"
                        + " WHERE i.indisprimary AND i.indrelid = to_regclass(@p0)", table)
                        .Select(r => r["attname"].ToString().ToUpperInvariant()).ToList();
                    _Keys[table.ToUpperInvariant()] = keys;
                }
                return keys;
            }
        }

        private static List<PropertyInfo> Mapped(Type type)
        {
            return type.GetProperties().Where(p => p.GetCustomAttribute<AttributeMapping>() != null).ToList();
        }

        private static string Column(PropertyInfo p)
        {
            return p.GetCustomAttribute<AttributeMapping>().ColumnName;
        }

        private static string Table(Type type)
        {
            return Mapped(type)[0].GetCustomAttribute<AttributeMapping>().TableName;
        }

        private static T Fill<T>(T oEntity, Dictionary<string, object> row) where T : EntityObject
        {
            foreach (PropertyInfo p in Mapped(oEntity.GetType()))
            {
                object v;
                row.TryGetValue(Column(p), out v);
                if (v == null)
                    v = p.PropertyType == typeof(string) ? "" : p.PropertyType == typeof(DateTime) ? (object)DateTime.MinValue : Activator.CreateInstance(p.PropertyType);
                p.SetValue(oEntity, Convert.ChangeType(v, p.PropertyType, CultureInfo.InvariantCulture));
            }
            oEntity.Verified = true;
            return oEntity;
        }

        private List<object> KeyValues(EntityObject oEntity, out string where)
        {
            List<string> keys = Keys(Table(oEntity.GetType()));
            List<PropertyInfo> props = Mapped(oEntity.GetType()).Where(p => keys.Contains(Column(p).ToUpperInvariant())).ToList();
            where = string.Join(" AND ", props.Select((p, i) => Column(p) + " = @p" + i));
            return props.Select(p => p.GetValue(oEntity)).ToList();
        }

        public void RetrieveEntity(EntityObject oEntity)
        {
            string where;
            object[] values = KeyValues(oEntity, out where).ToArray();
            List<Dictionary<string, object>> rows = Rows("SELECT * FROM " + Table(oEntity.GetType()) + " WHERE " + where, values);
            if (rows.Count > 0) Fill(oEntity, rows[0]);
            else oEntity.Verified = false;
        }

        public EntityObject RetrieveEntity(CriteriaRetrieve oCriteria)
        {
            return RetrieveEntitys(oCriteria).FirstOrDefault();
        }

        public List<EntityObject> RetrieveEntitys(CriteriaRetrieve oCriteria)
        {
            return RetrieveEntitys<EntityObject>(oCriteria);
        }

        public List<T> RetrieveEntitys<T>(CriteriaRetrieve oCriteria) where T : EntityObject
        {
            List<object> values = new List<object>();
            string where = oCriteria.Root == null ? "" : oCriteria.Root.ToSql(values);
            string sql = "SELECT * FROM " + Table(oCriteria.EntityType) + (where == "" ? "" : " WHERE " + where)
                + (oCriteria.Orders.Count == 0 ? "" : " ORDER BY " + string.Join(", ", oCriteria.Orders))
                + (oCriteria.Top > 0 ? " LIMIT " + oCriteria.Top : "");
            return Rows(sql, values.ToArray()).Select(r => (T)Fill((EntityObject)Activator.CreateInstance(oCriteria.EntityType), r)).ToList();
        }

        public void SaveChanges(EntityObject oEntity)
        {
            List<PropertyInfo> props = Mapped(oEntity.GetType());
            List<object> values = props.Select(p => p.GetValue(oEntity)).Select(v => v is DateTime && (DateTime)v == DateTime.MinValue ? null : v).ToList();
            string sql;
            if (oEntity.Verified)
            {
                string where;
                List<object> keys = KeyValues(oEntity, out where);
                sql = "UPDATE " + Table(oEntity.GetType()) + " SET " + string.Join(", ", props.Select((p, i) => Column(p) + " = @p" + (keys.Count + i)))
                    + " WHERE " + where;
                values.InsertRange(0, keys);
            }
            else
            {
                sql = "INSERT INTO " + Table(oEntity.GetType()) + " (" + string.Join(", ", props.Select(Column)) + ") VALUES ("
                    + string.Join(", ", props.Select((p, i) => "@p" + i)) + ")";
            }
            string[] names;
            Read(sql, values.ToArray(), out names);
            oEntity.Verified = true;
        }

        public void DeleteEntity(EntityObject oEntity)
        {
            string where;
            object[] values = KeyValues(oEntity, out where).ToArray();
            string[] names;
            Read("DELETE FROM " + Table(oEntity.GetType()) + " WHERE " + where, values, out names);
        }
    }

    public class CriteriaRetrieve
    {
        internal readonly Type EntityType;
        internal Condition Root;
        internal readonly List<string> Orders = new List<string>();

        public CriteriaRetrieve(Type type)
        {
            EntityType = type;
        }

        public int Top { get; set; }

        public Condition NewCondition()
        {
            return Root ?? (Root = new Condition());
        }

        public void OrderBy(string column, bool ascending)
        {
            Orders.Add(Sql.Ident(column) + (ascending ? " ASC" : " DESC"));
        }
    }

    public class Condition
    {
        private readonly List<string[]> _Terms = new List<string[]>();
        private readonly List<Condition> _Children = new List<Condition>();

        public void Equals(string column, string value)
        {
            _Terms.Add(new[] { Sql.Ident(column), "=", value });
        }

        public void GreaterThan(string column, string value)
        {
            _Terms.Add(new[] { Sql.Ident(column), ">", value });
        }

        public void LessThan(string column, string value)
        {
            _Terms.Add(new[] { Sql.Ident(column), "<", value });
        }

        public void Expression(string column, string text)
        {
            if (!Util.IsNullOrEmpty(column)) _Terms.Add(new[] { Sql.Ident(column), "~", text });
        }

        public Condition NewCondition()
        {
            Condition oCondition = new Condition();
            _Children.Add(oCondition);
            return oCondition;
        }

        internal string ToSql(List<object> values)
        {
            List<string> terms = new List<string>();
            foreach (string[] t in _Terms)
            {
                values.Add(t[2]);
                string p = "@p" + (values.Count - 1);
                terms.Add(t[1] == "~" ? Sql.Contains(t[0], p) : t[0] + " " + t[1] + " " + p);
            }
            List<string> groups = _Children.Select(c => c.ToSql(values)).Where(s => s != "").ToList();
            if (groups.Count > 0) terms.Add("((" + string.Join(") OR (", groups) + "))");
            return string.Join(" AND ", terms);
        }
    }

    public class QueryRows
    {
        private readonly StreamContext _Trans;
        private List<object[]> _Rows = new List<object[]>();
        private int _Pos;

        public QueryRows(StreamContext Trans)
        {
            _Trans = Trans;
        }

        public string CommandText { get; set; }
        public int Top { get; set; }

        public void Open()
        {
            string[] names;
            _Rows = _Trans.Read(Top > 0 ? "SELECT * FROM (" + CommandText + ") q LIMIT " + Top : CommandText, new object[0], out names);
            _Pos = 0;
        }

        public bool EOF { get { return _Pos >= _Rows.Count; } }
        public object this[int index] { get { return _Rows[_Pos][index]; } }

        public void MoveNext()
        {
            _Pos++;
        }

        public void Close()
        {
            _Rows = new List<object[]>();
        }
    }

    public class Wxf
    {
        internal readonly List<AttributeMapping> Columns = new List<AttributeMapping>();
        internal readonly List<Dictionary<string, object>> Rows = new List<Dictionary<string, object>>();
        internal readonly List<string> Keys = new List<string>();
        private Dictionary<string, object> _Row = new Dictionary<string, object>();

        public void XDeclareStart()
        {
            Columns.Clear();
            Rows.Clear();
            Keys.Clear();
        }

        public void XDeclare(AttributeMapping oColumn)
        {
            Columns.Add(oColumn);
        }

        public void XDeclareFinal()
        {
        }

        public void AddNew()
        {
            _Row = new Dictionary<string, object>();
            PK_DATA = "";
        }

        public object this[string name]
        {
            get { object v; return _Row.TryGetValue(name, out v) ? v : null; }
            set { _Row[name] = value; }
        }

        public string PK_DATA { get; set; }

        public void Update()
        {
            Rows.Add(_Row);
            Keys.Add(PK_DATA);
        }
    }
}
