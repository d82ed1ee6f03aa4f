/*
 * Tests UID02808AM against a fresh SQLite database from TestDb, without the web screen. Each test
 * builds a model for a logon with _Db.Model and calls AddNew, Verify, Default, Retrieves, Search,
 * Update or Delete. It then checks the exception codes through Codes, the fields of the returned
 * entity, and rows read back with _Db.Scalar. Where a second model or a direct statement follows,
 * the test first commits or closes the earlier model's Trans.
 */
using System;
using System.Linq;
using Ixlelin.Framework;
using Ixlelin.UserPanel;
using Xunit;

namespace UID02808A.Tests
{
    /// <summary>
    /// The rules the jobs rest on, through UID02808AM.
    /// </summary>
    public class ModelTests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance of the class for each test, so every test gets its own
        /// database file, and Dispose deletes it afterwards.
        /// </summary>
        private readonly TestDb _Db = new TestDb();

        public void Dispose()
        {
            _Db.Dispose();
        }

        /// <summary>
        /// Builds an order that Verify accepts with no exceptions, as the last assertion of
        /// VerifyReportsMissingAndUnknownCodes shows. The default vendor V002 is the seeded Lion
        /// City. The rate of 1 is replaced on AddNew by the USD rate 35.1234567.
        /// </summary>
        private static UID02808AE Order(string vendor = "V002")
        {
            UID02808AE entity = new UID02808AE();
            entity.ODTP_CODE = "PO01";
            entity.COMP_CODE = "TH01";
            entity.BUYER_CODE = "B001";
            entity.VEN_CODE = vendor;
            entity.PO_PMT_CODE = "NET30";
            entity.PO_REQ_DATE = new DateTime(2027, 4, 1);
            entity.CCY_CODE = "USD";
            entity.PTERM_CODE = "FOB";
            entity.DELY_CODE = "WH1";
            entity.XCHG_RATE = 1;
            entity.SVIA_CODE = "SEA";
            return entity;
        }

        /// <summary>
        /// Joins Name:Logistic of each exception with spaces, in list order, so an empty string
        /// means no exception and the expected strings also fix the order.
        /// </summary>
        private static string Codes(UID02808AE entity)
        {
            return string.Join(" ", entity.Exceptions.Select(e => e.Name + ":" + e.Logistic));
        }

        [Fact]
        public void AddNewNumbersTheOrderFromCompanyAndTypeAndStampsIt()
        {
            // Gives ADMIN security code S1 with right 70 on PORHDTM and sets LAST_NO to 41 on
            // every ZZHDKEY row. The two adds then get 42 and 43: TH from TH01, PO from PO01 and
            // the number padded to eight digits, so THPO00000042.
            _Db.Exec("INSERT INTO ZZDATARIGHT (LOGON_ID, TABLE_NAME, SECURITY_CODE1, SECURITY_RIGHT) VALUES ('ADMIN', 'PORHDTM', 'S1', 70);"
                + "UPDATE ZZHDKEY SET LAST_NO = 41");
            UID02808AM model = _Db.Model("ADMIN");

            UID02808AE first = model.AddNew(Order());
            UID02808AE second = model.AddNew(Order());
            // Scalar opens its own connection, which sees only committed rows.
            model.Trans.Commit();

            Assert.Equal("", Codes(first));
            Assert.Equal("THPO00000042", first.PO_NO);
            Assert.Equal("THPO00000043", second.PO_NO);
            Assert.Equal("Lion City", first.VEN_NAME01);
            Assert.Equal(35.1234567m, first.XCHG_RATE);
            Assert.Equal("S1", first.USECURITY_CODE1);
            // The request date is stored as text with a time part, and the order carries the
            // adding logon and the S1 stamp with its right.
            Assert.Equal("Draft|ADMIN|S1|70|2027-04-01 00:00:00", _Db.Scalar("SELECT ODTP_STATUS || '|' || ZADD_USER || '|' || ZSECURITY_CODE1 || '|' || ZSECURITY_RIGHT || '|' || PO_REQ_DATE FROM PORHDTM WHERE PO_NO = 'THPO00000042'"));
            Assert.Equal("43", _Db.Scalar("SELECT LAST_NO FROM ZZHDKEY WHERE KEY_PREFIX = 'THPO'"));

            // A logon with a security code reaches only the orders stamped with it.
            model.Trans.Close();
            // Unstamped, SGIM00000001 is first in key order; with S1 granted, FIRST skips the
            // three seeded orders and lands on the first stamped one.
            XEventArgs firstOrder = new XEventArgs();
            firstOrder.UDEF_CODE = "FIRST";
            Assert.Equal("THPO00000042", _Db.Model("ADMIN").Retrieves(firstOrder, new UID02808AE()).PO_NO);
        }

        [Fact]
        public void VerifyReportsMissingAndUnknownCodes()
        {
            UID02808AM model = _Db.Model("ADMIN");
            // Four faults: an empty buyer and DateTime.MinValue count as missing, while V999 and
            // CC999 are not among the seeded vendors and centres.
            UID02808AE entity = Order("V999");
            entity.BUYER_CODE = "";
            entity.PO_REQ_DATE = DateTime.MinValue;
            entity.CTR_CODE = "CC999";

            Assert.Equal("BUYER_CODE:DataMiss PO_REQ_DATE:DataMiss VEN_CODE:DataNotFd CTR_CODE:DataNotFd", Codes(model.Verify(entity)));
            Assert.Equal("", Codes(model.Verify(Order())));
        }

        [Fact]
        public void DefaultFillsEmptyFieldsAndTheRateOfTheCurrency()
        {
            UID02808AM model = _Db.Model("ADMIN");
            // Default returns the entity it fills, and it also changes given in place, since the
            // result of the second call is not used.
            UID02808AE blank = model.Default(new UID02808AE());
            UID02808AE given = new UID02808AE();
            given.ODTP_CODE = "IM01";
            // Given codes are kept, and the rate still comes from the currency: THB is seeded with
            // 1.
            given.CCY_CODE = "THB";
            model.Default(given);

            Assert.Equal("PO01 USD 35.1234567", blank.ODTP_CODE + " " + blank.CCY_CODE + " " + blank.XCHG_RATE);
            Assert.Equal("IM01 THB 1", given.ODTP_CODE + " " + given.CCY_CODE + " " + given.XCHG_RATE);
        }

        [Fact]
        public void RetrievesReportsTheEndsAndAnEmptyTable()
        {
            UID02808AM model = _Db.Model("ADMIN");
            XEventArgs next = new XEventArgs();
            next.UDEF_CODE = "NEXT";
            XEventArgs prev = new XEventArgs();
            prev.UDEF_CODE = "PREV";
            XEventArgs last = new XEventArgs();
            last.UDEF_CODE = "LAST";
            // Key order is SGIM00000001, THPO00000001, THPO00000002, so NEXT past the last key
            // gives DataEOF and PREV before the first gives DataBOF.
            UID02808AE end = new UID02808AE();
            end.PO_NO = "THPO00000002";
            UID02808AE start = new UID02808AE();
            start.PO_NO = "SGIM00000001";

            Assert.Equal("PO_NO:DataEOF", Codes(model.Retrieves(next, end)));
            Assert.Equal("PO_NO:DataBOF", Codes(model.Retrieves(prev, start)));
            // The model's context is closed before the direct DELETE; with the table empty, LAST
            // reports DataBlank.
            model.Trans.Close();
            _Db.Exec("DELETE FROM PORHDTM");
            Assert.Equal("PO_NO:DataBlank", Codes(_Db.Model("ADMIN").Retrieves(last, new UID02808AE())));
        }

        [Fact]
        public void LookupOnAnyColumnMatchesAValueInAnyListedColumn()
        {
            UID02808AM model = _Db.Model("ADMIN");
            XEventArgs lookup = new XEventArgs();
            lookup.UDEF_CODE = "LOOKUP";
            lookup.Data["LOOKUP_DATA"] = "approv";
            // The list starts with a semicolon and names table-qualified columns. "approv" differs
            // from the stored 'Approved' in case and length, yet it matches only THPO00000002's
            // status.
            lookup.Data["LOOKUP_COLUMN_NAME"] = ";PORHDTM.PO_NO;PORHDTM.ODTP_STATUS;PORHDTM.VEN_CODE";

            Assert.Equal("THPO00000002", model.Retrieves(lookup, new UID02808AE()).PO_NO);
            lookup.Data["LOOKUP_DATA"] = "nowhere";
            // No match in any listed column leaves DATA_STATUS_CODE as Unproven.
            Assert.Equal("Unproven", model.Retrieves(lookup, new UID02808AE()).DATA_STATUS_CODE);
        }

        [Fact]
        public void SearchListsTheQueryRowsWithTheirKeyTokens()
        {
            _Db.AddTwentyOrders();
            UID02808AM model = _Db.Model("ADMIN");
            XEventArgs search = new XEventArgs();
            // T1 names a column and V1 its value, and V002 matches only THPO00000001, so Wxf holds
            // that row and its PK_DATA is Base64 of PO_NO=THPO00000001.
            search.Data["T1"] = "PORHDTM.VEN_CODE";
            search.Data["V1"] = "V002";
            XEventArgs twenty = new XEventArgs();
            // With 23 rows in key order (SGIM00000001, THPO00000001, THPO00000002, then
            // TXPO00000010 upward), the 21st row is TXPO00000010 plus 17, which is TXPO00000027.
            twenty.Top = 20;

            UID02808AE result = model.Search(search, new UID02808AE());

            Assert.Equal("THPO00000001", result.Wxf["PO_NO"]);
            Assert.Equal(Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes("PO_NO=THPO00000001")), result.Wxf.PK_DATA);
            // The rows asked for, and one more, are listed: the 21st of 23 is last.
            Assert.Equal("TXPO00000027", model.Search(twenty, new UID02808AE()).Wxf["PO_NO"]);
        }

        [Fact]
        public void EachJobNeedsItsRight()
        {
            // VIEWER may open the screen but not add, change or delete; each refusal is reported
            // under the screen name UID02808A.
            UID02808AM viewer = _Db.Model("VIEWER");
            UID02808AE draft = Order();
            draft.PO_NO = "THPO00000001";

            Assert.Equal("UID02808A:NotAddnewRight", Codes(viewer.AddNew(Order())));
            Assert.Equal("UID02808A:NotUpdateRight", Codes(viewer.Update(draft)));
            // Update left its code in draft's list, and without this Clear the Delete result would
            // hold both codes.
            draft.Exceptions.Clear();
            Assert.Equal("UID02808A:NotDeleteRight", Codes(viewer.Delete(draft)));
            viewer.Trans.Close();
            UID02808AM nobody = _Db.Model("NOBODY");
            // NOBODY has no access right, so Retrieves and Search are refused before any row is
            // read.
            Assert.Equal("UID02808A:NotAccessRight", Codes(nobody.Retrieves(new XEventArgs(), new UID02808AE())));
            Assert.Equal("UID02808A:NotAccessRight", Codes(nobody.Search(new XEventArgs(), new UID02808AE())));
        }

        [Fact]
        public void OnlyADraftOrderMayBeChangedOrDeleted()
        {
            UID02808AM model = _Db.Model("ADMIN");
            UID02808AE approved = Order();
            // THPO00000002 is seeded Approved. Update may report more than the status code, hence
            // Contains, and Delete reports it alone.
            approved.PO_NO = "THPO00000002";

            Assert.Contains("ODTP_STATUS:StatusDeny", Codes(model.Update(approved)));
            approved.Exceptions.Clear();
            Assert.Equal("ODTP_STATUS:StatusDeny", Codes(model.Delete(approved)));
            // After commit the approved row is still there, so the refused Delete wrote nothing.
            model.Trans.Commit();
            Assert.Equal("1", _Db.Scalar("SELECT COUNT(*) FROM PORHDTM WHERE PO_NO = 'THPO00000002'"));
        }
    }
}
