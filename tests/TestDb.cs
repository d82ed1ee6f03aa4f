/*
 * Builds a throwaway SQLite database from src/schema.sql, stubs/framework.sql and the seed rows,
 * then points IXLELIN_DB at it so the screen opens the same file. Tests use Exec and Scalar for
 * direct SQL on a fresh connection each call. Model gives a model on a writeable StreamContext,
 * Request runs one whole screen request into a string, and Field reads an input's value back.
 * Dispose releases pooled connections and deletes the file.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using System.Web;
using System.Web.UI;
using Dot.StreamObject;
using Ixlelin.UserPanel;
using Mono.Data.Sqlite;
using Xunit;

// The screen reads its database from IXLELIN_DB and keeps platform state in statics.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UID02808A.Tests
{
    /// <summary>
    /// A temporary database from src/schema.sql and stubs/framework.sql, with a few masters and
    /// orders, that the screen finds through IXLELIN_DB.
    /// </summary>
    public sealed class TestDb : IDisposable
    {
        /// <summary>
        /// The masters hold only the codes the tests treat as known, so codes such as V999 and
        /// CC999 are unknown. There are three orders: THPO00000001 is a USD Draft with two lines
        /// and one PORMITM row, and THPO00000002 is Approved. LAST_NO 2 makes the next number 3.
        /// </summary>
        private const string Rows = @"
            INSERT INTO ZNCOMPTM VALUES ('TH01'), ('SG01');
            INSERT INTO ZUODTPTM VALUES ('PO01'), ('IM01');
            INSERT INTO BUYERTM VALUES ('B001');
            INSERT INTO VENRTBM VALUES ('V001', 'Siam Steel'), ('V002', 'Lion City');
            INSERT INTO PMTCDTM VALUES ('NET30');
            INSERT INTO CCYRTBM VALUES ('THB', 1), ('USD', 35.1234567);
            INSERT INTO PTERMTM VALUES ('FOB');
            INSERT INTO DELYTBM VALUES ('WH1');
            INSERT INTO SVIATBM VALUES ('SEA');
            INSERT INTO PORTBLM VALUES ('THLCH');
            INSERT INTO CENTERM VALUES ('CC100');
            INSERT INTO PORHDTM (PO_NO, ODTP_STATUS, ODTP_CODE, COMP_CODE, BUYER_CODE, VEN_CODE, PO_PMT_CODE, PO_REQ_DATE, CCY_CODE, PTERM_CODE, DELY_CODE, XCHG_RATE, SVIA_CODE) VALUES
                ('SGIM00000001', 'Draft', 'IM01', 'SG01', 'B001', 'V001', 'NET30', '2027-03-10 00:00:00', 'THB', 'FOB', 'WH1', 1, 'SEA'),
                ('THPO00000001', 'Draft', 'PO01', 'TH01', 'B001', 'V002', 'NET30', '2027-01-15 00:00:00', 'USD', 'FOB', 'WH1', 35.1234567, 'SEA'),
                ('THPO00000002', 'Approved', 'PO01', 'TH01', 'B001', 'V001', 'NET30', '2027-02-01 00:00:00', 'THB', 'FOB', 'WH1', 1, 'SEA');
            INSERT INTO PORDTLM VALUES ('THPO00000001', 1), ('THPO00000001', 2), ('SGIM00000001', 1);
            INSERT INTO PORMITM VALUES ('THPO00000001', 1);
            UPDATE ZZHDKEY SET LAST_NO = 2;";

        /// <summary>
        /// GetTempFileName creates an empty file, which SQLite opens as a new empty database.
        /// </summary>
        public readonly string Path = System.IO.Path.GetTempFileName();

        public TestDb()
        {
            // Walks up from the test output directory until a folder holding src/schema.sql is
            // found. TrimEnd('/') makes GetDirectoryName drop the last folder instead of only the
            // trailing slash.
            string root = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(System.IO.Path.Combine(root, "src", "schema.sql"))) root = System.IO.Path.GetDirectoryName(root.TrimEnd('/'));
            // The scripts and rows go in as one command text of many statements, as ModelTests'
            // own two-statement Exec does.
            Exec(File.ReadAllText(System.IO.Path.Combine(root, "src", "schema.sql"))
                + File.ReadAllText(System.IO.Path.Combine(root, "stubs", "framework.sql")) + Rows);
            // The variable is process-wide, which is why tests must not run in parallel.
            Environment.SetEnvironmentVariable("IXLELIN_DB", Path);
        }

        /// <summary>
        /// Adds the Draft orders TXPO00000010 to TXPO00000029, 23 orders in all.
        /// </summary>
        public void AddTwentyOrders()
        {
            // The recursive count runs from 10 to 29 inclusive, 20 rows. Each i has two digits, so
            // 'TXPO000000' || i gives twelve-character keys like the others.
            Exec("WITH RECURSIVE n(i) AS (SELECT 10 UNION ALL SELECT i + 1 FROM n WHERE i < 29)"
                + " INSERT INTO PORHDTM (PO_NO, ODTP_STATUS, ODTP_CODE, COMP_CODE, BUYER_CODE, VEN_CODE, PO_PMT_CODE, PO_REQ_DATE, CCY_CODE, PTERM_CODE, DELY_CODE, XCHG_RATE, SVIA_CODE)"
                + " SELECT 'TXPO000000' || i, 'Draft', 'PO01', 'TH01', 'B001', 'V001', 'NET30', '2027-04-01 00:00:00', 'THB', 'FOB', 'WH1', 1, 'SEA' FROM n");
        }

        public void Exec(string sql)
        {
            Scalar(sql);
        }

        /// <summary>
        /// Opens and disposes a connection per call, so only committed data is seen. A statement
        /// returning no row gives null, which converts to an empty string, and the invariant
        /// culture prints decimals with '.'.
        /// </summary>
        public string Scalar(string sql)
        {
            using (SqliteConnection connection = new SqliteConnection("Data Source=" + Path + ";Version=3;"))
            {
                connection.Open();
                using (SqliteCommand command = connection.CreateCommand())
                {
                    command.CommandText = sql;
                    return Convert.ToString(command.ExecuteScalar(), System.Globalization.CultureInfo.InvariantCulture);
                }
            }
        }

        /// <summary>
        /// The model as the controller sets it up, on a writeable context of this database.
        /// </summary>
        public UID02808AM Model(string logon)
        {
            // The context and logon are set before Initialize. The caller commits or closes Trans,
            // as the tests do before opening another model.
            UID02808AM model = new UID02808AM();
            model.Trans = new StreamContext(Path);
            model.Trans.Writeable = true;
            model.ZZLOGON_ID = logon;
            model.Initialize();
            return model;
        }

        /// <summary>
        /// One request to the screen, as the web host makes it; returns the page.
        /// </summary>
        public static string Request(string query)
        {
            // The same writer backs the HttpResponse and the HtmlTextWriter, so both direct
            // response output and rendered HTML end up in the returned page.
            StringWriter page = new StringWriter();
            HttpContext context = new HttpContext(new HttpRequest("", "http://127.0.0.1/", query), new HttpResponse(page));
            // HttpContext.Current is static, set here so code reading the current request sees
            // this one.
            HttpContext.Current = context;
            UID02808AUI ui = new UID02808AUI();
            ui.OnInit(context);
            ui.Process();
            ui.Render(new HtmlTextWriter(page));
            return page.ToString();
        }

        public static string Field(string page, string name)
        {
            // Expects name before value, in double quotes; the first match wins and the
            // HTML-decoded value is returned. A missing field fails the test, so Field also
            // asserts presence.
            Match match = Regex.Match(page, "name=\"" + Regex.Escape(name) + "\" value=\"([^\"]*)\"");
            Assert.True(match.Success, name + " is not on the page");
            return HttpUtility.HtmlDecode(match.Groups[1].Value);
        }

        public void Dispose()
        {
            // Pooled connections can keep the file open, so the pools are cleared before the file
            // is deleted.
            SqliteConnection.ClearAllPools();
            File.Delete(Path);
        }
    }
}
