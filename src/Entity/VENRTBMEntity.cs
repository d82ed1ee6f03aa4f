/*
 * Holds a VENRTBM row's VEN_CODE and VEN_NAME01, each tagged with its table and column. Both start
 * as "", so string calls on an unset entity do not meet null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class VENRTBMEntity : EntityObject
    {
        private string _VEN_CODE = "";
        private string _VEN_NAME01 = "";

        [AttributeMapping(TableName = "VENRTBM", ColumnName = "VEN_CODE")]
        public string VEN_CODE
        {
            get { return _VEN_CODE; }
            set { _VEN_CODE = value; }
        }
        [AttributeMapping(TableName = "VENRTBM", ColumnName = "VEN_NAME01")]
        public string VEN_NAME01
        {
            get { return _VEN_NAME01; }
            set { _VEN_NAME01 = value; }
        }
    }
}
