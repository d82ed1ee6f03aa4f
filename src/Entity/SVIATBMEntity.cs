/*
 * Holds a SVIA_CODE value tagged with table SVIATBM and column SVIA_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class SVIATBMEntity : EntityObject
    {
        private string _SVIA_CODE = "";

        [AttributeMapping(TableName = "SVIATBM", ColumnName = "SVIA_CODE")]
        public string SVIA_CODE
        {
            get { return _SVIA_CODE; }
            set { _SVIA_CODE = value; }
        }
    }
}
