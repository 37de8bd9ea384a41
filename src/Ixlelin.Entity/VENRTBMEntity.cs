/*
 * Holds one VENRTBM record as an EntityObject: VEN_CODE and VEN_NAME01 each map to the same-named
 * column and start as empty strings, not null.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class VENRTBMEntity : EntityObject
    {
        private string _VEN_CODE = "";
        [AttributeMapping(TableName = "VENRTBM", ColumnName = "VEN_CODE")]
        public string VEN_CODE { get { return _VEN_CODE; } set { _VEN_CODE = value; } }

        private string _VEN_NAME01 = "";
        [AttributeMapping(TableName = "VENRTBM", ColumnName = "VEN_NAME01")]
        public string VEN_NAME01 { get { return _VEN_NAME01; } set { _VEN_NAME01 = value; } }
    }
}
