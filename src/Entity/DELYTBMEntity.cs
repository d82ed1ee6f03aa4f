/*
 * Holds a DELY_CODE value tagged with table DELYTBM and column DELY_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class DELYTBMEntity : EntityObject
    {
        private string _DELY_CODE = "";

        [AttributeMapping(TableName = "DELYTBM", ColumnName = "DELY_CODE")]
        public string DELY_CODE
        {
            get { return _DELY_CODE; }
            set { _DELY_CODE = value; }
        }
    }
}
