// Stand-in for the platform's business services (Ixlelin.Framework.Business), not the real
// library: each reads its own table of stubs/framework.sql, with only the members the screen calls.
// The sign-in service is not rebuilt: XLiveManagement reads the live blocks that framework.sql holds.
using System;
using System.Collections.Generic;
using System.Linq;
using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.Framework.Business
{
    /// <summary>
    /// An empty value takes the screen's default from ZZDEFAULT; any other value stays.
    /// </summary>
    public class ZZDefault : BLogic
    {
        private readonly XConvert _Convert = new XConvert();

        public string getDefault(string cColumn, string cValue)
        {
            return cValue != "" ? cValue : Lookup(cColumn);
        }

        public int getDefault(string cColumn, int nValue)
        {
            return nValue != 0 ? nValue : _Convert.ToInt(Lookup(cColumn));
        }

        public decimal getDefault(string cColumn, decimal nValue)
        {
            return nValue != 0 ? nValue : _Convert.ToDecimal(Lookup(cColumn));
        }

        public DateTime getDefault(string cColumn, DateTime dValue)
        {
            return dValue != DateTime.MinValue ? dValue : _Convert.ToDateTime(Lookup(cColumn));
        }

        private string Lookup(string cColumn)
        {
            List<VContexts> rows = Rows("SELECT DEFAULT_VALUE FROM ZZDEFAULT WHERE UID_CODE = @p0 AND COLUMN_NAME = @p1", UID_CODE, cColumn);
            return rows.Count == 0 ? "" : rows[0]["DEFAULT_VALUE"];
        }
    }

    /// <summary>
    /// ZZSETTING: the logon's own row, else the row for everyone (LOGON_ID ""); "YES" is true.
    /// </summary>
    public class ZZSetting : BLogic
    {
        public bool getBoolean(string cCode, string cDefault)
        {
            List<VContexts> rows = Rows("SELECT SETTING_VALUE FROM ZZSETTING WHERE SETTING_CODE = @p0 AND LOGON_ID IN (@p1, '') ORDER BY LOGON_ID DESC", cCode, ZZLOGON_ID);
            return (rows.Count == 0 ? cDefault : rows[0]["SETTING_VALUE"]).ToUpperInvariant() == "YES";
        }
    }

    public class ZZDocsPermission : BLogic
    {
        public bool AccessRight(string cUID_CODE, string cLOGON_ID, string cRIGHT_CODE)
        {
            return Rows("SELECT RIGHT_CODE FROM ZZDOCSRIGHT WHERE UID_CODE = @p0 AND LOGON_ID = @p1 AND RIGHT_CODE = @p2", cUID_CODE, cLOGON_ID, cRIGHT_CODE).Count > 0;
        }
    }

    /// <summary>
    /// ZZDATARIGHT: a logon's security codes for a table. Where its row gives a SECURITY_CODE1,
    /// the rows it reaches are those with that ZSECURITY_CODE1.
    /// </summary>
    public class ZZDataPermission : BLogic
    {
        public string TABLE_NAME { get; set; } = "";
        public VContexts ACCESS_AUTH { get; private set; } = new VContexts();

        public void DataAccessRight()
        {
            ACCESS_AUTH = Auth();
        }

        public void AccessCondition(Condition objCondition)
        {
            Limit(objCondition);
        }

        public void UpdateCondition(Condition objCondition)
        {
            Limit(objCondition);
        }

        public void DeleteCondition(Condition objCondition)
        {
            Limit(objCondition);
        }

        private VContexts Auth()
        {
            List<VContexts> rows = Rows("SELECT * FROM ZZDATARIGHT WHERE LOGON_ID = @p0 AND TABLE_NAME = @p1", ZZLOGON_ID, TABLE_NAME);
            return rows.Count == 0 ? new VContexts() : rows[0];
        }

        private void Limit(Condition objCondition)
        {
            string code = Auth()["SECURITY_CODE1"];
            if (code != "") objCondition.Equals("ZSECURITY_CODE1", code);
        }
    }

    /// <summary>
    /// ZZSTATUS lists what each status allows; anything else is refused with Caption StatusDeny.
    /// </summary>
    public class ZZStatusCheck : BLogic
    {
        public string Caption { get; private set; } = "";

        public bool Validate(string cSTATUS_CLASS, string cSTATUS_CODE, string cATVT_CODE)
        {
            Caption = "";
            if (Rows("SELECT ATVT_CODE FROM ZZSTATUS WHERE STATUS_CLASS = @p0 AND STATUS_CODE = @p1 AND ATVT_CODE = @p2", cSTATUS_CLASS, cSTATUS_CODE, cATVT_CODE).Count > 0) return true;
            Caption = "StatusDeny";
            return false;
        }
    }

    /// <summary>
    /// Order numbers: two characters of the company, two of the order type, then the next number
    /// of that prefix and class from ZZHDKEY, 12 characters in all.
    /// </summary>
    public class ZZHDKeyLib : BLogic
    {
        public string COMP_CODE { get; set; } = "";
        public string ODTP_CODE { get; set; } = "";
        public string ODTP_CLASS_CODE { get; set; } = "";
        public string ORD_NO { get; private set; } = "";

        public void Process()
        {
            string prefix = Left(COMP_CODE) + Left(ODTP_CODE);
            List<VContexts> rows = Rows("SELECT LAST_NO FROM ZZHDKEY WHERE KEY_PREFIX = @p0 AND ODTP_CLASS_CODE = @p1", prefix, ODTP_CLASS_CODE);
            int next = (rows.Count == 0 ? 0 : rows[0].getInteger("LAST_NO")) + 1;
            Context.Execute("INSERT OR REPLACE INTO ZZHDKEY (KEY_PREFIX, ODTP_CLASS_CODE, LAST_NO) VALUES (@p0, @p1, @p2)", StreamContext.Args(prefix, ODTP_CLASS_CODE, next));
            ORD_NO = prefix + next.ToString().PadLeft(12 - prefix.Length, '0');
        }

        private static string Left(string cText)
        {
            return cText.Length > 2 ? cText.Substring(0, 2) : cText;
        }
    }

    /// <summary>
    /// Loads a query of ZZUSQL (select list of TABLE.COLUMN, FROM text, ORDER BY text).
    /// </summary>
    public class ZZSQLStatement : BLogic
    {
        public int Restrict { get; set; }
        public ZZQLite oZZQLite { get; private set; }

        public void Process(string cUSQL_CODE)
        {
            VContexts row = Rows("SELECT * FROM ZZUSQL WHERE USQL_CODE = @p0", cUSQL_CODE).First();
            oZZQLite = new ZZQLite(Context, row["SELECT_LIST"], row["FROM_TEXT"], row["ORDER_TEXT"], Restrict);
        }
    }

    public class ZZQLite
    {
        private readonly StreamContext _Context;
        private readonly string _From;
        private readonly string _Order;
        private readonly int _Restrict;
        private readonly List<string> _Wheres = new List<string>();

        internal ZZQLite(StreamContext objContext, string cSelect, string cFrom, string cOrder, int nRestrict)
        {
            _Context = objContext;
            _From = cFrom;
            _Order = cOrder;
            _Restrict = nRestrict;
            foreach (string column in cSelect.Split(';').Where(c => c != ""))
            {
                string[] parts = column.Split('.');
                AttributeMappings.Add(new AttributeMapping { TableName = parts[0], ColumnName = parts[1], Name = parts[1] });
            }
        }

        public List<AttributeMapping> AttributeMappings { get; } = new List<AttributeMapping>();
        public string SQLStatement { get; private set; } = "";

        /// <summary>
        /// Mode "": the column contains the value; ZZLOOKUP_ANY_COLUMN: any of the ';'-listed
        /// columns does. An empty column list or value adds nothing.
        /// </summary>
        public void AddXWhereClause(string cMode, string cColumns, string cValue)
        {
            List<string> columns = (cMode == "ZZLOOKUP_ANY_COLUMN" ? cColumns.Split(';') : new[] { cColumns }).Where(c => c != "").ToList();
            if (columns.Count == 0 || cValue == "") return;
            string arg = "@q" + _Context.Parameters.Count;
            _Context.Parameters[arg] = cValue;
            _Wheres.Add("(" + string.Join(" OR ", columns.Select(c => StreamContext.Contains(Column(c), arg))) + ")");
        }

        public void Make()
        {
            SQLStatement = "SELECT " + string.Join(", ", AttributeMappings.Select(m => m.TableName + "." + m.ColumnName)) + " FROM " + _From
                + (_Wheres.Count > 0 ? " WHERE " + string.Join(" AND ", _Wheres) : "")
                + (_Order != "" ? " ORDER BY " + _Order : "")
                + (_Restrict > 0 ? " LIMIT " + _Restrict : "");
        }

        // TABLE.COLUMN (or a COLUMN of the first selected table) that the table really has.
        private string Column(string cColumn)
        {
            string[] parts = cColumn.Split('.');
            string table = parts.Length == 2 ? parts[0] : AttributeMappings[0].TableName;
            string name = parts[parts.Length - 1];
            if (parts.Length > 2 || !_Context.Columns(table).ContainsKey(name)) throw new ArgumentException("Not a column of " + table + ": " + cColumn);
            return StreamContext.Id(table) + "." + StreamContext.Id(name);
        }
    }

    public class ZZCOLUMN : BLogic
    {
        public bool PK_COLUMN_BIT { get; private set; }

        public void getDefault(string cTABLE_NAME, string cCOLUMN_NAME)
        {
            int key;
            PK_COLUMN_BIT = Context.Columns(cTABLE_NAME).TryGetValue(cCOLUMN_NAME, out key) && key > 0;
        }
    }

    /// <summary>
    /// The live blocks (sessions) of ZZLIVE: LOGON_ID and LOGON_LANG. Signing in is the host's.
    /// </summary>
    public class XLiveManagement : BLogic
    {
        private static readonly XLiveManagement _Instance = new XLiveManagement();

        public static XLiveManagement getInstance()
        {
            return _Instance;
        }

        public VContexts this[string cLiveBlock]
        {
            get { return Rows("SELECT * FROM ZZLIVE WHERE LIVE_BLOCK = @p0", cLiveBlock).FirstOrDefault() ?? new VContexts(); }
        }
    }

    /// <summary>
    /// ZZCAPTION; UID_CODE "" holds the captions of the one-argument Caption. A missing caption
    /// shows its key.
    /// </summary>
    public class ZZCaptions : BLogic
    {
        private readonly Dictionary<string, string> _Captions = new Dictionary<string, string>();

        public void LoadCaption()
        {
            foreach (VContexts row in Rows("SELECT UID_CODE, LABEL_ID, CAPTION FROM ZZCAPTION"))
            {
                _Captions[row["UID_CODE"] + "." + row["LABEL_ID"]] = row["CAPTION"];
            }
        }

        public string Caption(string cUID_CODE, string cLABEL_ID)
        {
            string caption;
            return _Captions.TryGetValue(cUID_CODE + "." + cLABEL_ID, out caption) ? caption : cLABEL_ID;
        }

        public string Caption(string cLABEL_ID)
        {
            return Caption("", cLABEL_ID);
        }
    }
}
