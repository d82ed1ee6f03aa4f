/*
 * Holds a PMT_CODE value tagged with table PMTCDTM and column PMT_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PMTCDTMEntity : EntityObject
    {
        private string _PMT_CODE = "";

        [AttributeMapping(TableName = "PMTCDTM", ColumnName = "PMT_CODE")]
        public string PMT_CODE
        {
            get { return _PMT_CODE; }
            set { _PMT_CODE = value; }
        }
    }
}
