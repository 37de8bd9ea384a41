/*
 * Holds one row of the VENITEM table as a plain property bag derived from EntityObject. Each
 * private field backs a public property, and each property carries an AttributeMapping that names
 * the VENITEM column it pairs with. The class has no logic of its own: reads and writes go
 * straight through to the backing field. Every field starts at a non-null default (an empty
 * string, zero, or the default DateTime), so a new instance can be read safely before any column
 * is assigned.
 */
using System;

using Dot.StreamObject;

namespace Ixlelin.Entity
{
    /// <summary>
    /// Every property below follows the same pattern, so a new column needs a field with a default,
    /// a property, and an attribute whose ColumnName matches the column.
    /// </summary>
    public class VENITEMEntity : EntityObject
    {
        /// <summary>
        /// String fields start as empty text rather than null, so code that reads them, such as
        /// comparing or taking Length, works on an instance whose columns were never set.
        /// </summary>
        private string _VEN_CODE = "";
        /// <summary>
        /// The column name lives only in this attribute, so renaming the property leaves ColumnName
        /// as written. The TableName value is repeated on every property of the class.
        /// </summary>
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_CODE")]
        public string VEN_CODE { get { return _VEN_CODE; } set { _VEN_CODE = value; } }

        private string _ITEM_NO = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ITEM_NO")]
        public string ITEM_NO { get { return _ITEM_NO; } set { _ITEM_NO = value; } }

        private string _UOM_CODE = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get { return _UOM_CODE; } set { _UOM_CODE = value; } }

        private string _VEN_ITEM_NO = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_ITEM_NO")]
        public string VEN_ITEM_NO { get { return _VEN_ITEM_NO; } set { _VEN_ITEM_NO = value; } }

        private string _VEN_ITEM_NAME01 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_ITEM_NAME01")]
        public string VEN_ITEM_NAME01 { get { return _VEN_ITEM_NAME01; } set { _VEN_ITEM_NAME01 = value; } }

        private string _UOM_PUX = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "UOM_PUX")]
        public string UOM_PUX { get { return _UOM_PUX; } set { _UOM_PUX = value; } }

        private string _VEN_ITEM_NAME02 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_ITEM_NAME02")]
        public string VEN_ITEM_NAME02 { get { return _VEN_ITEM_NAME02; } set { _VEN_ITEM_NAME02 = value; } }

        /// <summary>
        /// Numeric columns use decimal and start at 0. Decimal keeps base-10 fractions exact, so
        /// 0.1 plus 0.2 gives exactly 0.3 here, where double would give 0.30000000000000004.
        /// </summary>
        private decimal _VEN_UNIT_PRICE = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_UNIT_PRICE")]
        public decimal VEN_UNIT_PRICE { get { return _VEN_UNIT_PRICE; } set { _VEN_UNIT_PRICE = value; } }

        private decimal _UOM_EXG = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "UOM_EXG")]
        public decimal UOM_EXG { get { return _UOM_EXG; } set { _UOM_EXG = value; } }

        private decimal _LEAD_TM = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "LEAD_TM")]
        public decimal LEAD_TM { get { return _LEAD_TM; } set { _LEAD_TM = value; } }

        private decimal _MIN_ORD = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "MIN_ORD")]
        public decimal MIN_ORD { get { return _MIN_ORD; } set { _MIN_ORD = value; } }

        private decimal _PKG_ORD = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "PKG_ORD")]
        public decimal PKG_ORD { get { return _PKG_ORD; } set { _PKG_ORD = value; } }

        private string _VQT_NO = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_NO")]
        public string VQT_NO { get { return _VQT_NO; } set { _VQT_NO = value; } }

        /// <summary>
        /// VQT_DT is typed as string, so this class keeps whatever text it is given with no parsing
        /// or date checking, unlike the DateTime column that follows.
        /// </summary>
        private string _VQT_DT = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_DT")]
        public string VQT_DT { get { return _VQT_DT; } set { _VQT_DT = value; } }

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, with zero ticks. A value still equal to
        /// MinValue was either never assigned or was assigned exactly that value, and this class
        /// cannot tell the two apart.
        /// </summary>
        private DateTime _VQT_REQ_DATE = new DateTime();
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_REQ_DATE")]
        public DateTime VQT_REQ_DATE { get { return _VQT_REQ_DATE; } set { _VQT_REQ_DATE = value; } }

        private string _VQT_CCY_CODE = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_CCY_CODE")]
        public string VQT_CCY_CODE { get { return _VQT_CCY_CODE; } set { _VQT_CCY_CODE = value; } }

        private decimal _VQT_REQ_QTY = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_REQ_QTY")]
        public decimal VQT_REQ_QTY { get { return _VQT_REQ_QTY; } set { _VQT_REQ_QTY = value; } }

        private decimal _VQT_UNIT_PRICE = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_UNIT_PRICE")]
        public decimal VQT_UNIT_PRICE { get { return _VQT_UNIT_PRICE; } set { _VQT_UNIT_PRICE = value; } }

        private string _VEN_RMKS = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_RMKS")]
        public string VEN_RMKS { get { return _VEN_RMKS; } set { _VEN_RMKS = value; } }

        /// <summary>
        /// ZADD_DATE, ZADD_USER, ZCHG_DATE and ZCHG_USER form two date-and-user pairs. They take
        /// the same defaults as above: MinValue for the dates and empty text for the users.
        /// </summary>
        private DateTime _ZADD_DATE = new DateTime();
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZADD_DATE")]
        public DateTime ZADD_DATE { get { return _ZADD_DATE; } set { _ZADD_DATE = value; } }

        private string _ZADD_USER = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZADD_USER")]
        public string ZADD_USER { get { return _ZADD_USER; } set { _ZADD_USER = value; } }

        private DateTime _ZCHG_DATE = new DateTime();
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZCHG_DATE")]
        public DateTime ZCHG_DATE { get { return _ZCHG_DATE; } set { _ZCHG_DATE = value; } }

        private string _ZCHG_USER = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZCHG_USER")]
        public string ZCHG_USER { get { return _ZCHG_USER; } set { _ZCHG_USER = value; } }

        /// <summary>
        /// ZSECURITY_CODE1 through ZSECURITY_CODE6 are six independent string columns that all
        /// start as empty text. Nothing here ties one to another or checks their contents.
        /// </summary>
        private string _ZSECURITY_CODE1 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_CODE1")]
        public string ZSECURITY_CODE1 { get { return _ZSECURITY_CODE1; } set { _ZSECURITY_CODE1 = value; } }

        private string _ZSECURITY_CODE2 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_CODE2")]
        public string ZSECURITY_CODE2 { get { return _ZSECURITY_CODE2; } set { _ZSECURITY_CODE2 = value; } }

        private string _ZSECURITY_CODE3 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_CODE3")]
        public string ZSECURITY_CODE3 { get { return _ZSECURITY_CODE3; } set { _ZSECURITY_CODE3 = value; } }

        private string _ZSECURITY_CODE4 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_CODE4")]
        public string ZSECURITY_CODE4 { get { return _ZSECURITY_CODE4; } set { _ZSECURITY_CODE4 = value; } }

        private string _ZSECURITY_CODE5 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_CODE5")]
        public string ZSECURITY_CODE5 { get { return _ZSECURITY_CODE5; } set { _ZSECURITY_CODE5 = value; } }

        private string _ZSECURITY_CODE6 = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_CODE6")]
        public string ZSECURITY_CODE6 { get { return _ZSECURITY_CODE6; } set { _ZSECURITY_CODE6 = value; } }

        /// <summary>
        /// ZSECURITY_RIGHT is the only int column in the class. It starts at 0, and the property
        /// accepts any Int32 value, negative ones included, without range checks.
        /// </summary>
        private int _ZSECURITY_RIGHT = 0;
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ZSECURITY_RIGHT")]
        public int ZSECURITY_RIGHT { get { return _ZSECURITY_RIGHT; } set { _ZSECURITY_RIGHT = value; } }
    }
}
