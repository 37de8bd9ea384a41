-- UID02113B: the tables of the screen (after stubs/framework.sql), its captions and its stored select.
CREATE TABLE VENRTBM (VEN_CODE varchar(8) PRIMARY KEY, VEN_NAME01 varchar(30));
CREATE TABLE UOMTBLM (UOM_CODE varchar(6) PRIMARY KEY);
CREATE TABLE PARTBLM (ITEM_NO varchar(18) PRIMARY KEY, ITEM_NAME01 varchar(40), ITEM_NAME02 varchar(40), UOM_CODE varchar(6));
CREATE TABLE VENITEM (VEN_CODE varchar(8), ITEM_NO varchar(18), UOM_CODE varchar(6), VEN_ITEM_NO varchar(18),
  VEN_ITEM_NAME01 varchar(40), UOM_PUX varchar(6), VEN_ITEM_NAME02 varchar(40), VEN_UNIT_PRICE numeric(18,7), UOM_EXG numeric(15,6),
  LEAD_TM numeric(15,0), MIN_ORD numeric(15,0), PKG_ORD numeric(15,0), VQT_NO varchar(12), VQT_DT varchar(16), VQT_REQ_DATE timestamp,
  VQT_CCY_CODE varchar(6), VQT_REQ_QTY numeric(15,0), VQT_UNIT_PRICE numeric(18,5), VEN_RMKS varchar(80),
  ZADD_DATE timestamp, ZADD_USER varchar(20), ZCHG_DATE timestamp, ZCHG_USER varchar(20),
  ZSECURITY_CODE1 varchar(20), ZSECURITY_CODE2 varchar(20), ZSECURITY_CODE3 varchar(20), ZSECURITY_CODE4 varchar(20),
  ZSECURITY_CODE5 varchar(20), ZSECURITY_CODE6 varchar(20), ZSECURITY_RIGHT integer, PRIMARY KEY (VEN_CODE, ITEM_NO));

INSERT INTO ZZUSQL VALUES ('QID02113B', 'SELECT VENITEM.VEN_CODE, VENITEM.ITEM_NO, VENITEM.VEN_ITEM_NO, VENITEM.VEN_ITEM_NAME01, VENITEM.UOM_CODE,'
  || ' VENITEM.VEN_UNIT_PRICE, VENITEM.LEAD_TM FROM VENITEM ORDER BY VENITEM.VEN_CODE, VENITEM.ITEM_NO');

INSERT INTO ZZCAPTION VALUES ('', 'lbl_Date_Column_Title', 'yyyy-mm-dd'),
  ('UID02113B', 'lbl_VEN_CODE', 'Vendor'), ('UID02113B', 'lbl_VEN_NAME01', 'Vendor name'),
  ('UID02113B', 'lbl_ITEM_NO', 'Item no.'), ('UID02113B', 'lbl_ITEM_NAME01', 'Item name'), ('UID02113B', 'lbl_ITEM_NAME02', 'Item spec.'),
  ('UID02113B', 'lbl_UOM_CODE', 'Unit'), ('UID02113B', 'lbl_VEN_ITEM_NO', 'Vendor item no.'),
  ('UID02113B', 'lbl_VEN_ITEM_NAME01', 'Vendor item name'), ('UID02113B', 'lbl_VEN_ITEM_NAME02', 'Vendor item spec.'),
  ('UID02113B', 'lbl_UOM_PUX', 'Purchase unit'), ('UID02113B', 'lbl_VEN_UNIT_PRICE', 'Unit price'),
  ('UID02113B', 'lbl_UOM_EXG', 'Unit rate'), ('UID02113B', 'lbl_LEAD_TM', 'Lead time'), ('UID02113B', 'lbl_MIN_ORD', 'Minimum order'),
  ('UID02113B', 'lbl_PKG_ORD', 'Package order'), ('UID02113B', 'lbl_VQT_NO', 'Quotation no.'), ('UID02113B', 'lbl_VQT_DT', 'Quotation line'),
  ('UID02113B', 'lbl_VQT_REQ_DATE', 'Quotation date'), ('UID02113B', 'lbl_VQT_CCY_CODE', 'Currency'),
  ('UID02113B', 'lbl_VQT_REQ_QTY', 'Quoted quantity'), ('UID02113B', 'lbl_VQT_UNIT_PRICE', 'Quoted price'),
  ('UID02113B', 'lbl_VEN_RMKS', 'Remarks'), ('UID02113B', 'lbl_ZZLOOKUP_ANY_COLUMN', 'Any column'),
  ('UID02113B', 'lbl_USECURITY_CODE1', 'Security code 1'), ('UID02113B', 'lbl_USECURITY_CODE2', 'Security code 2'),
  ('UID02113B', 'lbl_USECURITY_CODE3', 'Security code 3'), ('UID02113B', 'lbl_USECURITY_CODE4', 'Security code 4'),
  ('UID02113B', 'lbl_USECURITY_CODE5', 'Security code 5'), ('UID02113B', 'lbl_USECURITY_CODE6', 'Security code 6'),
  ('UID02113B', 'lbl_USECURITY_RIGHT', 'Security right'), ('UID02113B', 'lbl_USTAGE_CODE', 'Stage'),
  ('UID02113B', 'lbl_UZADD_DATE', 'Added on'), ('UID02113B', 'lbl_UZADD_USER', 'Added by'),
  ('UID02113B', 'lbl_UZCHG_DATE', 'Changed on'), ('UID02113B', 'lbl_UZCHG_USER', 'Changed by'),
  ('UID02113B', 'lbl_UXDIR_CODE', 'Folder'), ('UID02113B', 'lbl_XUID_CODE', 'Screen');
