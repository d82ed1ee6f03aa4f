/*
 * Holds a PTERM_CODE value tagged with table PTERMTM and column PTERM_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PTERMTMEntity : EntityObject
    {
        private string _PTERM_CODE = "";

        [AttributeMapping(TableName = "PTERMTM", ColumnName = "PTERM_CODE")]
        public string PTERM_CODE
        {
            get { return _PTERM_CODE; }
            set { _PTERM_CODE = value; }
        }
    }
}
