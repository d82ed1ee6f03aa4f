// Stand-in for the platform's base services (Ixlelin.Framework and Ixlelin.Framework.Util), not
// the real library: only the members that the screen calls.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Web;
using Dot.StreamObject;

namespace Ixlelin.Framework
{
    /// <summary>
    /// Base of the platform's services: the transaction, the live block, the logon, the screen and
    /// the database they work on.
    /// </summary>
    public class BLogic
    {
        public StreamContext Trans { get; set; }
        public string ZZLiveBlock { get; set; } = "";
        public string ZZLOGON_ID { get; set; } = "";
        public string UID_CODE { get; set; } = "";
        public string DbName { get; set; } = "";

        // The caller's Trans, else a context on DbName that holds no connection open.
        internal StreamContext Context
        {
            get { return Trans ?? new StreamContext(DbName); }
        }

        internal List<VContexts> Rows(string sql, params object[] values)
        {
            return Context.Query(sql, StreamContext.Args(values)).Select(row => new VContexts(row)).ToList();
        }
    }

    /// <summary>
    /// A string map: "" for a missing key.
    /// </summary>
    public class VContexts
    {
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public VContexts()
        {
        }

        internal VContexts(IDictionary<string, object> row)
        {
            foreach (KeyValuePair<string, object> value in row) this[value.Key] = Convert.ToString(value.Value, CultureInfo.InvariantCulture);
        }

        public string this[string key]
        {
            get { string value; return _Values.TryGetValue(key, out value) ? value : ""; }
            set { _Values[key] = value ?? ""; }
        }

        public int Count
        {
            get { return _Values.Count; }
        }

        public string getValue(string key)
        {
            return this[key];
        }

        public int getInteger(string key)
        {
            int value;
            int.TryParse(this[key], NumberStyles.Integer, CultureInfo.InvariantCulture, out value);
            return value;
        }

        public bool getBoolean(string key)
        {
            return new[] { "YES", "Y", "TRUE", "1" }.Contains(this[key].ToUpperInvariant());
        }

        /// <summary>
        /// Written as a query string.
        /// </summary>
        public override string ToString()
        {
            return string.Join("&", _Values.Select(v => HttpUtility.UrlEncode(v.Key) + "=" + HttpUtility.UrlEncode(v.Value)));
        }

        internal static VContexts Parse(string query)
        {
            VContexts values = new VContexts();
            var parsed = HttpUtility.ParseQueryString(query);
            foreach (string key in parsed.AllKeys.Where(k => k != null)) values[key] = parsed[key];
            return values;
        }
    }

    public class XEventArgs
    {
        public string UDEF_CODE { get; set; } = "";
        public VContexts Data { get; } = new VContexts();
        public int Top { get; set; }
        public string Events { get; set; } = "";
        public string STATUS_CODE { get; set; } = "";
        public string Sender { get; set; } = "";
    }
}

namespace Ixlelin.Framework.Util
{
    /// <summary>
    /// A message for the user: the field (Name), the message code (Logistic) and a reference.
    /// </summary>
    public class LogisticException : Exception
    {
        public LogisticException(string cName, string cLogistic, string cRefx)
            : base(cName + " " + cLogistic + " " + cRefx)
        {
            Name = cName;
            Logistic = cLogistic;
            Refx = cRefx;
        }

        public string Name { get; }
        public string Logistic { get; }
        public string Refx { get; }
    }

    public static class Util
    {
        public static bool IsNullOrEmpty(string value)
        {
            return string.IsNullOrEmpty(value);
        }

        public static bool IsNullOrEmpty(DateTime value)
        {
            return value == DateTime.MinValue;
        }

        public static bool IsNullOrEmpty(decimal value)
        {
            return value == 0;
        }
    }

    /// <summary>
    /// Dates as yyyy/MM/dd and numbers in the invariant culture; blank or malformed input reads as
    /// 0 or DateTime.MinValue.
    /// </summary>
    public class XConvert : BLogic
    {
        private static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

        public string ToString(string value)
        {
            return value ?? "";
        }

        public string ToString(int value)
        {
            return value.ToString(Inv);
        }

        public string ToString(decimal value)
        {
            return value.ToString(Inv);
        }

        public string ToString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd", Inv);
        }

        public string ToDateTimeString(DateTime value)
        {
            return value == DateTime.MinValue ? "" : value.ToString("yyyy/MM/dd HH:mm:ss", Inv);
        }

        public int ToInt(string value)
        {
            int result;
            return int.TryParse(value, NumberStyles.Integer, Inv, out result) ? result : 0;
        }

        public decimal ToDecimal(string value)
        {
            decimal result;
            return decimal.TryParse(value, NumberStyles.Number, Inv, out result) ? result : 0;
        }

        public DateTime ToDateTime(string value)
        {
            DateTime result;
            return DateTime.TryParse(value, Inv, DateTimeStyles.None, out result) ? result : DateTime.MinValue;
        }
    }

    public static class ZZTrace
    {
        public static bool IXLELIN_DEBUG_LOG { get; set; }

        public static void Debug(string cFile, string cText)
        {
            if (IXLELIN_DEBUG_LOG) Console.Error.WriteLine(cFile + " " + cText);
        }

        public static void Error(string cFile, string cText)
        {
            Console.Error.WriteLine(cFile + " " + cText);
        }

        public static void Error(string cFile, Exception exp)
        {
            Error(cFile, exp.ToString());
        }
    }

    public static class ZZGeneral
    {
        public static string Base64Encoder(string cText)
        {
            return Convert.ToBase64String(Encoding.UTF8.GetBytes(cText));
        }

        /// <summary>
        /// The field of HttpContext.Current's request, or "".
        /// </summary>
        public static string XRequest(string cName)
        {
            return HttpContext.Current == null ? "" : Field(HttpContext.Current, cName) ?? "";
        }

        /// <summary>
        /// The database file: IXLELIN_DB, else ixlelin.db in the working folder.
        /// </summary>
        public static string DbName()
        {
            string name = Environment.GetEnvironmentVariable("IXLELIN_DB");
            return string.IsNullOrEmpty(name) ? "ixlelin.db" : name;
        }

        // A field posted more than once takes its last value: a pressed button posts after the
        // page's hidden fields. Null when the request does not hold it.
        internal static string Field(HttpContext objHttpContext, string cName)
        {
            string[] values = objHttpContext.Request.QueryString.GetValues(cName);
            return values == null ? null : values[values.Length - 1];
        }
    }

    /// <summary>
    /// Separator-split tokens of KEY=VALUE, each one Base64 when DecodeBase64.
    /// </summary>
    public class Spliter
    {
        private readonly string _Text;
        private readonly Dictionary<string, string> _Values = new Dictionary<string, string>();

        public Spliter(string cText)
        {
            _Text = cText ?? "";
        }

        public char Separator { get; set; } = '|';
        public char Separatorb { get; set; } = '=';
        public bool DecodeBase64 { get; set; }

        public void Split()
        {
            foreach (string token in _Text.Split(new[] { Separator }, StringSplitOptions.RemoveEmptyEntries))
            {
                string pair = DecodeBase64 ? Encoding.UTF8.GetString(Convert.FromBase64String(token)) : token;
                int at = pair.IndexOf(Separatorb);
                if (at > 0) _Values[pair.Substring(0, at)] = pair.Substring(at + 1);
            }
        }

        public string this[string key]
        {
            get { string value; return _Values.TryGetValue(key, out value) ? value : ""; }
        }
    }
}
