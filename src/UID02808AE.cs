/*
 * Holds one purchase order header record and passes it between the screen action and the model.
 * Most properties carry an AttributeMapping that ties them to a column of table PORHDTM.
 * VEN_NAME01 is the one exception, and it is mapped to table VARIABLE instead. The remaining
 * properties carry retrieval status, errors, security codes and audit values, and none of them has
 * a column mapping. The action hands an instance to each UID02808AM call and then reads two
 * members of the returned instance: Exceptions, where an empty list counts as success, and
 * DATA_STATUS_CODE, where the value "Verified" lets a retrieved record reach the view.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Inherits EntityObject. Every property is a plain get/set over a backing field, so no
    /// property validates or converts the value assigned to it.
    /// </summary>
    public class UID02808AE:EntityObject
    {
        /// <summary>
        /// String fields start as empty strings, so an unset property reads as "" rather than null.
        /// For PO_NO, this means PK_DATA still encodes "PO_NO=" when no key has been set.
        /// </summary>
        private string _PO_NO = "";
        private int _ODTP_XREV = 0;
        private string _ODTP_STATUS = "";
        private string _ODTP_CODE = "";
        private string _COMP_CODE = "";
        private string _BUYER_CODE = "";
        private string _VEN_CODE = "";
        private string _VEN_NAME01 = "";
        private string _PO_PMT_CODE = "";
        /// <summary>
        /// Has no initializer, so it holds default(DateTime), which is DateTime.MinValue, until a
        /// value is assigned.
        /// </summary>
        private DateTime _PO_REQ_DATE;
        private string _CCY_CODE = "";
        private string _PTERM_CODE = "";
        private string _DELY_CODE = "";
        /// <summary>
        /// The decimal and int fields start at zero unless set.
        /// </summary>
        private decimal _XCHG_RATE = 0;
        private string _SVIA_CODE = "";
        private string _PORT_CODE = "";
        private decimal _DISC_FAT = 0;
        private string _CTR_CODE = "";
        private string _PO_PI_NO = "";
        private decimal _PO_VAT_TAX = 0;
        private string _PO_ODTP_RMKS01 = "";

        /// <summary>
        /// A public field created with every instance, so callers can read Count on a new entity
        /// without a null check. The action commits and takes the entity into the view only when
        /// this list is empty.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();
        private string _DATA_ATVT_CODE = "";
        /// <summary>
        /// Starts as "Unproven". The action copies a retrieved entity into the view only when this
        /// value equals "Verified", so this default, or any other value, leaves the view's current
        /// record in place.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        private string _ATVT_CODE = "";
        private string _P_DATA = "";
        /// <summary>
        /// Each entity gets its own Wxf instance, and the public setter can replace it.
        /// </summary>
        private Wxf _Wxf = new Wxf();

        private string _USECURITY_CODE1 = "";
        private string _USECURITY_CODE2 = "";
        private string _USECURITY_CODE3 = "";
        private string _USECURITY_CODE4 = "";
        private string _USECURITY_CODE5 = "";
        private string _USECURITY_CODE6 = "";
        /// <summary>
        /// The only numeric field with a non-zero default. It stays at 50 until it is assigned.
        /// </summary>
        private int _USECURITY_RIGHT = 50;

        /// <summary>
        /// The audit add and change fields hold dates as strings, not DateTime, so any formatting
        /// or parsing happens wherever they are filled or read.
        /// </summary>
        private string _UZADD_DATE = "";
        private string _UZADD_USER = "";
        private string _UZCHG_DATE = "";
        private string _UZCHG_USER = "";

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
        /// <summary>
        /// Unlike the other mapped properties, this one names table VARIABLE. It is also left out
        /// of the any-column lookup list that the action builds.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VEN_NAME01")]
        public string VEN_NAME01
        {
            get { return _VEN_NAME01; }
            set { _VEN_NAME01 = value; }
        }
        [AttributeMapping(TableName = "PORHDTM", ColumnName = "PO_PMT_CODE")]
        public string PO_PMT_CODE
        {
            get { return _PO_PMT_CODE; }
            set { _PO_PMT_CODE = value; }
        }
        /// <summary>
        /// An unset request date reads as DateTime.MinValue rather than null, because DateTime is a
        /// value type.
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


        /// <summary>
        /// DATA_STATUS_CODE and the properties after it have no AttributeMapping. They describe
        /// retrieval state, security and auditing rather than PORHDTM columns.
        /// </summary>
        public string DATA_STATUS_CODE
        {
            get { return _DATA_STATUS_CODE; }
            set { _DATA_STATUS_CODE = value; }
        }
        public string DATA_ATVT_CODE
        {
            get { return _DATA_ATVT_CODE; }
            set { _DATA_ATVT_CODE = value; }
        }
        public string ATVT_CODE
        {
            get { return _ATVT_CODE; }
            set { _ATVT_CODE = value; }
        }
        public string P_DATA
        {
            get { return _P_DATA; }
            set { _P_DATA = value; }
        }
        public Wxf Wxf
        {
            get { return _Wxf; }
            set { _Wxf = value; }
        }

        /// <summary>
        /// Read-only and recomputed on every read from the current PO_NO. It is never stored.
        /// </summary>
        public string PK_DATA
        {
            get
            {
                // Builds a key=value string and encodes it with ZZGeneral.Base64Encoder. For
                // example, PO_NO "A1" gives the text "PO_NO=A1" before encoding. This is the same
                // PO_NO=value form that the action's PICKUP branch splits on '=' with base-64
                // decoding turned on.
                return ZZGeneral.Base64Encoder("PO_NO=" + PO_NO);
            }
        }

        public string USECURITY_CODE1
        {
            get { return _USECURITY_CODE1; }
            set { _USECURITY_CODE1 = value; }
        }

        public string USECURITY_CODE2
        {
            get { return _USECURITY_CODE2; }
            set { _USECURITY_CODE2 = value; }
        }

        public string USECURITY_CODE3
        {
            get { return _USECURITY_CODE3; }
            set { _USECURITY_CODE3 = value; }
        }

        public string USECURITY_CODE4
        {
            get { return _USECURITY_CODE4; }
            set { _USECURITY_CODE4 = value; }
        }

        public string USECURITY_CODE5
        {
            get { return _USECURITY_CODE5; }
            set { _USECURITY_CODE5 = value; }
        }

        public string USECURITY_CODE6
        {
            get { return _USECURITY_CODE6; }
            set { _USECURITY_CODE6 = value; }
        }

        public int USECURITY_RIGHT
        {
            get { return _USECURITY_RIGHT; }
            set { _USECURITY_RIGHT = value; }
        }


        public string UZADD_DATE
        {
            get { return _UZADD_DATE; }
            set { _UZADD_DATE = value; }
        }
        public string UZADD_USER
        {
            get { return _UZADD_USER; }
            set { _UZADD_USER = value; }
        }
        public string UZCHG_DATE
        {
            get { return _UZCHG_DATE; }
            set { _UZCHG_DATE = value; }
        }
        public string UZCHG_USER
        {
            get { return _UZCHG_USER; }
            set { _UZCHG_USER = value; }
        }

    }
}
