-- A little sample data for the start: the signed-in block DEMO (user ADMIN) with the five rights, two vendors, three items, three units.
INSERT INTO ZZLIVEBLOCK VALUES ('DEMO', 'ADMIN', 'EN');
INSERT INTO ZZDOCSRIGHT VALUES ('UID02113B', 'ADMIN', 'ACCESS'), ('UID02113B', 'ADMIN', 'ADDNEW'), ('UID02113B', 'ADMIN', 'UPDATE'),
  ('UID02113B', 'ADMIN', 'DELETE'), ('UID02113B', 'ADMIN', 'SECURITY_CODE');
INSERT INTO ZZDATARIGHT VALUES ('ADMIN', 'VENITEM', 'HQ', '', '', '', '', '', 50);
INSERT INTO UOMTBLM VALUES ('PCS'), ('BOX'), ('KG');
INSERT INTO VENRTBM VALUES ('V001', 'Acme Supplies'), ('V002', 'Globex Trading');
INSERT INTO PARTBLM VALUES ('A100', 'Hex bolt', 'M8 x 40', 'PCS'), ('B200', 'Washer', 'M8 zinc', 'BOX'), ('C300', 'Grease', 'Lithium 1 kg', 'KG');
INSERT INTO VENITEM (VEN_CODE, ITEM_NO, UOM_CODE, VEN_ITEM_NO, VEN_ITEM_NAME01, UOM_PUX, VEN_UNIT_PRICE, UOM_EXG, LEAD_TM, VEN_RMKS, ZADD_DATE, ZADD_USER)
  VALUES ('V001', 'A100', 'PCS', 'AC-8040', 'Bolt M8x40', 'BOX', 0.12, 100, 5, 'Standard bolt', now(), 'ADMIN'),
  ('V001', 'B200', 'BOX', 'AC-W8', 'Washer pack', 'BOX', 3.5, 1, 7, '', now(), 'ADMIN'),
  ('V002', 'C300', 'KG', 'GX-LG1', 'Lithium grease', 'KG', 8.9, 1, 10, 'Keep dry', now(), 'ADMIN');
