/*
 * Holds the values of one UID02113B record as a flat object derived from EntityObject. Every data
 * property is backed by a private field that starts as an empty string, zero or a default
 * DateTime, never null. Properties marked with AttributeMapping are tied to a column in VENITEM or
 * VARIABLE. The status, exception, security and UZ members carry no mapping. UID02113BUI passes an
 * instance to UID02113BM and then reads DATA_STATUS_CODE and Exceptions from the returned instance
 * to decide whether the view takes it. PK_DATA packs VEN_CODE and ITEM_NO into the '|' and '='
 * shape that the PICKUP branch of OnRetrieve splits apart.
 */
using System;
using System.Collections.Generic;

using Dot.StreamObject;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    public class UID02113BE : EntityObject
    {
        private string _VEN_CODE = "";
        /// <summary>
        /// AttributeMapping names the table and column a property maps to. In this class each
        /// mapped column has the same name as its property, but renaming a property does not change
        /// the ColumnName string.
        /// </summary>
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VEN_CODE")]
        public string VEN_CODE { get { return _VEN_CODE; } set { _VEN_CODE = value; } }

        private string _VEN_NAME01 = "";
        /// <summary>
        /// VEN_NAME01, ITEM_NAME01 and ITEM_NAME02 are the three properties mapped to VARIABLE
        /// instead of VENITEM. They are also absent from the column list that the
        /// ZZLOOKUP_ANY_COLUMN lookup in UID02113BUI builds.
        /// </summary>
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "VEN_NAME01")]
        public string VEN_NAME01 { get { return _VEN_NAME01; } set { _VEN_NAME01 = value; } }

        private string _ITEM_NO = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "ITEM_NO")]
        public string ITEM_NO { get { return _ITEM_NO; } set { _ITEM_NO = value; } }

        private string _ITEM_NAME01 = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME01")]
        public string ITEM_NAME01 { get { return _ITEM_NAME01; } set { _ITEM_NAME01 = value; } }

        private string _UOM_CODE = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "UOM_CODE")]
        public string UOM_CODE { get { return _UOM_CODE; } set { _UOM_CODE = value; } }

        private string _ITEM_NAME02 = "";
        [AttributeMapping(TableName = "VARIABLE", ColumnName = "ITEM_NAME02")]
        public string ITEM_NAME02 { get { return _ITEM_NAME02; } set { _ITEM_NAME02 = value; } }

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
        /// Every decimal field in this class starts at 0, so an entity that was never filled
        /// reports zero prices and quantities rather than an empty value.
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
        /// VQT_DT is held as a string, unlike VQT_REQ_DATE below, so nothing in this class parses
        /// or checks its format.
        /// </summary>
        private string _VQT_DT = "";
        [AttributeMapping(TableName = "VENITEM", ColumnName = "VQT_DT")]
        public string VQT_DT { get { return _VQT_DT; } set { _VQT_DT = value; } }

        /// <summary>
        /// new DateTime() equals DateTime.MinValue, which is what an unset request date reads as.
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
        /// This is a public field, not a mapped property. UID02113BUI treats an empty list as
        /// success after every model call except Retrieves, and always copies the list to the view.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();

        private string _DATA_ATVT_CODE = "";
        public string DATA_ATVT_CODE { get { return _DATA_ATVT_CODE; } set { _DATA_ATVT_CODE = value; } }

        /// <summary>
        /// Starts as "Unproven". OnRetrieve shows a retrieved entity only when this is exactly
        /// "Verified", and C# string == compares case-sensitively, so any other spelling counts as
        /// not verified.
        /// </summary>
        private string _DATA_STATUS_CODE = "Unproven";
        public string DATA_STATUS_CODE { get { return _DATA_STATUS_CODE; } set { _DATA_STATUS_CODE = value; } }

        private string _ATVT_CODE = "";
        public string ATVT_CODE { get { return _ATVT_CODE; } set { _ATVT_CODE = value; } }

        private string _P_DATA = "";
        public string P_DATA { get { return _P_DATA; } set { _P_DATA = value; } }

        private Wxf _Wxf = new Wxf();
        public Wxf Wxf { get { return _Wxf; } set { _Wxf = value; } }

        /// <summary>
        /// Recomputed on every read from the current key values. With VEN_CODE "A1" and ITEM_NO
        /// "I9" it returns Base64Encoder("VEN_CODE=A1") + "|" + Base64Encoder("ITEM_NO=I9"). Each
        /// name=value pair is encoded on its own, matching the '|' separator, '=' separator and
        /// DecodeBase64 setting used by the PICKUP branch.
        /// </summary>
        public string PK_DATA
        {
            get { return ZZGeneral.Base64Encoder("VEN_CODE=" + VEN_CODE) + "|" + ZZGeneral.Base64Encoder("ITEM_NO=" + ITEM_NO); }
        }

        private string _USECURITY_CODE1 = "";
        public string USECURITY_CODE1 { get { return _USECURITY_CODE1; } set { _USECURITY_CODE1 = value; } }

        private string _USECURITY_CODE2 = "";
        public string USECURITY_CODE2 { get { return _USECURITY_CODE2; } set { _USECURITY_CODE2 = value; } }

        private string _USECURITY_CODE3 = "";
        public string USECURITY_CODE3 { get { return _USECURITY_CODE3; } set { _USECURITY_CODE3 = value; } }

        private string _USECURITY_CODE4 = "";
        public string USECURITY_CODE4 { get { return _USECURITY_CODE4; } set { _USECURITY_CODE4 = value; } }

        private string _USECURITY_CODE5 = "";
        public string USECURITY_CODE5 { get { return _USECURITY_CODE5; } set { _USECURITY_CODE5 = value; } }

        private string _USECURITY_CODE6 = "";
        public string USECURITY_CODE6 { get { return _USECURITY_CODE6; } set { _USECURITY_CODE6 = value; } }

        /// <summary>
        /// USECURITY_RIGHT starts at 0x32 while the six USECURITY_CODE strings start empty. None of
        /// them has a mapping attribute.
        /// </summary>
        private int _USECURITY_RIGHT = 0x32;
        public int USECURITY_RIGHT { get { return _USECURITY_RIGHT; } set { _USECURITY_RIGHT = value; } }

        /// <summary>
        /// The UZADD and UZCHG values are unmapped strings, and nothing in this class formats or
        /// validates them.
        /// </summary>
        private string _UZADD_DATE = "";
        public string UZADD_DATE { get { return _UZADD_DATE; } set { _UZADD_DATE = value; } }

        private string _UZADD_USER = "";
        public string UZADD_USER { get { return _UZADD_USER; } set { _UZADD_USER = value; } }

        private string _UZCHG_DATE = "";
        public string UZCHG_DATE { get { return _UZCHG_DATE; } set { _UZCHG_DATE = value; } }

        private string _UZCHG_USER = "";
        public string UZCHG_USER { get { return _UZCHG_USER; } set { _UZCHG_USER = value; } }
    }
}
