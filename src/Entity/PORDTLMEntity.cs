/*
 * Holds a PORDTLM row's PO_NO and PO_SEQ, each tagged with its table and column. Unset, they read
 * as "" and 0.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORDTLMEntity : EntityObject
    {
        private string _PO_NO = "";
        private int _PO_SEQ = 0;

        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_NO")]
        public string PO_NO
        {
            get { return _PO_NO; }
            set { _PO_NO = value; }
        }
        [AttributeMapping(TableName = "PORDTLM", ColumnName = "PO_SEQ")]
        public int PO_SEQ
        {
            get { return _PO_SEQ; }
            set { _PO_SEQ = value; }
        }
    }
}
