// Stand-in of the maker's screen renderer (stubs/): BaseAction is the ASP.NET handler that starts a screen;
// Window writes it as one plain HTML form posting to itself. The framework's client scripts (RefreshData,
// the UGET browse pop-ups) are not rebuilt.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    public abstract class BaseAction : IHttpHandler
    {
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZEventArgs { get; set; }
        public string ZZVIEW_STATUS_CODE { get; set; }

        public bool IsReusable { get { return false; } }

        public void ProcessRequest(HttpContext objHttpContext)
        {
            if (HttpContext.Current == null) HttpContext.Current = objHttpContext;
            objHttpContext.Response.ContentType = "text/html; charset=utf-8";
            OnInit(objHttpContext);
            Process();
            HtmlTextWriter objTextWriter = new HtmlTextWriter(objHttpContext.Response.Output);
            Render(objTextWriter);
            objTextWriter.Flush();
        }

        public virtual void OnInit(HttpContext objHttpContext) { }
        public virtual void Render(HtmlTextWriter objTextWriter) { }
        public virtual void OnRetrieve(string cDefined_Code) { }
        public virtual void OnDefault() { }
        public virtual void OnAddNew() { }
        public virtual void OnUpdate() { }
        public virtual void OnDelete() { }
        public virtual void OnUserDef(string cAction_Code, string cDefined_Code) { }

        public virtual void Process()
        {
            string args = ZZEventArgs ?? "";
            int k = args.IndexOf(':');
            string action = k < 0 ? args : args.Substring(0, k);
            string code = k < 0 ? "" : args.Substring(k + 1);
            switch (action)
            {
                case "":
                case "RETRIEVE": OnRetrieve(code); break;
                case "DEFAULT": OnDefault(); break;
                case "ADDNEW": OnAddNew(); break;
                case "UPDATE": OnUpdate(); break;
                case "DELETE": OnDelete(); break;
                default: OnUserDef(action, code); break;
            }
        }
    }
}

namespace Ixlelin.Framework.UI
{
    public class XStatus
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();

        public void OnInit(HttpContext objHttpContext)
        {
            foreach (string name in new[] { "ZZEventArgs", "ZZEventStatus", "ZZEventStage", "ZZEventOpts", "ZZLiveBlock", "LOGON_LANG", "ZZVIEW_STATUS_CODE", "ZZVIEW_STAGEU_CODE", "IsPostBack" })
                Values[name] = objHttpContext.Request[name] ?? "";
        }

        public string this[string name]
        {
            get { string v; return Values.TryGetValue(name, out v) ? v : ""; }
            set { Values[name] = value ?? ""; }
        }
    }

    public class WebPanels
    {
        internal readonly Dictionary<string, string> Values = new Dictionary<string, string>();
        private readonly Dictionary<string, VContexts> _Contexts = new Dictionary<string, VContexts>();

        public string this[string uid, string key]
        {
            get { string v; return Values.TryGetValue(uid + "." + key, out v) ? v : ""; }
            set { Values[uid + "." + key] = value ?? ""; }
        }

        public void setValue(string uid, string key, VContexts value)
        {
            _Contexts[uid + "." + key] = value;
        }

        public VContexts getVContexts(string uid, string key)
        {
            VContexts v;
            return _Contexts.TryGetValue(uid + "." + key, out v) ? v : new VContexts();
        }
    }

    public class dbTab
    {
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public WebPanels Panels { get; private set; }

        public void Create()
        {
            Panels = new WebPanels();
        }
    }

    public class AComponent
    {
        public string Name { get; set; }
        public string Text { get; set; }
        public string Caption { get; set; }
        public int Length { get; set; }
        public int Height { get; set; }
        public int Decimal_Point { get; set; }
        public string STATUS_CODE { get; set; }
        public bool Compulsory { get; set; }
        public int COLSPAN { get; set; }
        public int ROWSPAN { get; set; }
        public int Index { get; set; }
        public bool NEW_LINE { get; set; }
        public bool NEW_CELL { get; set; }
        public bool LINE_REVEAL { get; set; }
        public string OnBlurEvents { get; set; }
    }

    public class WebBrowser
    {
        public string UGET_CODE { get; set; }
        public string Data_Viewer { get; set; }
        public string ACTIVE_FIELD { get; set; }
    }

    public class WebTextBox : AComponent
    {
        public WebBrowser Browser { get; set; }
        public string UGET_CODE { get; set; }
    }

    public class WebFloatBox : AComponent { }
    public class WebMemoBox : AComponent { }
    public class WebCheckBox : AComponent { }
    public class WebHideBox : AComponent { }
    public class WebCaption : AComponent { }

    public class WebDateBox : AComponent
    {
        public string Title { get; set; }
    }

    public class XForm
    {
        internal readonly List<AComponent> Objects = new List<AComponent>();
        internal readonly List<WebCaption> Auths = new List<WebCaption>();

        public string UID_CODE { get; set; }
        public string DbName { get; set; }

        public void AddObject(AComponent oComponent)
        {
            Objects.Add(oComponent);
        }

        public void AuthObject(WebCaption oCaption)
        {
            Auths.Add(oCaption);
        }

        public void AddXDepend(List<VContexts> Depends)
        {
        }
    }

    public class WebOption
    {
        internal readonly List<string[]> Items = new List<string[]>();

        public string Name { get; set; }
        public string Text { get; set; }
        public string STATUS_CODE { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }

        public void Add(string value, string caption)
        {
            Items.Add(new[] { value, caption });
        }
    }

    public class WebLookup
    {
        public string UGET_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public WebOption XWebOption { get; set; }
        public string Text { get; set; }
    }

    public class WebBTNS
    {
        // caption, ZZEventArgs ("" for Save: the view status), ZZEventStatus after it, shown while editing, needs a verified record
        internal readonly List<object[]> Buttons = new List<object[]>();
    }

    public class dbToolbar
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public WebBTNS XWebBTNS { get; private set; }

        public void Process()
        {
            XWebBTNS = new WebBTNS();
            bool verified = DATA_STATUS_CODE == "Verified";
            foreach (object[] b in new[] {
                new object[] { "First", "RETRIEVE:FIRST", "VIEW", false, true }, new object[] { "Prev", "RETRIEVE:PREV", "VIEW", false, true },
                new object[] { "Next", "RETRIEVE:NEXT", "VIEW", false, true }, new object[] { "Last", "RETRIEVE:LAST", "VIEW", false, true },
                new object[] { "Lookup", "RETRIEVE:LOOKUP", "VIEW", false, true }, new object[] { "Add", "DEFAULT", "ADDNEW", false, true },
                new object[] { "Edit", "RETRIEVE:", "UPDATE", false, verified }, new object[] { "Delete", "DELETE", "VIEW", false, verified },
                new object[] { "Save", "", "VIEW", true, true }, new object[] { "Cancel", "RETRIEVE:CANCEL", "VIEW", true, true } })
            {
                if ((bool)b[4]) XWebBTNS.Buttons.Add(b);
            }
        }
    }

    public class ZZBTNS
    {
        public string BTNS_CODE { get; set; }
        public string UID_CODE { get; set; }
        public string BTN_CLASS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public StreamContext Trans { get; set; }
        public string DATA_STATUS_CODE { get; set; }
        public WebBTNS BTNS { get; private set; }

        public void Process()
        {
        }
    }

    public class WebCellsPanel
    {
        private readonly List<string[]> _Equals = new List<string[]>();
        private readonly List<string[]> _Looks = new List<string[]>();
        internal Wxf Wxf = new Wxf();

        public string ZZMUKI_EDITION { get; set; }
        public string Name { get; set; }
        public string UID_CODE { get; set; }
        public string USQL_CODE { get; set; }
        public string STATUS_CODE { get; set; }
        public bool IsRender { get; set; }
        public string DbName { get; set; }
        public int PageSize { get; set; }
        public bool WxfLook_Up { get; set; }
        public StreamContext Trans { get; set; }
        public VContexts VIEW_STATUS { get; set; } = new VContexts();
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public string ZZEventArgs { get; set; }
        public string Pointer_Value { get; set; }

        public void OnInit(HttpContext objHttpContext)
        {
        }

        public void AddSimpleWhereClause(string table, string column, string value)
        {
            if (!string.IsNullOrEmpty(value)) _Equals.Add(new[] { table + "." + column, value });
        }

        public void AddXWhereClause(string mode, string columns, string text)
        {
            _Looks.Add(new[] { mode, columns, text });
        }

        public void Process()
        {
            ZZSQLStatement oStatement = new ZZSQLStatement { Trans = Trans, UID_CODE = UID_CODE, Restrict = PageSize };
            oStatement.Process(USQL_CODE);
            ZZQLite oZZQLite = oStatement.oZZQLite;
            foreach (string[] e in _Equals) oZZQLite.AddEqual(e[0], e[1]);
            foreach (string[] l in _Looks) oZZQLite.AddXWhereClause(l[0], l[1], l[2]);
            oZZQLite.Make();
            QueryRows oRows = new QueryRows(Trans) { CommandText = oZZQLite.SQLStatement };
            oRows.Open();
            Wxf = new Wxf();
            Wxf.XDeclareStart();
            foreach (AttributeMapping oColumn in oZZQLite.AttributeMappings) Wxf.XDeclare(oColumn);
            Wxf.XDeclareFinal();
            ZZCOLUMN oZZCOLUMN = new ZZCOLUMN { Trans = Trans };
            for (; !oRows.EOF; oRows.MoveNext())
            {
                Wxf.AddNew();
                List<string> pk = new List<string>();
                int i = 0;
                foreach (AttributeMapping oColumn in oZZQLite.AttributeMappings)
                {
                    Wxf[oColumn.Name] = oRows[i];
                    oZZCOLUMN.getDefault(oColumn.TableName, oColumn.ColumnName);
                    if (oZZCOLUMN.PK_COLUMN_BIT) pk.Add(ZZGeneral.Base64Encoder(oColumn.ColumnName + "=" + oRows[i]));
                    i++;
                }
                Wxf.PK_DATA = string.Join("|", pk);
                Wxf.Update();
            }
            oRows.Close();
        }
    }

    public class Window
    {
        private WebPanels _Panels = new WebPanels();
        private WebLookup _Lookup;
        private readonly List<XForm> _Forms = new List<XForm>();
        private WebCellsPanel _Cells;
        private WebBTNS _Buttons = new WebBTNS();
        private string _Path = "";
        private StringBuilder _Html;

        public StreamContext Trans { get; set; }
        public string DbName { get; set; }
        public string ZZLiveBlock { get; set; }
        public string LOGON_LANG { get; set; }
        public string UID_CODE { get; set; }
        public string Template { get; set; }
        public string VIEW_STATUS_CODE { get; set; }
        public string VIEW_STAGEU_CODE { get; set; }
        public XStatus WindowsStatus { get; set; } = new XStatus();
        public List<LogisticException> Exceptions { get; set; } = new List<LogisticException>();

        public void AddPanels(WebPanels oPanels) { _Panels = oPanels; }
        public void AddLookUp(WebLookup oLookup) { _Lookup = oLookup; }
        public void AddWebForm(XForm oForm) { _Forms.Add(oForm); }
        public void AddWxfPanel(WebCellsPanel oCells) { _Cells = oCells; }
        public void AddToolBar(WebBTNS oButtons) { _Buttons = oButtons; }

        public void OnInit(HttpContext objHttpContext)
        {
            HttpRequest oRequest = objHttpContext.Request;
            _Path = oRequest.Path;
            foreach (AComponent oComponent in _Forms.SelectMany(f => f.Objects))
                oComponent.Text = oRequest[oComponent.Name] ?? "";
            if (_Lookup != null)
            {
                _Lookup.Text = oRequest["Txt_Quick_Text"] ?? "";
                _Lookup.XWebOption.Text = oRequest[_Lookup.XWebOption.Name] ?? "";
            }
            foreach (string key in oRequest.QueryString.AllKeys.Concat(oRequest.Form.AllKeys))
                if (key != null && Regex.IsMatch(key, @"^UID\w+\.\w+$")) _Panels.Values[key] = oRequest[key];
        }

        private static string E(object text)
        {
            return HttpUtility.HtmlEncode(new XConvert().ToString(text));
        }

        private static bool Names(string codes, string status)
        {
            return ("," + codes + ",").Contains("," + status + ",");
        }

        private void Hidden(string name, string value)
        {
            _Html.Append("<input type=\"hidden\" name=\"" + E(name) + "\" value=\"" + E(value) + "\">");
        }

        private void Button(string caption, string args, string status, string opts)
        {
            _Html.Append("<button type=\"submit\" name=\"ZZEventArgs\" value=\"" + E(args) + "\" formaction=\"" + E(_Path + "?ZZEventStatus=" + status
                + "&ZZEventOpts=" + HttpUtility.UrlEncode(opts)) + "\">" + E(caption) + "</button>");
        }

        private void Field(AComponent c, bool editable)
        {
            string ro = editable ? "" : " readonly";
            string attrs = " name=\"" + E(c.Name) + "\" id=\"" + E(c.Name) + "\"";
            if (c is WebMemoBox)
                _Html.Append("<textarea" + attrs + " cols=\"60\" rows=\"2\"" + ro + ">" + E(c.Text) + "</textarea>");
            else if (c is WebCheckBox)
                _Html.Append("<input type=\"checkbox\"" + attrs + " value=\"YES\"" + (c.Text == "YES" ? " checked" : "") + (editable ? "" : " disabled") + ">");
            else
                _Html.Append("<input type=\"text\"" + attrs + " value=\"" + E(c.Text) + "\"" + (c.Length > 0 ? " maxlength=\"" + c.Length + "\"" : "")
                    + " size=\"" + Math.Min(Math.Max(c.Length, 10), 40) + "\"" + (c is WebDateBox ? " title=\"" + E(((WebDateBox)c).Title) + "\"" : "") + ro + ">");
        }

        public void Render(HtmlTextWriter objTextWriter)
        {
            string status = string.IsNullOrEmpty(VIEW_STATUS_CODE) ? "VIEW" : VIEW_STATUS_CODE;
            bool editing = status != "VIEW";
            _Html = new StringBuilder("<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>" + E(UID_CODE) + "</title></head><body>");
            _Html.Append("<form method=\"post\" action=\"" + E(_Path) + "\">");
            foreach (KeyValuePair<string, string> kv in WindowsStatus.Values)
                if (kv.Key != "ZZEventArgs" && kv.Key != "ZZEventStatus" && kv.Key != "ZZEventOpts" && kv.Key != "IsPostBack") Hidden(kv.Key, kv.Value);
            Hidden("IsPostBack", "Y");
            foreach (KeyValuePair<string, string> kv in _Panels.Values) Hidden(kv.Key, kv.Value);

            _Html.Append("<div class=\"toolbar\">");
            foreach (object[] b in _Buttons.Buttons)
                if ((bool)b[3] == editing) Button((string)b[0], (string)b[1] == "" ? status : (string)b[1], (string)b[2], "");
            _Html.Append("</div>");

            if (_Lookup != null)
            {
                WebOption oOption = _Lookup.XWebOption;
                _Html.Append("<div class=\"lookup\"><input type=\"text\" name=\"Txt_Quick_Text\" value=\"" + E(_Lookup.Text) + "\">");
                if (oOption.STATUS_CODE == "HIDDEN")
                    Hidden(oOption.Name, string.IsNullOrEmpty(oOption.Text) && oOption.Items.Count > 0 ? oOption.Items[0][0] : oOption.Text);
                else
                    _Html.Append("<select name=\"" + E(oOption.Name) + "\">" + string.Concat(oOption.Items.Select(i => "<option value=\"" + E(i[0]) + "\""
                        + (i[0] == oOption.Text ? " selected" : "") + ">" + E(i[1]) + "</option>")) + "</select>");
                _Html.Append("</div>");
            }

            _Html.Append("<ul class=\"exceptions\">");
            foreach (LogisticException oException in Exceptions)
                _Html.Append("<li>" + E(oException.Name) + " " + E(oException.Logistic) + " " + E(oException.Refx) + "</li>");
            _Html.Append("</ul>");

            foreach (XForm oForm in _Forms)
            {
                _Html.Append("<table class=\"form\"><tr>");
                foreach (AComponent c in oForm.Objects.OrderBy(o => o.Index))
                {
                    if (c is WebHideBox || c.STATUS_CODE == "HIDDEN") { Hidden(c.Name, c.Text); continue; }
                    if (c.NEW_LINE) _Html.Append("</tr><tr>");
                    _Html.Append("<td><label for=\"" + E(c.Name) + "\">" + E(c.Caption) + (c.Compulsory ? " *" : "") + "</label></td><td colspan=\"" + Math.Max(c.COLSPAN, 1) + "\">");
                    Field(c, Names(c.STATUS_CODE, status));
                    _Html.Append("</td>");
                }
                _Html.Append("</tr></table><table class=\"auth\"><tr>");
                foreach (WebCaption c in oForm.Auths)
                    _Html.Append((c.NEW_LINE ? "</tr><tr>" : "") + "<td>" + E(c.Caption) + "</td><td id=\"" + E(c.Name) + "\">" + E(c.Text) + "</td>");
                _Html.Append("</tr></table>");
            }

            if (_Cells != null && _Cells.IsRender)
            {
                Wxf oWxf = _Cells.Wxf;
                _Html.Append("<table class=\"list\"><tr><th></th>" + string.Concat(oWxf.Columns.Select(c => "<th>" + E(c.Name) + "</th>")) + "</tr>");
                for (int r = 0; r < oWxf.Rows.Count; r++)
                {
                    _Html.Append("<tr" + (oWxf.Keys[r] == _Cells.Pointer_Value ? " class=\"pointer\"" : "") + "><td>");
                    if (Names(_Cells.STATUS_CODE, status)) Button("Pick", "RETRIEVE:PICKUP", "VIEW", oWxf.Keys[r]);
                    _Html.Append("</td>");
                    foreach (AttributeMapping c in oWxf.Columns)
                    {
                        object v;
                        oWxf.Rows[r].TryGetValue(c.Name, out v);
                        _Html.Append("<td>" + E(v) + "</td>");
                    }
                    _Html.Append("</tr>");
                }
                _Html.Append("</table>");
            }
            _Html.Append("</form></body></html>");
            objTextWriter.Write(_Html.ToString());
        }
    }
}
