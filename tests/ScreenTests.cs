/*
 * Drives UID02808AUI one request at a time through TestDb.Request, building each request as a
 * query string. The query carries the live block, IsPostBack, the event in ZZEventArgs as
 * EVENT/NEXT-STATUS, the view status, Txt_ entry fields and ZZPanels.UID02808A state fields. Field
 * reads input values back from the rendered HTML. Request is static and finds the database through
 * IXLELIN_DB, which the _Db field sets when the test class is built, before any test body runs.
 * Some tests also check the rows with _Db.Scalar.
 */
using System;
using System.Web;
using Xunit;
using static UID02808A.Tests.TestDb;

namespace UID02808A.Tests
{
    /// <summary>
    /// Each job of the screen, driven as the web host drives UID02808AUI.
    /// </summary>
    public class ScreenTests : IDisposable
    {
        /// <summary>
        /// IsPostBack=1 marks a posted page. Requests without it act as the first opening, which
        /// shows the first order or a linked one.
        /// </summary>
        private const string Demo = "ZZLiveBlock=DEMO&IsPostBack=1";
        /// <summary>
        /// Every compulsory field for a Draft with vendor V001 and currency THB, and the date in
        /// slash form. Tests vary it with Replace: removing V001 empties the vendor, and appending
        /// after B001 adds PO_PI_NO.
        /// </summary>
        private const string Filled = "&Txt_PORHDTM_ODTP_CODE=PO01&Txt_PORHDTM_COMP_CODE=TH01&Txt_PORHDTM_BUYER_CODE=B001"
            + "&Txt_PORHDTM_VEN_CODE=V001&Txt_PORHDTM_PO_PMT_CODE=NET30&Txt_PORHDTM_PO_REQ_DATE=2027/05/01&Txt_PORHDTM_CCY_CODE=THB"
            + "&Txt_PORHDTM_PTERM_CODE=FOB&Txt_PORHDTM_DELY_CODE=WH1&Txt_PORHDTM_XCHG_RATE=1&Txt_PORHDTM_SVIA_CODE=SEA&Txt_PORHDTM_ODTP_STATUS=Draft";
        private readonly TestDb _Db = new TestDb();

        public void Dispose()
        {
            _Db.Dispose();
        }

        /// <summary>
        /// The same Base64 key token the model puts in PK_DATA, which list rows carry in their
        /// PICKUP event.
        /// </summary>
        private static string Token(string po)
        {
            return Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("PO_NO=" + po));
        }

        [Fact]
        public void OpeningShowsTheFirstOrderTheListAndTheCustomFunction()
        {
            // A first opening shows the first order in key order. Its vendor V001 is named from
            // VENRTBM.
            string page = Request("ZZLiveBlock=DEMO");

            Assert.Equal("SGIM00000001", Field(page, "Txt_PORHDTM_PO_NO"));
            Assert.Equal("Siam Steel", Field(page, "Txt_VARIABLE_VEN_NAME01"));
            // The ZZPointer row is the one whose button picks the shown order;
            // PickingAListRowShowsThatOrder sees it move with the pick.
            Assert.Contains("<tr class=\"ZZPointer\"><td><button type=\"submit\" name=\"ZZEventArgs\" value=\"PICKUP/VIEW/" + Token("SGIM00000001"), page);
            Assert.Contains("<td>THPO00000002</td>", page);
            // The custom function's button posts USERDEF;RELOAD;PO_NO/VIEW, the event
            // TheCustomFunctionRunsWithoutAnError sends.
            Assert.Contains("value=\"USERDEF;RELOAD;PO_NO/VIEW\">Reload order</button>", page);
            Assert.Contains("<input type=\"checkbox\" name=\"Txt_CDF_URGENT\"", page);
        }

        [Fact]
        public void TheToolbarBrowsesTheOrders()
        {
            // Keys run SGIM00000001, THPO00000001, THPO00000002, and PREV and NEXT step from the
            // posted PO_NO.
            Assert.Equal("THPO00000002", Field(Request(Demo + "&ZZEventArgs=LAST/VIEW"), "Txt_PORHDTM_PO_NO"));
            Assert.Equal("THPO00000001", Field(Request(Demo + "&ZZEventArgs=PREV/VIEW&Txt_PORHDTM_PO_NO=THPO00000002"), "Txt_PORHDTM_PO_NO"));
            Assert.Equal("THPO00000002", Field(Request(Demo + "&ZZEventArgs=NEXT/VIEW&Txt_PORHDTM_PO_NO=THPO00000001"), "Txt_PORHDTM_PO_NO"));
            // NEXT from the last key does not move. The end-of-data result is shown as a message
            // over the same order.
            string end = Request(Demo + "&ZZEventArgs=NEXT/VIEW&Txt_PORHDTM_PO_NO=THPO00000002");
            Assert.Contains("This is the last order", end);
            Assert.Equal("THPO00000002", Field(end, "Txt_PORHDTM_PO_NO"));
            Assert.Equal("SGIM00000001", Field(Request(Demo + "&ZZEventArgs=FIRST/VIEW&Txt_PORHDTM_PO_NO=THPO00000002"), "Txt_PORHDTM_PO_NO"));
        }

        [Fact]
        public void SearchFiltersTheOrderAndTheList()
        {
            // ZZLOOKUP_ANY_COLUMN matches "approved" against the approved status of THPO00000002.
            // The list is filtered the same way, and the value is kept in the panel's lookup
            // state.
            string any = Request(Demo + "&ZZEventArgs=LOOKUP/VIEW&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Lookup=approved");
            // A named column matches only there, so V002 finds THPO00000001 alone.
            string column = Request(Demo + "&ZZEventArgs=LOOKUP/VIEW&Txt_Quick_Field=PORHDTM.VEN_CODE&Txt_Quick_Lookup=V002");

            Assert.Equal("THPO00000002", Field(any, "Txt_PORHDTM_PO_NO"));
            Assert.DoesNotContain("<td>THPO00000001</td>", any);
            Assert.Equal("approved", Field(any, "ZZPanels.UID02808A.lookup"));
            Assert.Equal("THPO00000001", Field(column, "Txt_PORHDTM_PO_NO"));
            Assert.DoesNotContain("<td>THPO00000002</td>", column);
        }

        [Fact]
        public void PickingAListRowShowsThatOrder()
        {
            // The token may hold '=', '+' or '/', so the event is URL-encoded to reach the screen
            // unchanged.
            string page = Request(Demo + "&ZZEventArgs=" + HttpUtility.UrlEncode("PICKUP/VIEW/" + Token("THPO00000002")));

            Assert.Equal("THPO00000002", Field(page, "Txt_PORHDTM_PO_NO"));
            Assert.Contains("<tr class=\"ZZPointer\"><td><button type=\"submit\" name=\"ZZEventArgs\" value=\"PICKUP/VIEW/" + Token("THPO00000002"), page);
        }

        [Fact]
        public void ReturningToTheTabRestoresTheOrderAndTheSearch()
        {
            // ACTIVETAB rebuilds from panel state: XPO_NO is the shown order, lookup and column
            // the search, so the list is filtered and SGIM00000001 drops out.
            string page = Request(Demo + "&ZZEventArgs=ACTIVETAB&ZZPanels.UID02808A.XPO_NO=THPO00000001"
                + "&ZZPanels.UID02808A.lookup=V002&ZZPanels.UID02808A.column=PORHDTM.VEN_CODE");

            Assert.Equal("THPO00000001", Field(page, "Txt_PORHDTM_PO_NO"));
            Assert.Equal("V002", Field(page, "Txt_Quick_Lookup"));
            Assert.DoesNotContain("<td>SGIM00000001</td>", page);

            // A search with no column chosen is on PO_NO, and returning to the tab keeps it so.
            string lookup = Request(Demo + "&ZZEventArgs=LOOKUP/VIEW&Txt_Quick_Field=&Txt_Quick_Lookup=THPO00000002");
            // The column is read from the lookup page's state, not written here. Whatever the
            // screen stores for an empty choice is what it gets back.
            string back = Request(Demo + "&ZZEventArgs=ACTIVETAB&ZZPanels.UID02808A.XPO_NO=THPO00000002&ZZPanels.UID02808A.lookup=THPO00000002"
                + "&ZZPanels.UID02808A.column=" + Field(lookup, "ZZPanels.UID02808A.column"));
            Assert.Equal("THPO00000002", Field(back, "Txt_PORHDTM_PO_NO"));
            Assert.Contains("<td>THPO00000002</td>", back);
            Assert.DoesNotContain("<td>THPO00000001</td>", back);
        }

        [Fact]
        public void TheListKeepsItsPageWhenAButtonIsPressedAndASearchStartsOnTheFirst()
        {
            _Db.AddTwentyOrders();
            // %3D is '=', so the kept list state is Page=2 while a button is pressed.
            string kept = Demo + "&ZZPanels.UID02808A.view_status=Page%3D2";
            // With 23 orders, page 2 lists TXPO00000029 and not TXPO00000021. The shown order
            // still steps from THPO00000001 to THPO00000002.
            string next = Request(kept + "&ZZEventArgs=NEXT/VIEW&Txt_PORHDTM_PO_NO=THPO00000001");
            // A new search sets the list back to Page=1, where TXPO00000010 appears.
            string search = Request(kept + "&ZZEventArgs=LOOKUP/VIEW&Txt_Quick_Field=ZZLOOKUP_ANY_COLUMN&Txt_Quick_Lookup=TXPO");

            Assert.Equal("THPO00000002", Field(next, "Txt_PORHDTM_PO_NO"));
            Assert.Contains("<td>TXPO00000029</td>", next);
            Assert.DoesNotContain("<td>TXPO00000021</td>", next);
            Assert.Equal("Page=2", Field(next, "ZZPanels.UID02808A.view_status"));
            Assert.Contains("<td>TXPO00000010</td>", search);
            Assert.Equal("Page=1", Field(search, "ZZPanels.UID02808A.view_status"));
        }

        [Fact]
        public void ALinkOpensItsOrderOnTheFirstRequestOnly()
        {
            // Without IsPostBack the lnk_ value picks the order. In the posted request it is
            // passed over for the posted Txt_PORHDTM_PO_NO.
            Assert.Equal("THPO00000002", Field(Request("ZZLiveBlock=DEMO&lnk_PORHDTM_PO_NO=THPO00000002"), "Txt_PORHDTM_PO_NO"));
            Assert.Equal("THPO00000001", Field(Request(Demo + "&lnk_PORHDTM_PO_NO=THPO00000002&Txt_PORHDTM_PO_NO=THPO00000001"), "Txt_PORHDTM_PO_NO"));
        }

        [Fact]
        public void NewThenSaveAddsADraftOrder()
        {
            // DEFAULT/ADDNEW renders an empty form in ADDNEW with the model's defaults. The
            // company stays empty because Default does not fill it.
            string blank = Request(Demo + "&ZZEventArgs=DEFAULT/ADDNEW");
            // The empty PO_NO is numbered on save. LAST_NO is seeded 2, so it becomes
            // THPO00000003, and the view returns to VIEW.
            string saved = Request(Demo + "&ZZVIEW_STATUS_CODE=ADDNEW&ZZEventArgs=ADDNEW/VIEW&Txt_PORHDTM_PO_NO=" + Filled);

            Assert.Equal("ADDNEW", Field(blank, "ZZVIEW_STATUS_CODE"));
            Assert.Equal("PO01 USD 35.1234567", Field(blank, "Txt_PORHDTM_ODTP_CODE") + " " + Field(blank, "Txt_PORHDTM_CCY_CODE") + " " + Field(blank, "Txt_PORHDTM_XCHG_RATE"));
            // New belongs to the form of status fields, so it posts none of the entry fields.
            Assert.Contains("value=\"DEFAULT/ADDNEW\" form=\"ZZBlank\">New</button>", Request("ZZLiveBlock=DEMO"));
            Assert.Contains("name=\"Txt_PORHDTM_COMP_CODE\" value=\"\">", blank);
            Assert.Equal("THPO00000003", Field(saved, "Txt_PORHDTM_PO_NO"));
            Assert.Equal("VIEW", Field(saved, "ZZVIEW_STATUS_CODE"));
            // The slash date 2027/05/01 is stored in the same text form as the seeded dates.
            Assert.Equal("Draft 2027-05-01 00:00:00", _Db.Scalar("SELECT ODTP_STATUS || ' ' || PO_REQ_DATE FROM PORHDTM WHERE PO_NO = 'THPO00000003'"));
        }

        [Fact]
        public void ASaveWithACompulsoryFieldEmptyIsRefusedAndCommitsNothing()
        {
            // Filled with V001 removed leaves the vendor empty, and the page stays in ADDNEW.
            string page = Request(Demo + "&ZZVIEW_STATUS_CODE=ADDNEW&ZZEventArgs=ADDNEW/VIEW" + Filled.Replace("V001", ""));

            Assert.Contains("<p class=\"ZZException\">Please fill in VEN_CODE </p>", page);
            Assert.Equal("ADDNEW", Field(page, "ZZVIEW_STATUS_CODE"));
            // The refused save neither adds a row nor uses a number: the count stays 3 and LAST_NO
            // stays 2.
            Assert.Equal("3", _Db.Scalar("SELECT COUNT(*) FROM PORHDTM"));
            Assert.Equal("2", _Db.Scalar("SELECT LAST_NO FROM ZZHDKEY"));

            // A failure of the database is shown, and the save is rolled back.
            _Db.Exec("CREATE TRIGGER REFUSE BEFORE INSERT ON PORHDTM BEGIN SELECT RAISE(ABORT, 'The disk is full'); END");
            // The trigger aborts every insert into PORHDTM. Its text reaches the page, and the
            // unchanged LAST_NO shows the numbering was rolled back with the insert.
            Assert.Contains("The disk is full", Request(Demo + "&ZZVIEW_STATUS_CODE=ADDNEW&ZZEventArgs=ADDNEW/VIEW" + Filled));
            Assert.Equal("3 2", _Db.Scalar("SELECT (SELECT COUNT(*) FROM PORHDTM) || ' ' || (SELECT LAST_NO FROM ZZHDKEY)"));
        }

        [Fact]
        public void EditThenSaveChangesTheOrder()
        {
            // RETRIEVE/UPDATE loads the order for editing. The buyer is editable, while the
            // company is rendered readonly.
            string editing = Request(Demo + "&ZZEventArgs=RETRIEVE/UPDATE&Txt_PORHDTM_PO_NO=THPO00000001");
            string saved = Request(Demo + "&ZZVIEW_STATUS_CODE=UPDATE&ZZEventArgs=UPDATE/VIEW&Txt_PORHDTM_PO_NO=THPO00000001" + Filled.Replace("B001", "B001&Txt_PORHDTM_PO_PI_NO=PI-7"));

            Assert.Equal("UPDATE", Field(editing, "ZZVIEW_STATUS_CODE"));
            Assert.Contains("name=\"Txt_PORHDTM_BUYER_CODE\" value=\"B001\">", editing);
            Assert.Contains("name=\"Txt_PORHDTM_COMP_CODE\" value=\"TH01\" readonly>", editing);
            Assert.Equal("PI-7", Field(saved, "Txt_PORHDTM_PO_PI_NO"));
            // ZCHG_USER records the logon that saved the change.
            Assert.Equal("PI-7 ADMIN", _Db.Scalar("SELECT PO_PI_NO || ' ' || ZCHG_USER FROM PORHDTM WHERE PO_NO = 'THPO00000001'"));

            // A logon with a security code may change only the orders stamped with it.
            _Db.Exec("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1) VALUES ('ADMIN', 'PORHDTM', 'S1')");
            // THPO00000001 carries no S1 stamp, so the update cannot reach it. This post has no
            // PO_PI_NO, and PI-7 remaining shows the row was not written.
            Assert.Contains("Not found PO_NO", Request(Demo + "&ZZVIEW_STATUS_CODE=UPDATE&ZZEventArgs=UPDATE/VIEW&Txt_PORHDTM_PO_NO=THPO00000001" + Filled));
            Assert.Equal("PI-7", _Db.Scalar("SELECT PO_PI_NO FROM PORHDTM WHERE PO_NO = 'THPO00000001'"));
        }

        [Fact]
        public void DeleteRemovesTheOrderWithItsLinesAndShowsTheNext()
        {
            // After the delete the next order in key order is shown.
            string page = Request(Demo + "&ZZEventArgs=DELETE/VIEW&Txt_PORHDTM_PO_NO=THPO00000001");

            Assert.Equal("THPO00000002", Field(page, "Txt_PORHDTM_PO_NO"));
            // The header, its two PORDTLM lines and its PORMITM row are all gone. Only
            // SGIM00000001's line remains in PORDTLM.
            Assert.Equal("0", _Db.Scalar("SELECT (SELECT COUNT(*) FROM PORHDTM WHERE PO_NO = 'THPO00000001') + (SELECT COUNT(*) FROM PORDTLM WHERE PO_NO = 'THPO00000001') + (SELECT COUNT(*) FROM PORMITM)"));
            Assert.Equal("1", _Db.Scalar("SELECT COUNT(*) FROM PORDTLM"));
        }

        [Fact]
        public void TheCustomFunctionRunsWithoutAnError()
        {
            // The whole order is posted with the custom event, and the event is URL-encoded as in
            // PickingAListRowShowsThatOrder.
            string page = Request(Demo + "&ZZEventArgs=" + HttpUtility.UrlEncode("USERDEF;RELOAD;PO_NO/VIEW") + "&Txt_PORHDTM_PO_NO=THPO00000001" + Filled);

            Assert.DoesNotContain("ZZException", page);
            Assert.Equal("THPO00000001", Field(page, "Txt_PORHDTM_PO_NO"));
            Assert.Equal("VIEW", Field(page, "ZZVIEW_STATUS_CODE"));
            // OnUserDef keeps the posted order; a retrieve would have made it Verified and shown Edit.
            Assert.DoesNotContain(">Edit</button>", page);
        }

        [Fact]
        public void AViewOnlyLogonBrowsesWithoutSecurityCodesAndMayNotSave()
        {
            // The VIEWONLY live block still browses to the first order. Its page lacks the
            // security code field that DEMO shows.
            string page = Request("ZZLiveBlock=VIEWONLY");
            string save = Request("ZZLiveBlock=VIEWONLY&IsPostBack=1&ZZVIEW_STATUS_CODE=ADDNEW&ZZEventArgs=ADDNEW/VIEW" + Filled);

            Assert.Equal("SGIM00000001", Field(page, "Txt_PORHDTM_PO_NO"));
            Assert.DoesNotContain("Security code 1", page);
            Assert.Contains("Security code 1", Request("ZZLiveBlock=DEMO"));
            // The add is refused with a message, and the count stays at the three seeded orders.
            Assert.Contains("You may not add orders", save);
            Assert.Equal("3", _Db.Scalar("SELECT COUNT(*) FROM PORHDTM"));
        }

        [Fact]
        public void AnUnknownLiveBlockSeesNoOrder()
        {
            // An unknown live block gets a refusal message and an empty order field; Field still
            // finds the field, with an empty value.
            string page = Request("ZZLiveBlock=NOSUCH");

            Assert.Contains("You may not open this screen", page);
            Assert.Equal("", Field(page, "Txt_PORHDTM_PO_NO"));
        }
    }
}
