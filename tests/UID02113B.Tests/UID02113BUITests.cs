/*
 * Runs the whole screen through UID02113BUI.ProcessRequest with a built HttpContext and checks the
 * HTML it writes. Click acts as a browser: it gathers the page's hidden and text inputs and
 * textareas, adds the clicked button's event value and its formaction query, then the typed
 * fields, and posts them all as one query string. Later values override earlier ones. Field and
 * Exceptions read results back out of the HTML with regular expressions. The block DEMO signs in
 * as ADMIN.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Web;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02113B.Tests
{
    // The screen as the host calls it: each request goes to a new UID02113BUI, and each click posts the page's own form.
    public class UID02113BUITests : DbTest
    {
        private static string Page(string query)
        {
            StringWriter oWriter = new StringWriter();
            HttpContext oContext = new HttpContext(new HttpRequest("", "http://localhost/UID02113B.aspx", query), new HttpResponse(oWriter));
            // Current is set as well, so code that reads the static context sees this request.
            HttpContext.Current = oContext;
            new UID02113BUI().ProcessRequest(oContext);
            return oWriter.ToString();
        }

        // Posts the form of the page with the fields typed in (a query string), as a browser does on a click of the nth button with this caption.
        private static string Click(string html, string caption, string typed = "", int nth = 0)
        {
            Dictionary<string, string> fields = new Dictionary<string, string>();
            // The pattern expects type, name and value in that order, so selects and other inputs
            // are not posted. Tests pass a chosen select value through typed instead.
            foreach (Match m in Regex.Matches(html, "<input type=\"(?:hidden|text)\" name=\"([^\"]*)\"[^>]*? value=\"([^\"]*)\""))
                fields[HttpUtility.HtmlDecode(m.Groups[1].Value)] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            foreach (Match m in Regex.Matches(html, "<textarea name=\"([^\"]*)\"[^>]*>([^<]*)</textarea>"))
                fields[m.Groups[1].Value] = HttpUtility.HtmlDecode(m.Groups[2].Value);
            // Only submit buttons named ZZEventArgs that have a formaction can be clicked. The
            // caption must match exactly, and ElementAt throws when fewer than nth+1 buttons carry
            // it.
            Match button = Regex.Matches(html, "<button type=\"submit\" name=\"ZZEventArgs\" value=\"([^\"]*)\" formaction=\"[^\"?]*\\?([^\"]*)\">([^<]*)</button>")
                .Cast<Match>().Where(b => b.Groups[3].Value == caption).ElementAt(nth);
            fields["ZZEventArgs"] = HttpUtility.HtmlDecode(button.Groups[1].Value);
            // The button's query goes first and the typed text last, so typed values can replace
            // the form's fields and even the button's event and status.
            foreach (string q in new[] { HttpUtility.HtmlDecode(button.Groups[2].Value), typed })
            {
                var pairs = HttpUtility.ParseQueryString(q);
                // ParseQueryString gives a null key for a part without '=', and those parts are
                // skipped.
                foreach (string key in pairs.AllKeys.Where(k => k != null)) fields[key] = pairs[key];
            }
            return Page(string.Join("&", fields.Select(f => HttpUtility.UrlEncode(f.Key) + "=" + HttpUtility.UrlEncode(f.Value))));
        }

        private static string Field(string html, string name)
        {
            // A value attribute after the name is tried first, then textarea content. The name
            // goes into the pattern as it is.
            Match m = Regex.Match(html, "name=\"" + name + "\"[^>]*? value=\"([^\"]*)\"");
            return m.Success ? HttpUtility.HtmlDecode(m.Groups[1].Value) : Regex.Match(html, "name=\"" + name + "\"[^>]*>([^<]*)</textarea>").Groups[1].Value;
        }

        private static string Exceptions(string html)
        {
            // Gives the inner HTML of the exceptions list, or empty text when the page has none.
            return Regex.Match(html, "<ul class=\"exceptions\">(.*?)</ul>").Groups[1].Value;
        }

        private static string Open()
        {
            // UID02113A.XVEN_CODE sets the vendor V001, so the list shows only its items.
            return Page("ZZLiveBlock=DEMO&UID02113A.XVEN_CODE=V001");
        }

        [Fact]
        public void Open_ShowsTheCaptions_TheVendorsFirstItem_AndItsList()
        {
            string html = Open();
            Assert.Contains(">Vendor name</label>", html);
            Assert.Equal(new[] { "V001", "Acme Supplies", "A100", "Hex bolt" }, new[] { Field(html, "Txt_VENITEM_VEN_CODE"),
                Field(html, "Txt_VARIABLE_VEN_NAME01"), Field(html, "Txt_VENITEM_ITEM_NO"), Field(html, "Txt_VARIABLE_ITEM_NAME01") });
            Assert.Contains("<td>V001</td><td>B200</td>", html);
            Assert.DoesNotContain("<td>C300</td>", html);
            Assert.Contains("<tr class=\"pointer\"><td><button", html);
        }

        [Fact]
        public void Browse_MovesThroughTheItems_AndSaysWhereTheyEnd()
        {
            string html = Click(Open(), "Next");
            Assert.Equal("B200", Field(html, "Txt_VENITEM_ITEM_NO"));
            html = Click(html, "Next");
            // At the end of the list, the only exception shown is on ITEM_NO with the DataEOF code
            // repeated.
            Assert.Equal("ITEM_NO DataEOF DataEOF", Exceptions(html).Replace("<li>", "").Replace("</li>", ""));
            Assert.Equal("A100", Field(html = Click(html, "Prev"), "Txt_VENITEM_ITEM_NO"));
            Assert.Contains("ITEM_NO DataBOF", Click(html, "Prev"));
            Assert.Equal("B200", Field(html = Click(html, "Last"), "Txt_VENITEM_ITEM_NO"));
            Assert.Equal("A100", Field(Click(html, "First"), "Txt_VENITEM_ITEM_NO"));
            // After Edit and then Cancel from B200, the page is in VIEW on A100, not back on B200.
            html = Click(Click(html, "Edit"), "Cancel");
            Assert.Equal(new[] { "A100", "VIEW" }, new[] { Field(html, "Txt_VENITEM_ITEM_NO"), Field(html, "ZZVIEW_STATUS_CODE") });
        }

        [Fact]
        public void Lookup_ByAnyColumn_OrByTheChosenOne()
        {
            // By default the text is matched in every lookup column: washer finds B200, and the
            // list keeps only matching rows. Text with an apostrophe gives a page without V001
            // rows.
            string html = Click(Open(), "Lookup", "Txt_Quick_Text=washer");
            Assert.Equal("B200", Field(html, "Txt_VENITEM_ITEM_NO"));
            Assert.DoesNotContain("<td>A100</td>", html);
            Assert.DoesNotContain("<td>V001</td>", Click(html, "Lookup", "Txt_Quick_Text=O'Brien"));
            // With ZZLOOKUP_ANY_COLUMN set to NO, the page offers a column dropdown, and the
            // chosen column is posted through typed.
            Sql("INSERT INTO ZZSETTING VALUES ('ZZLOOKUP_ANY_COLUMN', 'NO')");
            html = Open();
            Assert.Contains("<option value=\"VENITEM.VEN_ITEM_NO\">Vendor item no.</option>", html);
            Assert.Equal("A100", Field(Click(html, "Lookup", "Txt_Quick_Text=washer&Txt_Quick_Field=VENITEM.VEN_ITEM_NO"), "Txt_VENITEM_ITEM_NO"));
            Assert.Equal("B200", Field(Click(html, "Lookup", "Txt_Quick_Text=w8&Txt_Quick_Field=VENITEM.VEN_ITEM_NO"), "Txt_VENITEM_ITEM_NO"));
            // Posted without a column, the lookup is by item number, and the tab comes back to it.
            html = Page("ZZLiveBlock=DEMO&UID02113A.XVEN_CODE=V001&ZZEventArgs=RETRIEVE:LOOKUP&Txt_Quick_Text=B200");
            Assert.Equal("B200", Field(Click(html, "First", "ZZEventArgs=RETRIEVE:ACTIVETAB"), "Txt_VENITEM_ITEM_NO"));
        }

        [Fact]
        public void Pick_ShowsTheChosenRowOfTheList()
        {
            // With no vendor given, all three items are listed, and the third Pick button (nth 2)
            // shows V002's C300. That button posts RETRIEVE:PICKUP with the row's key carried in
            // ZZEventOpts.
            string html = Click(Page("ZZLiveBlock=DEMO"), "Pick", "", 2);
            Assert.Equal(new[] { "V002", "C300", "Globex Trading" }, new[] { Field(html, "Txt_VENITEM_VEN_CODE"), Field(html, "Txt_VENITEM_ITEM_NO"), Field(html, "Txt_VARIABLE_VEN_NAME01") });
            Assert.Contains("<tr class=\"pointer\"><td><button type=\"submit\" name=\"ZZEventArgs\" value=\"RETRIEVE:PICKUP\" formaction=\"/UID02113B.aspx?ZZEventStatus=VIEW&amp;ZZEventOpts=VkVOX0NPREU9VjAwMg", html);
        }

        [Fact]
        public void AddThenSave_WritesTheItem_AndShowsItsNames()
        {
            Sql("INSERT INTO ZZDEFAULT VALUES ('UID02113B', 'VEN_RMKS', 'New item')");
            // Add opens a new record in ADDNEW with the ZZDEFAULT values filled in and the item
            // number editable. Save writes it, returns to VIEW and looks up the names.
            string html = Click(Open(), "Add");
            Assert.Equal(new[] { "ADDNEW", "New item" }, new[] { Field(html, "ZZVIEW_STATUS_CODE"), Field(html, "Txt_VENITEM_VEN_RMKS") });
            Assert.DoesNotMatch("name=\"Txt_VENITEM_ITEM_NO\"[^>]*readonly", html);
            html = Click(html, "Save", "Txt_VENITEM_ITEM_NO=C300&Txt_VENITEM_VEN_ITEM_NO=AC-G1");
            Assert.Equal("", Exceptions(html));
            Assert.Equal(new[] { "VIEW", "C300", "Grease" }, new[] { Field(html, "ZZVIEW_STATUS_CODE"), Field(html, "Txt_VENITEM_ITEM_NO"), Field(html, "Txt_VARIABLE_ITEM_NAME01") });
            Assert.Equal("AC-G1", Sql("SELECT VEN_ITEM_NO FROM VENITEM WHERE VEN_CODE = 'V001' AND ITEM_NO = 'C300'"));
        }

        [Fact]
        public void Save_WithoutAnItemNumber_SaysDataMiss_AndWritesNothing()
        {
            // A refused save stays in ADDNEW, so the form can be corrected and saved again.
            string html = Click(Click(Open(), "Add"), "Save", "Txt_VENITEM_ITEM_NO=");
            Assert.Contains("<li>ITEM_NO DataMiss </li>", html);
            Assert.Equal("ADDNEW", Field(html, "ZZVIEW_STATUS_CODE"));
            Assert.Equal(3L, Sql("SELECT count(*) FROM VENITEM"));
        }

        [Fact]
        public void EditThenSave_WritesTheChange()
        {
            string html = Click(Open(), "Edit");
            Assert.Equal("UPDATE", Field(html, "ZZVIEW_STATUS_CODE"));
            html = Click(html, "Save", "Txt_VENITEM_VEN_RMKS=Call first");
            Assert.Equal(new[] { "", "VIEW", "Call first" }, new[] { Exceptions(html), Field(html, "ZZVIEW_STATUS_CODE"), Field(html, "Txt_VENITEM_VEN_RMKS") });
            // The change user appears in a table cell rather than an input, so it is matched
            // directly.
            Assert.Contains("<td id=\"Txt_VENITEM_UZCHG_USER\">ADMIN</td>", html);
            Assert.Equal("Call first", Sql("SELECT VEN_RMKS FROM VENITEM WHERE VEN_CODE = 'V001' AND ITEM_NO = 'A100'"));
        }

        [Fact]
        public void Delete_RemovesTheItem_AndShowsTheNext()
        {
            string html = Click(Open(), "Delete");
            // After A100 is deleted, the screen moves on to B200.
            Assert.Equal("B200", Field(html, "Txt_VENITEM_ITEM_NO"));
            Assert.Equal(0L, Sql("SELECT count(*) FROM VENITEM WHERE ITEM_NO = 'A100'"));
        }

        [Fact]
        public void UserDefinedAction_KeepsWhatIsOnTheForm()
        {
            // Cancel is clicked only for its form. The typed values replace the event with
            // FUNS:MAIL and keep UPDATE, so the typed remark comes back as it was.
            string html = Click(Click(Open(), "Edit"), "Cancel", "Txt_VENITEM_VEN_RMKS=Typed&ZZEventArgs=FUNS:MAIL&ZZEventStatus=UPDATE");
            Assert.Equal(new[] { "", "Typed", "UPDATE" }, new[] { Exceptions(html), Field(html, "Txt_VENITEM_VEN_RMKS"), Field(html, "ZZVIEW_STATUS_CODE") });
        }

        [Fact]
        public void ABlockWithoutRights_SaysNotAccessRight()
        {
            // Block NOBODY maps to no user, so the screen refuses and leaves the record empty.
            string html = Page("ZZLiveBlock=NOBODY&UID02113A.XVEN_CODE=V001");
            Assert.Contains("<li>UID02113B NotAccessRight </li>", html);
            Assert.Equal("", Field(html, "Txt_VENITEM_ITEM_NO"));
        }

        [Fact]
        public void ACustomField_IsShownOnTheForm()
        {
            // A ZZCDF row adds a field to the form, named Txt_CDF_ plus its code and labelled with
            // its caption.
            Sql("INSERT INTO ZZCDF VALUES ('UID02113B', 'COLOR', 'C', 10, 0, 'ADDNEW,UPDATE', 'YES', '', 'Colour', 130000)");
            Assert.Contains("<label for=\"Txt_CDF_COLOR\">Colour</label></td><td colspan=\"1\"><input type=\"text\" name=\"Txt_CDF_COLOR\"", Open());
        }
    }
}
