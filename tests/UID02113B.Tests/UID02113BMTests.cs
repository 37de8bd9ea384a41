/*
 * Calls the business object UID02113BM directly against the sample items: V001 has A100 and B200,
 * V002 has C300, and V009 has none. Each test gets a fresh database and a logic object signed in
 * as ADMIN. Tests commit Trans before checking rows with Sql, which uses its own connection.
 * Results are read from the entity's fields and, through Codes, from its exceptions written as
 * "field code" strings.
 */
using System;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Business;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02113B.Tests
{
    public class UID02113BMTests : DbTest, IDisposable
    {
        private readonly UID02113BM _Logic;

        public UID02113BMTests()
        {
            // ADMIN holds the rights that the read and write tests below need.
            _Logic = Logic("ADMIN");
        }

        /// <summary>
        /// xUnit disposes the test class after each test, so the shared logic object is closed
        /// here. Logic objects built inside a test are closed by that test.
        /// </summary>
        public void Dispose()
        {
            _Logic.Trans.Close();
        }

        private static UID02113BE Entity(string venCode, string itemNo)
        {
            return new UID02113BE { VEN_CODE = venCode, ITEM_NO = itemNo };
        }

        private static string[] Codes(UID02113BE oEntity)
        {
            // For example, a blank item number reads "ITEM_NO DataMiss". A refused right uses the
            // program id as its name, as in "UID02113B NotAccessRight".
            return oEntity.Exceptions.Select(e => e.Name + " " + e.Logistic).ToArray();
        }

        /// <summary>
        /// Only LOOKUP puts the column list and the typed text into the event data. The other codes
        /// (FIRST, PREV, NEXT, LAST or empty) move from the entity's keys.
        /// </summary>
        private UID02113BE Retrieve(UID02113BM oLogic, string code, UID02113BE oEntity, string column = "", string data = "")
        {
            XEventArgs oArgs = new XEventArgs { UDEF_CODE = code };
            if (code == "LOOKUP")
            {
                oArgs.Data["LOOKUP_DATA"] = data;
                oArgs.Data["LOOKUP_COLUMN_NAME"] = column;
            }
            return oLogic.Retrieves(oArgs, oEntity);
        }

        [Fact]
        public void Browse_FollowsItemOrderOfTheVendor_AndReportsItsEnds()
        {
            // FIRST on V001 gives A100 with its vendor and item names filled in and the record
            // marked Verified.
            UID02113BE oEntity = Retrieve(_Logic, "FIRST", Entity("V001", ""));
            Assert.Equal(new[] { "A100", "Acme Supplies", "Hex bolt", "Verified" }, new[] { oEntity.ITEM_NO, oEntity.VEN_NAME01, oEntity.ITEM_NAME01, oEntity.DATA_STATUS_CODE });
            Assert.Equal("B200", Retrieve(_Logic, "NEXT", oEntity).ITEM_NO);
            // Moving past either end leaves DataEOF or DataBOF on ITEM_NO as the only exception. A
            // vendor with no items gives DataBlank for both FIRST and LAST.
            Assert.Equal(new[] { "ITEM_NO DataEOF" }, Codes(Retrieve(_Logic, "NEXT", Entity("V001", "B200"))));
            Assert.Equal("A100", Retrieve(_Logic, "PREV", Entity("V001", "B200")).ITEM_NO);
            Assert.Equal(new[] { "ITEM_NO DataBOF" }, Codes(Retrieve(_Logic, "PREV", Entity("V001", "A100"))));
            Assert.Equal("B200", Retrieve(_Logic, "LAST", Entity("V001", "")).ITEM_NO);
            Assert.Equal(new[] { "ITEM_NO DataBlank" }, Codes(Retrieve(_Logic, "FIRST", Entity("V009", ""))));
            Assert.Equal(new[] { "ITEM_NO DataBlank" }, Codes(Retrieve(_Logic, "LAST", Entity("V009", ""))));
        }

        [Fact]
        public void Browse_InDescendingOrder_WhenTheSettingSaysSo()
        {
            // The setting is inserted before this test's own logic object is built. With NO the
            // order flips: FIRST gives B200, and NEXT from B200 gives A100.
            Sql("INSERT INTO ZZSETTING VALUES ('ZZOrderByAsc', 'NO')");
            UID02113BM oLogic = Logic("ADMIN");
            Assert.Equal("B200", Retrieve(oLogic, "FIRST", Entity("V001", "")).ITEM_NO);
            Assert.Equal("A100", Retrieve(oLogic, "NEXT", Entity("V001", "B200")).ITEM_NO);
            Assert.Equal("B200", Retrieve(oLogic, "PREV", Entity("V001", "A100")).ITEM_NO);
            oLogic.Trans.Close();
        }

        [Fact]
        public void Lookup_ByOneColumn_OrByAnyOfSeveral()
        {
            // A single column is matched against the text: w8 finds B200 by its vendor item
            // number. When nothing matches, the result is an empty, Unproven record with no
            // exceptions, unlike browsing a vendor without items.
            Assert.Equal("B200", Retrieve(_Logic, "LOOKUP", Entity("", ""), "VENITEM.VEN_ITEM_NO", "w8").ITEM_NO);
            UID02113BE oNone = Retrieve(_Logic, "LOOKUP", Entity("", ""), "VENITEM.VEN_ITEM_NO", "grease");
            Assert.Equal(new[] { "", "Unproven" }, new[] { oNone.ITEM_NO, oNone.DATA_STATUS_CODE });
            Assert.Empty(oNone.Exceptions);
            // A column list starting with ';' searches each listed column, and here it finds C300.
            Assert.Equal("C300", Retrieve(_Logic, "LOOKUP", Entity("", ""), ";VENITEM.VEN_ITEM_NO;VENITEM.VEN_ITEM_NAME01", "GREASE").ITEM_NO);
            // With vendor V001 set, the same list finds nothing, because C300 belongs to V002.
            Assert.Equal("", Retrieve(_Logic, "LOOKUP", Entity("V001", ""), ";VENITEM.VEN_ITEM_NO;VENITEM.VEN_ITEM_NAME01", "grease").ITEM_NO);
        }

        [Fact]
        public void Retrieves_AndSearch_WithoutAccessRight_AreRefused()
        {
            // NOBODY lacks the access right, so NotAccessRight is the only exception and no record
            // is loaded. Search refuses in the same way.
            UID02113BM oLogic = Logic("NOBODY");
            UID02113BE oEntity = Retrieve(oLogic, "FIRST", Entity("V001", ""));
            Assert.Equal(new[] { "UID02113B NotAccessRight" }, Codes(oEntity));
            Assert.Equal("", oEntity.ITEM_NO);
            Assert.Equal(new[] { "UID02113B NotAccessRight" }, Codes(oLogic.Search(new XEventArgs(), Entity("", ""))));
            oLogic.Trans.Close();
        }

        [Fact]
        public void Default_FillsTheScreensDefaults_AndTheVendorsAndItemsNames()
        {
            // ZZDEFAULT holds per-screen defaults as text, which are turned into the field's type:
            // '14' becomes 14m for LEAD_TM. VEN_ITEM_NO, already set by the caller, is kept, while
            // the names and the unit come from the vendor and the item.
            Sql("INSERT INTO ZZDEFAULT VALUES ('UID02113B', 'LEAD_TM', '14'), ('UID02113B', 'VEN_RMKS', 'New item'), ('UID02113B', 'VQT_REQ_DATE', '2026-01-15')");
            UID02113BE oEntity = Entity("V002", "C300");
            oEntity.VEN_ITEM_NO = "GX-1";
            oEntity = _Logic.Default(oEntity);
            Assert.Equal(new[] { "Globex Trading", "Grease", "Lithium 1 kg", "KG", "GX-1", "New item" },
                new[] { oEntity.VEN_NAME01, oEntity.ITEM_NAME01, oEntity.ITEM_NAME02, oEntity.UOM_CODE, oEntity.VEN_ITEM_NO, oEntity.VEN_RMKS });
            Assert.Equal(14m, oEntity.LEAD_TM);
            Assert.Equal(new DateTime(2026, 1, 15), oEntity.VQT_REQ_DATE);
        }

        [Fact]
        public void Verify_ReportsMissingAndUnknownFields()
        {
            // Blank and whitespace-only keys both count as missing, and they are reported in the
            // order VEN_CODE, then ITEM_NO.
            Assert.Equal(new[] { "VEN_CODE DataMiss", "ITEM_NO DataMiss" }, Codes(_Logic.Verify(Entity("", "  "))));
            UID02113BE oEntity = Entity("V999", "Z999");
            oEntity.UOM_CODE = "XX";
            oEntity.UOM_PUX = "YY";
            string[] codes = Codes(_Logic.Verify(oEntity));
            // Each unknown code gives DataNotFd. Only membership is checked, not order.
            foreach (string code in new[] { "VEN_CODE DataNotFd", "ITEM_NO DataNotFd", "UOM_CODE DataNotFd", "UOM_PUX DataNotFd" })
                Assert.Contains(code, codes);
            // Verify trims the keys in place, so " V001 " comes back as V001 with no exception.
            UID02113BE oGood = _Logic.Verify(Entity(" V001 ", "A100 "));
            Assert.Empty(oGood.Exceptions);
            Assert.Equal(new[] { "V001", "A100" }, new[] { oGood.VEN_CODE, oGood.ITEM_NO });
        }

        [Fact]
        public void AddNew_WritesTheRow_WithAuditAndSecurityCodes()
        {
            UID02113BE oEntity = Entity("V001", "C300");
            oEntity.UOM_CODE = "KG";
            oEntity.VEN_UNIT_PRICE = 2.5m;
            oEntity.VQT_REQ_DATE = new DateTime(2026, 1, 15);
            // AddNew fills the audit user and the security code. The SQL check reads them back
            // together with ZSECURITY_RIGHT 50, the price stored with seven decimals, and
            // ZCHG_DATE still null on a new row.
            oEntity = _Logic.AddNew(oEntity);
            _Logic.Trans.Commit();
            Assert.Empty(oEntity.Exceptions);
            Assert.Equal(new[] { "Verified", "Grease", "ADMIN", "HQ" }, new[] { oEntity.DATA_STATUS_CODE, oEntity.ITEM_NAME01, oEntity.UZADD_USER, oEntity.USECURITY_CODE1 });
            Assert.Equal("ADMIN|HQ|50|2.5000000|2026-01-15", Sql("SELECT ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT || '|' || VEN_UNIT_PRICE"
                + " || '|' || to_char(VQT_REQ_DATE, 'YYYY-MM-DD') FROM VENITEM WHERE VEN_CODE = 'V001' AND ITEM_NO = 'C300' AND ZADD_DATE IS NOT NULL AND ZCHG_DATE IS NULL"));
        }

        [Fact]
        public void AddNew_WritesNothing_ForADuplicateOrAMissingOrUnknownField()
        {
            // Each failing call writes nothing, which the final count of the three sample rows
            // confirms. A duplicate gives DataExist, and an unknown item is reported twice on
            // ITEM_NO. The unknown vendor and the unknown unit are both reported, so one failed
            // check does not stop the others.
            Assert.Equal(new[] { "ITEM_NO DataExist" }, Codes(_Logic.AddNew(Entity("V001", "A100"))));
            Assert.Equal(new[] { "VEN_CODE DataMiss", "ITEM_NO DataMiss" }, Codes(_Logic.AddNew(Entity("", ""))));
            UID02113BE oEntity = Entity("V999", "C300");
            oEntity.UOM_CODE = "XX";
            Assert.Equal(new[] { "VEN_CODE DataNotFd", "UOM_CODE DataNotFd" }, Codes(_Logic.AddNew(oEntity)));
            Assert.Equal(new[] { "ITEM_NO DataNotFd", "ITEM_NO DataNotFd" }, Codes(_Logic.AddNew(Entity("V001", "Z999"))));
            _Logic.Trans.Commit();
            Assert.Equal(3L, Sql("SELECT count(*) FROM VENITEM"));
        }

        [Fact]
        public void Writes_WithoutTheirRights_AreRefused()
        {
            // CLERK has only the ACCESS right for this program. Each write is refused with its own
            // right code, and committing afterwards leaves the three rows and their remarks
            // unchanged.
            Sql("INSERT INTO ZZDOCSRIGHT VALUES ('UID02113B', 'CLERK', 'ACCESS')");
            UID02113BM oLogic = Logic("CLERK");
            Assert.Equal(new[] { "UID02113B NotAddnewRight" }, Codes(oLogic.AddNew(Entity("V001", "C300"))));
            Assert.Equal(new[] { "UID02113B NotUpdateRight" }, Codes(oLogic.Update(Entity("V001", "A100"))));
            Assert.Equal(new[] { "UID02113B NotDeleteRight" }, Codes(oLogic.Delete(Entity("V001", "A100"))));
            oLogic.Trans.Commit();
            oLogic.Trans.Close();
            Assert.Equal("3 Standard bolt", Sql("SELECT count(*) || ' ' || max(VEN_RMKS) FROM VENITEM"));
        }

        [Fact]
        public void Update_WritesTheChanges_AndWhoMadeThem()
        {
            // An empty code loads the record by its keys, so the update starts from the stored
            // row. ZADD_USER keeps its value while ZCHG_USER and ZCHG_DATE are set.
            UID02113BE oEntity = Retrieve(_Logic, "", Entity("V001", "A100"));
            oEntity.VEN_RMKS = "Call first";
            oEntity.LEAD_TM = 9;
            oEntity = _Logic.Update(oEntity);
            _Logic.Trans.Commit();
            Assert.Empty(oEntity.Exceptions);
            Assert.Equal(new[] { "Verified", "ADMIN", "Hex bolt" }, new[] { oEntity.DATA_STATUS_CODE, oEntity.UZCHG_USER, oEntity.ITEM_NAME01 });
            Assert.Equal("Call first|9|ADMIN|ADMIN", Sql("SELECT VEN_RMKS || '|' || LEAD_TM || '|' || ZCHG_USER || '|' || ZADD_USER FROM VENITEM WHERE VEN_CODE = 'V001' AND ITEM_NO = 'A100' AND ZCHG_DATE IS NOT NULL"));
        }

        [Fact]
        public void Update_OfAMissingOrUnknownRecord_IsRefused()
        {
            // Only the presence of DataMiss is checked for the blank vendor, since other codes may
            // come with it.
            Assert.Equal(new[] { "ITEM_NO DataNotFd" }, Codes(_Logic.Update(Entity("V001", "C300"))));
            Assert.Contains("VEN_CODE DataMiss", Codes(_Logic.Update(Entity("", "A100"))));
        }

        [Fact]
        public void Delete_RemovesTheRow()
        {
            Assert.Empty(_Logic.Delete(Entity("V001", "A100")).Exceptions);
            _Logic.Trans.Commit();
            Assert.Equal("B200 C300", Sql("SELECT string_agg(ITEM_NO, ' ' ORDER BY ITEM_NO) FROM VENITEM"));
        }

        [Fact]
        public void Delete_OfAMissingOrUnknownRecord_IsRefused()
        {
            Assert.Equal(new[] { "ITEM_NO DataNotFd" }, Codes(_Logic.Delete(Entity("V001", "C300"))));
            // Delete reports just the blank key, with no lookup error added.
            Assert.Equal(new[] { "ITEM_NO DataMiss" }, Codes(_Logic.Delete(Entity("V001", ""))));
            Assert.Equal(new[] { "VEN_CODE DataMiss" }, Codes(_Logic.Delete(Entity("", "A100"))));
        }

        [Fact]
        public void Search_FiltersTheStoredSelect_AndKeysEachRow()
        {
            // T1 names the filter column and V1 its value. Lowercase v001 still selects V001's
            // rows, here B200, and PK_DATA matches the key an entity with the same codes builds.
            // Without a filter the returned row is A100.
            XEventArgs oArgs = new XEventArgs { Top = 10 };
            oArgs.Data["T1"] = "VENITEM.VEN_CODE";
            oArgs.Data["V1"] = "v001";
            Wxf oWxf = _Logic.Search(oArgs, Entity("", "")).Wxf;
            Assert.Equal("B200", oWxf["ITEM_NO"]);
            Assert.Equal(Entity("V001", "B200").PK_DATA, oWxf.PK_DATA);
            oArgs.Data["V1"] = "V002";
            Assert.Equal("C300", _Logic.Search(oArgs, Entity("", "")).Wxf["ITEM_NO"]);
            Assert.Equal("A100", _Logic.Search(new XEventArgs(), Entity("", "")).Wxf["ITEM_NO"]);
        }

        [Fact]
        public void UserDefine_HandsTheRecordBack()
        {
            UID02113BE oEntity = Entity("V001", "A100");
            // A user-defined event hands back the very entity object it was given, with no
            // exceptions added.
            Assert.Same(oEntity, _Logic.UserDefine(new XEventArgs { Events = "FUNS", UDEF_CODE = "MAIL" }, oEntity));
            Assert.Empty(oEntity.Exceptions);
        }
    }
}
