/*
 * Builds and drives a web form for one PORHDTM header record. OnInit assembles the field controls,
 * lookup options, security captions, custom fields and a paged grid into a Window. Render adds
 * toolbars, applies any quick-lookup filter to the grid and writes the HTML. setValue and getValue
 * copy values between the controls and the UID02808AE entity. OnInit has to run before Render: it
 * creates the shared StreamContext, replaces the panel set and fills the status-derived properties
 * that Render reads, and Render then writes view status and stage back into the same XStatus
 * object.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using Ixlelin.Framework;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;
using Ixlelin.Framework.Business;
using Dot.StreamObject;
namespace Ixlelin.UserPanel
{
/// <summary>
/// IXLELIN DProject. [Enterprise Resource Planning]
/// </summary>
    public class UID02808AV {
        /// <summary>
        /// Source tag passed to ZZTrace in OnInit and Render, so trace lines from this form can be
        /// told apart.
        /// </summary>
        private const string ZFILE_NAME= "UID02808AV";
        /// <summary>
        /// Handed to the grid panel as its ZZMUKI_EDITION in OnInit; nothing else in this class
        /// reads it.
        /// </summary>
        private const string IXLELIN_EDITION = "MIN";
        private string _ATVT_CODE = "";
        /// <summary>
        /// Form code used as the key for captions, panels, permissions, options, dependencies,
        /// custom fields and toolbars. OnInit assigns the same value again before any of those are
        /// built.
        /// </summary>
        private string UID_CODE = "UID02808A";
        /// <summary>
        /// Backing store of DbName. OnInit overwrites it from ZZGeneral.DbName() before the
        /// StreamContext is created, so a value set by a caller beforehand is not kept.
        /// </summary>
        private string _DbName = "";
        private string _DATA_STATUS_CODE = "NONE";
        private string _LOGON_LANG = "";
        /// <summary>
        /// Live-session block key read from XStatus in OnInit. It indexes XLiveManagement for the
        /// logon ID and language, and is handed to _Convert and the window.
        /// </summary>
        private string _ZZLiveBlock = "";
        private string _ZZEventOpts = "";
        /// <summary>
        /// View status and stage are read from XStatus in OnInit and written back to XStatus, the
        /// window and the grid in Render. A value assigned between the two calls is the one passed
        /// on.
        /// </summary>
        private string _ZZVIEW_STATUS_CODE = "";
        private string _ZZVIEW_STAGEU_CODE = "";
        private string _ZZEventStatus = "";
        private string _ZZEventStage = "";
        private string _ZZEventArgs = "";
        private string _ZZLOGON_ID = "";
        // STD Classes.
        private XConvert _Convert = new XConvert();
        private ZZCaptions _Captions = new ZZCaptions();
        /// <summary>
        /// The record this form shows. setValue fills it from the controls, getValue copies it back
        /// into them, and Render reads its DATA_STATUS_CODE and PK_DATA. Replacing it through
        /// Entity swaps what all three see.
        /// </summary>
        private UID02808AE _UID02808AEntity = new UID02808AE();
        // Visualize Classes...
        private XForm oXForm = null;
        /// <summary>
        /// One StreamContext for DbName, created in OnInit and shared by the converter,
        /// permissions, tab, window, lookup, settings, options, dependencies, custom fields,
        /// toolbars and grid.
        /// </summary>
        private StreamContext Trans;
        /// <summary>
        /// This first instance is replaced in OnInit by the panels that dbTab creates. getValue and
        /// Render write keys into whichever set is current at the time of the call.
        /// </summary>
        private WebPanels objWebPanels = new WebPanels();
        private XEventArgs objXEventArgs = new XEventArgs();
        /// <summary>
        /// Decides in OnInit whether the security and audit captions are placed on the form.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        // Status Form **************
        private XStatus _STATUS_DATA = new XStatus();
        /// <summary>
        /// Together with _WebOption, the lookup text drives the where clause that Render adds to
        /// the grid.
        /// </summary>
        private WebLookup _WebLookup = new WebLookup();
        private WebOption _WebOption = new WebOption();
        private Window oWindow = new Window();
        private WebBTNS objWebBTNS = new WebBTNS();
        /// <summary>
        /// Grid listing records from query QID02808A, fifteen rows per page, set up in OnInit and
        /// filtered and processed in Render.
        /// </summary>
        private WebCellsPanel _WebCellsPanel = new WebCellsPanel();
        // Objects Form{Fields}  ==================
        private WebTextBox objPORHDTM_PO_NO = new WebTextBox();
        private WebDigitBox objPORHDTM_ODTP_XREV = new WebDigitBox();
        private WebTextBox objPORHDTM_ODTP_STATUS = new WebTextBox();
        private WebTextBox objPORHDTM_ODTP_CODE = new WebTextBox();
        /// <summary>
        /// Each Brw browser is attached in OnInit to the text box of the same column, as its
        /// Browser property.
        /// </summary>
        private WebBrowser objPORHDTM_ODTP_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_COMP_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_COMP_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_BUYER_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_BUYER_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_VEN_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_VEN_CODEBrw = new WebBrowser();
        private WebTextBox objVARIABLE_VEN_NAME01 = new WebTextBox();
        private WebTextBox objPORHDTM_PO_PMT_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_PO_PMT_CODEBrw = new WebBrowser();
        private WebDateBox objPORHDTM_PO_REQ_DATE = new WebDateBox();
        private WebTextBox objPORHDTM_CCY_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_CCY_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_PTERM_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_PTERM_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_DELY_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_DELY_CODEBrw = new WebBrowser();
        private WebFloatBox objPORHDTM_XCHG_RATE = new WebFloatBox();
        private WebTextBox objPORHDTM_SVIA_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_SVIA_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_PORT_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_PORT_CODEBrw = new WebBrowser();
        private WebFloatBox objPORHDTM_DISC_FAT = new WebFloatBox();
        private WebTextBox objPORHDTM_CTR_CODE = new WebTextBox();
        private WebBrowser objPORHDTM_CTR_CODEBrw = new WebBrowser();
        private WebTextBox objPORHDTM_PO_PI_NO = new WebTextBox();
        private WebFloatBox objPORHDTM_PO_VAT_TAX = new WebFloatBox();
        private WebMemoBox objPORHDTM_PO_ODTP_RMKS01 = new WebMemoBox();
        // Objects Form{Caption}  ==================
        private WebCaption objPORHDTM_USECURITY_CODE1 = new WebCaption();
        private WebCaption objPORHDTM_USECURITY_CODE2 = new WebCaption();
        private WebCaption objPORHDTM_USECURITY_CODE3 = new WebCaption();
        private WebCaption objPORHDTM_USECURITY_CODE4 = new WebCaption();
        private WebCaption objPORHDTM_USECURITY_CODE5 = new WebCaption();
        private WebCaption objPORHDTM_USECURITY_CODE6 = new WebCaption();
        private WebCaption objPORHDTM_UZADD_DATE = new WebCaption();
        private WebCaption objPORHDTM_UZADD_USER = new WebCaption();
        private WebCaption objPORHDTM_UZCHG_DATE = new WebCaption();
        private WebCaption objPORHDTM_UZCHG_USER = new WebCaption();
        private WebCaption objPORHDTM_USECURITY_RIGHT = new WebCaption();
        private WebCaption objPORHDTM_USTAGE_CODE = new WebCaption();
        /// <summary>
        /// Hidden directory field. OnInit adds it with STATUS_CODE HIDDEN and no value is assigned
        /// to it here.
        /// </summary>
        private WebHideBox objDATA_VFS_UXDIR_CODE = new WebHideBox();       
        /// <summary>
        /// Caption whose text OnInit fixes to the form code UID02808A; it is added outside the
        /// access check.
        /// </summary>
        private WebCaption objPORHDTM_XUID_CODE = new WebCaption();        

        /// <summary>
        /// Custom-field components built in OnInit, one per ZZCDF row. Each is kept here as well as
        /// being added to oXForm.
        /// </summary>
        private List<AComponent> _ZZCDFElect =new List<AComponent>();
        
        /// <summary>
        /// Passed to the window just before it renders, so entries added by a caller before Render
        /// reach the window.
        /// </summary>
        public List<LogisticException> Exceptions = new List<LogisticException>();               

        /// <summary>
        /// Does no work; every control, panel and connection is set up in OnInit.
        /// </summary>
        public UID02808AV () {
        }


        /// <summary>
        /// Copies control text into the entity, converting each value through _Convert to the
        /// entity field's type. Security and audit values are not read back. The result depends on
        /// what the request has put into the controls, so the caller decides when this runs
        /// relative to OnInit.
        /// </summary>
        public void setValue () {
            _UID02808AEntity.PO_NO = _Convert.ToString(objPORHDTM_PO_NO.Text);
            // An empty IsPostBack status marks a first load. Only then may the request value
            // lnk_PORHDTM_PO_NO replace the order number just read from the box. For example, a
            // first request carrying lnk_PORHDTM_PO_NO=P0001 gives PO_NO P0001 whatever the box
            // holds; on a postback the box value stays.
            if (_STATUS_DATA["IsPostBack"] == "") {
                // Add Navigate.
                if (ZZGeneral.XRequest("lnk_PORHDTM_PO_NO") != "")                {
                    // An empty request value is skipped by the check above, so the number from the
                    // text box is kept in that case.
                    _UID02808AEntity.PO_NO =ZZGeneral.XRequest("lnk_PORHDTM_PO_NO");
                }
            }

			    // ODTP_XREV goes through ToInt, XCHG_RATE, DISC_FAT and PO_VAT_TAX through
			    // ToDecimal, and PO_REQ_DATE through ToDateTime. What empty or malformed text
			    // turns into is decided by XConvert.
			    _UID02808AEntity.ODTP_XREV = _Convert.ToInt(objPORHDTM_ODTP_XREV.Text);
			    _UID02808AEntity.ODTP_STATUS = _Convert.ToString(objPORHDTM_ODTP_STATUS.Text);
			    _UID02808AEntity.ODTP_CODE = _Convert.ToString(objPORHDTM_ODTP_CODE.Text);
			    _UID02808AEntity.COMP_CODE = _Convert.ToString(objPORHDTM_COMP_CODE.Text);
			    _UID02808AEntity.BUYER_CODE = _Convert.ToString(objPORHDTM_BUYER_CODE.Text);
			    _UID02808AEntity.VEN_CODE = _Convert.ToString(objPORHDTM_VEN_CODE.Text);
			    // VEN_NAME01 is read from the VARIABLE box, not from a PORHDTM control, and it is
			    // absent from the lookup options and from the column list that Render builds.
			    _UID02808AEntity.VEN_NAME01 = _Convert.ToString(objVARIABLE_VEN_NAME01.Text);
			    _UID02808AEntity.PO_PMT_CODE = _Convert.ToString(objPORHDTM_PO_PMT_CODE.Text);
			    _UID02808AEntity.PO_REQ_DATE = _Convert.ToDateTime(objPORHDTM_PO_REQ_DATE.Text);
			    _UID02808AEntity.CCY_CODE = _Convert.ToString(objPORHDTM_CCY_CODE.Text);
			    _UID02808AEntity.PTERM_CODE = _Convert.ToString(objPORHDTM_PTERM_CODE.Text);
			    _UID02808AEntity.DELY_CODE = _Convert.ToString(objPORHDTM_DELY_CODE.Text);
			    _UID02808AEntity.XCHG_RATE = _Convert.ToDecimal(objPORHDTM_XCHG_RATE.Text);
			    _UID02808AEntity.SVIA_CODE = _Convert.ToString(objPORHDTM_SVIA_CODE.Text);
			    _UID02808AEntity.PORT_CODE = _Convert.ToString(objPORHDTM_PORT_CODE.Text);
			    _UID02808AEntity.DISC_FAT = _Convert.ToDecimal(objPORHDTM_DISC_FAT.Text);
			    _UID02808AEntity.CTR_CODE = _Convert.ToString(objPORHDTM_CTR_CODE.Text);
			    _UID02808AEntity.PO_PI_NO = _Convert.ToString(objPORHDTM_PO_PI_NO.Text);
			    _UID02808AEntity.PO_VAT_TAX = _Convert.ToDecimal(objPORHDTM_PO_VAT_TAX.Text);
			    _UID02808AEntity.PO_ODTP_RMKS01 = _Convert.ToString(objPORHDTM_PO_ODTP_RMKS01.Text);



        } //SetValue

        /// <summary>
        /// Copies the entity into the controls as text through _Convert, the reverse of setValue,
        /// and also publishes the order number to the panel set. Render reads the ODTP_STATUS box
        /// for the toolbar, so that toolbar sees whatever this method or the request last placed
        /// there.
        /// </summary>
        public void getValue () {
            // Stores the order number under key XPO_NO of panel UID02808A. Called before OnInit,
            // this writes into the initial panel set that OnInit then discards.
            objWebPanels["UID02808A", "XPO_NO"] = _Convert.ToString(_UID02808AEntity.PO_NO);


            objPORHDTM_PO_NO.Text = _Convert.ToString(_UID02808AEntity.PO_NO);




            objPORHDTM_ODTP_XREV.Text = _Convert.ToString(_UID02808AEntity.ODTP_XREV);


            objPORHDTM_ODTP_STATUS.Text = _Convert.ToString(_UID02808AEntity.ODTP_STATUS);


            objPORHDTM_ODTP_CODE.Text = _Convert.ToString(_UID02808AEntity.ODTP_CODE);


            objPORHDTM_COMP_CODE.Text = _Convert.ToString(_UID02808AEntity.COMP_CODE);


            objPORHDTM_BUYER_CODE.Text = _Convert.ToString(_UID02808AEntity.BUYER_CODE);


            objPORHDTM_VEN_CODE.Text = _Convert.ToString(_UID02808AEntity.VEN_CODE);


            objVARIABLE_VEN_NAME01.Text = _Convert.ToString(_UID02808AEntity.VEN_NAME01);


            objPORHDTM_PO_PMT_CODE.Text = _Convert.ToString(_UID02808AEntity.PO_PMT_CODE);


            // The date is turned to text by _Convert.ToString, so its format is whatever XConvert
            // produces for a DateTime.
            objPORHDTM_PO_REQ_DATE.Text = _Convert.ToString(_UID02808AEntity.PO_REQ_DATE);


            objPORHDTM_CCY_CODE.Text = _Convert.ToString(_UID02808AEntity.CCY_CODE);


            objPORHDTM_PTERM_CODE.Text = _Convert.ToString(_UID02808AEntity.PTERM_CODE);


            objPORHDTM_DELY_CODE.Text = _Convert.ToString(_UID02808AEntity.DELY_CODE);


            // The decimal fields (exchange rate, discount, VAT) are turned to text by _Convert;
            // the box's Decimal_Point set in OnInit is not applied here.
            objPORHDTM_XCHG_RATE.Text = _Convert.ToString(_UID02808AEntity.XCHG_RATE);


            objPORHDTM_SVIA_CODE.Text = _Convert.ToString(_UID02808AEntity.SVIA_CODE);


            objPORHDTM_PORT_CODE.Text = _Convert.ToString(_UID02808AEntity.PORT_CODE);


            objPORHDTM_DISC_FAT.Text = _Convert.ToString(_UID02808AEntity.DISC_FAT);


            objPORHDTM_CTR_CODE.Text = _Convert.ToString(_UID02808AEntity.CTR_CODE);


            objPORHDTM_PO_PI_NO.Text = _Convert.ToString(_UID02808AEntity.PO_PI_NO);


            objPORHDTM_PO_VAT_TAX.Text = _Convert.ToString(_UID02808AEntity.PO_VAT_TAX);


            objPORHDTM_PO_ODTP_RMKS01.Text = _Convert.ToString(_UID02808AEntity.PO_ODTP_RMKS01);




            // The security codes are assigned straight from the entity, without _Convert, unlike
            // the editable fields above.
            objPORHDTM_USECURITY_CODE1.Text = _UID02808AEntity.USECURITY_CODE1;
            objPORHDTM_USECURITY_CODE2.Text = _UID02808AEntity.USECURITY_CODE2;
            objPORHDTM_USECURITY_CODE3.Text = _UID02808AEntity.USECURITY_CODE3;
            objPORHDTM_USECURITY_CODE4.Text = _UID02808AEntity.USECURITY_CODE4;
            objPORHDTM_USECURITY_CODE5.Text = _UID02808AEntity.USECURITY_CODE5;
            objPORHDTM_USECURITY_CODE6.Text = _UID02808AEntity.USECURITY_CODE6;

            // The security right is the only caption value passed through ToString before
            // assignment.
            objPORHDTM_USECURITY_RIGHT.Text = _UID02808AEntity.USECURITY_RIGHT.ToString();

            // Add and change stamps are copied as the entity holds them. They are shown only if
            // OnInit placed these captions on the form.
            objPORHDTM_UZADD_DATE.Text = _UID02808AEntity.UZADD_DATE;
            objPORHDTM_UZADD_USER.Text = _UID02808AEntity.UZADD_USER;
            objPORHDTM_UZCHG_DATE.Text = _UID02808AEntity.UZCHG_DATE;
            objPORHDTM_UZCHG_USER.Text = _UID02808AEntity.UZCHG_USER;



        } //GetValue


        //ProceduresForm

        //Main of Procedures.
        public void OnInit (
            System.Web.HttpContext objHttpContext) {


            // Builds the whole form for one request, in a fixed order. Status values and the live
            // session come first, then the shared StreamContext, then panels and the window. After
            // that come the options and lookup, the static fields, custom fields, security
            // captions, dependencies and the grid, and last the window's own OnInit. Later steps
            // read what earlier ones set, so moving a step can leave a collaborator without Trans,
            // captions or panels.
            UID_CODE = "UID02808A";
            // DbName must be known before the StreamContext below is created from it.
            DbName = ZZGeneral.DbName();
            //-- -------------------------------
            _STATUS_DATA.OnInit(objHttpContext);
            // Building Status Variables..
            _STATUS_DATA["ZZXUID_CODE"] = UID_CODE;
            // The form and query codes are written into XStatus right after its OnInit, so they
            // are set before any key is read back and stay available for the rest of the request.
            _STATUS_DATA["ZZUSQL_CODE"] = "QID02808A";

            // Important status variables..
            ZZEventOpts = _STATUS_DATA["ZZEventOpts"];
            // These reads overwrite any values a caller assigned to the matching properties before
            // OnInit.
            ZZLiveBlock = _STATUS_DATA["ZZLiveBlock"];
            LOGON_LANG = _STATUS_DATA["LOGON_LANG"];
            ZZEventStatus = _STATUS_DATA["ZZEventStatus"];
            ZZEventStage = _STATUS_DATA["ZZEventStage"];
            ZZEventArgs = _STATUS_DATA["ZZEventArgs"];
            // Important status variables..
            ZZVIEW_STATUS_CODE = _STATUS_DATA["ZZVIEW_STATUS_CODE"];
            // The view stage read here is passed on unchanged by Render, which also copies it into
            // the stage caption.
            ZZVIEW_STAGEU_CODE = _STATUS_DATA["ZZVIEW_STAGEU_CODE"];
            //-- -------------------------------
            Trans = new StreamContext(DbName);
            // Traces the live-block key under this form's tag.
            ZZTrace.Debug(ZFILE_NAME,"...123456...---" + ZZLiveBlock);


          	
          	// XLiveManagement is obtained through getInstance, and its DbName is set before any
          	// session value is read.
          	XLiveManagement objLiveManager = XLiveManagement.getInstance();
       		  objLiveManager.DbName =DbName;

            // The logon ID is taken from the live session, not from XStatus. The permission check
            // further down depends on it.
            ZZLOGON_ID = objLiveManager[ZZLiveBlock].getValue("LOGON_ID");
            
                        
            // The XStatus language wins; only an empty value falls back to the session. For
            // example, an empty LOGON_LANG with a session value of TH ends as TH, while an XStatus
            // value of EN stays EN.
            if (LOGON_LANG == "") {
                LOGON_LANG = objLiveManager[ZZLiveBlock].getValue("LOGON_LANG");
            }

            // The converter gets the session block and Trans here, before the captions and form
            // fields are built.
            _Convert.ZZLiveBlock = ZZLiveBlock;
            _Convert.Trans = Trans;

            // Load Customized Languages.
            _Captions = new ZZCaptions();

            // Captions get the database name now; LoadCaption runs before the first Caption lookup
            // used for the options.
            _Captions.DbName = DbName;

            // Permissions need Trans before AccessRight is called further down.
            _DocsPermission.Trans = Trans;


            // Simultaneous define all Context.
            dbTab oTab = new dbTab();
            // dbTab is given the form code and Trans before Create, and the panels it produces
            // replace objWebPanels.
            oTab.UID_CODE=UID_CODE;
            oTab.Trans = Trans;
            oTab.Create();
            objWebPanels=oTab.Panels;

            // The window takes the panel set that dbTab just produced.
            oWindow.AddPanels(objWebPanels);
            
            
            // The window also needs Trans, the live block and the language before its own OnInit
            // at the end of this method.
            oWindow.Trans = Trans;
            oWindow.ZZLiveBlock = ZZLiveBlock;
            oWindow.LOGON_LANG = LOGON_LANG;

            // BEGIN Option/Lookup.
            // *********************************************
            ZZSetting _ZZSetting = new ZZSetting();
            // ZZSetting reads its values through the shared Trans.
            _ZZSetting.Trans=Trans;
            // *********************************************
            _Captions.LoadCaption();//@before; Option Fields.
            // Control name of the quick-lookup column selector. Its Text is what Render compares
            // and ZZWebOption exposes.
            _WebOption.Name = "Txt_Quick_Field";

            // The selector starts in VIEW status and view status.
            _WebOption.STATUS_CODE = "VIEW";
            _WebOption.VIEW_STATUS_CODE = "VIEW";
            // The setting ZZLOOKUP_ANY_COLUMN is read with YES as its default. When it is true, an
            // any-column entry is added ahead of the column entries, and the selector's
            // STATUS_CODE and VIEW_STAGEU_CODE are set to HIDDEN.
            bool zzlookupAnyColumn=_ZZSetting.getBoolean("ZZLOOKUP_ANY_COLUMN","YES");
            if (zzlookupAnyColumn) {
                _WebOption.Add("ZZLOOKUP_ANY_COLUMN", _Captions.Caption(UID_CODE,"lbl_ZZLOOKUP_ANY_COLUMN"));
     
                _WebOption.STATUS_CODE = "HIDDEN";
                _WebOption.VIEW_STAGEU_CODE = "HIDDEN";
            } 
            // Each entry key is a table.column name and its label is that column's caption. A key
            // chosen here reaches Render as the single column of the standard where clause. The
            // fifteen columns match the list that Render builds for any-column search.
            _WebOption.Add("PORHDTM.PO_NO", _Captions.Caption(UID_CODE, "lbl_PO_NO"));
            _WebOption.Add("PORHDTM.ODTP_STATUS", _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS"));
            _WebOption.Add("PORHDTM.ODTP_CODE", _Captions.Caption(UID_CODE, "lbl_ODTP_CODE"));
            _WebOption.Add("PORHDTM.COMP_CODE", _Captions.Caption(UID_CODE, "lbl_COMP_CODE"));
            _WebOption.Add("PORHDTM.BUYER_CODE", _Captions.Caption(UID_CODE, "lbl_BUYER_CODE"));
            _WebOption.Add("PORHDTM.VEN_CODE", _Captions.Caption(UID_CODE, "lbl_VEN_CODE"));
            _WebOption.Add("PORHDTM.PO_PMT_CODE", _Captions.Caption(UID_CODE, "lbl_PO_PMT_CODE"));
            _WebOption.Add("PORHDTM.CCY_CODE", _Captions.Caption(UID_CODE, "lbl_CCY_CODE"));
            _WebOption.Add("PORHDTM.PTERM_CODE", _Captions.Caption(UID_CODE, "lbl_PTERM_CODE"));
            _WebOption.Add("PORHDTM.DELY_CODE", _Captions.Caption(UID_CODE, "lbl_DELY_CODE"));
            _WebOption.Add("PORHDTM.SVIA_CODE", _Captions.Caption(UID_CODE, "lbl_SVIA_CODE"));
            _WebOption.Add("PORHDTM.PORT_CODE", _Captions.Caption(UID_CODE, "lbl_PORT_CODE"));
            _WebOption.Add("PORHDTM.CTR_CODE", _Captions.Caption(UID_CODE, "lbl_CTR_CODE"));
            _WebOption.Add("PORHDTM.PO_PI_NO", _Captions.Caption(UID_CODE, "lbl_PO_PI_NO"));
            _WebOption.Add("PORHDTM.PO_ODTP_RMKS01", _Captions.Caption(UID_CODE, "lbl_PO_ODTP_RMKS01"));
            // *********************************************
            // END Option/Lookup.

            _WebLookup.UGET_CODE = "QDD02808A";
            // The lookup box is linked to the column selector and shares Trans and DbName. The
            // window receives it next.
            _WebLookup.Trans = Trans;
            _WebLookup.DbName = DbName;
            _WebLookup.XWebOption = _WebOption;
            oWindow.AddLookUp(_WebLookup);


            XOption _XOption = new XOption();
            _XOption.UID_CODE = UID_CODE;
            _XOption.Trans = Trans;

            // Dependencies are processed only after every control is on the form, further down.
            XDepend _XDepend = new XDepend();
            _XDepend.UID_CODE = UID_CODE;
            _XDepend.Trans = Trans;

            // DBFields
            ZZCDF objZZCDF = new ZZCDF();
            // Custom-field definitions for this form code are loaded by Process before the loop
            // that builds their controls.
            objZZCDF.UID_CODE = UID_CODE;
            objZZCDF.Trans = Trans;

            // Create Form.
            oXForm = new XForm();
            // The form gets its form code and database name before any control is added.
            oXForm.UID_CODE = UID_CODE;
            oXForm.DbName = DbName;
            // DBColumn_12: BEGIN
            // @Display : PORHDTM.PO_NO ::: PO_NO :/: ใบสั่งซื้อสินค้า :/: PO_NO
            objPORHDTM_PO_NO.Name = "Txt_PORHDTM_PO_NO";
            // Every static field block sets the same properties and then calls AddObject.
            // STATUS_CODE is empty for PO_NO, ODTP_XREV, ODTP_STATUS and VEN_NAME01, ADDNEW for
            // ODTP_CODE and COMP_CODE, and ADDNEW,UPDATE for the rest; XForm decides what each
            // means.
            objPORHDTM_PO_NO.OnBlurEvents = "";
            objPORHDTM_PO_NO.Length = 12;
            objPORHDTM_PO_NO.Height = 0;
            objPORHDTM_PO_NO.Decimal_Point = 0;
            objPORHDTM_PO_NO.STATUS_CODE = "";
            objPORHDTM_PO_NO.Compulsory = false;
            objPORHDTM_PO_NO.Caption = _Captions.Caption(UID_CODE, "lbl_PO_NO");
            objPORHDTM_PO_NO.COLSPAN = 1;
            objPORHDTM_PO_NO.ROWSPAN = 1;
            // Static fields are indexed from 102000 up to 122000 in steps of 1000, in the same
            // order as their blocks here.
            objPORHDTM_PO_NO.Index = 102000;
            // NEW_LINE is true only for PO_NO, ODTP_CODE, VEN_CODE, PO_PMT_CODE, PTERM_CODE,
            // SVIA_CODE, CTR_CODE and PO_ODTP_RMKS01. The fields between each of these follow on
            // the same line, for example PO_NO with ODTP_XREV and ODTP_STATUS.
            objPORHDTM_PO_NO.NEW_LINE = true;
            objPORHDTM_PO_NO.NEW_CELL = true;
            objPORHDTM_PO_NO.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PO_NO);

            // DBColumn_13: BEGIN
            // @Display : PORHDTM.ODTP_XREV ::: ODTP_XREV :/: สถานะ Version :/: ODTP_XREV
            objPORHDTM_ODTP_XREV.Name = "Txt_PORHDTM_ODTP_XREV";
            objPORHDTM_ODTP_XREV.OnBlurEvents = "";
            // ODTP_XREV is the only digit box, with length 10 and no decimals; setValue reads it
            // with ToInt.
            objPORHDTM_ODTP_XREV.Length = 10;
            objPORHDTM_ODTP_XREV.Height = 0;
            objPORHDTM_ODTP_XREV.Decimal_Point = 0;
            objPORHDTM_ODTP_XREV.STATUS_CODE = "";
            objPORHDTM_ODTP_XREV.Compulsory = false;
            objPORHDTM_ODTP_XREV.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_XREV");
            objPORHDTM_ODTP_XREV.COLSPAN = 1;
            objPORHDTM_ODTP_XREV.ROWSPAN = 1;
            objPORHDTM_ODTP_XREV.Index = 103000;
            objPORHDTM_ODTP_XREV.NEW_LINE = false;
            objPORHDTM_ODTP_XREV.NEW_CELL = true;
            objPORHDTM_ODTP_XREV.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_ODTP_XREV);

            // DBColumn_14: BEGIN
            // @Display : PORHDTM.ODTP_STATUS ::: ODTP_STATUS :/: สถานะเอกสาร :/: ODTP_STATUS
            objPORHDTM_ODTP_STATUS.Name = "Txt_PORHDTM_ODTP_STATUS";
            objPORHDTM_ODTP_STATUS.OnBlurEvents = "";
            objPORHDTM_ODTP_STATUS.Length = 8;
            objPORHDTM_ODTP_STATUS.Height = 0;
            objPORHDTM_ODTP_STATUS.Decimal_Point = 0;
            objPORHDTM_ODTP_STATUS.STATUS_CODE = "";
            objPORHDTM_ODTP_STATUS.Compulsory = false;
            objPORHDTM_ODTP_STATUS.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_STATUS");
            objPORHDTM_ODTP_STATUS.COLSPAN = 1;
            objPORHDTM_ODTP_STATUS.ROWSPAN = 1;
            objPORHDTM_ODTP_STATUS.Index = 104000;
            objPORHDTM_ODTP_STATUS.NEW_LINE = false;
            objPORHDTM_ODTP_STATUS.NEW_CELL = true;
            objPORHDTM_ODTP_STATUS.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_ODTP_STATUS);

            // DBColumn_15: BEGIN
            // @Display : PORHDTM.ODTP_CODE ::: ODTP_CODE :/: แบบฟอร์ม :/: ODTP_CODE
            objPORHDTM_ODTP_CODE.Name = "Txt_PORHDTM_ODTP_CODE";
            objPORHDTM_ODTP_CODE.OnBlurEvents = "";
            objPORHDTM_ODTP_CODE.Length = 8;
            objPORHDTM_ODTP_CODE.Height = 0;
            objPORHDTM_ODTP_CODE.Decimal_Point = 0;
            // ODTP_CODE and COMP_CODE carry ADDNEW alone and are compulsory.
            objPORHDTM_ODTP_CODE.STATUS_CODE = "ADDNEW";
            objPORHDTM_ODTP_CODE.Compulsory = true;
            objPORHDTM_ODTP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_ODTP_CODE");
            objPORHDTM_ODTP_CODE.COLSPAN = 1;
            objPORHDTM_ODTP_CODE.ROWSPAN = 1;
            objPORHDTM_ODTP_CODE.Index = 105000;
            objPORHDTM_ODTP_CODE.NEW_LINE = true;
            objPORHDTM_ODTP_CODE.NEW_CELL = true;
            objPORHDTM_ODTP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_ODTP_CODE);

            // Browser pattern used for the code fields: the box gets its browser, the browser gets
            // a UGET_CODE and the ACTIVE_FIELD it fills, and the blur handler calls RefreshData
            // with the same code, XREF and the box name. The empty OnBlurEvents set earlier in the
            // block is replaced here.
            objPORHDTM_ODTP_CODE.Browser = objPORHDTM_ODTP_CODEBrw;
            objPORHDTM_ODTP_CODEBrw.UGET_CODE = "BXD20060A";
            objPORHDTM_ODTP_CODEBrw.Data_Viewer = "";
            objPORHDTM_ODTP_CODEBrw.ACTIVE_FIELD = "ZUODTPTM.ODTP_CODE";
            objPORHDTM_ODTP_CODE.OnBlurEvents = "RefreshData('BXD20060A','XREF','Txt_PORHDTM_ODTP_CODE');";
            objPORHDTM_ODTP_CODE.UGET_CODE = "BXD20060A";

            // DBColumn_16: BEGIN
            // @Display : PORHDTM.COMP_CODE ::: COMP_CODE :/: บริษัท :/: COMP_CODE
            objPORHDTM_COMP_CODE.Name = "Txt_PORHDTM_COMP_CODE";
            objPORHDTM_COMP_CODE.OnBlurEvents = "";
            objPORHDTM_COMP_CODE.Length = 8;
            objPORHDTM_COMP_CODE.Height = 0;
            objPORHDTM_COMP_CODE.Decimal_Point = 0;
            objPORHDTM_COMP_CODE.STATUS_CODE = "ADDNEW";
            objPORHDTM_COMP_CODE.Compulsory = true;
            objPORHDTM_COMP_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_COMP_CODE");
            objPORHDTM_COMP_CODE.COLSPAN = 1;
            objPORHDTM_COMP_CODE.ROWSPAN = 1;
            objPORHDTM_COMP_CODE.Index = 106000;
            objPORHDTM_COMP_CODE.NEW_LINE = false;
            objPORHDTM_COMP_CODE.NEW_CELL = true;
            objPORHDTM_COMP_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_COMP_CODE);

            objPORHDTM_COMP_CODE.Browser = objPORHDTM_COMP_CODEBrw;
            // The company browser uses COMP_CODE as its UGET_CODE and fills ZNCOMPTM.COMP_CODE.
            objPORHDTM_COMP_CODEBrw.UGET_CODE = "COMP_CODE";
            objPORHDTM_COMP_CODEBrw.Data_Viewer = "";
            objPORHDTM_COMP_CODEBrw.ACTIVE_FIELD = "ZNCOMPTM.COMP_CODE";
            objPORHDTM_COMP_CODE.OnBlurEvents = "RefreshData('COMP_CODE','XREF','Txt_PORHDTM_COMP_CODE');";
            objPORHDTM_COMP_CODE.UGET_CODE = "COMP_CODE";

            // DBColumn_17: BEGIN
            // @Display : PORHDTM.BUYER_CODE ::: BUYER_CODE :/: ผู้ซื้อ-ผู้ขาย :/: BUYER_CODE
            objPORHDTM_BUYER_CODE.Name = "Txt_PORHDTM_BUYER_CODE";
            objPORHDTM_BUYER_CODE.OnBlurEvents = "";
            objPORHDTM_BUYER_CODE.Length = 8;
            objPORHDTM_BUYER_CODE.Height = 0;
            objPORHDTM_BUYER_CODE.Decimal_Point = 0;
            // From BUYER_CODE on, the code fields use ADDNEW,UPDATE, and each is compulsory unless
            // its block says otherwise.
            objPORHDTM_BUYER_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_BUYER_CODE.Compulsory = true;
            objPORHDTM_BUYER_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_BUYER_CODE");
            objPORHDTM_BUYER_CODE.COLSPAN = 1;
            objPORHDTM_BUYER_CODE.ROWSPAN = 1;
            objPORHDTM_BUYER_CODE.Index = 107000;
            objPORHDTM_BUYER_CODE.NEW_LINE = false;
            objPORHDTM_BUYER_CODE.NEW_CELL = true;
            objPORHDTM_BUYER_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_BUYER_CODE);

            objPORHDTM_BUYER_CODE.Browser = objPORHDTM_BUYER_CODEBrw;
            objPORHDTM_BUYER_CODEBrw.UGET_CODE = "BUYER_CODE";
            objPORHDTM_BUYER_CODEBrw.Data_Viewer = "";
            objPORHDTM_BUYER_CODEBrw.ACTIVE_FIELD = "BUYERTM.BUYER_CODE";
            objPORHDTM_BUYER_CODE.OnBlurEvents = "RefreshData('BUYER_CODE','XREF','Txt_PORHDTM_BUYER_CODE');";
            objPORHDTM_BUYER_CODE.UGET_CODE = "BUYER_CODE";

            // DBColumn_18: BEGIN
            // @Display : PORHDTM.VEN_CODE ::: VEN_CODE :/: รหัสร้านค้า :/: VEN_CODE
            objPORHDTM_VEN_CODE.Name = "Txt_PORHDTM_VEN_CODE";
            objPORHDTM_VEN_CODE.OnBlurEvents = "";
            objPORHDTM_VEN_CODE.Length = 8;
            objPORHDTM_VEN_CODE.Height = 0;
            objPORHDTM_VEN_CODE.Decimal_Point = 0;
            objPORHDTM_VEN_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_VEN_CODE.Compulsory = true;
            objPORHDTM_VEN_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_CODE");
            objPORHDTM_VEN_CODE.COLSPAN = 1;
            objPORHDTM_VEN_CODE.ROWSPAN = 1;
            objPORHDTM_VEN_CODE.Index = 108000;
            objPORHDTM_VEN_CODE.NEW_LINE = true;
            objPORHDTM_VEN_CODE.NEW_CELL = true;
            objPORHDTM_VEN_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_VEN_CODE);

            objPORHDTM_VEN_CODE.Browser = objPORHDTM_VEN_CODEBrw;
            // The vendor browser fills VENRTBM.VEN_CODE, and the box's UGET_CODE below matches it.
            objPORHDTM_VEN_CODEBrw.UGET_CODE = "VEN_CODE";
            objPORHDTM_VEN_CODEBrw.Data_Viewer = "";
            objPORHDTM_VEN_CODEBrw.ACTIVE_FIELD = "VENRTBM.VEN_CODE";
            objPORHDTM_VEN_CODE.OnBlurEvents = "RefreshData('VEN_CODE','XREF','Txt_PORHDTM_VEN_CODE');";
            objPORHDTM_VEN_CODE.OnBlurEvents = "RefreshData('BXD20140A','VIEW','Txt_PORHDTM_VEN_CODE');";
            objPORHDTM_VEN_CODE.UGET_CODE = "VEN_CODE";

            // DBColumn_VARIABLE_18: BEGIN
            objVARIABLE_VEN_NAME01.Name = "Txt_VARIABLE_VEN_NAME01";
            objVARIABLE_VEN_NAME01.OnBlurEvents = "";
            // The vendor name box is 40 long, spans six columns and has no browser. It takes index
            // 109000, directly after VEN_CODE at 108000.
            objVARIABLE_VEN_NAME01.Length = 40;
            objVARIABLE_VEN_NAME01.Height = 0;
            objVARIABLE_VEN_NAME01.Decimal_Point = 0;
            objVARIABLE_VEN_NAME01.STATUS_CODE = "";
            objVARIABLE_VEN_NAME01.Compulsory = false;
            objVARIABLE_VEN_NAME01.Caption = _Captions.Caption(UID_CODE, "lbl_VEN_NAME01");
            objVARIABLE_VEN_NAME01.COLSPAN = 6;
            objVARIABLE_VEN_NAME01.ROWSPAN = 1;
            objVARIABLE_VEN_NAME01.Index = 109000;
            objVARIABLE_VEN_NAME01.NEW_LINE = false;
            objVARIABLE_VEN_NAME01.NEW_CELL = true;
            objVARIABLE_VEN_NAME01.LINE_REVEAL = false;
            oXForm.AddObject(objVARIABLE_VEN_NAME01);

            // DBColumn_20: BEGIN
            // @Display : PORHDTM.PO_PMT_CODE ::: PO_PMT_CODE :/: ประเภทเครดิต :/: PO_PMT_CODE
            objPORHDTM_PO_PMT_CODE.Name = "Txt_PORHDTM_PO_PMT_CODE";
            objPORHDTM_PO_PMT_CODE.OnBlurEvents = "";
            objPORHDTM_PO_PMT_CODE.Length = 8;
            objPORHDTM_PO_PMT_CODE.Height = 0;
            objPORHDTM_PO_PMT_CODE.Decimal_Point = 0;
            objPORHDTM_PO_PMT_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_PO_PMT_CODE.Compulsory = true;
            objPORHDTM_PO_PMT_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PO_PMT_CODE");
            objPORHDTM_PO_PMT_CODE.COLSPAN = 1;
            objPORHDTM_PO_PMT_CODE.ROWSPAN = 1;
            objPORHDTM_PO_PMT_CODE.Index = 110000;
            objPORHDTM_PO_PMT_CODE.NEW_LINE = true;
            objPORHDTM_PO_PMT_CODE.NEW_CELL = true;
            objPORHDTM_PO_PMT_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PO_PMT_CODE);

            objPORHDTM_PO_PMT_CODE.Browser = objPORHDTM_PO_PMT_CODEBrw;
            objPORHDTM_PO_PMT_CODEBrw.UGET_CODE = "PAY_CODE";
            objPORHDTM_PO_PMT_CODEBrw.Data_Viewer = "";
            objPORHDTM_PO_PMT_CODEBrw.ACTIVE_FIELD = "PMTCDTM.PMT_CODE";
            objPORHDTM_PO_PMT_CODE.OnBlurEvents = "RefreshData('PAY_CODE','XREF','Txt_PORHDTM_PO_PMT_CODE');";
            objPORHDTM_PO_PMT_CODE.UGET_CODE = "PAY_CODE";

            // DBColumn_21: BEGIN
            // @Display : PORHDTM.PO_REQ_DATE ::: PO_REQ_DATE :/: วันที่ต้องการสินค้า :/: PO_REQ_DATE
            objPORHDTM_PO_REQ_DATE.Name = "Txt_PORHDTM_PO_REQ_DATE";
            objPORHDTM_PO_REQ_DATE.OnBlurEvents = "";
            // The date box is the only field with Length 0 and Height 1.
            objPORHDTM_PO_REQ_DATE.Length = 0;
            objPORHDTM_PO_REQ_DATE.Height = 1;
            objPORHDTM_PO_REQ_DATE.Decimal_Point = 0;
            objPORHDTM_PO_REQ_DATE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_PO_REQ_DATE.Compulsory = true;
            objPORHDTM_PO_REQ_DATE.Caption = _Captions.Caption(UID_CODE, "lbl_PO_REQ_DATE");
            objPORHDTM_PO_REQ_DATE.COLSPAN = 1;
            objPORHDTM_PO_REQ_DATE.ROWSPAN = 1;
            objPORHDTM_PO_REQ_DATE.Index = 111000;
            objPORHDTM_PO_REQ_DATE.NEW_LINE = false;
            objPORHDTM_PO_REQ_DATE.NEW_CELL = true;
            objPORHDTM_PO_REQ_DATE.LINE_REVEAL = false;
            // The date title is looked up by lbl_Date_Column_Title alone, without UID_CODE as the
            // other captions pass.
            objPORHDTM_PO_REQ_DATE.Title = _Captions.Caption("lbl_Date_Column_Title");
            oXForm.AddObject(objPORHDTM_PO_REQ_DATE);

            // DBColumn_22: BEGIN
            // @Display : PORHDTM.CCY_CODE ::: CCY_CODE :/: สกุลเงิน :/: CCY_CODE
            objPORHDTM_CCY_CODE.Name = "Txt_PORHDTM_CCY_CODE";
            objPORHDTM_CCY_CODE.OnBlurEvents = "";
            // Currency codes are limited to three characters, the shortest field length on the
            // form.
            objPORHDTM_CCY_CODE.Length = 3;
            objPORHDTM_CCY_CODE.Height = 0;
            objPORHDTM_CCY_CODE.Decimal_Point = 0;
            objPORHDTM_CCY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_CCY_CODE.Compulsory = true;
            objPORHDTM_CCY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CCY_CODE");
            objPORHDTM_CCY_CODE.COLSPAN = 1;
            objPORHDTM_CCY_CODE.ROWSPAN = 1;
            objPORHDTM_CCY_CODE.Index = 112000;
            objPORHDTM_CCY_CODE.NEW_LINE = false;
            objPORHDTM_CCY_CODE.NEW_CELL = true;
            objPORHDTM_CCY_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_CCY_CODE);

            objPORHDTM_CCY_CODE.Browser = objPORHDTM_CCY_CODEBrw;
            // The currency browser code is BXD20118A, filling CCYRTBM.CCY_CODE.
            objPORHDTM_CCY_CODEBrw.UGET_CODE = "BXD20118A";
            objPORHDTM_CCY_CODEBrw.Data_Viewer = "";
            objPORHDTM_CCY_CODEBrw.ACTIVE_FIELD = "CCYRTBM.CCY_CODE";
            objPORHDTM_CCY_CODE.OnBlurEvents = "RefreshData('BXD20118A','XREF','Txt_PORHDTM_CCY_CODE');";
            objPORHDTM_CCY_CODE.OnBlurEvents = "RefreshData('BXD20118A','VIEW','Txt_PORHDTM_CCY_CODE');";
            objPORHDTM_CCY_CODE.UGET_CODE = "BXD20118A";

            // DBColumn_23: BEGIN
            // @Display : PORHDTM.PTERM_CODE ::: PTERM_CODE :/: เทอมการส่ง :/: PTERM_CODE
            objPORHDTM_PTERM_CODE.Name = "Txt_PORHDTM_PTERM_CODE";
            objPORHDTM_PTERM_CODE.OnBlurEvents = "";
            objPORHDTM_PTERM_CODE.Length = 8;
            objPORHDTM_PTERM_CODE.Height = 0;
            objPORHDTM_PTERM_CODE.Decimal_Point = 0;
            objPORHDTM_PTERM_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_PTERM_CODE.Compulsory = true;
            objPORHDTM_PTERM_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PTERM_CODE");
            objPORHDTM_PTERM_CODE.COLSPAN = 1;
            objPORHDTM_PTERM_CODE.ROWSPAN = 1;
            objPORHDTM_PTERM_CODE.Index = 113000;
            objPORHDTM_PTERM_CODE.NEW_LINE = true;
            objPORHDTM_PTERM_CODE.NEW_CELL = true;
            objPORHDTM_PTERM_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PTERM_CODE);

            objPORHDTM_PTERM_CODE.Browser = objPORHDTM_PTERM_CODEBrw;
            objPORHDTM_PTERM_CODEBrw.UGET_CODE = "PTERM_CODE";
            objPORHDTM_PTERM_CODEBrw.Data_Viewer = "";
            objPORHDTM_PTERM_CODEBrw.ACTIVE_FIELD = "PTERMTM.PTERM_CODE";
            objPORHDTM_PTERM_CODE.OnBlurEvents = "RefreshData('PTERM_CODE','XREF','Txt_PORHDTM_PTERM_CODE');";
            objPORHDTM_PTERM_CODE.UGET_CODE = "PTERM_CODE";

            // DBColumn_24: BEGIN
            // @Display : PORHDTM.DELY_CODE ::: DELY_CODE :/: สถานที่รับสินค้า :/: DELY_CODE
            objPORHDTM_DELY_CODE.Name = "Txt_PORHDTM_DELY_CODE";
            objPORHDTM_DELY_CODE.OnBlurEvents = "";
            objPORHDTM_DELY_CODE.Length = 8;
            objPORHDTM_DELY_CODE.Height = 0;
            objPORHDTM_DELY_CODE.Decimal_Point = 0;
            objPORHDTM_DELY_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_DELY_CODE.Compulsory = true;
            objPORHDTM_DELY_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_DELY_CODE");
            objPORHDTM_DELY_CODE.COLSPAN = 1;
            objPORHDTM_DELY_CODE.ROWSPAN = 1;
            objPORHDTM_DELY_CODE.Index = 114000;
            objPORHDTM_DELY_CODE.NEW_LINE = false;
            objPORHDTM_DELY_CODE.NEW_CELL = true;
            objPORHDTM_DELY_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_DELY_CODE);

            objPORHDTM_DELY_CODE.Browser = objPORHDTM_DELY_CODEBrw;
            // The delivery browser code is UGET0136A, filling DELYTBM.DELY_CODE.
            objPORHDTM_DELY_CODEBrw.UGET_CODE = "UGET0136A";
            objPORHDTM_DELY_CODEBrw.Data_Viewer = "";
            objPORHDTM_DELY_CODEBrw.ACTIVE_FIELD = "DELYTBM.DELY_CODE";
            objPORHDTM_DELY_CODE.OnBlurEvents = "RefreshData('UGET0136A','XREF','Txt_PORHDTM_DELY_CODE');";
            objPORHDTM_DELY_CODE.UGET_CODE = "UGET0136A";

            // DBColumn_25: BEGIN
            // @Display : PORHDTM.XCHG_RATE ::: XCHG_RATE :/: อัตราแลกเปลี่ยน :/: XCHG_RATE
            objPORHDTM_XCHG_RATE.Name = "Txt_PORHDTM_XCHG_RATE";
            objPORHDTM_XCHG_RATE.OnBlurEvents = "";
            // The exchange rate is a compulsory float box of length 15 with seven decimals and no
            // browser.
            objPORHDTM_XCHG_RATE.Length = 15;
            objPORHDTM_XCHG_RATE.Height = 0;
            objPORHDTM_XCHG_RATE.Decimal_Point = 7;
            objPORHDTM_XCHG_RATE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_XCHG_RATE.Compulsory = true;
            objPORHDTM_XCHG_RATE.Caption = _Captions.Caption(UID_CODE, "lbl_XCHG_RATE");
            objPORHDTM_XCHG_RATE.COLSPAN = 1;
            objPORHDTM_XCHG_RATE.ROWSPAN = 1;
            objPORHDTM_XCHG_RATE.Index = 115000;
            objPORHDTM_XCHG_RATE.NEW_LINE = false;
            objPORHDTM_XCHG_RATE.NEW_CELL = true;
            objPORHDTM_XCHG_RATE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_XCHG_RATE);

            // DBColumn_26: BEGIN
            // @Display : PORHDTM.SVIA_CODE ::: SVIA_CODE :/: ผ่านทาง :/: SVIA_CODE
            objPORHDTM_SVIA_CODE.Name = "Txt_PORHDTM_SVIA_CODE";
            objPORHDTM_SVIA_CODE.OnBlurEvents = "";
            objPORHDTM_SVIA_CODE.Length = 8;
            objPORHDTM_SVIA_CODE.Height = 0;
            objPORHDTM_SVIA_CODE.Decimal_Point = 0;
            objPORHDTM_SVIA_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_SVIA_CODE.Compulsory = true;
            objPORHDTM_SVIA_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_SVIA_CODE");
            objPORHDTM_SVIA_CODE.COLSPAN = 1;
            objPORHDTM_SVIA_CODE.ROWSPAN = 1;
            objPORHDTM_SVIA_CODE.Index = 116000;
            objPORHDTM_SVIA_CODE.NEW_LINE = true;
            objPORHDTM_SVIA_CODE.NEW_CELL = true;
            objPORHDTM_SVIA_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_SVIA_CODE);

            objPORHDTM_SVIA_CODE.Browser = objPORHDTM_SVIA_CODEBrw;
            objPORHDTM_SVIA_CODEBrw.UGET_CODE = "SVIA_CODE";
            objPORHDTM_SVIA_CODEBrw.Data_Viewer = "";
            objPORHDTM_SVIA_CODEBrw.ACTIVE_FIELD = "SVIATBM.SVIA_CODE";
            objPORHDTM_SVIA_CODE.OnBlurEvents = "RefreshData('SVIA_CODE','XREF','Txt_PORHDTM_SVIA_CODE');";
            objPORHDTM_SVIA_CODE.UGET_CODE = "SVIA_CODE";

            // DBColumn_27: BEGIN
            // @Display : PORHDTM.PORT_CODE ::: PORT_CODE :/: ท่าเรือ :/: PORT_CODE
            objPORHDTM_PORT_CODE.Name = "Txt_PORHDTM_PORT_CODE";
            objPORHDTM_PORT_CODE.OnBlurEvents = "";
            objPORHDTM_PORT_CODE.Length = 8;
            objPORHDTM_PORT_CODE.Height = 0;
            objPORHDTM_PORT_CODE.Decimal_Point = 0;
            objPORHDTM_PORT_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            // PORT_CODE is the first code field with a browser that is not compulsory; CTR_CODE
            // below is the other.
            objPORHDTM_PORT_CODE.Compulsory = false;
            objPORHDTM_PORT_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_PORT_CODE");
            objPORHDTM_PORT_CODE.COLSPAN = 1;
            objPORHDTM_PORT_CODE.ROWSPAN = 1;
            objPORHDTM_PORT_CODE.Index = 117000;
            objPORHDTM_PORT_CODE.NEW_LINE = false;
            objPORHDTM_PORT_CODE.NEW_CELL = true;
            objPORHDTM_PORT_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PORT_CODE);

            objPORHDTM_PORT_CODE.Browser = objPORHDTM_PORT_CODEBrw;
            objPORHDTM_PORT_CODEBrw.UGET_CODE = "PORT_CODE";
            objPORHDTM_PORT_CODEBrw.Data_Viewer = "";
            objPORHDTM_PORT_CODEBrw.ACTIVE_FIELD = "PORTBLM.PORT_CODE";
            objPORHDTM_PORT_CODE.OnBlurEvents = "RefreshData('PORT_CODE','XREF','Txt_PORHDTM_PORT_CODE');";
            objPORHDTM_PORT_CODE.UGET_CODE = "PORT_CODE";

            // DBColumn_28: BEGIN
            // @Display : PORHDTM.DISC_FAT ::: DISC_FAT :/: ส่วนลดตามรายการ :/: DISC_FAT
            objPORHDTM_DISC_FAT.Name = "Txt_PORHDTM_DISC_FAT";
            objPORHDTM_DISC_FAT.OnBlurEvents = "";
            // The discount takes length 19 with five decimals and is optional.
            objPORHDTM_DISC_FAT.Length = 19;
            objPORHDTM_DISC_FAT.Height = 0;
            objPORHDTM_DISC_FAT.Decimal_Point = 5;
            objPORHDTM_DISC_FAT.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_DISC_FAT.Compulsory = false;
            objPORHDTM_DISC_FAT.Caption = _Captions.Caption(UID_CODE, "lbl_DISC_FAT");
            objPORHDTM_DISC_FAT.COLSPAN = 1;
            objPORHDTM_DISC_FAT.ROWSPAN = 1;
            objPORHDTM_DISC_FAT.Index = 118000;
            objPORHDTM_DISC_FAT.NEW_LINE = false;
            objPORHDTM_DISC_FAT.NEW_CELL = true;
            objPORHDTM_DISC_FAT.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_DISC_FAT);

            // DBColumn_29: BEGIN
            // @Display : PORHDTM.CTR_CODE ::: CTR_CODE :/: ศูนย์ต้นทุน :/: CTR_CODE
            objPORHDTM_CTR_CODE.Name = "Txt_PORHDTM_CTR_CODE";
            objPORHDTM_CTR_CODE.OnBlurEvents = "";
            objPORHDTM_CTR_CODE.Length = 8;
            objPORHDTM_CTR_CODE.Height = 0;
            objPORHDTM_CTR_CODE.Decimal_Point = 0;
            objPORHDTM_CTR_CODE.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_CTR_CODE.Compulsory = false;
            objPORHDTM_CTR_CODE.Caption = _Captions.Caption(UID_CODE, "lbl_CTR_CODE");
            objPORHDTM_CTR_CODE.COLSPAN = 1;
            objPORHDTM_CTR_CODE.ROWSPAN = 1;
            objPORHDTM_CTR_CODE.Index = 119000;
            objPORHDTM_CTR_CODE.NEW_LINE = true;
            objPORHDTM_CTR_CODE.NEW_CELL = true;
            objPORHDTM_CTR_CODE.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_CTR_CODE);

            objPORHDTM_CTR_CODE.Browser = objPORHDTM_CTR_CODEBrw;
            objPORHDTM_CTR_CODEBrw.UGET_CODE = "CTR_CODE";
            objPORHDTM_CTR_CODEBrw.Data_Viewer = "";
            objPORHDTM_CTR_CODEBrw.ACTIVE_FIELD = "CENTERM.CTR_CODE";
            objPORHDTM_CTR_CODE.OnBlurEvents = "RefreshData('CTR_CODE','XREF','Txt_PORHDTM_CTR_CODE');";
            objPORHDTM_CTR_CODE.UGET_CODE = "CTR_CODE";

            // DBColumn_30: BEGIN
            // @Display : PORHDTM.PO_PI_NO ::: PO_PI_NO :/: Proforma Invoice :/: PO_PI_NO
            objPORHDTM_PO_PI_NO.Name = "Txt_PORHDTM_PO_PI_NO";
            objPORHDTM_PO_PI_NO.OnBlurEvents = "";
            // The proforma number has the same length, 12, as the order number and no browser.
            objPORHDTM_PO_PI_NO.Length = 12;
            objPORHDTM_PO_PI_NO.Height = 0;
            objPORHDTM_PO_PI_NO.Decimal_Point = 0;
            objPORHDTM_PO_PI_NO.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_PO_PI_NO.Compulsory = false;
            objPORHDTM_PO_PI_NO.Caption = _Captions.Caption(UID_CODE, "lbl_PO_PI_NO");
            objPORHDTM_PO_PI_NO.COLSPAN = 1;
            objPORHDTM_PO_PI_NO.ROWSPAN = 1;
            objPORHDTM_PO_PI_NO.Index = 120000;
            objPORHDTM_PO_PI_NO.NEW_LINE = false;
            objPORHDTM_PO_PI_NO.NEW_CELL = true;
            objPORHDTM_PO_PI_NO.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PO_PI_NO);

            // DBColumn_31: BEGIN
            // @Display : PORHDTM.PO_VAT_TAX ::: PO_VAT_TAX :/: ยอด VAT :/: PO_VAT_TAX
            objPORHDTM_PO_VAT_TAX.Name = "Txt_PORHDTM_PO_VAT_TAX";
            objPORHDTM_PO_VAT_TAX.OnBlurEvents = "";
            // The VAT amount takes length 20 with two decimals and is optional.
            objPORHDTM_PO_VAT_TAX.Length = 20;
            objPORHDTM_PO_VAT_TAX.Height = 0;
            objPORHDTM_PO_VAT_TAX.Decimal_Point = 2;
            objPORHDTM_PO_VAT_TAX.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_PO_VAT_TAX.Compulsory = false;
            objPORHDTM_PO_VAT_TAX.Caption = _Captions.Caption(UID_CODE, "lbl_PO_VAT_TAX");
            objPORHDTM_PO_VAT_TAX.COLSPAN = 1;
            objPORHDTM_PO_VAT_TAX.ROWSPAN = 1;
            objPORHDTM_PO_VAT_TAX.Index = 121000;
            objPORHDTM_PO_VAT_TAX.NEW_LINE = false;
            objPORHDTM_PO_VAT_TAX.NEW_CELL = true;
            objPORHDTM_PO_VAT_TAX.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PO_VAT_TAX);

            // DBColumn_32: BEGIN
            // @Display : PORHDTM.PO_ODTP_RMKS01 ::: PO_ODTP_RMKS01 :/: หมายเหตุ :/: PO_ODTP_RMKS01
            objPORHDTM_PO_ODTP_RMKS01.Name = "Txt_PORHDTM_PO_ODTP_RMKS01";
            objPORHDTM_PO_ODTP_RMKS01.OnBlurEvents = "";
            // The remarks memo is 80 long, 4 high and spans six columns, alone on the last static
            // line at index 122000.
            objPORHDTM_PO_ODTP_RMKS01.Length = 80;
            objPORHDTM_PO_ODTP_RMKS01.Height = 4;
            objPORHDTM_PO_ODTP_RMKS01.Decimal_Point = 0;
            objPORHDTM_PO_ODTP_RMKS01.STATUS_CODE = "ADDNEW,UPDATE";
            objPORHDTM_PO_ODTP_RMKS01.Compulsory = false;
            objPORHDTM_PO_ODTP_RMKS01.Caption = _Captions.Caption(UID_CODE, "lbl_PO_ODTP_RMKS01");
            objPORHDTM_PO_ODTP_RMKS01.COLSPAN = 6;
            objPORHDTM_PO_ODTP_RMKS01.ROWSPAN = 1;
            objPORHDTM_PO_ODTP_RMKS01.Index = 122000;
            objPORHDTM_PO_ODTP_RMKS01.NEW_LINE = true;
            objPORHDTM_PO_ODTP_RMKS01.NEW_CELL = true;
            objPORHDTM_PO_ODTP_RMKS01.LINE_REVEAL = false;
            oXForm.AddObject(objPORHDTM_PO_ODTP_RMKS01);




            // Process fills ZZCDFS, which the loop below walks.
            objZZCDF.Process();
            AComponent objAComponent = null;
            // The variable is reassigned a fresh component on every pass, so each row yields its
            // own control.
            foreach (VContexts Vrow in objZZCDF.ZZCDFS)
            {
                // CDF_TP_CODE D gives a date box, L a check box and N a float box. Any other code,
                // including an empty one, gives a text box.
                if (Vrow.getValue("CDF_TP_CODE")=="D"){            
                    objAComponent = new WebDateBox();
                } else if (Vrow.getValue("CDF_TP_CODE")=="L"){
                    objAComponent = new WebCheckBox();
                } else if (Vrow.getValue("CDF_TP_CODE")=="N"){
                    objAComponent = new WebFloatBox();        
                }else{
                    objAComponent = new WebTextBox();
                }
                // Names follow Txt_CDF_ plus the row's code, so a row with CDF_CODE ABC becomes
                // Txt_CDF_ABC.
                objAComponent.Name = "Txt_CDF_"+ Vrow.getValue("CDF_CODE");
                objAComponent.Length = Vrow.getInteger("CDF_LENGTH");
                objAComponent.Height = 1;
                objAComponent.Decimal_Point = Vrow.getInteger("DECIMAL_POINT");
                objAComponent.STATUS_CODE =Vrow.getValue("STATUS_CODE");
                // Compulsory is the inverse of COLUMN_NULLABLE: a non-nullable column is
                // compulsory.
                objAComponent.Compulsory = !Vrow.getBoolean("COLUMN_NULLABLE");
                // A non-empty LABEL_ID is looked up as a caption of this form; otherwise the row's
                // CDF_NAME01 text is shown as it stands.
                if (Vrow.getValue("LABEL_ID") != ""){   
                    objAComponent.Caption = _Captions.Caption(UID_CODE,Vrow.getValue("LABEL_ID"));
                }else{
                    objAComponent.Caption = Vrow.getValue("CDF_NAME01");
                }
                objAComponent.COLSPAN = 1;
                objAComponent.ROWSPAN = 1;
                // The index comes from the row's ORDINAL. An ordinal of 104500, for example, lies
                // numerically between ODTP_STATUS (104000) and ODTP_CODE (105000).
                objAComponent.Index = Vrow.getInteger("ORDINAL");
                objAComponent.NEW_LINE = true;
                objAComponent.NEW_CELL = true;
                objAComponent.LINE_REVEAL = false;
                // Each custom control goes both into _ZZCDFElect and onto the form.
                this._ZZCDFElect.Add(objAComponent);
                oXForm.AddObject(objAComponent);
            }  //@Dynamic <<<<< DBCDF.Name >>>>

            // The check uses the logon ID from the live session. When it fails, none of the
            // captions in this block are placed on the form.
            if  (_DocsPermission.AccessRight(UID_CODE, ZZLOGON_ID, "SECURITY_CODE"))
            {
                // NEW_LINE is set on CODE1, CODE3, CODE5, RIGHT, UZADD_DATE and UZCHG_DATE. The
                // captions therefore pair up: CODE1 with CODE2, CODE3 with CODE4, CODE5 with
                // CODE6, RIGHT with stage, and each date with its user.
                objPORHDTM_USECURITY_CODE1.NEW_LINE = true;
                objPORHDTM_USECURITY_CODE1.Name = "Txt_PORHDTM_USECURITY_CODE1";
                objPORHDTM_USECURITY_CODE1.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE1");
                oXForm.AuthObject(objPORHDTM_USECURITY_CODE1);

                objPORHDTM_USECURITY_CODE2.Name = "Txt_PORHDTM_USECURITY_CODE2";
                objPORHDTM_USECURITY_CODE2.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE2");
                oXForm.AuthObject(objPORHDTM_USECURITY_CODE2);

                objPORHDTM_USECURITY_CODE3.NEW_LINE = true;
                objPORHDTM_USECURITY_CODE3.Name = "Txt_PORHDTM_USECURITY_CODE3";
                objPORHDTM_USECURITY_CODE3.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE3");
                oXForm.AuthObject(objPORHDTM_USECURITY_CODE3);

                objPORHDTM_USECURITY_CODE4.Name = "Txt_PORHDTM_USECURITY_CODE4";
                objPORHDTM_USECURITY_CODE4.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE4");
                oXForm.AuthObject(objPORHDTM_USECURITY_CODE4);

                objPORHDTM_USECURITY_CODE5.NEW_LINE = true;
                objPORHDTM_USECURITY_CODE5.Name = "Txt_PORHDTM_USECURITY_CODE5";
                objPORHDTM_USECURITY_CODE5.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE5");
                oXForm.AuthObject(objPORHDTM_USECURITY_CODE5);

                objPORHDTM_USECURITY_CODE6.Name = "Txt_PORHDTM_USECURITY_CODE6";
                objPORHDTM_USECURITY_CODE6.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_CODE6");
                oXForm.AuthObject(objPORHDTM_USECURITY_CODE6);

                objPORHDTM_USECURITY_RIGHT.NEW_LINE = true;
                objPORHDTM_USECURITY_RIGHT.Name = "Txt_PORHDTM_USECURITY_RIGHT";
                objPORHDTM_USECURITY_RIGHT.Caption = _Captions.Caption(UID_CODE,"lbl_USECURITY_RIGHT");
                oXForm.AuthObject(objPORHDTM_USECURITY_RIGHT);

                // The stage caption stays on the right's line; Render sets its text from the view
                // stage.
                objPORHDTM_USTAGE_CODE.NEW_LINE = false;
                objPORHDTM_USTAGE_CODE.Name = "Txt_PORHDTM_USTAGE_CODE";
                objPORHDTM_USTAGE_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_USTAGE_CODE");
                oXForm.AuthObject(objPORHDTM_USTAGE_CODE);

                objPORHDTM_UZADD_DATE.NEW_LINE = true;
                objPORHDTM_UZADD_DATE.Name = "Txt_PORHDTM_UZADD_DATE";
                objPORHDTM_UZADD_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_DATE");
                oXForm.AuthObject(objPORHDTM_UZADD_DATE);

                objPORHDTM_UZADD_USER.Name = "Txt_PORHDTM_UZADD_USER";
                objPORHDTM_UZADD_USER.Caption = _Captions.Caption(UID_CODE,"lbl_UZADD_USER");
                oXForm.AuthObject(objPORHDTM_UZADD_USER);

                objPORHDTM_UZCHG_DATE.NEW_LINE = true;
                objPORHDTM_UZCHG_DATE.Name = "Txt_PORHDTM_UZCHG_DATE";
                objPORHDTM_UZCHG_DATE.Caption = _Captions.Caption(UID_CODE,"lbl_UZCHG_DATE");
                oXForm.AuthObject(objPORHDTM_UZCHG_DATE);

                objPORHDTM_UZCHG_USER.Name = "Txt_PORHDTM_UZCHG_USER";
                objPORHDTM_UZCHG_USER.Caption = _Captions.Caption(UID_CODE, "lbl_UZCHG_USER");
                oXForm.AuthObject(objPORHDTM_UZCHG_USER);

            }  

            // The hidden directory field is added whatever the access check returned.
            objDATA_VFS_UXDIR_CODE.Name = "Txt_DATA_VFS_UXDIR_CODE";
            objDATA_VFS_UXDIR_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_UXDIR_CODE");
            objDATA_VFS_UXDIR_CODE.NEW_CELL = true;
            objDATA_VFS_UXDIR_CODE.NEW_LINE = true;
            // 102002 lies numerically between PO_NO at 102000 and ODTP_XREV at 103000.
            objDATA_VFS_UXDIR_CODE.Index = 102002;
            objDATA_VFS_UXDIR_CODE.STATUS_CODE = "HIDDEN";
            oXForm.AddObject(objDATA_VFS_UXDIR_CODE);

            // The form-code caption starts its own line and is added outside the access check.
            objPORHDTM_XUID_CODE.NEW_LINE = true;
            objPORHDTM_XUID_CODE.Name = "Txt_PORHDTM_XUID_CODE";
            objPORHDTM_XUID_CODE.Caption = _Captions.Caption(UID_CODE,"lbl_XUID_CODE");
            // Its text is the fixed form code, not a value taken from the entity.
            objPORHDTM_XUID_CODE.Text = "UID02808A";
            oXForm.AuthObject(objPORHDTM_XUID_CODE);

            _Captions.Caption(UID_CODE, "lbl_XUID_CODE");//@OTHER
           
            // Dependencies are processed only once every static field, custom field and caption is
            // on oXForm, and before the form goes to the window.
            _XDepend.Process();
            // @CRUX_ KEEP IT HERE! REPLACEMENT FOR ADD INTO XFORM /DEPENDENCY 
            oXForm.AddXDepend(_XDepend.Depends);
              // The form reaches the window only after its dependencies are attached.
              oWindow.AddWebForm(oXForm);
              

            // The grid is tied to the same form code and query QID02808A as the status values
            // written at the start of this method.
            _WebCellsPanel.ZZMUKI_EDITION = IXLELIN_EDITION;
            _WebCellsPanel.Name = "Wxf";
            _WebCellsPanel.UID_CODE = UID_CODE;
            _WebCellsPanel.USQL_CODE =   "QID02808A";
            _WebCellsPanel.STATUS_CODE = "VIEW";
            _WebCellsPanel.IsRender = true;
            _WebCellsPanel.DbName = DbName;
            // Each grid page shows 15 rows.
            _WebCellsPanel.PageSize = 15;
            // The grid's OnInit receives the request context before WxfLook_Up is switched on.
            _WebCellsPanel.OnInit(objHttpContext);
            _WebCellsPanel.WxfLook_Up = true;

            

            // The grid is added to the window only when it has a query code; here that code is
            // QID02808A unless something reassigns it.
            if (_WebCellsPanel.USQL_CODE != "") {
                oWindow.AddWxfPanel(_WebCellsPanel);
            }


            // The window's own OnInit runs last, after the panels, lookup, form and grid have all
            // been added to it.
            oWindow.DbName = DbName;

            oWindow.OnInit(objHttpContext);

        } //OnInit;



        /// <summary>
        /// Builds the toolbars, passes view status and stage onward, filters the grid by the quick
        /// lookup, and writes the window's HTML. It relies on the window, grid, Trans and
        /// properties that OnInit prepared.
        /// </summary>
        public void Render (HtmlTextWriter objTextWriter) {

            // The grid's view status and the view stage are written into panel UID02808A of the
            // current panel set.
            objWebPanels.setValue("UID02808A","view_status",_WebCellsPanel.VIEW_STATUS);
            objWebPanels["UID02808A","stage"]=ZZVIEW_STAGEU_CODE;


            	// The basic toolbar reads the entity's data status and the text of the ODTP_STATUS
            	// box, so both should hold their final values before Render.
            	dbToolbar objdbToolbar = new dbToolbar();
            	objdbToolbar.BTNS_CODE="OD_BASIC;";
            	objdbToolbar.UID_CODE=UID_CODE;
            	objdbToolbar.Trans=Trans;
            	objdbToolbar.DATA_STATUS_CODE=_UID02808AEntity.DATA_STATUS_CODE;
            	objdbToolbar.ODTP_STATUS_CODE=objPORHDTM_ODTP_STATUS.Text;
              // Process produces the button set that is kept as objWebBTNS.
              objdbToolbar.Process();
              // The toolbar from dbToolbar is added to the window further down. The FUNS and PRINT
              // buttons built below are added when their sets are not empty.
              objWebBTNS=objdbToolbar.XWebBTNS;
            //::FUNS

            ZZBTNS objZZBTNS = new ZZBTNS();
            // The FUNS button class is built from UID02808A_FUNS and Basic_VFS for the entity's
            // data status.
            objZZBTNS.BTNS_CODE="UID02808A_FUNS;Basic_VFS";
            objZZBTNS.UID_CODE=UID_CODE;
            objZZBTNS.BTN_CLASS_CODE="FUNS";
            objZZBTNS.Trans=Trans;
            objZZBTNS.DATA_STATUS_CODE=_UID02808AEntity.DATA_STATUS_CODE;
            objZZBTNS.Process();
            // A button class that yields no set, a null BTNS, adds no toolbar.
            if ( objZZBTNS.BTNS!=null) {
                oWindow.AddToolBar(objZZBTNS.BTNS);
            }



            //::PRINT         
            
            ZZBTNS objZZBTNS2 = new ZZBTNS();
            // The PRINT buttons also receive the view stage, unlike the FUNS set.
            objZZBTNS2.BTNS_CODE="OExtend;UID02808A";
            objZZBTNS2.UID_CODE=UID_CODE;
            objZZBTNS2.BTN_CLASS_CODE = "PRINT";
            objZZBTNS2.VIEW_STAGEU_CODE=ZZVIEW_STAGEU_CODE;
            objZZBTNS2.Trans=Trans;
            objZZBTNS2.DATA_STATUS_CODE=_UID02808AEntity.DATA_STATUS_CODE;
            objZZBTNS2.Process();
            // Toolbars reach the window in the order FUNS, PRINT, then the basic set.
            if ( objZZBTNS2.BTNS!=null) {
                oWindow.AddToolBar(objZZBTNS2.BTNS);
           }




            //@B_U_T_T_O_N@! Control-------
            oWindow.AddToolBar(objWebBTNS);


            // The stage caption shows the view stage whether or not the access check placed it on
            // the form.
            objPORHDTM_USTAGE_CODE.Text = ZZVIEW_STAGEU_CODE;

            // Writing both values back to XStatus carries any change made after OnInit into the
            // state the window receives.
            _STATUS_DATA["ZZVIEW_STATUS_CODE"]=ZZVIEW_STATUS_CODE;
            _STATUS_DATA["ZZVIEW_STAGEU_CODE"]=ZZVIEW_STAGEU_CODE;

            // The window gets the same status and stage as XStatus.
            oWindow.VIEW_STATUS_CODE = ZZVIEW_STATUS_CODE;
            oWindow.VIEW_STAGEU_CODE = ZZVIEW_STAGEU_CODE;


            // The grid receives Trans again, the view codes and the event arguments from XStatus
            // before it is processed.
            _WebCellsPanel.Trans =Trans;
            _WebCellsPanel.VIEW_STATUS_CODE=ZZVIEW_STATUS_CODE;
            _WebCellsPanel.VIEW_STAGEU_CODE=ZZVIEW_STAGEU_CODE;

            _WebCellsPanel.ZZEventArgs = ZZEventArgs;
            // The entity's PK_DATA is passed to the grid as its pointer value.
            _WebCellsPanel.Pointer_Value = _UID02808AEntity.PK_DATA;


            // The lookup filter is applied only for a grid with a query code.
            if (_WebCellsPanel.USQL_CODE != "") {

                // Both the chosen column and the lookup text must be non-empty; otherwise no
                // lookup clause is added.
                if (_WebOption.Text != "" && _WebLookup.Text != "") {

                    // The list is built with a leading separator, so it reads
                    // ;PORHDTM.PO_NO;PORHDTM.ODTP_STATUS and so on through the fifteen option
                    // columns.
                    String _FIELDS = "";

                    _FIELDS += ";PORHDTM.PO_NO";
                    _FIELDS += ";PORHDTM.ODTP_STATUS";
                    _FIELDS += ";PORHDTM.ODTP_CODE";
                    _FIELDS += ";PORHDTM.COMP_CODE";
                    _FIELDS += ";PORHDTM.BUYER_CODE";
                    _FIELDS += ";PORHDTM.VEN_CODE";
                    _FIELDS += ";PORHDTM.PO_PMT_CODE";
                    _FIELDS += ";PORHDTM.CCY_CODE";
                    _FIELDS += ";PORHDTM.PTERM_CODE";
                    _FIELDS += ";PORHDTM.DELY_CODE";
                    _FIELDS += ";PORHDTM.SVIA_CODE";
                    _FIELDS += ";PORHDTM.PORT_CODE";
                    _FIELDS += ";PORHDTM.CTR_CODE";
                    _FIELDS += ";PORHDTM.PO_PI_NO";
                    _FIELDS += ";PORHDTM.PO_ODTP_RMKS01";

                    // Logs the chosen column text through the error channel under this form's tag.
                    ZZTrace.Error(ZFILE_NAME,"lookup_xxxxxx" + _WebOption.Text);
                    // The column text is tested in order: containing a semicolon, then equal to
                    // the any-column key, otherwise a plain column.
                    if (_WebOption.Text.IndexOf(";") >= 0) {


                        // A semicolon in the column text means it is already a column list, and it
                        // is passed as one with the any-column marker.
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",
                                                _WebOption.Text,
                                                _WebLookup.Text);

                    } else if (_WebOption.Text == "ZZLOOKUP_ANY_COLUMN") {
                        // The bare any-column key is expanded to the fifteen columns in _FIELDS.
                        _WebCellsPanel.AddXWhereClause("ZZLOOKUP_ANY_COLUMN",
                                                _FIELDS,
                                                _WebLookup.Text);


                    } //{else} StandardWhere;
                    else {
                        // A single key such as PORHDTM.VEN_CODE is passed with an empty marker,
                        // giving a plain column clause with the lookup text.
                        _WebCellsPanel.AddXWhereClause("",
                                                _WebOption.Text,
                                                _WebLookup.Text);

                    }


                }


            } // For TTab Only Browser.





            // The grid is processed after its filter is in place and before the window renders it.
            _WebCellsPanel.Process();





            // The window receives XStatus with the view codes already written back, plus the form
            // code, Trans and exception list, and then writes its HTML.
            oWindow.WindowsStatus = _STATUS_DATA;
            oWindow.UID_CODE = "UID02808A";
            oWindow.Template = "";
            oWindow.Trans = Trans;
            oWindow.Exceptions=Exceptions;
            oWindow.Render(objTextWriter);

        } //Render;


        /// <returns>UID02808AE</returns>
        public UID02808AE Entity {
            // setValue, getValue and Render all use the entity held here, so replacing it after
            // setValue discards the values just read.
            get {
                return _UID02808AEntity;
            }
            set {
                _UID02808AEntity = value;
            }
        }



        /// <summary>
        /// Lookup text used by Render's where clause. Setting it before Render filters the grid
        /// when a column is also chosen.
        /// </summary>
        public string ZZLookup {
            get {
                return _WebLookup.Text;
            }
            set {
                _WebLookup.Text = value;
            }
        } //.Text_Property


        /// <summary>
        /// The chosen lookup column: a single table.column key, a semicolon list, or
        /// ZZLOOKUP_ANY_COLUMN.
        /// </summary>
        public string ZZWebOption {
            get {
                return _WebOption.Text;
            }
            set {
                _WebOption.Text = value;
            }
        } //.Text_Property


        /// <summary>
        /// OnInit replaces this set with the one dbTab creates, so a value assigned beforehand does
        /// not survive OnInit.
        /// </summary>
        public WebPanels ZZPanels {
            get {
                return objWebPanels;
            }
            set {
                objWebPanels = value;
            }
        } //.Text_Property


        /// <summary>
        /// OnInit overwrites this from ZZGeneral.DbName() before using it.
        /// </summary>
        public string DbName {
            get {
                return _DbName;
            }
            set {
                _DbName = value;
            }
        } //.DbName

        /// <summary>
        /// OnInit fills this from XStatus and passes it to the live manager, converter and window.
        /// </summary>
        public string ZZLiveBlock {
            get {
                return _ZZLiveBlock;
            }
            set {
                _ZZLiveBlock = value;
            }
        } //.ZZLiveBlock

        /// <summary>
        /// Filled in OnInit from the live session and used for the SECURITY_CODE access check.
        /// </summary>
        public string ZZLOGON_ID {
            get {
                return _ZZLOGON_ID;
            }
            set {
                _ZZLOGON_ID = value;
            }
        } //.ZZLOGON_ID

        /// <summary>
        /// Filled from the XStatus key ZZEventOpts in OnInit.
        /// </summary>
        public string ZZEventOpts {
            get {
                return _ZZEventOpts;
            }
            set {
                _ZZEventOpts = value;
            }
        }



        /// <summary>
        /// Read from XStatus in OnInit and written back to XStatus, the window and the grid in
        /// Render.
        /// </summary>
        public string ZZVIEW_STATUS_CODE {
            get {
                return _ZZVIEW_STATUS_CODE;
            }
            set {
                _ZZVIEW_STATUS_CODE = value;
            }
        }  //.ZZVIEW_STATUS_CODE 

        /// <summary>
        /// Read from XStatus in OnInit; Render also copies it into the stage caption and the PRINT
        /// toolbar.
        /// </summary>
        public string ZZVIEW_STAGEU_CODE {
            get {
                return _ZZVIEW_STAGEU_CODE;
            }
            set {
                _ZZVIEW_STAGEU_CODE = value;
            }
        } //.ZZVIEW_STAGEU_CODE

        /// <summary>
        /// Filled from the XStatus key ZZEventStatus in OnInit.
        /// </summary>
        public string ZZEventStatus {
            get {
                return _ZZEventStatus;
            }
            set {
                _ZZEventStatus = value;
            }
        } //.ZZEventStatus


        /// <summary>
        /// Filled from the XStatus key ZZEventStage in OnInit.
        /// </summary>
        public string ZZEventStage {
            get {
                return _ZZEventStage;
            }
            set {
                _ZZEventStage = value;
            }
        } //.ZZEventStage

        /// <summary>
        /// Filled from XStatus in OnInit and handed to the grid in Render.
        /// </summary>
        public string ZZEventArgs {
            get {
                return _ZZEventArgs;
            }
            set {
                _ZZEventArgs = value;
            }
        } //.ZZEventArgs

        /// <summary>
        /// Set from XStatus in OnInit, falling back to the live session when that value is empty,
        /// and then passed to the window.
        /// </summary>
        public string LOGON_LANG {
            get {
                return _LOGON_LANG;
            }
            set {
                _LOGON_LANG = value;
            }
        } //.LOGON_LANG


        public string ATVT_CODE {
            get {
                return _ATVT_CODE;
            }
            set {
                _ATVT_CODE = value;
            }
        } //.ATVT_CODE

        public string DATA_STATUS_CODE {
            get {
                return _DATA_STATUS_CODE;
            }
            set {
                _DATA_STATUS_CODE = value;
            }
        } //.DATA_STATUS_CODE            

    } //[UID02808A.UserControl]
}//namespace
