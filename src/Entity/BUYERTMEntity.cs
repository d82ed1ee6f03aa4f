/*
 * Holds a BUYER_CODE value tagged with table BUYERTM and column BUYER_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class BUYERTMEntity : EntityObject
    {
        private string _BUYER_CODE = "";

        [AttributeMapping(TableName = "BUYERTM", ColumnName = "BUYER_CODE")]
        public string BUYER_CODE
        {
            get { return _BUYER_CODE; }
            set { _BUYER_CODE = value; }
        }
    }
}
