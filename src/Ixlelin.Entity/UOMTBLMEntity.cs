/*
 * Maps the UOMTBLM table's UOM_CODE column onto one EntityObject string property that starts
 * empty, not null.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    public class UOMTBLMEntity : EntityObject
    {
        private string _UOM_CODE = "";
        [AttributeMapping(TableName = "UOMTBLM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get { return _UOM_CODE; } set { _UOM_CODE = value; } }
    }
}
