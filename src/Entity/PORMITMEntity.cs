/*
 * Holds a PORMITM row's PO_NO and PO_SEQ, each tagged with its table and column. Unset, they read
 * as "" and 0.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORMITMEntity : EntityObject
    {
        private string _PO_NO = "";
        private int _PO_SEQ = 0;

        [AttributeMapping(TableName = "PORMITM", ColumnName = "PO_NO")]
        public string PO_NO
        {
            get { return _PO_NO; }
            set { _PO_NO = value; }
        }
        [AttributeMapping(TableName = "PORMITM", ColumnName = "PO_SEQ")]
        public int PO_SEQ
        {
            get { return _PO_SEQ; }
            set { _PO_SEQ = value; }
        }
    }
}
