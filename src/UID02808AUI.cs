/*
 * Drives the purchase order header screen by connecting the view (UID02808AV), the model
 * (UID02808AM) and a database transaction. OnInit must run first, because it copies the database
 * name, event arguments, view status and logon id out of the view. Process depends on these,
 * because it opens a writeable StreamContext on DbName, hands it to the model and then calls
 * base.Process. The On* handlers each send the view's entity to one model call. When the returned
 * Exceptions list is empty, they commit (except OnUserDef) and copy the entity, status and stage
 * into the view. Every handler then copies the returned exceptions into the view. Render pulls
 * values back from the view and writes the page.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Data.SqlClient;

using Dot.StreamObject;

using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;
using Ixlelin.Framework.UI;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// Inherits BaseAction, which supplies Trans, DbName, ZZEventArgs and ZZVIEW_STATUS_CODE, all
    /// of which are used below.
    /// </summary>
    public class UID02808AUI : BaseAction
    {

        /// <summary>
        /// Used as the source name on every trace call in this class.
        /// </summary>
        private const string ZFILE_NAME = "UID02808AC";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// A single instance shared by OnRetrieve and OnUserDef. Values set on it in one call are
        /// still present on any later call made on the same action object.
        /// </summary>
        private XEventArgs _XEventArgs = new XEventArgs();
        private UID02808AM _UID02808AM = new UID02808AM();

        private WebLookup objWebLookup = new WebLookup();
        private WebOption objWebOption = new WebOption();
        private WebCellsPanel oWebWxfPanel = new WebCellsPanel();
        private ZZCaptions _Captions = new ZZCaptions();
        private UID02808AV _UID02808AV = new UID02808AV();

        public UID02808AUI()
        {
        }


        /// <summary>
        /// The defined code chooses how the search is prepared: LOOKUP sets lookup text and column,
        /// PICKUP and ACTIVETAB set PO_NO, and any other code, such as "NEXT", prepares nothing
        /// extra. The code is also placed in UDEF_CODE before Retrieves is called.
        /// </summary>
        public override void OnRetrieve(string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;

            // PICKUP and ACTIVETAB write the key onto this entity taken from the view. That entity
            // is then passed to Retrieves.
            UID02808AE objUID02808AE = _UID02808AV.Entity;

            if (cDefined_Code == "LOOKUP")
            {
                // Three cases. With no column chosen, the search uses PO_NO. With a specific
                // column, the search uses that column. With "ZZLOOKUP_ANY_COLUMN", the search uses
                // an expanded list of columns.
                if (_UID02808AV.ZZWebOption != "")
                {
                    if (_UID02808AV.ZZWebOption != "ZZLOOKUP_ANY_COLUMN")
                    {
                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02808AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = _UID02808AV.ZZWebOption;

                        // Saves the lookup text and column in panel state under "UID02808A", so
                        // that ACTIVETAB can restore them later.
                        _UID02808AV.ZZPanels["UID02808A", "lookup"] = _UID02808AV.ZZLookup;
                        _UID02808AV.ZZPanels["UID02808A", "column"] = _UID02808AV.ZZWebOption;
                    }
                    else
                    {
                        string cDTEL_NAME1 = "";
                        // Each entry adds a leading ';', so the result is
                        // ";PORHDTM.PO_NO;PORHDTM.ODTP_STATUS;…", which has fifteen names. Only
                        // the string code columns are listed. The date, numeric and VARIABLE
                        // columns are left out.
                        cDTEL_NAME1 += ";PORHDTM.PO_NO";
                        cDTEL_NAME1 += ";PORHDTM.ODTP_STATUS";
                        cDTEL_NAME1 += ";PORHDTM.ODTP_CODE";
                        cDTEL_NAME1 += ";PORHDTM.COMP_CODE";
                        cDTEL_NAME1 += ";PORHDTM.BUYER_CODE";
                        cDTEL_NAME1 += ";PORHDTM.VEN_CODE";
                        cDTEL_NAME1 += ";PORHDTM.PO_PMT_CODE";
                        cDTEL_NAME1 += ";PORHDTM.CCY_CODE";
                        cDTEL_NAME1 += ";PORHDTM.PTERM_CODE";
                        cDTEL_NAME1 += ";PORHDTM.DELY_CODE";
                        cDTEL_NAME1 += ";PORHDTM.SVIA_CODE";
                        cDTEL_NAME1 += ";PORHDTM.PORT_CODE";
                        cDTEL_NAME1 += ";PORHDTM.CTR_CODE";
                        cDTEL_NAME1 += ";PORHDTM.PO_PI_NO";
                        cDTEL_NAME1 += ";PORHDTM.PO_ODTP_RMKS01";

                        _XEventArgs.Data["LOOKUP_DATA"] = _UID02808AV.ZZLookup;
                        _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = cDTEL_NAME1;

                        _UID02808AV.ZZPanels["UID02808A", "lookup"] = _UID02808AV.ZZLookup;
                        // Panel state keeps the marker rather than the expanded list. A restore
                        // therefore puts the marker back into ZZWebOption, and the next LOOKUP
                        // rebuilds the list.
                        _UID02808AV.ZZPanels["UID02808A", "column"] = "ZZLOOKUP_ANY_COLUMN";
                    }
                }
                else
                {
                    _XEventArgs.Data["LOOKUP_DATA"] = _UID02808AV.ZZLookup;
                    _XEventArgs.Data["LOOKUP_COLUMN_NAME"] = "PO_NO";

                    _UID02808AV.ZZPanels["UID02808A", "lookup"] = _UID02808AV.ZZLookup;
                    _UID02808AV.ZZPanels["UID02808A", "column"] = "PO_NO";
                }
            }
            else if (cDefined_Code == "PICKUP")
            {
                // Splits ZZEventOpts into '|'-separated pairs, divides each pair at '=' and turns
                // on base-64 decoding. Only the PO_NO pair is read, which matches the form
                // produced by the entity's PK_DATA.
                Spliter spl = new Spliter(_UID02808AV.ZZEventOpts);
                spl.Separator = '|';
                spl.Separatorb = '=';
                spl.DecodeBase64 = true;
                spl.Split();

                objUID02808AE.PO_NO = spl["PO_NO"];
            }
            else if (cDefined_Code == "ACTIVETAB")
            {
                // Restores the lookup text, column, stage, view status and the saved key "XPO_NO"
                // from panel state, so the tab shows the same record and search again.
                _UID02808AV.ZZLookup = _UID02808AV.ZZPanels["UID02808A", "lookup"];
                _UID02808AV.ZZWebOption = _UID02808AV.ZZPanels["UID02808A", "column"];
                _UID02808AV.ZZEventStage = _UID02808AV.ZZPanels["UID02808A", "stage"];
                oWebWxfPanel.VIEW_STATUS = _UID02808AV.ZZPanels.getVContexts("UID02808A", "view_status");
                objUID02808AE.PO_NO = _UID02808AV.ZZPanels["UID02808A", "XPO_NO"];
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE1 ");

            // Receives the shared event args, which carry LOOKUP_DATA and LOOKUP_COLUMN_NAME when
            // a LOOKUP set them, and returns the entity whose status and exceptions are checked
            // below.
            UID02808AE objUEntity = _UID02808AM.Retrieves(_XEventArgs, objUID02808AE);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objUEntity.DATA_STATUS_CODE);


            foreach (LogisticException xe in objUEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + xe.Name + " - " + xe.Logistic + " - " + xe.Refx);
            }



            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objUEntity.Exceptions.Count);
            ZZTrace.Debug(ZFILE_NAME, objUEntity.PO_NO);

            // For every code, the view takes the retrieved entity, event status and stage only
            // when the status is "Verified". Otherwise it keeps its previous record.
            if (cDefined_Code == "LOOKUP")
            {
                if (objUEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02808AV.Entity = objUEntity;
                    _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                    _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
                }
            }
            else
            {
                if (objUEntity.DATA_STATUS_CODE == "Verified")
                {
                    _UID02808AV.Entity = objUEntity;
                    _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                    _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
                }
            }

            // Runs whether or not the retrieval succeeded, so the view's error list always
            // reflects the latest retrieval.
            _UID02808AV.Exceptions = objUEntity.Exceptions;
        }
        public override void OnDefault()
        {
            UID02808AE objUEntity = _UID02808AM.Default(_UID02808AV.Entity);
            if (objUEntity.Exceptions.Count == 0)
            {
                // If Commit throws, the entity, status and stage lines below do not run, and the
                // exception leaves this method.
                Trans.Commit();
                _UID02808AV.Entity = objUEntity;
                _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
            }

            _UID02808AV.Exceptions = objUEntity.Exceptions;
        }


        /// <summary>
        /// Follows the same pattern as OnDefault, with extra tracing of the returned status and
        /// each exception.
        /// </summary>
        public override void OnUpdate()
        {
            UID02808AE objUEntity = _UID02808AM.Update(_UID02808AV.Entity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objUEntity.DATA_STATUS_CODE);

            foreach (LogisticException xe in objUEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + xe.Name + " - " + xe.Logistic + " - " + xe.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objUEntity.Exceptions.Count);

            // Any exception in the list skips the commit, so the update is not committed and the
            // view keeps its previous entity.
            if (objUEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02808AV.Entity = objUEntity;
                _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
            }

            _UID02808AV.Exceptions = objUEntity.Exceptions;
        }
        /// <summary>
        /// Follows the same pattern as OnUpdate, applied to the model's AddNew.
        /// </summary>
        public override void OnAddNew()
        {
            UID02808AE objUEntity = _UID02808AM.AddNew(_UID02808AV.Entity);

            ZZTrace.Debug(ZFILE_NAME, "...123456...DATA_STATUS_CODE2 " + objUEntity.DATA_STATUS_CODE);


            foreach (LogisticException xe in objUEntity.Exceptions)
            {
                ZZTrace.Debug(ZFILE_NAME, "...123456...Exceptions " + xe.Name + " - " + xe.Logistic + " - " + xe.Refx);
            }

            ZZTrace.Debug(ZFILE_NAME, "...123456...Count " + objUEntity.Exceptions.Count);

            if (objUEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                _UID02808AV.Entity = objUEntity;
                _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
            }

            _UID02808AV.Exceptions = objUEntity.Exceptions;
        }
        /// <summary>
        /// After a successful delete, the method commits and then re-retrieves with code "NEXT".
        /// That code takes none of the LOOKUP, PICKUP or ACTIVETAB branches, so the entity is
        /// passed to Retrieves with only UDEF_CODE changed.
        /// </summary>
        public override void OnDelete()
        {
            UID02808AE objUEntity = _UID02808AM.Delete(_UID02808AV.Entity);

            if (objUEntity.Exceptions.Count == 0)
            {
                Trans.Commit();
                OnRetrieve("NEXT");
                // Runs after OnRetrieve, so the status and stage are set here even when that
                // retrieval did not return "Verified".
                _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
            }

            // Replaces the exception list that the "NEXT" retrieval stored in the view with the
            // delete's own list.
            _UID02808AV.Exceptions = objUEntity.Exceptions;
        }

        /// <summary>
        /// Fills the shared event args with the action code, defined code, current view status and
        /// sender "UID02808A". Unlike the other handlers, this method never calls Trans.Commit
        /// itself.
        /// </summary>
        public override void OnUserDef(string cAction_Code, string cDefined_Code)
        {
            _XEventArgs.UDEF_CODE = cDefined_Code;
            _XEventArgs.Events = cAction_Code;
            _XEventArgs.STATUS_CODE = _UID02808AV.ZZVIEW_STATUS_CODE;
            _XEventArgs.Sender = "UID02808A";

            UID02808AE objUEntity = _UID02808AM.UserDefine(_XEventArgs, _UID02808AV.Entity);
            if (objUEntity.Exceptions.Count == 0)
            {
                _UID02808AV.Entity = objUEntity;
                _UID02808AV.ZZVIEW_STATUS_CODE = _UID02808AV.ZZEventStatus;
                _UID02808AV.ZZVIEW_STAGEU_CODE = _UID02808AV.ZZEventStage;
                ZZTrace.Debug(ZFILE_NAME, cAction_Code + "," + cDefined_Code);
            }

            _UID02808AV.Exceptions = objUEntity.Exceptions;
        }

        public override void Process()
        {
            try
            {
                // A new transaction is created on each Process call, using the DbName copied in
                // OnInit. It is handed to the model before Initialize, so the model works inside
                // it.
                Trans = new StreamContext(DbName);
                Trans.Writeable = true;
                _UID02808AM.Trans = Trans;

                // The view's live block must reach the model before Initialize runs.
                _UID02808AM.ZZLiveBlock = _UID02808AV.ZZLiveBlock;
                _UID02808AM.Initialize();

                base.Process();
                ZZTrace.Debug(ZFILE_NAME, "Process");
            }
            catch (LogisticException logis)
            {
                // Business exceptions are shown to the user. Other exceptions are shown by their
                // message.
                _UID02808AV.Exceptions.Add(logis);
                // The exception is traced, and then the transaction is rolled back. A failure
                // during rollback is only traced, so it does not replace the business error
                // already added to the view.
                ZZTrace.Error(ZFILE_NAME, logis);

                try
                {
                    Trans.RollBack();
                }
                catch (Exception ex)
                {
                    ZZTrace.Error(ZFILE_NAME, ex);
                }
            }
            catch (Exception exp)
            {
                // Wraps any other exception as a LogisticException that uses the sender name and
                // message. The view then shows it in the same list as business errors.
                _UID02808AV.Exceptions.Add(new LogisticException("UID02808A", exp.Message, ""));
                ZZTrace.Error(ZFILE_NAME, exp);

                try
                {
                    Trans.RollBack();
                }
                catch (Exception ex)
                {
                    ZZTrace.Error(ZFILE_NAME, ex);
                }
            }
            finally
            {
                // Runs after success and after either catch block, so the transaction is closed in
                // both cases.
                Trans.Close();
                ZZTrace.Debug(ZFILE_NAME, "Finally");
            }
        }

        public override void OnInit(HttpContext objHttpContext)
        {
            // The view must read the HTTP context first, because the values copied below come from
            // it.
            _UID02808AV.OnInit(objHttpContext);

            this.DbName = _UID02808AV.DbName;
            this.ZZEventArgs = _UID02808AV.ZZEventArgs;
            this.ZZVIEW_STATUS_CODE = _UID02808AV.ZZVIEW_STATUS_CODE;
            this._UID02808AM.ZZLOGON_ID = _UID02808AV.ZZLOGON_ID;

            // Runs last, after the action has taken its database name, event args, view status and
            // logon id.
            _UID02808AV.setValue();
        }

        public override void Render(HtmlTextWriter objTextWriter)
        {
            // Calls getValue before the view renders its output.
            _UID02808AV.getValue();
            _UID02808AV.Render(objTextWriter);

        }

    }
}
