/*
 * Keeps vendor-item records in the VENITEM table, keyed by vendor code plus item number, for one
 * user-panel screen. Callers run Initialize first, because it hands the shared transaction, live
 * block and logon ID to the default, permission, setting and conversion helpers. Verify checks the
 * vendor, item and unit codes against VENRTBM, PARTBLM and UOMTBLM, and AddNew and Update call it
 * before writing. Default, Retrieves, AddNew and Update then fill display names from the same
 * tables. Every method reports problems by adding LogisticException entries to the entity's
 * Exceptions list and returning the entity, never by throwing them. All lookups share the
 * objCondition, objRetrieveEntity and objEntityContainer fields and the TABLE_NAME setting on
 * _DataPermission.
 */
using System;
using System.Collections.Generic;
using System.Web;
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Entity;


namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Business-logic object for screen code UID02113B. It inherits the transaction (Trans), live
    /// block and logon ID from BLogic, and each public method works on a UID02113BE entity passed
    /// in by the caller.
    /// </summary>
    public class UID02113BM : Framework.Business.BLogic
    {
        /// <summary>
        /// Tag passed as the first argument to every ZZTrace.Debug call in this class.
        /// </summary>
        private const String ZFILE_NAME = "UID02113BM";
        private const String IXLELIN_EDITION = "MIN";
        
        /// <summary>
        /// Scratch fields shared by every lookup in the class. Each lookup block replaces all three
        /// before use, so nothing in them survives from one method call to the next in any
        /// meaningful way.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity;
        private List<EntityObject> objEntityContainer;
        private Condition objCondition;
        
        /// <summary>
        /// Gets its UID_CODE in the constructor and the rest of its context in Initialize. Default
        /// asks it for a default value one field at a time.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// A single permission helper serves several tables. Each block sets TABLE_NAME right
        /// before calling AccessCondition, UpdateCondition, DeleteCondition or DataAccessRight, so
        /// the filter added matches the table being queried.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Checks the screen-level ACCESS, ADDNEW, UPDATE and DELETE rights at the start of the
        /// public operations.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Used only in Retrieves, to read the ZZOrderByAsc switch that sets the browse direction.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        private Framework.Util.XConvert _Convert = new Framework.Util.XConvert();
        
        /// <summary>
        /// Only the screen code is set here. Everything that needs the transaction waits for
        /// Initialize, because base.Trans is not used until then.
        /// </summary>
        public UID02113BM()
        {
            objDefault.UID_CODE = "UID02113B";
        }
        
        /// <summary>
        /// Must run before any other method. Without it the helpers have no transaction or logon
        /// ID, and _DataPermission has not yet worked out the rights for VENITEM.
        /// </summary>
        public void Initialize()
        {
            objDefault.ZZLiveBlock = base.ZZLiveBlock;
            objDefault.Trans = base.Trans;
            objDefault.ZZLOGON_ID = base.ZZLOGON_ID;
            
            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = base.Trans;
            
            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = base.Trans;
            _DataPermission.TABLE_NAME = "VENITEM";
            _DataPermission.ZZLOGON_ID = base.ZZLOGON_ID;
            // Works out the caller's access rights for VENITEM once at startup. AddNew calls it
            // again later, because other methods switch TABLE_NAME to other tables in between.
            _DataPermission.DataAccessRight();
            
            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = base.Trans;
            
            _Setting.ZZLOGON_ID = base.ZZLOGON_ID;
            _Setting.Trans = base.Trans;
            
        }
        
        
        /// <summary>
        /// Returns the same entity it was given, with its codes trimmed and normalised and any
        /// problems added to Exceptions. VEN_CODE and ITEM_NO must not be null, because Trim is
        /// called on them directly.
        /// </summary>
        public UID02113BE Verify(UID02113BE _Entity)
        {
//V.auto

            _Entity.VEN_CODE = _Entity.VEN_CODE.Trim();

            _Entity.ITEM_NO = _Entity.ITEM_NO.Trim();



            // The required-key checks run after trimming, so a value made only of spaces also
            // counts as DataMiss.
            if (Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataMiss",""));
            }
            if (Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataMiss",""));
            }
            




//V.自動
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE)) 
            {
                // Looks up the vendor code in VENRTBM. Top = 1 is enough because only existence
                // and the first match matter.
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);

                // Restricts the lookup to the VENRTBM rows this user may see. A vendor that exists
                // but is hidden by the permission filter is therefore reported as DataNotFd.
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                // Both an empty result and a row whose Verified flag is false give the same
                // DataNotFd error, with the entered code as its detail.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataNotFd",_Entity.VEN_CODE));
                }
                else
                {
                    VENRTBMEntity objEntity = (VENRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        // Replaces the entered code with the value stored in the table, so later
                        // writes use exactly what VENRTBM holds.
                        _Entity.VEN_CODE = objEntity.VEN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataNotFd",_Entity.VEN_CODE));
                    }
                    
                }

            }





//V.自動
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)) 
            {
                // Checks the item number against PARTBLM in the same way. It is skipped when
                // ITEM_NO is empty, since DataMiss has already been recorded for that case.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",_Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity objEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.ITEM_NO = objEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",_Entity.ITEM_NO));
                    }
                    
                }

            }





//V.自動
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO)) 
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);

                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",_Entity.ITEM_NO));
                }
                else
                {
                    PARTBLMEntity objEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.ITEM_NO = objEntity.ITEM_NO;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",_Entity.ITEM_NO));
                    }
                    
                }

            }





//V.自動
            if (!Util.IsNullOrEmpty(_Entity.UOM_CODE)) 
            {
                // The unit code is optional. It is checked against UOMTBLM only when the user
                // filled it in.
                objRetrieveEntity = new CriteriaRetrieve(typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("UOM_CODE",_Entity.UOM_CODE);

                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_CODE","DataNotFd",_Entity.UOM_CODE));
                }
                else
                {
                    UOMTBLMEntity objEntity = (UOMTBLMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.UOM_CODE = objEntity.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_CODE","DataNotFd",_Entity.UOM_CODE));
                    }
                    
                }

            }





//V.自動
            if (!Util.IsNullOrEmpty(_Entity.UOM_PUX)) 
            {
                // The purchase unit is validated against the same unit table, matched through that
                // table's UOM_CODE column. Errors are reported under the UOM_PUX field name.
                objRetrieveEntity = new CriteriaRetrieve(typeof(UOMTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("UOM_CODE",_Entity.UOM_PUX);

                _DataPermission.TABLE_NAME = "UOMTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("UOM_PUX","DataNotFd",_Entity.UOM_PUX));
                }
                else
                {
                    UOMTBLMEntity objEntity = (UOMTBLMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        // On success the stored UOM_CODE value becomes the entity's UOM_PUX.
                        _Entity.UOM_PUX = objEntity.UOM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("UOM_PUX","DataNotFd",_Entity.UOM_PUX));
                    }
                    
                }

            }






            // Errors accumulate rather than stopping at the first one. For example, a missing
            // vendor code together with an unknown unit produces two entries, and callers test
            // Exceptions.Count.
            return _Entity;
            
        }
        
        
        
        /// <summary>
        /// Verifies each entity in input order. The returned list holds the same entity objects,
        /// because Verify returns its argument.
        /// </summary>
        public List<UID02113BE> Verify(List<UID02113BE> _Entitys)
        {
            List<UID02113BE> objEntitys = new List<UID02113BE>();
            foreach (UID02113BE _Entity in _Entitys)
            {
                objEntitys.Add(Verify(_Entity));
            }
            return objEntitys;
            
        }         
        /// <summary>
        /// Each field passes through objDefault.getDefault together with its current value. After
        /// that, the vendor and item lookups overwrite the name fields, so names found in the
        /// tables win over configured defaults.
        /// </summary>
        public UID02113BE Default(UID02113BE _Entity)
        {
            _Entity.VEN_NAME01 = objDefault.getDefault("VEN_NAME01",_Entity.VEN_NAME01);
            _Entity.ITEM_NO = objDefault.getDefault("ITEM_NO",_Entity.ITEM_NO);
            _Entity.ITEM_NAME01 = objDefault.getDefault("ITEM_NAME01",_Entity.ITEM_NAME01);
            _Entity.UOM_CODE = objDefault.getDefault("UOM_CODE",_Entity.UOM_CODE);
            _Entity.ITEM_NAME02 = objDefault.getDefault("ITEM_NAME02",_Entity.ITEM_NAME02);
            _Entity.VEN_ITEM_NO = objDefault.getDefault("VEN_ITEM_NO",_Entity.VEN_ITEM_NO);
            _Entity.VEN_ITEM_NAME01 = objDefault.getDefault("VEN_ITEM_NAME01",_Entity.VEN_ITEM_NAME01);
            _Entity.UOM_PUX = objDefault.getDefault("UOM_PUX",_Entity.UOM_PUX);
            _Entity.VEN_ITEM_NAME02 = objDefault.getDefault("VEN_ITEM_NAME02",_Entity.VEN_ITEM_NAME02);
            _Entity.VEN_UNIT_PRICE = objDefault.getDefault("VEN_UNIT_PRICE",_Entity.VEN_UNIT_PRICE);
            _Entity.UOM_EXG = objDefault.getDefault("UOM_EXG",_Entity.UOM_EXG);
            _Entity.LEAD_TM = objDefault.getDefault("LEAD_TM",_Entity.LEAD_TM);
            _Entity.MIN_ORD = objDefault.getDefault("MIN_ORD",_Entity.MIN_ORD);
            _Entity.PKG_ORD = objDefault.getDefault("PKG_ORD",_Entity.PKG_ORD);
            _Entity.VQT_NO = objDefault.getDefault("VQT_NO",_Entity.VQT_NO);
            _Entity.VQT_DT = objDefault.getDefault("VQT_DT",_Entity.VQT_DT);
            _Entity.VQT_REQ_DATE = objDefault.getDefault("VQT_REQ_DATE",_Entity.VQT_REQ_DATE);
            _Entity.VQT_CCY_CODE = objDefault.getDefault("VQT_CCY_CODE",_Entity.VQT_CCY_CODE);
            _Entity.VQT_REQ_QTY = objDefault.getDefault("VQT_REQ_QTY",_Entity.VQT_REQ_QTY);
            _Entity.VQT_UNIT_PRICE = objDefault.getDefault("VQT_UNIT_PRICE",_Entity.VQT_UNIT_PRICE);
            _Entity.VEN_RMKS = objDefault.getDefault("VEN_RMKS",_Entity.VEN_RMKS);

            
            
            
//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE="+_Entity.VEN_CODE);

            // Runs after the defaults, so a defaulted VEN_CODE also gets its vendor name filled
            // in.
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"VENRTBM"+objEntityContainer.Count);

                // Unlike Verify, a missing or unverified row here is silently ignored and the
                // entity keeps its defaulted values.
                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity objEntity = (VENRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.VEN_CODE = objEntity.VEN_CODE;
                        _Entity.VEN_NAME01 = objEntity.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		

//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.ITEM_NO="+_Entity.ITEM_NO);

            // ITEM_NO may itself come from a default, in which case this fills in the names and
            // unit of that default item.
            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objEntity = (PARTBLMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.ITEM_NO = objEntity.ITEM_NO;
                        _Entity.ITEM_NAME01 = objEntity.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objEntity.ITEM_NAME02;
                        // Replaces any defaulted UOM_CODE with the item's own unit from PARTBLM.
                        _Entity.UOM_CODE = objEntity.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		




            return _Entity;
            
        }
        
        
        
        /// <summary>
        /// Applies Default to each entity in order and returns them in a new list.
        /// </summary>
        public List<UID02113BE> Default(List<UID02113BE> _Entitys)
        {
            List<UID02113BE> objEntitys = new List<UID02113BE>();
            foreach (UID02113BE _Entity in _Entitys)
            {
                objEntitys.Add(Default(_Entity));
            }
            return objEntitys;
            
        }         
        /// <summary>
        /// Builds a result grid (Wxf) for the list view from the statement configured as QID02113B,
        /// plus up to three filter pairs supplied by the caller. A failed ACCESS check returns the
        /// entity with only a NotAccessRight exception.
        /// </summary>
        public UID02113BE Search(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02113BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02113B", base.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02113B","NotAccessRight",""));
                return _Entity;
            }
            
            //Search-Begin
            
            ZZSQLStatement objZZSQLStatement = new ZZSQLStatement();
            objZZSQLStatement.Trans = base.Trans;
            objZZSQLStatement.UID_CODE = "UID02113B";
            objZZSQLStatement.ZZLiveBlock = base.ZZLiveBlock;
            // The statement is restricted to one more row than the caller's Top. For example, Top
            // = 20 gives Restrict = 21.
            objZZSQLStatement.Restrict = objEventArgs.Top+1;
            objZZSQLStatement.Process("QID02113B");
            
            ZZQLite _objZZQLite = objZZSQLStatement.oZZQLite;
            
            // Each filter pairs a T key with a V key from the event data (T1 with V1, and so on).
            // All three calls are made whatever the data holds.
            _objZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            _objZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            _objZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);

            // Make must run after all where clauses are added, because SQLStatement is read from
            // the built query on the next lines.
            _objZZQLite.Make();



            QueryRows cQueryRows = new QueryRows(base.Trans);
            cQueryRows.CommandText = _objZZQLite.SQLStatement;
            // The row count here is fixed at 10, whatever objEventArgs.Top or Restrict say.
            cQueryRows.Top = 10; //各FUNCTION時設定筆數
            cQueryRows.Open();
            
            //設定欄位值
            Wxf oWxf = new Wxf();
            // Declares one grid column per attribute mapping, in mapping order, before any row is
            // added.
            oWxf.XDeclareStart();
            foreach (AttributeMapping oColumn in _objZZQLite.AttributeMappings)
            {
                oWxf.XDeclare(oColumn);
            }
            oWxf.XDeclareFinal();
            
            ZZCOLUMN cZZCOLUMN   = new ZZCOLUMN();
            cZZCOLUMN.Trans = base.Trans;
            
            // Each result row becomes one grid row. The query columns are read by position, so
            // they must come back in the same order as AttributeMappings.
            while (!cQueryRows.EOF)
            {
                String strPK = "";
                
                oWxf.AddNew();
                
                int i = 0;
                foreach (AttributeMapping oColumn in _objZZQLite.AttributeMappings)
                {
                    Object objVALU = cQueryRows[i];
                    oWxf[oColumn.Name] = objVALU;
                    
                    //SetPK
                    cZZCOLUMN.getDefault(oColumn.TableName,oColumn.ColumnName);
                    if (cZZCOLUMN.PK_COLUMN_BIT)
                    {
                        if (!strPK.Equals(""))
                        {
                            strPK += "|";
                        }
                        // Each key column contributes a Base64 of "name=value", and the pieces are
                        // joined by "|". For example, VEN_CODE=V01 and ITEM_NO=I9 give
                        // Base64("VEN_CODE=V01")|Base64("ITEM_NO=I9"). A row with no key columns
                        // keeps an empty PK_DATA.
                        strPK += Ixlelin.Framework.Util.ZZGeneral.Base64Encoder(oColumn.ColumnName+"="+objVALU);
                    }
                    i++;
                }
                
                // PK_DATA must be set before Update commits the row, otherwise the row is stored
                // without its key string.
                oWxf.PK_DATA = strPK;
                oWxf.Update();
                
                cQueryRows.MoveNext();
            }  
            
            cQueryRows.Close();    
            
            // The grid goes back on the entity. Row-level problems are not reported through
            // Exceptions.
            _Entity.Wxf = oWxf;
            
            return _Entity;
            //Search-End
            
            
            
        }
        
        /// <summary>
        /// Loads one VENITEM row into the entity for browsing. The order is by ITEM_NO, with
        /// direction taken from the setting, and the kind of move comes from UDEF_CODE. The first
        /// row returned becomes the current record.
        /// </summary>
        public UID02113BE Retrieves(Ixlelin.Framework.Business.XEventArgs objEventArgs, UID02113BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02113B", base.ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02113B","NotAccessRight",""));
                return _Entity;
            }
            
                    List<UID02113BE> objEntities = new List<UID02113BE>();

                    CriteriaRetrieve cRetrieveEntity = new CriteriaRetrieve(typeof(VENITEMEntity));
                    // The row limit comes from the caller. Only the first row returned is used
                    // below.
                    cRetrieveEntity.Top = objEventArgs.Top;
                    
            objCondition = cRetrieveEntity.NewCondition();



            // Reads the ZZOrderByAsc setting, falling back to YES. When it is false, every
            // comparison and sort below is mirrored.
            Boolean ascending = _Setting.getBoolean("ZZOrderByAsc","YES");

// Each case adds conditions to objCondition and an ITEM_NO sort. The permission filter and the
// vendor filter are added after the switch for all cases.
switch (objEventArgs.UDEF_CODE)
{
   case "FIRST":



// Sorting in the normal direction puts the first item number on top.
cRetrieveEntity.OrderBy("ITEM_NO",ascending);

break;

   case "LAST":



// Reversing the sort puts the last item on top. For example, items A, B and C in ascending mode
// come back as C, B, A, so C is taken.
cRetrieveEntity.OrderBy("ITEM_NO",!ascending);

break;

   case "NEXT":



// Moves from P_DATA when it is non-empty, otherwise from the current ITEM_NO. For example, in
// ascending mode with ITEM_NO "B100", this asks for ITEM_NO > "B100" sorted ascending, so the
// first row is the immediate next item.
if (_Entity.P_DATA=="") 
{
if (ascending==true) 
{
objCondition.GreaterThan("ITEM_NO",_Entity.ITEM_NO);

} else {
objCondition.LessThan("ITEM_NO",_Entity.ITEM_NO);

} 
}
else 
{
if (ascending==true) 
{
objCondition.GreaterThan("ITEM_NO",_Entity.P_DATA);

} else {
objCondition.LessThan("ITEM_NO",_Entity.P_DATA);

}
}


cRetrieveEntity.OrderBy("ITEM_NO",ascending);

break;

   case "PREV":



// Asks for items before the current one, with the sort reversed, so the nearest earlier item comes
// first. For example, "B100" ascending gives ITEM_NO < "B100" sorted descending.
if (ascending==true) 
{
objCondition.LessThan("ITEM_NO",_Entity.ITEM_NO);

} else {
objCondition.GreaterThan("ITEM_NO",_Entity.ITEM_NO);

} 

cRetrieveEntity.OrderBy("ITEM_NO",!ascending);

break;

   case "CANCEL":



// Cancel adds no condition and returns the first row in the normal order, unless the vendor filter
// below narrows it.
cRetrieveEntity.OrderBy("ITEM_NO",ascending);

break;


   case "LOOKUP":
	//設定LOOKUP
     ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_COLUMN_NAME...["+objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
     ZZTrace.Debug(ZFILE_NAME,"...LOOKUP_DATA...["+objEventArgs.Data["LOOKUP_DATA"]);

	// Both values come from the event data. The column text may name several columns separated by
	// ";", and each part is applied with the same LOOKUP_DATA value.
	String strcol = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
	String strdat = objEventArgs.Data["LOOKUP_DATA"];

	    strcol += ";";

	    // Appending ";" before splitting guarantees the loop always has at least one element, even
	    // for a single column name.
	    String[] strrow = strcol.Split(';');
	    for(int i=0;i<strrow.Length;i++)
	    {
		String strcon = strrow[i];

		if (objEventArgs.Data.Count > 1) 
		{
//组合式开放关系( A=B & (C=D | E=F) )
		    Condition objCondition01 = objCondition.NewCondition();
		    objCondition01.Expression(strcon, strdat);
		}
		else
		{
//独立开放关系( A=B )
		    objCondition.Expression(strcon, strdat);
		}
	    }
	    
cRetrieveEntity.OrderBy("ITEM_NO",ascending);

break;

   case "ACTIVETAB":



// With an ITEM_NO present, this narrows the result to that exact item. With none, it falls back to
// the first item in order.
if (_Entity.ITEM_NO != "") 
{
objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
}



cRetrieveEntity.OrderBy("ITEM_NO",ascending);

break;

   default :


// Any other code acts as a plain query on whichever key values the entity carries, sorted by item
// number.
if (_Entity.VEN_CODE != "")
{
objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
}

if (_Entity.ITEM_NO != "")
{
objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
}
 
cRetrieveEntity.OrderBy("ITEM_NO",ascending);

break;

}
    

	    // The VENITEM row filter is added in every case, so items outside the user's data rights
	    // are never loaded or stepped over.
	    _DataPermission.TABLE_NAME = "VENITEM";
	    _DataPermission.AccessCondition(objCondition);

		// This always narrows the query to the current vendor when VEN_CODE is set, so NEXT and
		// PREV step only through that vendor's items.
		if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
		{
		    objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
		}
 
		// Runs the query built from objCondition above. objCondition must not be reassigned before
		// this call.
		List<VENITEMEntity> vENITEM_Entitys = base.Trans.RetrieveEntitys<VENITEMEntity>(cRetrieveEntity);
    
		ZZTrace.Debug(ZFILE_NAME,"...123456...["+vENITEM_Entitys.Count);

		// An empty result is read by move type: NEXT gives end of data, PREV gives beginning,
		// FIRST and LAST mean no rows at all. LOOKUP and ACTIVETAB leave the entity untouched.
		if (vENITEM_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
		{
		    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataEOF","DataEOF"));
		    return _Entity;
		}
		else if (vENITEM_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
		{
		    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataBOF","DataBOF"));
		    return _Entity;
		}
		else if (vENITEM_Entitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
		{
		    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataBlank","DataBlank"));
		    return _Entity;
		}
		else if (vENITEM_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
		{
		    //不處理
		}
		else if (vENITEM_Entitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
		{
		    //不處理
		}
		else if (vENITEM_Entitys.Count == 0)
		{
           // For any other empty result the entity keeps its current values, and only CANCEL marks
           // it Verified again.
           if (objEventArgs.UDEF_CODE == "CANCEL") 
           {
              _Entity.DATA_STATUS_CODE="Verified";
           }
		    //再重啟一次
		    //此處的值不需要做任何改變,因為原始資料尚未被改變
		}
		else
		{
		    // Only the first row is used. Thanks to the sort chosen above, it is the target record
		    // for every move type.
		    VENITEMEntity objEntity = vENITEM_Entitys[0];

		    
		    // Turns on the ZZTrace debug switch each time a row is found. Nothing in this class
		    // turns it off again.
		    ZZTrace.IXLELIN_DEBUG_LOG=true;

		    
		    _Entity.VEN_CODE = objEntity.VEN_CODE;
		    _Entity.ITEM_NO = objEntity.ITEM_NO;
		    _Entity.UOM_CODE = objEntity.UOM_CODE;
		    _Entity.VEN_ITEM_NO = objEntity.VEN_ITEM_NO;
		    _Entity.VEN_ITEM_NAME01 = objEntity.VEN_ITEM_NAME01;
		    _Entity.UOM_PUX = objEntity.UOM_PUX;
		    _Entity.VEN_ITEM_NAME02 = objEntity.VEN_ITEM_NAME02;
		    _Entity.VEN_UNIT_PRICE = objEntity.VEN_UNIT_PRICE;
		    _Entity.UOM_EXG = objEntity.UOM_EXG;
		    _Entity.LEAD_TM = objEntity.LEAD_TM;
		    _Entity.MIN_ORD = objEntity.MIN_ORD;
		    _Entity.PKG_ORD = objEntity.PKG_ORD;
		    _Entity.VQT_NO = objEntity.VQT_NO;
		    _Entity.VQT_DT = objEntity.VQT_DT;
		    _Entity.VQT_REQ_DATE = objEntity.VQT_REQ_DATE;
		    _Entity.VQT_CCY_CODE = objEntity.VQT_CCY_CODE;
		    _Entity.VQT_REQ_QTY = objEntity.VQT_REQ_QTY;
		    _Entity.VQT_UNIT_PRICE = objEntity.VQT_UNIT_PRICE;
		    _Entity.VEN_RMKS = objEntity.VEN_RMKS;
		    // The Z-prefixed audit and security columns are copied to the U-prefixed display
		    // fields, with dates converted to strings by _Convert.
		    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
		    _Entity.UZADD_USER = objEntity.ZADD_USER;
		    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
		    _Entity.UZCHG_USER = objEntity.ZCHG_USER;
		    _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
		    _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
		    _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
		    _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
		    _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
		    _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;



//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE="+_Entity.VEN_CODE);

            // Fills the vendor name for the loaded record. Unlike Verify, a missing vendor leaves
            // it blank without raising an error.
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                // objCondition is reused here for the lookup. This is harmless only because the
                // VENITEM query above has already run.
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"VENRTBM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity objEntity1 = (VENRTBMEntity)objEntityContainer[0];
                    if (objEntity1.Verified)
                    {
                        _Entity.VEN_CODE = objEntity1.VEN_CODE;
                        _Entity.VEN_NAME01 = objEntity1.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		

//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.ITEM_NO="+_Entity.ITEM_NO);

            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objEntity2 = (PARTBLMEntity)objEntityContainer[0];
                    if (objEntity2.Verified)
                    {
                        _Entity.ITEM_NO = objEntity2.ITEM_NO;
                        _Entity.ITEM_NAME01 = objEntity2.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objEntity2.ITEM_NAME02;
                        _Entity.UOM_CODE = objEntity2.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		



		   // Verified is set only on the path where a row was found and copied.
		   _Entity.DATA_STATUS_CODE = "Verified";
		}


//RETRIEVES
	    
	    return _Entity;
           
        }
        
        /// <summary>
        /// Inserts a new VENITEM row. The order is: ADDNEW right, then Verify, then a duplicate-key
        /// check, then stamping and saving. Any failure returns early with an exception and nothing
        /// written.
        /// </summary>
        public UID02113BE AddNew(UID02113BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02113B", base.ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02113B","NotAddnewRight",""));
                return _Entity;
            }
            
            _Entity.ATVT_CODE = "ADDNEW";
            // Verify trims and normalises the keys, so the duplicate check and the insert use the
            // stored forms of the vendor and item codes.
            _Entity = Verify(_Entity);
            
            // Any single exception, including an optional unit failing lookup, stops the insert.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            
        VENITEMEntity objEntity = new VENITEMEntity();
        ZZHDKeyLib objZZHDKeyLib = new ZZHDKeyLib();
        objZZHDKeyLib.Trans = base.Trans;
        
        //設定PK
        objEntity.VEN_CODE = _Entity.VEN_CODE;
        objEntity.ITEM_NO = _Entity.ITEM_NO;
        // Loads by primary key into objEntity. If Verified is true, a row with this vendor and
        // item pair already exists, and DataExist is raised.
        base.Trans.RetrieveEntity(objEntity);
        if (objEntity.Verified)
        {
            _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataExist",_Entity.ITEM_NO));
            return _Entity;
        }
        else
        {
            // The add stamp uses local server time and the logon ID. ZCHG_DATE and ZCHG_USER are
            // left as they are on the new object.
            objEntity.ZADD_DATE = DateTime.Now;
            objEntity.ZADD_USER = base.ZZLOGON_ID;
            
            // TABLE_NAME must be reset to VENITEM here, because Verify last set it to another
            // table. Otherwise the security codes below would come from the wrong table's rights.
            _DataPermission.TABLE_NAME = "VENITEM";
            _DataPermission.DataAccessRight();
            
            // The row's six security codes and its right level are taken from the caller's current
            // rights on VENITEM.
            objEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT");
            
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objEntity.ZADD_DATE);
            _Entity.UZADD_USER = objEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objEntity.ZSECURITY_CODE6;

            
            objEntity.VEN_CODE = _Entity.VEN_CODE;
            objEntity.ITEM_NO = _Entity.ITEM_NO;
            objEntity.UOM_CODE = _Entity.UOM_CODE;
            objEntity.VEN_ITEM_NO = _Entity.VEN_ITEM_NO;
            objEntity.VEN_ITEM_NAME01 = _Entity.VEN_ITEM_NAME01;
            objEntity.UOM_PUX = _Entity.UOM_PUX;
            objEntity.VEN_ITEM_NAME02 = _Entity.VEN_ITEM_NAME02;
            objEntity.VEN_UNIT_PRICE = _Entity.VEN_UNIT_PRICE;
            objEntity.UOM_EXG = _Entity.UOM_EXG;
            objEntity.LEAD_TM = _Entity.LEAD_TM;
            objEntity.MIN_ORD = _Entity.MIN_ORD;
            objEntity.PKG_ORD = _Entity.PKG_ORD;
            objEntity.VQT_NO = _Entity.VQT_NO;
            objEntity.VQT_DT = _Entity.VQT_DT;
            objEntity.VQT_REQ_DATE = _Entity.VQT_REQ_DATE;
            objEntity.VQT_CCY_CODE = _Entity.VQT_CCY_CODE;
            objEntity.VQT_REQ_QTY = _Entity.VQT_REQ_QTY;
            objEntity.VQT_UNIT_PRICE = _Entity.VQT_UNIT_PRICE;
            objEntity.VEN_RMKS = _Entity.VEN_RMKS;

            // The row is saved only after all fields are copied. Fields not copied keep whatever
            // values the new VENITEMEntity starts with.
            base.Trans.SaveChanges(objEntity);
            
            
            
//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE="+_Entity.VEN_CODE);

            // After saving, the vendor and item names are filled in for display. These lookups do
            // not affect the saved row.
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"VENRTBM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity objEntity1 = (VENRTBMEntity)objEntityContainer[0];
                    if (objEntity1.Verified)
                    {
                        _Entity.VEN_CODE = objEntity1.VEN_CODE;
                        _Entity.VEN_NAME01 = objEntity1.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		

//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.ITEM_NO="+_Entity.ITEM_NO);

            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objEntity2 = (PARTBLMEntity)objEntityContainer[0];
                    if (objEntity2.Verified)
                    {
                        _Entity.ITEM_NO = objEntity2.ITEM_NO;
                        _Entity.ITEM_NAME01 = objEntity2.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objEntity2.ITEM_NAME02;
                        _Entity.UOM_CODE = objEntity2.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		


            // Marks the entity as a stored record once the insert and name lookups are done.
            _Entity.DATA_STATUS_CODE="Verified";
            return _Entity;

        }
        
            
        }
        
        /// <summary>
        /// Updates an existing VENITEM row found by vendor and item. The order is: UPDATE right,
        /// then key presence, then Verify, then a permission-filtered load, then overwrite and
        /// save. The keys themselves are used only to locate the row.
        /// </summary>
        public UID02113BE Update(UID02113BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02113B", base.ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02113B","NotUpdateRight",""));
                return _Entity;
            }
            
            _Entity.ATVT_CODE = "UPDATE";
            
// These exact-empty checks run before trimming. An empty key can therefore be reported here and
// again by Verify.
if(_Entity.VEN_CODE == "")
{
    _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataMiss",""));
}
if(_Entity.ITEM_NO == "")
{
    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataMiss",""));
}
            


            // Any error from either step stops the update before the database is touched.
            _Entity = Verify(_Entity);
            
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            
            // Locates the row by both keys. UpdateCondition then adds the user's update rights, so
            // a row the user may not update is reported as DataNotFd.
            objRetrieveEntity = new CriteriaRetrieve(typeof(VENITEMEntity));

            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
            
            _DataPermission.TABLE_NAME = "VENITEM";
            _DataPermission.UpdateCondition(objCondition);


        // Both a null result and an unverified entity mean no updatable row matched.
        VENITEMEntity cVENITEMEntity = (VENITEMEntity)base.Trans.RetrieveEntity(objRetrieveEntity);

        if (cVENITEMEntity != null)
        {
            if (cVENITEMEntity.Verified)
            {
                // The change stamp is set here, and the add stamp and security codes stay as
                // stored. The key fields are written back with the same values used to find the
                // row.
                cVENITEMEntity.ZCHG_DATE = DateTime.Now;
                cVENITEMEntity.ZCHG_USER = base.ZZLOGON_ID;
                cVENITEMEntity.VEN_CODE = _Entity.VEN_CODE;
cVENITEMEntity.ITEM_NO = _Entity.ITEM_NO;
cVENITEMEntity.UOM_CODE = _Entity.UOM_CODE;
cVENITEMEntity.VEN_ITEM_NO = _Entity.VEN_ITEM_NO;
cVENITEMEntity.VEN_ITEM_NAME01 = _Entity.VEN_ITEM_NAME01;
cVENITEMEntity.UOM_PUX = _Entity.UOM_PUX;
cVENITEMEntity.VEN_ITEM_NAME02 = _Entity.VEN_ITEM_NAME02;
cVENITEMEntity.VEN_UNIT_PRICE = _Entity.VEN_UNIT_PRICE;
cVENITEMEntity.UOM_EXG = _Entity.UOM_EXG;
cVENITEMEntity.LEAD_TM = _Entity.LEAD_TM;
cVENITEMEntity.MIN_ORD = _Entity.MIN_ORD;
cVENITEMEntity.PKG_ORD = _Entity.PKG_ORD;
cVENITEMEntity.VQT_NO = _Entity.VQT_NO;
cVENITEMEntity.VQT_DT = _Entity.VQT_DT;
cVENITEMEntity.VQT_REQ_DATE = _Entity.VQT_REQ_DATE;
cVENITEMEntity.VQT_CCY_CODE = _Entity.VQT_CCY_CODE;
cVENITEMEntity.VQT_REQ_QTY = _Entity.VQT_REQ_QTY;
cVENITEMEntity.VQT_UNIT_PRICE = _Entity.VQT_UNIT_PRICE;
cVENITEMEntity.VEN_RMKS = _Entity.VEN_RMKS;

                // The save happens before the name lookups, so the display-only name fields never
                // reach the database.
                base.Trans.SaveChanges(cVENITEMEntity);
                
                
                
//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.VEN_CODE="+_Entity.VEN_CODE);

            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"VENRTBM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity objEntity1 = (VENRTBMEntity)objEntityContainer[0];
                    if (objEntity1.Verified)
                    {
                        _Entity.VEN_CODE = objEntity1.VEN_CODE;
                        _Entity.VEN_NAME01 = objEntity1.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		

//D.Auto
            ZZTrace.Debug(ZFILE_NAME,"_Entity.ITEM_NO="+_Entity.ITEM_NO);

            if (!Util.IsNullOrEmpty(_Entity.ITEM_NO))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PARTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
                _DataPermission.TABLE_NAME = "PARTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = base.Trans.RetrieveEntitys(objRetrieveEntity);

                ZZTrace.Debug(ZFILE_NAME,"PARTBLM"+objEntityContainer.Count);

                if (objEntityContainer.Count > 0)
                {
                    PARTBLMEntity objEntity2 = (PARTBLMEntity)objEntityContainer[0];
                    if (objEntity2.Verified)
                    {
                        _Entity.ITEM_NO = objEntity2.ITEM_NO;
                        _Entity.ITEM_NAME01 = objEntity2.ITEM_NAME01;
                        _Entity.ITEM_NAME02 = objEntity2.ITEM_NAME02;
                        _Entity.UOM_CODE = objEntity2.UOM_CODE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
					 
            }
		


                // The audit fields returned to the caller come from the updated row, including the
                // change date just set.
                _Entity.UZADD_DATE = _Convert.ToDateTimeString(cVENITEMEntity.ZADD_DATE);
                _Entity.UZADD_USER = cVENITEMEntity.ZADD_USER;
                _Entity.UZCHG_DATE = _Convert.ToDateTimeString(cVENITEMEntity.ZCHG_DATE);
                _Entity.UZCHG_USER = cVENITEMEntity.ZCHG_USER;
                _Entity.USECURITY_CODE1 = cVENITEMEntity.ZSECURITY_CODE1;
                _Entity.USECURITY_CODE2 = cVENITEMEntity.ZSECURITY_CODE2;
                _Entity.USECURITY_CODE3 = cVENITEMEntity.ZSECURITY_CODE3;
                _Entity.USECURITY_CODE4 = cVENITEMEntity.ZSECURITY_CODE4;
                _Entity.USECURITY_CODE5 = cVENITEMEntity.ZSECURITY_CODE5;
                _Entity.USECURITY_CODE6 = cVENITEMEntity.ZSECURITY_CODE6;
                _Entity.DATA_STATUS_CODE="Verified";

            }
            else
            {
                 // This error carries no detail value, unlike the DataNotFd raised by Verify.
                 _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",""));
            }
        }
        else
        {
            _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",""));
        }
        
            return _Entity;
            
        }
        
        /// <summary>
        /// Deletes one VENITEM row. Unlike AddNew and Update, it does not call Verify, so the keys
        /// are matched exactly as given, without trimming.
        /// </summary>
        public UID02113BE Delete(UID02113BE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02113B", base.ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02113B","NotDeleteRight",""));
                return _Entity;
            }
            
            _Entity.ATVT_CODE = "DELETE";
            

// Reports only the first missing key and returns at once, so at most one DataMiss is recorded.
if(_Entity.VEN_CODE == "")
{
    _Entity.Exceptions.Add(new LogisticException("VEN_CODE","DataMiss",""));
    return _Entity;
}
else if(_Entity.ITEM_NO == "")
{
    _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataMiss",""));
    return _Entity;
}

            
            objRetrieveEntity = new CriteriaRetrieve(typeof(VENITEMEntity));

            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("VEN_CODE",_Entity.VEN_CODE);
objCondition.Equals("ITEM_NO",_Entity.ITEM_NO);
            
            _DataPermission.TABLE_NAME = "VENITEM";
            // DeleteCondition adds the user's delete rights to the key match, so rows outside
            // those rights look not found.
            _DataPermission.DeleteCondition(objCondition);
            
        // A null or unverified result leads to DataNotFd. Only a verified row reaches
        // DeleteEntity.
        EntityObject vENITEMEntity = base.Trans.RetrieveEntity(objRetrieveEntity);
        if (vENITEMEntity != null)
        {
            if (vENITEMEntity.Verified)
            {
                base.Trans.DeleteEntity(vENITEMEntity);
            }
            else
            {
                _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",""));
                return _Entity;
            }
        }
        else
        {
            // This branch falls through to the shared return, with the same effect as returning
            // here.
            _Entity.Exceptions.Add(new LogisticException("ITEM_NO","DataNotFd",""));
        }
            return _Entity;
            
        }
        
        
        /// <summary>
        /// Hook for screen-specific actions. It currently returns the entity unchanged, whatever
        /// cMethod holds.
        /// </summary>
        public UID02113BE UserDefine(Ixlelin.Framework.Business.XEventArgs cMethod, UID02113BE _Entity)
        {
            return _Entity;
        }        
    }
}
