/*
 * Holds a COMP_CODE value tagged with table ZNCOMPTM and column COMP_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class ZNCOMPTMEntity : EntityObject
    {
        private string _COMP_CODE = "";

        [AttributeMapping(TableName = "ZNCOMPTM", ColumnName = "COMP_CODE")]
        public string COMP_CODE
        {
            get { return _COMP_CODE; }
            set { _COMP_CODE = value; }
        }
    }
}
