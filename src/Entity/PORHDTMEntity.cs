/*
 * Holds one PORHDTM order header as typed properties, each tagged with table PORHDTM and the
 * column of the same name. Every property is a plain get and set over its field, with no checks or
 * conversions. Unset values are "" for strings, 0 for numbers and DateTime.MinValue for dates.
 * These are the values that ZZDefault.getDefault replaces with the screen's ZZDEFAULT value, and
 * that Util.IsNullOrEmpty and XConvert.ToString treat as empty.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORHDTMEntity : EntityObject
    {
        private string _PO_NO = "";
        /// <summary>
        /// Starts at 0, which ZZDefault.getDefault(string, int) treats as unset; a missing or
        /// non-numeric default also comes back as 0.
        /// </summary>
        private int _ODTP_XREV = 0;
        private string _ODTP_STATUS = "";
        /// <summary>
        /// ZZHDKeyLib builds an order number from the first two characters of its COMP_CODE, then
        /// of its ODTP_CODE, then the next ZZHDKEY number padded to 12 characters in all. For
        /// example, "ABC" and "PO" with LAST_NO 41 give ABPO00000042.
        /// </summary>
        private string _ODTP_CODE = "";
        private string _COMP_CODE = "";
        private string _BUYER_CODE = "";
        private string _VEN_CODE = "";
        private string _PO_PMT_CODE = "";
        /// <summary>
        /// Has no initializer, so it starts at DateTime.MinValue. XConvert.ToString shows that as
        /// "" and any other date as yyyy/MM/dd.
        /// </summary>
        private DateTime _PO_REQ_DATE;
        private string _CCY_CODE = "";
        private string _PTERM_CODE = "";
        private string _DELY_CODE = "";
        /// <summary>
        /// XConvert.ToDecimal parses with the invariant culture and allows group separators, so
        /// "1,234.5" reads as 1234.5 and malformed text reads as 0. ZZDefault.getDefault then
        /// replaces a 0 with the ZZDEFAULT value if there is one.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        private string _SVIA_CODE = "";
        private string _PORT_CODE = "";
        /// <summary>
        /// DISC_FAT and PO_VAT_TAX follow the same 0 rule: a real zero passed through
        /// ZZDefault.getDefault becomes the screen default whenever ZZDEFAULT holds one.
        /// </summary>
        private decimal _DISC_FAT = 0;
        private string _CTR_CODE = "";
        private string _PO_PI_NO = "";
        private decimal _PO_VAT_TAX = 0;
        private string _PO_ODTP_RMKS01 = "";
        /// <summary>
        /// XConvert.ToDateTimeString writes this and ZCHG_DATE as yyyy/MM/dd HH:mm:ss, or "" while
        /// either is still DateTime.MinValue.
        /// </summary>
        private DateTime _ZADD_DATE;
        private string _ZADD_USER = "";
        private DateTime _ZCHG_DATE;
        private string _ZCHG_USER = "";
        /// <summary>
        /// ZZDataPermission's Access, Update and DeleteCondition add an equality on ZSECURITY_CODE1
        /// when the logon's ZZDATARIGHT row for the table gives a SECURITY_CODE1. That makes this
        /// value decide which logons reach the row. An empty SECURITY_CODE1 adds no filter.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        /// <summary>
        /// ZZDataPermission filters on ZSECURITY_CODE1 alone, so codes 2 to 6 and ZSECURITY_RIGHT
        /// limit nothing through it.
        /// </summary>
        private string _ZSECURITY_CODE2 = "";
        private string _ZSECURITY_CODE3 = "";
        private string _ZSECURITY_CODE4 = "";
        private string _ZSECURITY_CODE5 = "";
        private string _ZSECURITY_CODE6 = "";
        private int _ZSECURITY_RIGHT = 0;

        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_NO")]
        public string PO_NO
        {
            get { return _PO_NO; }
            set { _PO_NO = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ODTP_XREV")]
        public int ODTP_XREV
        {
            get { return _ODTP_XREV; }
            set { _ODTP_XREV = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ODTP_STATUS")]
        public string ODTP_STATUS
        {
            get { return _ODTP_STATUS; }
            set { _ODTP_STATUS = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ODTP_CODE")]
        public string ODTP_CODE
        {
            get { return _ODTP_CODE; }
            set { _ODTP_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "BUYER_CODE")]
        public string BUYER_CODE
        {
            get { return _BUYER_CODE; }
            set { _BUYER_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "VEN_CODE")]
        public string VEN_CODE
        {
            get { return _VEN_CODE; }
            set { _VEN_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_PMT_CODE")]
        public string PO_PMT_CODE
        {
            get { return _PO_PMT_CODE; }
            set { _PO_PMT_CODE = value; }
        }
        /// <summary>
        /// Util.IsNullOrEmpty(DateTime) is true only for DateTime.MinValue, so any set date counts
        /// as present.
        /// </summary>
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_REQ_DATE")]
        public DateTime PO_REQ_DATE
        {
            get { return _PO_REQ_DATE; }
            set { _PO_REQ_DATE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "CCY_CODE")]
        public string CCY_CODE
        {
            get { return _CCY_CODE; }
            set { _CCY_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PTERM_CODE")]
        public string PTERM_CODE
        {
            get { return _PTERM_CODE; }
            set { _PTERM_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "DELY_CODE")]
        public string DELY_CODE
        {
            get { return _DELY_CODE; }
            set { _DELY_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "XCHG_RATE")]
        public decimal XCHG_RATE
        {
            get { return _XCHG_RATE; }
            set { _XCHG_RATE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PORT_CODE")]
        public string PORT_CODE
        {
            get { return _PORT_CODE; }
            set { _PORT_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "DISC_FAT")]
        public decimal DISC_FAT
        {
            get { return _DISC_FAT; }
            set { _DISC_FAT = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "CTR_CODE")]
        public string CTR_CODE
        {
            get { return _CTR_CODE; }
            set { _CTR_CODE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_PI_NO")]
        public string PO_PI_NO
        {
            get { return _PO_PI_NO; }
            set { _PO_PI_NO = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_VAT_TAX")]
        public decimal PO_VAT_TAX
        {
            get { return _PO_VAT_TAX; }
            set { _PO_VAT_TAX = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_ODTP_RMKS01")]
        public string PO_ODTP_RMKS01
        {
            get { return _PO_ODTP_RMKS01; }
            set { _PO_ODTP_RMKS01 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE
        {
            get { return _ZADD_DATE; }
            set { _ZADD_DATE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZADD_USER")]
        public string ZADD_USER
        {
            get { return _ZADD_USER; }
            set { _ZADD_USER = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE
        {
            get { return _ZCHG_DATE; }
            set { _ZCHG_DATE = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER
        {
            get { return _ZCHG_USER; }
            set { _ZCHG_USER = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1
        {
            get { return _ZSECURITY_CODE1; }
            set { _ZSECURITY_CODE1 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2
        {
            get { return _ZSECURITY_CODE2; }
            set { _ZSECURITY_CODE2 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3
        {
            get { return _ZSECURITY_CODE3; }
            set { _ZSECURITY_CODE3 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4
        {
            get { return _ZSECURITY_CODE4; }
            set { _ZSECURITY_CODE4 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5
        {
            get { return _ZSECURITY_CODE5; }
            set { _ZSECURITY_CODE5 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6
        {
            get { return _ZSECURITY_CODE6; }
            set { _ZSECURITY_CODE6 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT
        {
            get { return _ZSECURITY_RIGHT; }
            set { _ZSECURITY_RIGHT = value; }
        }
    }
}
