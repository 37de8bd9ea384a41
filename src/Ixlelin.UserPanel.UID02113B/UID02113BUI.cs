/*
 * Handles one request for the UID02113B panel. OnInit initialises the view (UID02113BV) from the
 * HttpContext and copies its database name, event arguments and status into the base action.
 * Process opens a writeable StreamContext, shares it with the model (UID02113BM) and runs the base
 * processing inside a try that rolls back on any exception and always closes the context. Each
 * handler passes the view's entity to the model and, when the returned entity is accepted, makes
 * it the view's entity and refreshes the view's status and stage codes. The returned exceptions
 * are copied to the view in every case. Render calls getValue on the view and then lets the view
 * write the HTML.
 */
using System;
using System.Data.Common;
using System.Web;
using System.Web.UI;

using Dot.StreamObject;

using Ixlelin;
using Ixlelin.Framework;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;

namespace Ixlelin.UserPanel
{
    public class UID02113BUI : BaseAction
    {
        /// <summary>
        /// Tag passed as the first argument to every ZZTrace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02113BC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// A single XEventArgs instance serves the whole request. OnRetrieve and OnUserDef write
        /// into it before calling the model, so entries such as Data keys persist from one call to
        /// the next.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();

        UID02113BM _UID02113BM = new UID02113BM();

        Ixlelin.Framework.UI.WebLookup objWebLookup = new Ixlelin.Framework.UI.WebLookup();
        Ixlelin.Framework.UI.WebOption objWebOption = new Ixlelin.Framework.UI.WebOption();
        /// <summary>
        /// Only the ACTIVETAB branch of OnRetrieve sets VIEW_STATUS on this panel.
        /// </summary>
        Ixlelin.Framework.UI.WebCellsPanel oWebWxfPanel = new Ixlelin.Framework.UI.WebCellsPanel();
        private Ixlelin.Framework.ZZCaptions _Captions = new Ixlelin.Framework.ZZCaptions();


        UID02113BV _UID02113BV = new UID02113BV();

        public UID02113BUI()
        {
        }

        /// <summary>
        /// The branch chosen by cDefined_Code first prepares lookup data or key fields. Retrieves
        /// is then called once for every code, including codes such as "NEXT" that match none of
        /// the branches.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            UID02113BE oEntity = _UID02113BV.Entity;

            if (cDefined_Code == "LOOKUP")
            {
                // An empty ZZWebOption makes the search use ITEM_NO. Any other option except
                // ZZLOOKUP_ANY_COLUMN is used directly as the column name. ZZLOOKUP_ANY_COLUMN
                // expands to a column list.
                if (_UID02113BV.ZZWebOption != "")
                {
                    if (_UID02113BV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02113BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02113BV.ZZWebOption;
                        // The lookup text and column are saved in the view's panel store under
                        // UID02113B so that a later ACTIVETAB call can restore them.
                        _UID02113BV.ZZPanels["UID02113B", "lookup"] = _UID02113BV.ZZLookup;
                        _UID02113BV.ZZPanels["UID02113B", "column"] = _UID02113BV.ZZWebOption;
                    }
                    else
                    {
                        // Puts a ';' before each name, giving
                        // ";VENITEM.VEN_CODE;VENITEM.ITEM_NO;..." for all eleven string columns
                        // mapped to VENITEM. The panel store keeps the marker ZZLOOKUP_ANY_COLUMN,
                        // not this list.
                        string cColumns = "";
                        cColumns += ";VENITEM.VEN_CODE";
                        cColumns += ";VENITEM.ITEM_NO";
                        cColumns += ";VENITEM.UOM_CODE";
                        cColumns += ";VENITEM.VEN_ITEM_NO";
                        cColumns += ";VENITEM.VEN_ITEM_NAME01";
                        cColumns += ";VENITEM.UOM_PUX";
                        cColumns += ";VENITEM.VEN_ITEM_NAME02";
                        cColumns += ";VENITEM.VQT_NO";
                        cColumns += ";VENITEM.VQT_DT";
                        cColumns += ";VENITEM.VQT_CCY_CODE";
                        cColumns += ";VENITEM.VEN_RMKS";
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02113BV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cColumns;
                        _UID02113BV.ZZPanels["UID02113B", "lookup"] = _UID02113BV.ZZLookup;
                        _UID02113BV.ZZPanels["UID02113B", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02113BV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "ITEM_NO";
                    _UID02113BV.ZZPanels["UID02113B", "lookup"] = _UID02113BV.ZZLookup;
                    // ZZWebOption is empty here, so the stored column is empty even though ITEM_NO
                    // was searched, and ACTIVETAB later restores an empty option.
                    _UID02113BV.ZZPanels["UID02113B", "column"] = _UID02113BV.ZZWebOption;
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // ZZEventOpts is split into pairs on '|' and each pair on '=', with DecodeBase64
                // set. This matches the string built by PK_DATA in UID02113BE.
                Spliter oSpliter = new Spliter(_UID02113BV.ZZEventOpts);
                oSpliter.Separator = '|';
                oSpliter.Separatorb = '=';
                oSpliter.DecodeBase64 = true;
                oSpliter.Split();
                oEntity.VEN_CODE = oSpliter["VEN_CODE"];
                oEntity.ITEM_NO = oSpliter["ITEM_NO"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column and stage saved under UID02113B. The "stage"
                // and "view_status" entries are read here but never written in this class.
                _UID02113BV.ZZLookup = _UID02113BV.ZZPanels["UID02113B", "lookup"];
                _UID02113BV.ZZWebOption = _UID02113BV.ZZPanels["UID02113B", "column"];
                _UID02113BV.ZZEventStage = _UID02113BV.ZZPanels["UID02113B", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02113BV.ZZPanels.getVContexts("UID02113B", "view_status");
                oEntity.VEN_CODE = _UID02113BV.ZZPanels["UID02113A", "XVEN_CODE"];
            }

            // This line runs for every code, so VEN_CODE always ends up as the UID02113A panel's
            // XVEN_CODE value and replaces whatever the PICKUP or ACTIVETAB branch set.
            oEntity.VEN_CODE = _UID02113BV.ZZPanels["UID02113A", "XVEN_CODE"];

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");
            UID02113BE pEntity = _UID02113BM.Retrieves(_XEventArgs, oEntity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + pEntity.DATA_STATUS_CODE);

            foreach (LogisticException oLogisticException in pEntity.Exceptions)
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name + " - " + oLogisticException.Logistic + " - " + oLogisticException.Refx);
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + pEntity.Exceptions.Count);

            ZZTrace.Debug(ZFILE_NAME, pEntity.VEN_CODE);
            ZZTrace.Debug(ZFILE_NAME, pEntity.ITEM_NO);
            // In both branches the view takes the retrieved entity only when DATA_STATUS_CODE is
            // "Verified". Otherwise the view keeps its previous entity and status codes.
            if (cDefined_Code == "LOOKUP")
            {
                if (pEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02113BV.Entity = pEntity;
                    _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                    _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
                }
            }
            else
            {
                if (pEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02113BV.Entity = pEntity;
                    _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                    _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
                }
            }
            // Exceptions are copied whatever the status, so a failed read still reports its errors
            // to the view.
            _UID02113BV.Exceptions = pEntity.Exceptions;
        }

        public override void OnDefault()
        {
            // OnDefault, OnUpdate, OnAddNew and OnDelete commit only when the returned entity has
            // no exceptions. If there is any exception, nothing is committed here and the finally
            // block in Process closes the transaction.
            UID02113BE pEntity = _UID02113BM.Default(_UID02113BV.Entity);
            if (pEntity.Exceptions.Count == 0)
            {
                base.Trans.Commit();
                _UID02113BV.Entity = pEntity;
                _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
            }
            _UID02113BV.Exceptions = pEntity.Exceptions;
        }

        public override void OnUpdate()
        {
            UID02113BE pEntity = _UID02113BM.Update(_UID02113BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + pEntity.DATA_STATUS_CODE);

            foreach (LogisticException oLogisticException in pEntity.Exceptions)
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name + " - " + oLogisticException.Logistic + " - " + oLogisticException.Refx);
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + pEntity.Exceptions.Count);

            if (pEntity.Exceptions.Count == 0)
            {
                base.Trans.Commit();
                _UID02113BV.Entity = pEntity;
                _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
            }
            _UID02113BV.Exceptions = pEntity.Exceptions;
        }

        public override void OnAddNew()
        {
            UID02113BE pEntity = _UID02113BM.AddNew(_UID02113BV.Entity);
            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + pEntity.DATA_STATUS_CODE);

            foreach (LogisticException oLogisticException in pEntity.Exceptions)
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + oLogisticException.Name + " - " + oLogisticException.Logistic + " - " + oLogisticException.Refx);
            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + pEntity.Exceptions.Count);

            if (pEntity.Exceptions.Count == 0)
            {
                base.Trans.Commit();
                _UID02113BV.Entity = pEntity;
                _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
            }
            _UID02113BV.Exceptions = pEntity.Exceptions;
        }

        public override void OnDelete()
        {
            UID02113BE pEntity = _UID02113BM.Delete(_UID02113BV.Entity);
            if (pEntity.Exceptions.Count == 0)
            {
                base.Trans.Commit();
                // After the delete commits, a fresh Retrieves keyed on XVEN_CODE runs. The view's
                // entity changes only if that read returns "Verified", and the delete's own
                // exceptions then replace the list that the retrieve set.
                OnRetrieve("NEXT");
                _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
            }
            _UID02113BV.Exceptions = pEntity.Exceptions;
        }

        /// <summary>
        /// Sends the action code, defined code, current view status and the fixed sender
        /// "UID02113B" to UserDefine. Unlike OnDefault, OnUpdate, OnAddNew and OnDelete, this
        /// handler does not call Commit.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02113BV.ZZVIEW_STATUS_CODE;

            _XEventArgs.Sender = "UID02113B";

            UID02113BE pEntity = _UID02113BM.UserDefine(_XEventArgs, _UID02113BV.Entity);

            if (pEntity.Exceptions.Count == 0)
            {
                _UID02113BV.Entity = pEntity;
                _UID02113BV.ZZVIEW_STATUS_CODE = _UID02113BV.ZZEventStatus;
                _UID02113BV.ZZVIEW_STAGEU_CODE = _UID02113BV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }
            _UID02113BV.Exceptions = pEntity.Exceptions;
        }

        public override void Process()
        {
            try
            {
                // The context must exist and be handed to the model before Initialize and
                // base.Process run, because the handlers commit through base.Trans. DbName comes
                // from OnInit, so OnInit has to run before this.
                base.Trans = new StreamContext(base.DbName);
                base.Trans.Writeable = true;
                _UID02113BM.Trans = base.Trans;
                _UID02113BM.ZZLiveBlock = _UID02113BV.ZZLiveBlock;
                _UID02113BM.Initialize();
                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException exp)
            {
                // A LogisticException is added to the view unchanged. Any other exception is
                // wrapped below with sender "UID02113B", name "Exception" and its message. In both
                // cases the transaction is rolled back.
                _UID02113BV.Exceptions.Add(exp);
                ZZTrace.Error(ZFILE_NAME, exp);
                // A failure during rollback is only logged, so the first exception stays the one
                // the view reports.
                try
                {
                    base.Trans.RollBack();
                }
                catch (Exception exp1)
                {
                    ZZTrace.Error(ZFILE_NAME, exp1);
                }
            }
            catch (Exception exp)
            {
                _UID02113BV.Exceptions.Add(new LogisticException("UID02113B", "Exception", exp.Message));
                ZZTrace.Error(ZFILE_NAME, exp);
                try
                {
                    base.Trans.RollBack();
                }
                catch (Exception exp1)
                {
                    ZZTrace.Error(ZFILE_NAME, exp1);
                }
            }
            finally
            {
                // Close runs whether the handler committed, rolled back or did neither.
                base.Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // The view must be initialised from the HttpContext first, because DbName,
            // ZZEventArgs, ZZVIEW_STATUS_CODE and ZZLOGON_ID are read from it right after.
            _UID02113BV.OnInit(objHttpContext);

            base.DbName = _UID02113BV.DbName;
            base.ZZEventArgs = _UID02113BV.ZZEventArgs;
            base.ZZVIEW_STATUS_CODE = _UID02113BV.ZZVIEW_STATUS_CODE;

            _UID02113BM.ZZLOGON_ID = _UID02113BV.ZZLOGON_ID;

            _UID02113BV.setValue();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            _UID02113BV.getValue();
            _UID02113BV.Render(objTextWriter);
        }
    }
}
