/*
 * Holds a CTR_CODE value tagged with table CENTERM and column CTR_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class CENTERMEntity : EntityObject
    {
        private string _CTR_CODE = "";

        [AttributeMapping(TableName = "CENTERM", ColumnName = "CTR_CODE")]
        public string CTR_CODE
        {
            get { return _CTR_CODE; }
            set { _CTR_CODE = value; }
        }
    }
}
