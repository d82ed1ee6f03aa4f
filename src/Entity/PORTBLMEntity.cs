/*
 * Holds a PORT_CODE value tagged with table PORTBLM and column PORT_CODE. It starts as "" rather
 * than null.
 */
using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class PORTBLMEntity : EntityObject
    {
        private string _PORT_CODE = "";

        [AttributeMapping(TableName = "PORTBLM", ColumnName = "PORT_CODE")]
        public string PORT_CODE
        {
            get { return _PORT_CODE; }
            set { _PORT_CODE = value; }
        }
    }
}
