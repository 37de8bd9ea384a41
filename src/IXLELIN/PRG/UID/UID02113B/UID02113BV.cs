/*
 * Runs one server-side data-entry screen for vendor item records, with a form of input controls
 * above a paged grid of rows. OnInit has to run first. It reads the request state, builds the
 * shared StreamContext (Trans), lays out every fixed and custom field on the form, and wires the
 * form, lookup and grid into one window. setValue copies control text into the entity, and
 * getValue copies the entity back into the controls and into the shared panel slots. Render then
 * builds the toolbars, filters the grid by vendor and by any lookup text, and writes the window
 * out. Most helpers share Trans, _STATUS_DATA, objWebPanels and the entity, so those must be set
 * before Render runs.
 */
using System;
using System.IO;
using System.Web.UI;
using System.Collections.Generic;  
using Dot.StreamObject;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.UI;
namespace Ixlelin.UserPanel{ 
	/// <summary>
	/// Screen controller whose fields hold every control and helper. OnInit gives them their
	/// configuration, and setValue, getValue and Render read them afterwards.
	/// </summary>
	public class UID02113BV{
		/// <summary>
		/// Used only as the source tag passed to ZZTrace in OnInit and Render.
		/// </summary>
		private const string ZFILE_NAME = "UID02113BV";
		/// <summary>
		/// Copied into _WebCellsPanel.ZZMUKI_EDITION when OnInit sets up the grid.
		/// </summary>
		const string IXLELIN_EDITION = "MIN";
		/// <summary>
		/// Render assigns this same list object to oWindow.Exceptions, so entries a caller adds
		/// here are the ones the window sees.
		/// </summary>
		public List<LogisticException> Exceptions = new List<LogisticException>();
		/// <summary>
		/// Stays null until OnInit builds it from DbName. Captions, permissions, conversion,
		/// lookup, toolbars and the window all receive this same instance.
		/// </summary>
		StreamContext Trans;
		/// <summary>
		/// The instance created here is discarded once OnInit runs, because OnInit replaces it with
		/// the panels produced by dbTab.Create. getValue and Render then write keyed values into
		/// that replacement.
		/// </summary>
		WebPanels objWebPanels = new WebPanels();
		string _ATVT_CODE = "";
		/// <summary>
		/// Key passed to captions, panels, permissions, toolbars and the grid. OnInit assigns the
		/// same value again before using it.
		/// </summary>
		string UID_CODE = "UID02113B";
		string _DbName = "";
		string _DATA_STATUS_CODE = "NONE";
		string _LOGON_LANG = "";
		/// <summary>
		/// Block key used to look up per-session values such as LOGON_ID and LOGON_LANG in
		/// XLiveManagement. It is also handed to _Convert and oWindow.
		/// </summary>
		string _ZZLiveBlock = "";
		string _ZZEventOpts = "";
		/// <summary>
		/// OnInit reads this view status from _STATUS_DATA, and Render writes it back there and
		/// passes it to the window and the grid.
		/// </summary>
		string _ZZVIEW_STATUS_CODE = "";
		string _ZZVIEW_STAGEU_CODE = "";
		string _ZZEventStatus = "";
		string _ZZEventStage = "";
		string _ZZEventArgs = "";
		string _ZZLOGON_ID = "";
		XConvert _Convert = new XConvert();
		ZZCaptions _Captions = new ZZCaptions();
		/// <summary>
		/// Record exchanged between the controls and the code. setValue fills it from the controls,
		/// getValue pushes it back, and Render reads its DATA_STATUS_CODE and PK_DATA.
		/// </summary>
		UID02113BE _UID02113BEntity = new UID02113BE();

		XEventArgs objXEventArgs = new XEventArgs();
		ZZDocsPermission _DocsPermission = new ZZDocsPermission();    
		/// <summary>
		/// Created in OnInit. Every field control is added to it there before it is attached to
		/// oWindow.
		/// </summary>
		XForm oXForm;
		Window oWindow = new Window();
		WebBTNS objWebBTNS = new WebBTNS();
		/// <summary>
		/// Paged grid of records named "Wxf". Render applies its where clauses and processes it
		/// before the window is drawn.
		/// </summary>
		WebCellsPanel _WebCellsPanel = new WebCellsPanel();
		XStatus _STATUS_DATA = new XStatus();
		/// <summary>
		/// Free-text lookup value. Render turns it into a grid filter only when both this and
		/// _WebOption hold non-empty text.
		/// </summary>
		WebLookup _WebLookup = new WebLookup();
		/// <summary>
		/// Selected lookup column. Its entries are the VENITEM column names added in OnInit, plus
		/// an any-column entry when that setting is on.
		/// </summary>
		WebOption _WebOption = new WebOption();
		/// <summary>
		/// Each code field is a text box paired with a browser. OnInit links them and gives the
		/// browser its UGET code and active field.
		/// </summary>
		WebTextBox objVENITEM_VEN_CODE = new WebTextBox();
		WebBrowser objVENITEM_VEN_CODEBrw = new WebBrowser();
		/// <summary>
		/// Security and audit captions. OnInit adds them to the form only when the logon passes the
		/// SECURITY_CODE access check, and getValue fills their text from the entity.
		/// </summary>
		WebCaption objVENITEM_USECURITY_CODE1 = new WebCaption();
		WebCaption objVENITEM_USECURITY_CODE2 = new WebCaption();
		WebCaption objVENITEM_USECURITY_CODE3 = new WebCaption();
		WebCaption objVENITEM_USECURITY_CODE4 = new WebCaption();
		WebCaption objVENITEM_USECURITY_CODE5 = new WebCaption();
		WebCaption objVENITEM_USECURITY_CODE6 = new WebCaption();
		WebCaption objVENITEM_UZADD_DATE = new WebCaption();
		WebCaption objVENITEM_UZADD_USER = new WebCaption();
		WebCaption objVENITEM_UZCHG_DATE = new WebCaption();
		WebCaption objVENITEM_UZCHG_USER = new WebCaption();
		WebCaption objVENITEM_USECURITY_RIGHT = new WebCaption();
		WebCaption objVENITEM_USTAGE_CODE = new WebCaption();
		/// <summary>
		/// Hidden box that OnInit places in the form with a HIDDEN status. No value is set for it
		/// in this class.
		/// </summary>
		WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();
		WebCaption objVENITEM_XUID_CODE = new WebCaption();
		WebTextBox objVARIABLE_VEN_NAME01 = new WebTextBox();
		WebTextBox objVENITEM_ITEM_NO = new WebTextBox();
		WebBrowser objVENITEM_ITEM_NOBrw = new WebBrowser();
		WebTextBox objVARIABLE_ITEM_NAME01 = new WebTextBox();
		WebTextBox objVENITEM_UOM_CODE = new WebTextBox();
		WebBrowser objVENITEM_UOM_CODEBrw = new WebBrowser();
		WebTextBox objVARIABLE_ITEM_NAME02 = new WebTextBox();
		WebTextBox objVENITEM_VEN_ITEM_NO = new WebTextBox();
		WebTextBox objVENITEM_VEN_ITEM_NAME01 = new WebTextBox();
		WebTextBox objVENITEM_UOM_PUX = new WebTextBox();
		WebBrowser objVENITEM_UOM_PUXBrw = new WebBrowser();
		WebTextBox objVENITEM_VEN_ITEM_NAME02 = new WebTextBox();
		WebFloatBox objVENITEM_VEN_UNIT_PRICE = new WebFloatBox();
		WebFloatBox objVENITEM_UOM_EXG = new WebFloatBox();
		WebFloatBox objVENITEM_LEAD_TM = new WebFloatBox();
		WebFloatBox objVENITEM_MIN_ORD = new WebFloatBox();
		WebFloatBox objVENITEM_PKG_ORD = new WebFloatBox();
		WebTextBox objVENITEM_VQT_NO = new WebTextBox();
		WebTextBox objVENITEM_VQT_DT = new WebTextBox();
		WebDateBox objVENITEM_VQT_REQ_DATE = new WebDateBox();
		WebTextBox objVENITEM_VQT_CCY_CODE = new WebTextBox();
		WebFloatBox objVENITEM_VQT_REQ_QTY = new WebFloatBox();
		WebFloatBox objVENITEM_VQT_UNIT_PRICE = new WebFloatBox();
		WebMemoBox objVENITEM_VEN_RMKS = new WebMemoBox();
		/// <summary>
		/// Collects the components OnInit builds for each custom field row, in the order
		/// _ZZCDF.ZZCDFS returns them.
		/// </summary>
		List<AComponent> _ZZCDFElect  = new List<AComponent>();
		/// <summary>
		/// Copies each control's current text into the entity, converting numeric fields with
		/// ToDecimal and the request date with ToDateTime. VEN_CODE and ITEM_NO have one extra
		/// rule: on a first request, a non-empty lnk_ request value replaces the text box value.
		/// For example, a first request carrying lnk_VENITEM_ITEM_NO=A1 sets ITEM_NO to "A1" even
		/// when the box is blank.
		/// </summary>
		public void setValue(){
			_UID02113BEntity.VEN_CODE = _Convert.ToString(objVENITEM_VEN_CODE.Text);
			// An empty IsPostBack entry marks a first request. Only then can the link parameter
			// override the typed value.
			if(_STATUS_DATA["IsPostBack"] == ""){
				// An empty link value leaves the text box value in place, so a missing parameter
				// never blanks the code.
				if(ZZGeneral.XRequest("lnk_VENITEM_VEN_CODE") != ""){
					_UID02113BEntity.VEN_CODE = ZZGeneral.XRequest("lnk_VENITEM_VEN_CODE");
				  }
			  }
			// The name fields come from the VARIABLE controls rather than the VENITEM ones. They
			// are still copied into the entity.
			_UID02113BEntity.VEN_NAME01 = _Convert.ToString(objVARIABLE_VEN_NAME01.Text);
			_UID02113BEntity.ITEM_NO = _Convert.ToString(objVENITEM_ITEM_NO.Text);
			if(_STATUS_DATA["IsPostBack"] == ""){
				if(ZZGeneral.XRequest("lnk_VENITEM_ITEM_NO") != ""){
					_UID02113BEntity.ITEM_NO = ZZGeneral.XRequest("lnk_VENITEM_ITEM_NO");
				  }
			  }
			_UID02113BEntity.ITEM_NAME01 = _Convert.ToString(objVARIABLE_ITEM_NAME01.Text);
			_UID02113BEntity.UOM_CODE = _Convert.ToString(objVENITEM_UOM_CODE.Text);
			_UID02113BEntity.ITEM_NAME02 = _Convert.ToString(objVARIABLE_ITEM_NAME02.Text);
			_UID02113BEntity.VEN_ITEM_NO = _Convert.ToString(objVENITEM_VEN_ITEM_NO.Text);
			_UID02113BEntity.VEN_ITEM_NAME01 = _Convert.ToString(objVENITEM_VEN_ITEM_NAME01.Text);
			_UID02113BEntity.UOM_PUX = _Convert.ToString(objVENITEM_UOM_PUX.Text);
			_UID02113BEntity.VEN_ITEM_NAME02 = _Convert.ToString(objVENITEM_VEN_ITEM_NAME02.Text);
			// The price, conversion, lead time and order quantities go through ToDecimal. How
			// blank or non-numeric text converts depends on XConvert.
			_UID02113BEntity.VEN_UNIT_PRICE = _Convert.ToDecimal(objVENITEM_VEN_UNIT_PRICE.Text);
			_UID02113BEntity.UOM_EXG = _Convert.ToDecimal(objVENITEM_UOM_EXG.Text);
			_UID02113BEntity.LEAD_TM = _Convert.ToDecimal(objVENITEM_LEAD_TM.Text);
			_UID02113BEntity.MIN_ORD = _Convert.ToDecimal(objVENITEM_MIN_ORD.Text);
			_UID02113BEntity.PKG_ORD = _Convert.ToDecimal(objVENITEM_PKG_ORD.Text);
			_UID02113BEntity.VQT_NO = _Convert.ToString(objVENITEM_VQT_NO.Text);
			_UID02113BEntity.VQT_DT = _Convert.ToString(objVENITEM_VQT_DT.Text);
			// Only this field is converted to a date. VQT_DT stays a plain string.
			_UID02113BEntity.VQT_REQ_DATE = _Convert.ToDateTime(objVENITEM_VQT_REQ_DATE.Text);
			_UID02113BEntity.VQT_CCY_CODE = _Convert.ToString(objVENITEM_VQT_CCY_CODE.Text);
			_UID02113BEntity.VQT_REQ_QTY = _Convert.ToDecimal(objVENITEM_VQT_REQ_QTY.Text);
			_UID02113BEntity.VQT_UNIT_PRICE = _Convert.ToDecimal(objVENITEM_VQT_UNIT_PRICE.Text);
			_UID02113BEntity.VEN_RMKS = _Convert.ToString(objVENITEM_VEN_RMKS.Text);
		}
		/// <summary>
		/// Pushes the entity back to the screen. It first stores VEN_CODE and ITEM_NO under this
		/// screen's key in the shared panels, then fills every input control through ToString.
		/// Last, it fills the security and audit captions directly from the entity's string fields.
		/// </summary>
		public void getValue(){
			// These XVEN_CODE and XITEM_NO slots are kept under UID_CODE in objWebPanels, so other
			// code holding the same panels can read the current key values.
			objWebPanels[UID_CODE , "XVEN_CODE"] = _Convert.ToString(_UID02113BEntity.VEN_CODE);
			objWebPanels[UID_CODE , "XITEM_NO"] = _Convert.ToString(_UID02113BEntity.ITEM_NO);
			objVENITEM_VEN_CODE.Text = _Convert.ToString(_UID02113BEntity.VEN_CODE);
			objVARIABLE_VEN_NAME01.Text = _Convert.ToString(_UID02113BEntity.VEN_NAME01);
			objVENITEM_ITEM_NO.Text = _Convert.ToString(_UID02113BEntity.ITEM_NO);
			objVARIABLE_ITEM_NAME01.Text = _Convert.ToString(_UID02113BEntity.ITEM_NAME01);
			objVENITEM_UOM_CODE.Text = _Convert.ToString(_UID02113BEntity.UOM_CODE);
			objVARIABLE_ITEM_NAME02.Text = _Convert.ToString(_UID02113BEntity.ITEM_NAME02);
			objVENITEM_VEN_ITEM_NO.Text = _Convert.ToString(_UID02113BEntity.VEN_ITEM_NO);
			objVENITEM_VEN_ITEM_NAME01.Text = _Convert.ToString(_UID02113BEntity.VEN_ITEM_NAME01);
			objVENITEM_UOM_PUX.Text = _Convert.ToString(_UID02113BEntity.UOM_PUX);
			objVENITEM_VEN_ITEM_NAME02.Text = _Convert.ToString(_UID02113BEntity.VEN_ITEM_NAME02);
			objVENITEM_VEN_UNIT_PRICE.Text = _Convert.ToString(_UID02113BEntity.VEN_UNIT_PRICE);
			objVENITEM_UOM_EXG.Text = _Convert.ToString(_UID02113BEntity.UOM_EXG);
			objVENITEM_LEAD_TM.Text = _Convert.ToString(_UID02113BEntity.LEAD_TM);
			objVENITEM_MIN_ORD.Text = _Convert.ToString(_UID02113BEntity.MIN_ORD);
			objVENITEM_PKG_ORD.Text = _Convert.ToString(_UID02113BEntity.PKG_ORD);
			objVENITEM_VQT_NO.Text = _Convert.ToString(_UID02113BEntity.VQT_NO);
			objVENITEM_VQT_DT.Text = _Convert.ToString(_UID02113BEntity.VQT_DT);
			objVENITEM_VQT_REQ_DATE.Text = _Convert.ToString(_UID02113BEntity.VQT_REQ_DATE);
			objVENITEM_VQT_CCY_CODE.Text = _Convert.ToString(_UID02113BEntity.VQT_CCY_CODE);
			objVENITEM_VQT_REQ_QTY.Text = _Convert.ToString(_UID02113BEntity.VQT_REQ_QTY);
			objVENITEM_VQT_UNIT_PRICE.Text = _Convert.ToString(_UID02113BEntity.VQT_UNIT_PRICE);
			objVENITEM_VEN_RMKS.Text = _Convert.ToString(_UID02113BEntity.VEN_RMKS);
			// These captions exist on the form only when the access check in OnInit passed, but
			// their text is assigned either way.
			objVENITEM_USECURITY_CODE1.Text = _UID02113BEntity.USECURITY_CODE1;
			objVENITEM_USECURITY_CODE2.Text = _UID02113BEntity.USECURITY_CODE2;
			objVENITEM_USECURITY_CODE3.Text = _UID02113BEntity.USECURITY_CODE3;
			objVENITEM_USECURITY_CODE4.Text = _UID02113BEntity.USECURITY_CODE4;
			objVENITEM_USECURITY_CODE5.Text = _UID02113BEntity.USECURITY_CODE5;
			objVENITEM_USECURITY_CODE6.Text = _UID02113BEntity.USECURITY_CODE6;
			objVENITEM_USECURITY_RIGHT.Text = _UID02113BEntity.USECURITY_RIGHT.ToString();
			objVENITEM_UZADD_DATE.Text = _UID02113BEntity.UZADD_DATE;
			objVENITEM_UZADD_USER.Text = _UID02113BEntity.UZADD_USER;
			objVENITEM_UZCHG_DATE.Text = _UID02113BEntity.UZCHG_DATE;
			objVENITEM_UZCHG_USER.Text = _UID02113BEntity.UZCHG_USER;
		}
		/// <summary>
		/// Builds the whole screen. The steps run in this order: read the request state, derive
		/// DbName, LOGON_ID and language, create Trans, configure the helpers, load captions, build
		/// the lookup options, lay out the fixed fields, add the custom fields, add the security
		/// fields, then attach the form and grid to the window before initialising the window.
		/// </summary>
		public void OnInit(System.Web.HttpContext objHttpContext){
			UID_CODE = "UID02113B";
			// DbName has to be set before the StreamContext below, because Trans is built from it.
			DbName = ZZGeneral.DbName();
 			// The status store is initialised from the HTTP context first, so the reads that
 			// follow come from this request.
 			_STATUS_DATA.OnInit(objHttpContext);
			_STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
			// The query code recorded here is the same one later given to the grid's USQL_CODE.
			_STATUS_DATA["ZZUSQL_CODE"] = "QID02113B" ;  
			ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
			ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
			LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
			ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
			ZZEventStage = _STATUS_DATA["ZZEventStage"];
			ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
			ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
			ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
			// This single Trans is shared by every helper configured after this point.
			Trans = new StreamContext(DbName); 
			ZZTrace.Debug(ZFILE_NAME, "...123456...---"+ZZLiveBlock);
			XLiveManagement objXLiveManagement = XLiveManagement.getInstance();
			objXLiveManagement.DbName = DbName;		  
			// The logon id stored here is the one the SECURITY_CODE access check uses further
			// down.
			ZZLOGON_ID = objXLiveManagement[ZZLiveBlock].getValue("LOGON_ID");
			// The language from the request state takes precedence, and the live block's value is
			// used only when the state has none.
			if (LOGON_LANG == "")
			  {
				LOGON_LANG = objXLiveManagement[ZZLiveBlock].getValue("LOGON_LANG");
			   }
			_Convert.ZZLiveBlock = ZZLiveBlock;		
			_Convert.Trans = Trans;
			_Captions = new ZZCaptions();
			_Captions.DbName = DbName;
			_DocsPermission.Trans = Trans;
			dbTab objdbTab = new dbTab();
			objdbTab.UID_CODE = UID_CODE;
			objdbTab.Trans = Trans;
			// Create builds the panels for this UID. The assignment below replaces the field's
			// initial WebPanels instance.
			objdbTab.Create();
			objWebPanels = objdbTab.Panels;
			oWindow.AddPanels(objWebPanels);
			oWindow.Trans = Trans;
			oWindow.ZZLiveBlock = ZZLiveBlock;
			oWindow.LOGON_LANG = LOGON_LANG;
			ZZSetting objZZSetting = new ZZSetting();
			objZZSetting.Trans = Trans;        
			// Captions must be loaded before any Caption lookup below, including the lookup option
			// labels.
			_Captions.LoadCaption();
			_WebOption.Name = "Txt_Quick_Field";
			_WebOption.STATUS_CODE = "VIEW";
			_WebOption.VIEW_STATUS_CODE = "VIEW";
			// The setting defaults to "YES". When it is on, the any-column entry is listed first
			// and the option control's STATUS_CODE and VIEW_STAGEU_CODE become HIDDEN instead of
			// staying VIEW.
			bool BLN_QUICK = objZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");  
			if (BLN_QUICK)
				{   
				  _WebOption.Add("ZZLOOKUP_ANY_COLUMN" , _Captions.Caption(UID_CODE , "lbl_ZZLOOKUP_ANY_COLUMN"));  
				  _WebOption.STATUS_CODE = "HIDDEN";
				  _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
			  }      
			// Each option key is a VENITEM column name. The same eleven names are rebuilt as
			// cColumns in Render, so a column added here also needs adding there for any-column
			// searches.
			_WebOption.Add("VENITEM.VEN_CODE" , _Captions.Caption(UID_CODE , "lbl_VEN_CODE"));
			_WebOption.Add("VENITEM.ITEM_NO" , _Captions.Caption(UID_CODE , "lbl_ITEM_NO"));
			_WebOption.Add("VENITEM.UOM_CODE" , _Captions.Caption(UID_CODE , "lbl_UOM_CODE"));
			_WebOption.Add("VENITEM.VEN_ITEM_NO" , _Captions.Caption(UID_CODE , "lbl_VEN_ITEM_NO"));
			_WebOption.Add("VENITEM.VEN_ITEM_NAME01" , _Captions.Caption(UID_CODE , "lbl_VEN_ITEM_NAME01"));
			_WebOption.Add("VENITEM.UOM_PUX" , _Captions.Caption(UID_CODE , "lbl_UOM_PUX"));
			_WebOption.Add("VENITEM.VEN_ITEM_NAME02" , _Captions.Caption(UID_CODE , "lbl_VEN_ITEM_NAME02"));
			_WebOption.Add("VENITEM.VQT_NO" , _Captions.Caption(UID_CODE , "lbl_VQT_NO"));
			_WebOption.Add("VENITEM.VQT_DT" , _Captions.Caption(UID_CODE , "lbl_VQT_DT"));
			_WebOption.Add("VENITEM.VQT_CCY_CODE" , _Captions.Caption(UID_CODE , "lbl_VQT_CCY_CODE"));
			_WebOption.Add("VENITEM.VEN_RMKS" , _Captions.Caption(UID_CODE , "lbl_VEN_RMKS"));
			// The lookup runs the "QDD02113B" code and reads its column choice from _WebOption.
			_WebLookup.UGET_CODE = "QDD02113B";
			_WebLookup.Trans = Trans;
			_WebLookup.DbName = DbName;
			_WebLookup.XWebOption = _WebOption;
			oWindow.AddLookUp(_WebLookup);
			XOption objOption = new XOption();
			objOption.UID_CODE = UID_CODE;
			objOption.Trans = Trans;
			XDepend oXDepend = new XDepend();   
			oXDepend.UID_CODE = UID_CODE; 
			oXDepend.Trans = Trans; 
			ZZCDF _ZZCDF = new ZZCDF();
			_ZZCDF.UID_CODE = UID_CODE;
			_ZZCDF.Trans = Trans; 
			oXForm = new XForm(); 
			oXForm.UID_CODE  = UID_CODE;                       
			oXForm.DbName = DbName;
			// Each fixed field follows the same pattern: a Txt_ name, a length, a decimal count,
			// an edit status, a compulsory flag, a caption, a span, a layout index, and line and
			// cell flags. Index grows by 1000 per field, from 102000 for this one to 123000 for
			// remarks.
			objVENITEM_VEN_CODE.Name = "Txt_VENITEM_VEN_CODE";
			objVENITEM_VEN_CODE.OnBlurEvents = "";
			objVENITEM_VEN_CODE.Length = 8;
			objVENITEM_VEN_CODE.Height = 0;
			objVENITEM_VEN_CODE.Decimal_Point = 0;
			objVENITEM_VEN_CODE.STATUS_CODE = "";
			// Only VEN_CODE and ITEM_NO are marked Compulsory among the fixed fields.
			objVENITEM_VEN_CODE.Compulsory = true;
			objVENITEM_VEN_CODE.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_CODE");
			objVENITEM_VEN_CODE.COLSPAN = 1;
			objVENITEM_VEN_CODE.ROWSPAN = 1;
			objVENITEM_VEN_CODE.Index = 102000;
			objVENITEM_VEN_CODE.NEW_LINE = true;
			objVENITEM_VEN_CODE.NEW_CELL = true;
			objVENITEM_VEN_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VEN_CODE);
			// The browser opens the "UGET0161A" picker and fills the box from VENRTBM.VEN_CODE.
			// OnBlurEvents is assigned twice, and the later assignment is the one that stays.
			objVENITEM_VEN_CODE.Browser = objVENITEM_VEN_CODEBrw;
			objVENITEM_VEN_CODEBrw.UGET_CODE = "UGET0161A"; 
			objVENITEM_VEN_CODEBrw.Data_Viewer = "";
			objVENITEM_VEN_CODEBrw.ACTIVE_FIELD = "VENRTBM.VEN_CODE";
			objVENITEM_VEN_CODE.OnBlurEvents = "RefreshData('UGET0161A','XREF','Txt_VENITEM_VEN_CODE');";
			objVENITEM_VEN_CODE.OnBlurEvents = "RefreshData('UGET0161A','VIEW','Txt_VENITEM_VEN_CODE');";
			objVENITEM_VEN_CODE.UGET_CODE = "UGET0161A";
			objVARIABLE_VEN_NAME01.Name = "Txt_VARIABLE_VEN_NAME01";
			objVARIABLE_VEN_NAME01.OnBlurEvents = "";
			objVARIABLE_VEN_NAME01.Length = 30;
			objVARIABLE_VEN_NAME01.Height = 0;
			objVARIABLE_VEN_NAME01.Decimal_Point = 0;
			objVARIABLE_VEN_NAME01.STATUS_CODE = "";
			objVARIABLE_VEN_NAME01.Compulsory = false;
			objVARIABLE_VEN_NAME01.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_NAME01");
			// COLSPAN 4 with NEW_LINE false puts the name on the same row as the preceding code
			// box, spanning four cells.
			objVARIABLE_VEN_NAME01.COLSPAN = 4;
			objVARIABLE_VEN_NAME01.ROWSPAN = 1;
			objVARIABLE_VEN_NAME01.Index = 103000;
			objVARIABLE_VEN_NAME01.NEW_LINE = false;
			objVARIABLE_VEN_NAME01.NEW_CELL = true;
			objVARIABLE_VEN_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_VEN_NAME01);
			objVENITEM_ITEM_NO.Name = "Txt_VENITEM_ITEM_NO";
			objVENITEM_ITEM_NO.OnBlurEvents = "";
			objVENITEM_ITEM_NO.Length = 18;
			objVENITEM_ITEM_NO.Height = 0;
			objVENITEM_ITEM_NO.Decimal_Point = 0;
			// Unlike the vendor item fields below, which list "ADDNEW,UPDATE", this status lists
			// only ADDNEW.
			objVENITEM_ITEM_NO.STATUS_CODE = "ADDNEW";
			objVENITEM_ITEM_NO.Compulsory = true;
			objVENITEM_ITEM_NO.Caption = _Captions.Caption(UID_CODE , "lbl_ITEM_NO");
			objVENITEM_ITEM_NO.COLSPAN = 1;
			objVENITEM_ITEM_NO.ROWSPAN = 1;
			objVENITEM_ITEM_NO.Index = 104000;
			objVENITEM_ITEM_NO.NEW_LINE = true;
			objVENITEM_ITEM_NO.NEW_CELL = true;
			objVENITEM_ITEM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_ITEM_NO);
			objVENITEM_ITEM_NO.Browser = objVENITEM_ITEM_NOBrw;
			objVENITEM_ITEM_NOBrw.UGET_CODE = "UGET0162A"; 
			objVENITEM_ITEM_NOBrw.Data_Viewer = "";
			objVENITEM_ITEM_NOBrw.ACTIVE_FIELD = "PARTBLM.ITEM_NO";
			objVENITEM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0162A','XREF','Txt_VENITEM_ITEM_NO');";
			objVENITEM_ITEM_NO.OnBlurEvents = "RefreshData('UGET0162A','VIEW','Txt_VENITEM_ITEM_NO');";
			objVENITEM_ITEM_NO.UGET_CODE = "UGET0162A";
			objVARIABLE_ITEM_NAME01.Name = "Txt_VARIABLE_ITEM_NAME01";
			objVARIABLE_ITEM_NAME01.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME01.Length = 40;
			objVARIABLE_ITEM_NAME01.Height = 0;
			objVARIABLE_ITEM_NAME01.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME01.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME01.Compulsory = false;
			objVARIABLE_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE , "lbl_ITEM_NAME01");
			objVARIABLE_ITEM_NAME01.COLSPAN = 4;
			objVARIABLE_ITEM_NAME01.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME01.Index = 105000;
			objVARIABLE_ITEM_NAME01.NEW_LINE = false;
			objVARIABLE_ITEM_NAME01.NEW_CELL = true;
			objVARIABLE_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME01);
			objVENITEM_UOM_CODE.Name = "Txt_VENITEM_UOM_CODE";
			objVENITEM_UOM_CODE.OnBlurEvents = "";
			objVENITEM_UOM_CODE.Length = 6;
			objVENITEM_UOM_CODE.Height = 0;
			objVENITEM_UOM_CODE.Decimal_Point = 0;
			objVENITEM_UOM_CODE.STATUS_CODE = "";
			objVENITEM_UOM_CODE.Compulsory = false;
			objVENITEM_UOM_CODE.Caption = _Captions.Caption(UID_CODE , "lbl_UOM_CODE");
			objVENITEM_UOM_CODE.COLSPAN = 1;
			objVENITEM_UOM_CODE.ROWSPAN = 1;
			objVENITEM_UOM_CODE.Index = 106000;
			objVENITEM_UOM_CODE.NEW_LINE = true;
			objVENITEM_UOM_CODE.NEW_CELL = true;
			objVENITEM_UOM_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_UOM_CODE);
			objVENITEM_UOM_CODE.Browser = objVENITEM_UOM_CODEBrw;
			// The unit field uses the literal "UOM_CODE" as its UGET code and browses
			// UOMTBLM.UOM_CODE. It sets only an XREF blur refresh.
			objVENITEM_UOM_CODEBrw.UGET_CODE = "UOM_CODE"; 
			objVENITEM_UOM_CODEBrw.Data_Viewer = "";
			objVENITEM_UOM_CODEBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			objVENITEM_UOM_CODE.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_VENITEM_UOM_CODE');";
			objVENITEM_UOM_CODE.UGET_CODE = "UOM_CODE";
			objVARIABLE_ITEM_NAME02.Name = "Txt_VARIABLE_ITEM_NAME02";
			objVARIABLE_ITEM_NAME02.OnBlurEvents = "";
			objVARIABLE_ITEM_NAME02.Length = 40;
			objVARIABLE_ITEM_NAME02.Height = 0;
			objVARIABLE_ITEM_NAME02.Decimal_Point = 0;
			objVARIABLE_ITEM_NAME02.STATUS_CODE = "";
			objVARIABLE_ITEM_NAME02.Compulsory = false;
			objVARIABLE_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE , "lbl_ITEM_NAME02");
			objVARIABLE_ITEM_NAME02.COLSPAN = 4;
			objVARIABLE_ITEM_NAME02.ROWSPAN = 1;
			objVARIABLE_ITEM_NAME02.Index = 107000;
			objVARIABLE_ITEM_NAME02.NEW_LINE = false;
			objVARIABLE_ITEM_NAME02.NEW_CELL = true;
			objVARIABLE_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVARIABLE_ITEM_NAME02);
			objVENITEM_VEN_ITEM_NO.Name = "Txt_VENITEM_VEN_ITEM_NO";
			objVENITEM_VEN_ITEM_NO.OnBlurEvents = "";
			objVENITEM_VEN_ITEM_NO.Length = 18;
			objVENITEM_VEN_ITEM_NO.Height = 0;
			objVENITEM_VEN_ITEM_NO.Decimal_Point = 0;
			objVENITEM_VEN_ITEM_NO.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_VEN_ITEM_NO.Compulsory = false;
			objVENITEM_VEN_ITEM_NO.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_ITEM_NO");
			objVENITEM_VEN_ITEM_NO.COLSPAN = 1;
			objVENITEM_VEN_ITEM_NO.ROWSPAN = 1;
			objVENITEM_VEN_ITEM_NO.Index = 108000;
			objVENITEM_VEN_ITEM_NO.NEW_LINE = true;
			objVENITEM_VEN_ITEM_NO.NEW_CELL = true;
			objVENITEM_VEN_ITEM_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VEN_ITEM_NO);
			objVENITEM_VEN_ITEM_NAME01.Name = "Txt_VENITEM_VEN_ITEM_NAME01";
			objVENITEM_VEN_ITEM_NAME01.OnBlurEvents = "";
			objVENITEM_VEN_ITEM_NAME01.Length = 40;
			objVENITEM_VEN_ITEM_NAME01.Height = 0;
			objVENITEM_VEN_ITEM_NAME01.Decimal_Point = 0;
			objVENITEM_VEN_ITEM_NAME01.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_VEN_ITEM_NAME01.Compulsory = false;
			objVENITEM_VEN_ITEM_NAME01.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_ITEM_NAME01");
			objVENITEM_VEN_ITEM_NAME01.COLSPAN = 4;
			objVENITEM_VEN_ITEM_NAME01.ROWSPAN = 1;
			objVENITEM_VEN_ITEM_NAME01.Index = 109000;
			objVENITEM_VEN_ITEM_NAME01.NEW_LINE = false;
			objVENITEM_VEN_ITEM_NAME01.NEW_CELL = true;
			objVENITEM_VEN_ITEM_NAME01.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VEN_ITEM_NAME01);
			objVENITEM_UOM_PUX.Name = "Txt_VENITEM_UOM_PUX";
			objVENITEM_UOM_PUX.OnBlurEvents = "";
			objVENITEM_UOM_PUX.Length = 6;
			objVENITEM_UOM_PUX.Height = 0;
			objVENITEM_UOM_PUX.Decimal_Point = 0;
			objVENITEM_UOM_PUX.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_UOM_PUX.Compulsory = false;
			objVENITEM_UOM_PUX.Caption = _Captions.Caption(UID_CODE , "lbl_UOM_PUX");
			objVENITEM_UOM_PUX.COLSPAN = 1;
			objVENITEM_UOM_PUX.ROWSPAN = 1;
			objVENITEM_UOM_PUX.Index = 110000;
			objVENITEM_UOM_PUX.NEW_LINE = true;
			objVENITEM_UOM_PUX.NEW_CELL = true;
			objVENITEM_UOM_PUX.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_UOM_PUX);
			objVENITEM_UOM_PUX.Browser = objVENITEM_UOM_PUXBrw;
			// The purchase unit box reuses the same UOM_CODE picker and active field as the unit
			// box above.
			objVENITEM_UOM_PUXBrw.UGET_CODE = "UOM_CODE"; 
			objVENITEM_UOM_PUXBrw.Data_Viewer = "";
			objVENITEM_UOM_PUXBrw.ACTIVE_FIELD = "UOMTBLM.UOM_CODE";
			objVENITEM_UOM_PUX.OnBlurEvents = "RefreshData('UOM_CODE','XREF','Txt_VENITEM_UOM_PUX');";
			objVENITEM_UOM_PUX.UGET_CODE = "UOM_CODE";
			objVENITEM_VEN_ITEM_NAME02.Name = "Txt_VENITEM_VEN_ITEM_NAME02";
			objVENITEM_VEN_ITEM_NAME02.OnBlurEvents = "";
			objVENITEM_VEN_ITEM_NAME02.Length = 40;
			objVENITEM_VEN_ITEM_NAME02.Height = 0;
			objVENITEM_VEN_ITEM_NAME02.Decimal_Point = 0;
			objVENITEM_VEN_ITEM_NAME02.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_VEN_ITEM_NAME02.Compulsory = false;
			objVENITEM_VEN_ITEM_NAME02.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_ITEM_NAME02");
			objVENITEM_VEN_ITEM_NAME02.COLSPAN = 4;
			objVENITEM_VEN_ITEM_NAME02.ROWSPAN = 1;
			objVENITEM_VEN_ITEM_NAME02.Index = 111000;
			objVENITEM_VEN_ITEM_NAME02.NEW_LINE = false;
			objVENITEM_VEN_ITEM_NAME02.NEW_CELL = true;
			objVENITEM_VEN_ITEM_NAME02.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VEN_ITEM_NAME02);
			objVENITEM_VEN_UNIT_PRICE.Name = "Txt_VENITEM_VEN_UNIT_PRICE";
			objVENITEM_VEN_UNIT_PRICE.OnBlurEvents = "";
			objVENITEM_VEN_UNIT_PRICE.Length = 18;
			objVENITEM_VEN_UNIT_PRICE.Height = 0;
			// This price keeps 7 decimal places, while the quotation unit price further down keeps
			// 5.
			objVENITEM_VEN_UNIT_PRICE.Decimal_Point = 7;
			objVENITEM_VEN_UNIT_PRICE.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_VEN_UNIT_PRICE.Compulsory = false;
			objVENITEM_VEN_UNIT_PRICE.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_UNIT_PRICE");
			objVENITEM_VEN_UNIT_PRICE.COLSPAN = 1;
			objVENITEM_VEN_UNIT_PRICE.ROWSPAN = 1;
			objVENITEM_VEN_UNIT_PRICE.Index = 112000;
			objVENITEM_VEN_UNIT_PRICE.NEW_LINE = true;
			objVENITEM_VEN_UNIT_PRICE.NEW_CELL = true;
			objVENITEM_VEN_UNIT_PRICE.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VEN_UNIT_PRICE);
			objVENITEM_UOM_EXG.Name = "Txt_VENITEM_UOM_EXG";
			objVENITEM_UOM_EXG.OnBlurEvents = "";
			objVENITEM_UOM_EXG.Length = 15;
			objVENITEM_UOM_EXG.Height = 0;
			// The conversion value keeps 6 decimal places. Lead time and the order quantities keep
			// none.
			objVENITEM_UOM_EXG.Decimal_Point = 6;
			objVENITEM_UOM_EXG.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_UOM_EXG.Compulsory = false;
			objVENITEM_UOM_EXG.Caption = _Captions.Caption(UID_CODE , "lbl_UOM_EXG");
			objVENITEM_UOM_EXG.COLSPAN = 1;
			objVENITEM_UOM_EXG.ROWSPAN = 1;
			objVENITEM_UOM_EXG.Index = 113000;
			objVENITEM_UOM_EXG.NEW_LINE = false;
			objVENITEM_UOM_EXG.NEW_CELL = true;
			objVENITEM_UOM_EXG.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_UOM_EXG);
			objVENITEM_LEAD_TM.Name = "Txt_VENITEM_LEAD_TM";
			objVENITEM_LEAD_TM.OnBlurEvents = "";
			objVENITEM_LEAD_TM.Length = 15;
			objVENITEM_LEAD_TM.Height = 0;
			objVENITEM_LEAD_TM.Decimal_Point = 0;
			objVENITEM_LEAD_TM.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_LEAD_TM.Compulsory = false;
			objVENITEM_LEAD_TM.Caption = _Captions.Caption(UID_CODE , "lbl_LEAD_TM");
			objVENITEM_LEAD_TM.COLSPAN = 1;
			objVENITEM_LEAD_TM.ROWSPAN = 1;
			objVENITEM_LEAD_TM.Index = 114000;
			objVENITEM_LEAD_TM.NEW_LINE = true;
			objVENITEM_LEAD_TM.NEW_CELL = true;
			objVENITEM_LEAD_TM.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_LEAD_TM);
			objVENITEM_MIN_ORD.Name = "Txt_VENITEM_MIN_ORD";
			objVENITEM_MIN_ORD.OnBlurEvents = "";
			objVENITEM_MIN_ORD.Length = 15;
			objVENITEM_MIN_ORD.Height = 0;
			objVENITEM_MIN_ORD.Decimal_Point = 0;
			objVENITEM_MIN_ORD.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_MIN_ORD.Compulsory = false;
			objVENITEM_MIN_ORD.Caption = _Captions.Caption(UID_CODE , "lbl_MIN_ORD");
			objVENITEM_MIN_ORD.COLSPAN = 1;
			objVENITEM_MIN_ORD.ROWSPAN = 1;
			objVENITEM_MIN_ORD.Index = 115000;
			objVENITEM_MIN_ORD.NEW_LINE = false;
			objVENITEM_MIN_ORD.NEW_CELL = true;
			objVENITEM_MIN_ORD.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_MIN_ORD);
			objVENITEM_PKG_ORD.Name = "Txt_VENITEM_PKG_ORD";
			objVENITEM_PKG_ORD.OnBlurEvents = "";
			objVENITEM_PKG_ORD.Length = 15;
			objVENITEM_PKG_ORD.Height = 0;
			objVENITEM_PKG_ORD.Decimal_Point = 0;
			objVENITEM_PKG_ORD.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_PKG_ORD.Compulsory = false;
			objVENITEM_PKG_ORD.Caption = _Captions.Caption(UID_CODE , "lbl_PKG_ORD");
			objVENITEM_PKG_ORD.COLSPAN = 1;
			objVENITEM_PKG_ORD.ROWSPAN = 1;
			objVENITEM_PKG_ORD.Index = 116000;
			objVENITEM_PKG_ORD.NEW_LINE = false;
			objVENITEM_PKG_ORD.NEW_CELL = true;
			objVENITEM_PKG_ORD.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_PKG_ORD);
			objVENITEM_VQT_NO.Name = "Txt_VENITEM_VQT_NO";
			objVENITEM_VQT_NO.OnBlurEvents = "";
			objVENITEM_VQT_NO.Length = 12;
			objVENITEM_VQT_NO.Height = 0;
			objVENITEM_VQT_NO.Decimal_Point = 0;
			objVENITEM_VQT_NO.STATUS_CODE = "";
			objVENITEM_VQT_NO.Compulsory = false;
			objVENITEM_VQT_NO.Caption = _Captions.Caption(UID_CODE , "lbl_VQT_NO");
			objVENITEM_VQT_NO.COLSPAN = 1;
			objVENITEM_VQT_NO.ROWSPAN = 1;
			objVENITEM_VQT_NO.Index = 117000;
			objVENITEM_VQT_NO.NEW_LINE = true;
			objVENITEM_VQT_NO.NEW_CELL = true;
			objVENITEM_VQT_NO.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VQT_NO);
			objVENITEM_VQT_DT.Name = "Txt_VENITEM_VQT_DT";
			objVENITEM_VQT_DT.OnBlurEvents = "";
			objVENITEM_VQT_DT.Length = 16;
			objVENITEM_VQT_DT.Height = 0;
			objVENITEM_VQT_DT.Decimal_Point = 0;
			objVENITEM_VQT_DT.STATUS_CODE = "";
			objVENITEM_VQT_DT.Compulsory = false;
			objVENITEM_VQT_DT.Caption = _Captions.Caption(UID_CODE , "lbl_VQT_DT");
			objVENITEM_VQT_DT.COLSPAN = 1;
			objVENITEM_VQT_DT.ROWSPAN = 1;
			objVENITEM_VQT_DT.Index = 118000;
			objVENITEM_VQT_DT.NEW_LINE = false;
			objVENITEM_VQT_DT.NEW_CELL = true;
			objVENITEM_VQT_DT.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VQT_DT);
			objVENITEM_VQT_REQ_DATE.Name = "Txt_VENITEM_VQT_REQ_DATE";
			objVENITEM_VQT_REQ_DATE.OnBlurEvents = "";
			// The date box is given length 0. Its hover title comes from the one-argument Caption
			// call, not from this screen's UID captions.
			objVENITEM_VQT_REQ_DATE.Length = 0;
			objVENITEM_VQT_REQ_DATE.Height = 0;
			objVENITEM_VQT_REQ_DATE.Decimal_Point = 0;
			objVENITEM_VQT_REQ_DATE.STATUS_CODE = "";
			objVENITEM_VQT_REQ_DATE.Compulsory = false;
			objVENITEM_VQT_REQ_DATE.Caption = _Captions.Caption(UID_CODE , "lbl_VQT_REQ_DATE");
			objVENITEM_VQT_REQ_DATE.COLSPAN = 1;
			objVENITEM_VQT_REQ_DATE.ROWSPAN = 1;
			objVENITEM_VQT_REQ_DATE.Index = 119000;
			objVENITEM_VQT_REQ_DATE.NEW_LINE = false;
			objVENITEM_VQT_REQ_DATE.NEW_CELL = true;
			objVENITEM_VQT_REQ_DATE.LINE_REVEAL = false;
			objVENITEM_VQT_REQ_DATE.Title= _Captions.Caption("lbl_Date_Column_Title"); 
			oXForm.AddObject(objVENITEM_VQT_REQ_DATE);
			objVENITEM_VQT_CCY_CODE.Name = "Txt_VENITEM_VQT_CCY_CODE";
			objVENITEM_VQT_CCY_CODE.OnBlurEvents = "";
			objVENITEM_VQT_CCY_CODE.Length = 6;
			objVENITEM_VQT_CCY_CODE.Height = 0;
			objVENITEM_VQT_CCY_CODE.Decimal_Point = 0;
			objVENITEM_VQT_CCY_CODE.STATUS_CODE = "";
			objVENITEM_VQT_CCY_CODE.Compulsory = false;
			objVENITEM_VQT_CCY_CODE.Caption = _Captions.Caption(UID_CODE , "lbl_VQT_CCY_CODE");
			objVENITEM_VQT_CCY_CODE.COLSPAN = 1;
			objVENITEM_VQT_CCY_CODE.ROWSPAN = 1;
			objVENITEM_VQT_CCY_CODE.Index = 120000;
			objVENITEM_VQT_CCY_CODE.NEW_LINE = true;
			objVENITEM_VQT_CCY_CODE.NEW_CELL = true;
			objVENITEM_VQT_CCY_CODE.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VQT_CCY_CODE);
			objVENITEM_VQT_REQ_QTY.Name = "Txt_VENITEM_VQT_REQ_QTY";
			objVENITEM_VQT_REQ_QTY.OnBlurEvents = "";
			objVENITEM_VQT_REQ_QTY.Length = 15;
			objVENITEM_VQT_REQ_QTY.Height = 0;
			objVENITEM_VQT_REQ_QTY.Decimal_Point = 0;
			objVENITEM_VQT_REQ_QTY.STATUS_CODE = "";
			objVENITEM_VQT_REQ_QTY.Compulsory = false;
			objVENITEM_VQT_REQ_QTY.Caption = _Captions.Caption(UID_CODE , "lbl_VQT_REQ_QTY");
			objVENITEM_VQT_REQ_QTY.COLSPAN = 1;
			objVENITEM_VQT_REQ_QTY.ROWSPAN = 1;
			objVENITEM_VQT_REQ_QTY.Index = 121000;
			objVENITEM_VQT_REQ_QTY.NEW_LINE = false;
			objVENITEM_VQT_REQ_QTY.NEW_CELL = true;
			objVENITEM_VQT_REQ_QTY.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VQT_REQ_QTY);
			objVENITEM_VQT_UNIT_PRICE.Name = "Txt_VENITEM_VQT_UNIT_PRICE";
			objVENITEM_VQT_UNIT_PRICE.OnBlurEvents = "";
			objVENITEM_VQT_UNIT_PRICE.Length = 18;
			objVENITEM_VQT_UNIT_PRICE.Height = 0;
			objVENITEM_VQT_UNIT_PRICE.Decimal_Point = 5;
			objVENITEM_VQT_UNIT_PRICE.STATUS_CODE = "";
			objVENITEM_VQT_UNIT_PRICE.Compulsory = false;
			objVENITEM_VQT_UNIT_PRICE.Caption = _Captions.Caption(UID_CODE , "lbl_VQT_UNIT_PRICE");
			objVENITEM_VQT_UNIT_PRICE.COLSPAN = 1;
			objVENITEM_VQT_UNIT_PRICE.ROWSPAN = 1;
			objVENITEM_VQT_UNIT_PRICE.Index = 122000;
			objVENITEM_VQT_UNIT_PRICE.NEW_LINE = false;
			objVENITEM_VQT_UNIT_PRICE.NEW_CELL = true;
			objVENITEM_VQT_UNIT_PRICE.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VQT_UNIT_PRICE);
			objVENITEM_VEN_RMKS.Name = "Txt_VENITEM_VEN_RMKS";
			objVENITEM_VEN_RMKS.OnBlurEvents = "";
			objVENITEM_VEN_RMKS.Length = 80;
			objVENITEM_VEN_RMKS.Height = 0;
			objVENITEM_VEN_RMKS.Decimal_Point = 0;
			objVENITEM_VEN_RMKS.STATUS_CODE = "ADDNEW,UPDATE";
			objVENITEM_VEN_RMKS.Compulsory = false;
			objVENITEM_VEN_RMKS.Caption = _Captions.Caption(UID_CODE , "lbl_VEN_RMKS");
			// Remarks is the only memo box. It spans four cells on its own line.
			objVENITEM_VEN_RMKS.COLSPAN = 4;
			objVENITEM_VEN_RMKS.ROWSPAN = 1;
			objVENITEM_VEN_RMKS.Index = 123000;
			objVENITEM_VEN_RMKS.NEW_LINE = true;
			objVENITEM_VEN_RMKS.NEW_CELL = true;
			objVENITEM_VEN_RMKS.LINE_REVEAL = false;
			oXForm.AddObject(objVENITEM_VEN_RMKS);
			// Process loads the custom field rows. Each row becomes a component whose type follows
			// CDF_TP_CODE: "D" gives a date box, "L" a check box, "N" a float box, and any other
			// code a text box.
			_ZZCDF.Process();
			foreach(VContexts objVContexts in _ZZCDF.ZZCDFS){
				AComponent objAComponent;        
	  			if(objVContexts.getValue("CDF_TP_CODE") == "D"){
					objAComponent = new WebDateBox();
			      }else if(objVContexts.getValue("CDF_TP_CODE") == "L"){
					objAComponent = new WebCheckBox();
			      }else if(objVContexts.getValue("CDF_TP_CODE") == "N"){
					objAComponent = new WebFloatBox();
			      }else{
					objAComponent = new WebTextBox();
			      }
				// For example, a row with CDF_CODE "C1" produces a control named "Txt_CDF_C1".
				objAComponent.Name = "Txt_CDF_" + objVContexts.getValue("CDF_CODE");
				objAComponent.Length = objVContexts.getInteger("CDF_LENGTH");
				objAComponent.Height = 1;
				objAComponent.Decimal_Point = objVContexts.getInteger("DECIMAL_POINT");
				objAComponent.STATUS_CODE = objVContexts.getValue("STATUS_CODE");
				// A custom field is required exactly when its column is not nullable.
				objAComponent.Compulsory = !objVContexts.getBoolean("COLUMN_NULLABLE");
				// LABEL_ID, when present, is resolved through this screen's captions. Otherwise
				// the row's own CDF_NAME01 text is used.
				if(objVContexts.getValue("LABEL_ID") != ""){
					objAComponent.Caption = _Captions.Caption(UID_CODE, objVContexts.getValue("LABEL_ID"));
			      }else{
					objAComponent.Caption = objVContexts.getValue("CDF_NAME01");
			      }
				objAComponent.COLSPAN = 1;
				objAComponent.ROWSPAN = 1;
				// The layout index is taken straight from ORDINAL, not from the 102000 to 123000
				// series used by the fixed fields.
				objAComponent.Index = objVContexts.getInteger("ORDINAL");
				objAComponent.NEW_LINE = true;
				objAComponent.NEW_CELL = true;  
				objAComponent.LINE_REVEAL = false;
				// Each custom component goes into both _ZZCDFElect and the form.
				_ZZCDFElect.Add(objAComponent);
				oXForm.AddObject(objAComponent);
			}
			// The security and audit captions are registered with AuthObject, and only when this
			// logon holds the SECURITY_CODE right for the screen. NEW_LINE is set on every other
			// caption, so the captions pair up two per row.
			if (_DocsPermission.AccessRight(UID_CODE,_ZZLOGON_ID, "SECURITY_CODE")){ 
				objVENITEM_USECURITY_CODE1.NEW_LINE = true;
				objVENITEM_USECURITY_CODE1.Name = "Txt_VENITEM_USECURITY_CODE1";
				objVENITEM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE1");
				oXForm.AuthObject(objVENITEM_USECURITY_CODE1);
				objVENITEM_USECURITY_CODE2.Name = "Txt_VENITEM_USECURITY_CODE2";
				objVENITEM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE2");
				oXForm.AuthObject(objVENITEM_USECURITY_CODE2);
				objVENITEM_USECURITY_CODE3.NEW_LINE = true;
				objVENITEM_USECURITY_CODE3.Name = "Txt_VENITEM_USECURITY_CODE3";
				objVENITEM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE3");
				oXForm.AuthObject(objVENITEM_USECURITY_CODE3);
				objVENITEM_USECURITY_CODE4.Name = "Txt_VENITEM_USECURITY_CODE4";
				objVENITEM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE4");
				oXForm.AuthObject(objVENITEM_USECURITY_CODE4);
				objVENITEM_USECURITY_CODE5.NEW_LINE = true;
				objVENITEM_USECURITY_CODE5.Name = "Txt_VENITEM_USECURITY_CODE5";
				objVENITEM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE5");
				oXForm.AuthObject(objVENITEM_USECURITY_CODE5);
				objVENITEM_USECURITY_CODE6.Name = "Txt_VENITEM_USECURITY_CODE6";
				objVENITEM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_CODE6");
				oXForm.AuthObject(objVENITEM_USECURITY_CODE6);
				objVENITEM_USECURITY_RIGHT.NEW_LINE = true;
				objVENITEM_USECURITY_RIGHT.Name = "Txt_VENITEM_USECURITY_RIGHT";
				objVENITEM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE, "lbl_USECURITY_RIGHT");
				oXForm.AuthObject(objVENITEM_USECURITY_RIGHT);
				objVENITEM_USTAGE_CODE.NEW_LINE = false;
				objVENITEM_USTAGE_CODE.Name = "Txt_VENITEM_USTAGE_CODE";
				objVENITEM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_USTAGE_CODE");
				oXForm.AuthObject(objVENITEM_USTAGE_CODE);
				objVENITEM_UZADD_DATE.NEW_LINE = true;
				objVENITEM_UZADD_DATE.Name = "Txt_VENITEM_UZADD_DATE";
				objVENITEM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_DATE");
				oXForm.AuthObject(objVENITEM_UZADD_DATE);
				objVENITEM_UZADD_USER.Name = "Txt_VENITEM_UZADD_USER";
				objVENITEM_UZADD_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZADD_USER");
				oXForm.AuthObject(objVENITEM_UZADD_USER);
				objVENITEM_UZCHG_DATE.NEW_LINE = true;
				objVENITEM_UZCHG_DATE.Name = "Txt_VENITEM_UZCHG_DATE";
				objVENITEM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_DATE");
				oXForm.AuthObject(objVENITEM_UZCHG_DATE);
				objVENITEM_UZCHG_USER.Name = "Txt_VENITEM_UZCHG_USER";
				objVENITEM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
				oXForm.AuthObject(objVENITEM_UZCHG_USER);
			  }    
			objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
			objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE , "lbl_UXDIR_CODE");
			objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
			objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
			// Index 102002 falls between VEN_CODE at 102000 and VEN_NAME01 at 103000.
			objDATA_VFS_UXDIR_CODE.Index = 102002;
			objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
			oXForm.AddObject(objDATA_VFS_UXDIR_CODE);        
			objVENITEM_XUID_CODE.NEW_LINE = true;
			objVENITEM_XUID_CODE.Name = "Txt_VENITEM_XUID_CODE";
			objVENITEM_XUID_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_XUID_CODE");       
			// The UID caption is filled with UID_CODE and registered whether or not the security
			// check passed.
			objVENITEM_XUID_CODE.Text = UID_CODE;
			oXForm.AuthObject(objVENITEM_XUID_CODE);
			_Captions.Caption(UID_CODE, "lbl_XUID_CODE");
			// Dependencies are processed and attached only after every field is on the form. The
			// form is then handed to the window.
			oXDepend.Process();
			oXForm.AddXDepend(oXDepend.Depends);        
			oWindow.AddWebForm(oXForm);
			// The grid is configured for VIEW status with 15 rows per page. Its OnInit runs before
			// WxfLook_Up is set.
			_WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
			_WebCellsPanel.Name = "Wxf";
			_WebCellsPanel.UID_CODE = UID_CODE;
			_WebCellsPanel.USQL_CODE = "QID02113B";
			_WebCellsPanel.STATUS_CODE = "VIEW";
			_WebCellsPanel.IsRender = true;
			_WebCellsPanel.DbName = DbName;
			_WebCellsPanel.PageSize = 15;
			_WebCellsPanel.OnInit(objHttpContext);
			_WebCellsPanel.WxfLook_Up = true;
			if (_WebCellsPanel.USQL_CODE != ""){
				oWindow.AddWxfPanel(_WebCellsPanel); 
			  }
			oWindow.DbName = DbName;
			// The window is initialised last, after its panels, lookup, form and grid have all
			// been added.
			oWindow.OnInit(objHttpContext);
		  }
		/// <summary>
		/// Finishes the screen for output. It records view status and stage in the panels, builds
		/// the basic toolbar from the entity's data status, and syncs the view codes into the
		/// status store, window and grid. It then filters the grid by vendor and by any lookup
		/// text, processes the grid, and renders the window. It relies on Trans, oWindow and the
		/// grid set up by OnInit.
		/// </summary>
		public void Render(HtmlTextWriter objTextWriter){ 
			objWebPanels.setValue(UID_CODE,"view_status",_WebCellsPanel.VIEW_STATUS);
			objWebPanels[UID_CODE , "stage"] = ZZVIEW_STAGEU_CODE ;
			dbToolbar objdbToolbar = new dbToolbar();
			// The toolbar buttons come from the "BASIC;" set, weighed against the entity's
			// DATA_STATUS_CODE. The resulting XWebBTNS is what gets added to the window.
			objdbToolbar.BTNS_CODE = "BASIC;";
			objdbToolbar.UID_CODE = UID_CODE;
			objdbToolbar.Trans = Trans;
			objdbToolbar.DATA_STATUS_CODE = _UID02113BEntity.DATA_STATUS_CODE;
			objdbToolbar.Process();
			objWebBTNS = objdbToolbar.XWebBTNS;
			ZZBTNS objVfsButton = new ZZBTNS();
			objVfsButton.BTNS_CODE = "UID02113B_FUNS;Basic_VFS";
			objVfsButton.UID_CODE = UID_CODE;
			objVfsButton.BTN_CLASS_CODE = "FUNS";
			objVfsButton.Trans = Trans;
			objVfsButton.DATA_STATUS_CODE = _UID02113BEntity.DATA_STATUS_CODE;
			objVfsButton.Process();
			if(objVfsButton.BTNS != null){
			  }
			ZZBTNS objZZBTNS = new ZZBTNS();
			objZZBTNS.BTNS_CODE = "ADVANCE;UID02113B";
			objZZBTNS.UID_CODE = UID_CODE;
			objZZBTNS.BTN_CLASS_CODE = "PRINT";
			objZZBTNS.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			objZZBTNS.Trans = Trans;
			objZZBTNS.DATA_STATUS_CODE = _UID02113BEntity.DATA_STATUS_CODE;
			objZZBTNS.Process();
			if(objZZBTNS.BTNS != null){
			  }
			oWindow.AddToolBar(objWebBTNS);
			// The stage caption shows the current view stage. The stage and status are written
			// back into _STATUS_DATA so the next request reads them in OnInit.
			objVENITEM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;
			_STATUS_DATA["ZZVIEW_STATUS_CODE"] = ZZVIEW_STATUS_CODE;
			_STATUS_DATA["ZZVIEW_STAGEU_CODE"] = ZZVIEW_STAGEU_CODE;
			oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.Trans = Trans;
			_WebCellsPanel.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
			_WebCellsPanel.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;
			_WebCellsPanel.ZZEventArgs = ZZEventArgs;
			// The grid pointer is set from the entity's PK_DATA.
			_WebCellsPanel.Pointer_Value = _UID02113BEntity.PK_DATA;
			if (_WebCellsPanel.USQL_CODE != ""){
				// The grid is restricted to the vendor code kept under the "UID02113A" key in the
				// shared panels. That is a different slot from the "UID02113B" one that getValue
				// writes.
				_WebCellsPanel.AddSimpleWhereClause("VENITEM","VEN_CODE", objWebPanels["UID02113A" , "XVEN_CODE"]);
				// A lookup filter is added only when both a column choice and search text are
				// present. If either is empty, only the vendor filter applies.
				if (_WebOption.Text != "" && _WebLookup.Text != ""){
					// cColumns starts with a separator and lists the same columns as the option
					// list, giving ";VENITEM.VEN_CODE;VENITEM.ITEM_NO;..." through
					// VENITEM.VEN_RMKS.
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
					ZZTrace.Error(ZFILE_NAME, "lookup_xxxxxx"+_WebOption.Text);
					// There are three cases. An option value containing ";" is passed through as
					// an any-column list. The bare ZZLOOKUP_ANY_COLUMN key expands to cColumns.
					// Anything else is treated as one column: for example, option
					// "VENITEM.ITEM_NO" with text "A1" adds a clause with an empty key, that
					// column, and "A1".
					if (_WebOption.Text.IndexOf(";") >= 0){
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN" , _WebOption.Text , _WebLookup.Text);
					  }else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN"){
						_WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN" , cColumns , _WebLookup.Text);
					  }else{
						_WebCellsPanel.AddXWhereClause("" , _WebOption.Text , _WebLookup.Text);
					  }
				  } 
			  }
			// The grid is processed only after all its where clauses are in place.
			_WebCellsPanel.Process();
			// The window receives the status store, which already holds the view codes written
			// above.
			oWindow.WindowsStatus = _STATUS_DATA;
			oWindow.UID_CODE = "UID02113B";
			oWindow.Template = "";  
  			oWindow.Trans = Trans;
  			oWindow.Exceptions = Exceptions;  
  			oWindow.Render(objTextWriter);
		  }
		/// <summary>
		/// Replacing the entity changes what setValue fills, what getValue shows, and the data
		/// status and pointer that Render uses.
		/// </summary>
		public UID02113BE Entity { 
			get{ 
				return _UID02113BEntity; 
			  } 
			set{ 
				_UID02113BEntity = value; 
			  } 
		  }
		/// <summary>
		/// Wraps the lookup text. A caller sets it before Render to apply the search filter.
		/// </summary>
		public string ZZLookup { 
			get { 
				return _WebLookup.Text; 
			  } 
			set { 
				_WebLookup.Text = value; 
			  } 
		  }
		/// <summary>
		/// Wraps the chosen lookup column. Render treats ";" lists, the ZZLOOKUP_ANY_COLUMN key and
		/// single column names differently.
		/// </summary>
		public string ZZWebOption { 
			get { 
				return _WebOption.Text; 
			  } 
			set { 
				_WebOption.Text = value; 
			  } 
		  }
		/// <summary>
		/// A value set here before OnInit is replaced there by the dbTab panels. Set it after
		/// OnInit to share panels with other screens.
		/// </summary>
		public WebPanels ZZPanels { 
			get { 
				return objWebPanels; 
			  } 
			set { 
				objWebPanels = value; 
			  } 
		  }
		/// <summary>
		/// OnInit overwrites this with ZZGeneral.DbName() before building Trans.
		/// </summary>
		public string DbName
		{
			get { return _DbName; }
			set { _DbName = value; }
		}
		/// <summary>
		/// OnInit overwrites this from the status store's ZZLiveBlock entry.
		/// </summary>
		public string ZZLiveBlock
		{
			get { return _ZZLiveBlock; }
			set { _ZZLiveBlock = value; }
		}
		/// <summary>
		/// Filled in OnInit from the live block and used for the SECURITY_CODE access check.
		/// </summary>
		public string ZZLOGON_ID
		{
			get { return _ZZLOGON_ID; }
			set { _ZZLOGON_ID = value; }
		}
		public string ZZEventOpts
		{
			get { return _ZZEventOpts; }
			set { _ZZEventOpts = value; }
		}
		public string ZZVIEW_STATUS_CODE
		{
			get { return _ZZVIEW_STATUS_CODE; }
			set { _ZZVIEW_STATUS_CODE = value; }
		}
		/// <summary>
		/// Read in OnInit, then copied in Render to the panels' "stage" slot, the stage caption,
		/// the status store, the window, the grid and the print buttons.
		/// </summary>
		public string ZZVIEW_STAGEU_CODE
		{
			get { return _ZZVIEW_STAGEU_CODE; }
			set { _ZZVIEW_STAGEU_CODE = value; }
		}
		public string ZZEventStatus
		{
			get { return _ZZEventStatus; }
			set { _ZZEventStatus = value; }
		}
		public string ZZEventStage
		{
			get { return _ZZEventStage; }
			set { _ZZEventStage = value; }
		}
		public string ZZEventArgs
		{
			get { return _ZZEventArgs; }
			set { _ZZEventArgs = value; }
		}
		/// <summary>
		/// Comes from the request state, or from the live block when the state is empty. OnInit
		/// passes it to the window.
		/// </summary>
		public string LOGON_LANG
		{
			get { return _LOGON_LANG; }
			set { _LOGON_LANG = value; }
		}
		public string ATVT_CODE
		{
			get { return _ATVT_CODE; }
			set { _ATVT_CODE = value; }
		}
		public string DATA_STATUS_CODE
		{
			get { return _DATA_STATUS_CODE; }
			set { _DATA_STATUS_CODE = value; }
		}
	}
}
