/*
 * Backs a purchase-order header maintenance screen. It checks, defaults, lists, pages through,
 * creates, updates and deletes PORHDTM rows for the UID02808AE entity the screen passes in.
 * Initialize wires the transaction, live block and logon ID into the helper objects, and it must
 * run before the other methods use them. Verify collects every field problem into
 * _Entity.Exceptions instead of throwing, and AddNew and Update call it and write nothing when any
 * exception is present. The scratch fields objRetrieveEntity, objCondition and objEntityContainer,
 * and the shared _DataPermission whose TABLE_NAME each lookup reassigns, carry state between
 * steps, so the table in force depends on the last call made.
 */
using System;
using System.Collections.Generic;


using Dot.StreamObject;

using Ixlelin.Entity;
using Ixlelin.Framework;
using Ixlelin.Framework.Business;
using Ixlelin.Framework.Util;

namespace Ixlelin.UserPanel
{
    /// <summary>
    /// 採購PO單維護作業(UID02808AM)
    /// </summary>
    public class UID02808AM : BLogic
    {
        /// <summary>
        /// 業務模組
        /// </summary>
        private const string ZFILE_NAME = "UID02808AM";
        private const string IXLELIN_EDITION = "MIN";

        /// <summary>
        /// Scratch query objects shared by Verify, Default, Retrieves, AddNew, Update, Delete and
        /// UserDefine. Each block assigns them afresh before use, and no method reads a value left
        /// behind by an earlier call.
        /// </summary>
        private CriteriaRetrieve objRetrieveEntity = null;
        private List<EntityObject> objEntityContainer = null;
        private Condition objCondition = null;

        /// <summary>
        /// Supplies the per-field defaults used by Default. Its UID_CODE is set in the constructor,
        /// and its transaction and logon are set in Initialize.
        /// </summary>
        private ZZDefault objDefault = new ZZDefault();
        /// <summary>
        /// Shared by every method. Initialize points it at PORHDTM; lookups and writes then
        /// reassign TABLE_NAME before asking it for an access, update or delete condition.
        /// </summary>
        private ZZDataPermission _DataPermission = new ZZDataPermission();
        /// <summary>
        /// Answers the screen-level ACCESS, ADDNEW, UPDATE and DELETE checks that open Search,
        /// Retrieves, AddNew, Update and Delete.
        /// </summary>
        private ZZDocsPermission _DocsPermission = new ZZDocsPermission();
        /// <summary>
        /// Read in Retrieves for the ZZOrderByAsc flag, which decides the paging direction.
        /// </summary>
        private ZZSetting _Setting = new ZZSetting();
        /// <summary>
        /// Turns the stored add and change timestamps into the strings shown as UZADD_DATE and
        /// UZCHG_DATE.
        /// </summary>
        private XConvert _Convert = new XConvert();

        /// <summary>
        /// Only ties objDefault to the screen code; everything that needs the transaction or the
        /// logon is set up later in Initialize.
        /// </summary>
        public UID02808AM()
        {
            // The code given to objDefault is UID02808A, the same code the permission checks and
            // the SQL statement below use, not the class name.
            objDefault.UID_CODE = "UID02808A";
        }

        /// <summary>
        /// 畫面啟動時的資訊設定
        /// </summary>
        public void Initialize()
        {
            //==== 上線營運相關設定 start
            objDefault.ZZLiveBlock = base.ZZLiveBlock;
            
            //=== set live block ==============
            objDefault.Trans = base.Trans;
            // objDefault needs the logon as well as the transaction, so Default must not be called
            // before Initialize has run.
            objDefault.ZZLOGON_ID = base.ZZLOGON_ID;

            //=== set live block ==============
            _Convert.ZZLiveBlock = base.ZZLiveBlock;
            _Convert.Trans = base.Trans;

            //=== set live block ==============
            _DataPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DataPermission.Trans = base.Trans;

            //=== set data permission =========
            _DataPermission.TABLE_NAME = "PORHDTM";
            _DataPermission.ZZLOGON_ID = base.ZZLOGON_ID; // <== use UID-LOGON_ID
            // DataAccessRight runs here with TABLE_NAME PORHDTM and the current logon. AddNew runs
            // it again after resetting TABLE_NAME, because any lookup in Verify leaves the object
            // pointing at a master table.
            _DataPermission.DataAccessRight();

            //=== set live block ==============
            _DocsPermission.ZZLiveBlock = base.ZZLiveBlock;
            _DocsPermission.Trans = base.Trans;

            //====== setting ==================
            _Setting.ZZLOGON_ID = base.ZZLOGON_ID;
            // _Setting receives only the logon and the transaction; it is not given the live
            // block.
            _Setting.Trans = base.Trans;

            //==== 上線營運相關設定 end
        }

        #region === v i e w  i n i t i a l i z e   f u n c t i o n s ===
        /// <summary>
        /// 驗證 and 帶出相關資料
        /// </summary>
        public UID02808AE Verify(UID02808AE _Entity)
        {
            // PO_NO is trimmed first so the status lookup at the end uses the trimmed value. A
            // null PO_NO throws here, so callers must pass at least an empty string.
            _Entity.PO_NO = _Entity.PO_NO.Trim();

            // Required-field pass. Each of the eleven fields checked here adds a DataMiss
            // exception when it is null or empty, and checking continues so the screen gets every
            // missing field at once. PORT_CODE and CTR_CODE are not in this list; they are
            // validated only when filled.
            if (Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.BUYER_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("BUYER_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("VEN_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.PO_PMT_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("PO_PMT_CODE", "DataMiss", ""));
            }
            // PO_REQ_DATE and XCHG_RATE are checked only for presence; no lookup below looks at
            // their content.
            if (Util.IsNullOrEmpty(_Entity.PO_REQ_DATE))
            {
                _Entity.Exceptions.Add(new LogisticException("PO_REQ_DATE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.PTERM_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.DELY_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.XCHG_RATE))
            {
                _Entity.Exceptions.Add(new LogisticException("XCHG_RATE", "DataMiss", ""));
            }
            if (Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataMiss", ""));
            }

            // Lookup pass. Each filled code is checked against its master table with a one-row
            // query narrowed by the data-permission access condition for that table. No row, or a
            // row whose Verified flag is false, gives DataNotFd carrying the entered value; a
            // match copies the stored code back onto the entity. An empty field skips its lookup,
            // so it yields only the DataMiss above, never both.
            if (!Util.IsNullOrEmpty(_Entity.ODTP_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZUODTPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("ODTP_CODE", _Entity.ODTP_CODE);

                // TABLE_NAME is set before AccessCondition so the condition gets the rules for
                // ZUODTPTM rather than those of whichever table was set before.
                _DataPermission.TABLE_NAME = "ZUODTPTM";
                _DataPermission.AccessCondition(objCondition);
                
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                // Top is 1, so the list holds zero or one row.
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                }
                else
                {
                    ZUODTPTMEntity objEntity = (ZUODTPTMEntity)objEntityContainer[0];
                    // A returned row that is not Verified is treated the same as no row.
                    if (objEntity.Verified)
                    {
                        _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("ODTP_CODE", "DataNotFd", _Entity.ODTP_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.COMP_CODE))
            {
                // Same pattern for the company code against ZNCOMPTM. AddNew later feeds the
                // checked COMP_CODE and ODTP_CODE into the PO number generator.
                objRetrieveEntity = new CriteriaRetrieve(typeof(ZNCOMPTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("COMP_CODE", _Entity.COMP_CODE);

                _DataPermission.TABLE_NAME = "ZNCOMPTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                }
                else
                {
                    ZNCOMPTMEntity objEntity = (ZNCOMPTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.COMP_CODE = objEntity.COMP_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("COMP_CODE", "DataNotFd", _Entity.COMP_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.BUYER_CODE))
            {
                // Buyer code against BUYERTM, following the same not-found and unverified rules.
                objRetrieveEntity = new CriteriaRetrieve(typeof(BUYERTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("BUYER_CODE", _Entity.BUYER_CODE);

                _DataPermission.TABLE_NAME = "BUYERTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("BUYER_CODE", "DataNotFd", _Entity.BUYER_CODE));
                }
                else
                {
                    BUYERTMEntity objEntity = (BUYERTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.BUYER_CODE = objEntity.BUYER_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("BUYER_CODE", "DataNotFd", _Entity.BUYER_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                // Vendor code against VENRTBM. Only the code is copied back here; the vendor name
                // is filled by Retrieves, AddNew and Update.
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);

                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("VEN_CODE", "DataNotFd", _Entity.VEN_CODE));
                }
                else
                {
                    VENRTBMEntity objEntity = (VENRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.VEN_CODE = objEntity.VEN_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("VEN_CODE", "DataNotFd", _Entity.VEN_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.PO_PMT_CODE))
            {
                // The entity field is PO_PMT_CODE but the master column is PMT_CODE, so the
                // condition and the copy-back use the master name while exceptions are still
                // reported under PO_PMT_CODE.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PMTCDTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("PMT_CODE", _Entity.PO_PMT_CODE);

                _DataPermission.TABLE_NAME = "PMTCDTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("PO_PMT_CODE", "DataNotFd", _Entity.PO_PMT_CODE));
                }
                else
                {
                    PMTCDTMEntity objEntity = (PMTCDTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.PO_PMT_CODE = objEntity.PMT_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("PO_PMT_CODE", "DataNotFd", _Entity.PO_PMT_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                // Currency is only validated here. The exchange rate from CCYRTBM is copied onto
                // the entity only by Default, Retrieves, AddNew and Update.
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                }
                else
                {
                    CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.CCY_CODE = objEntity.CCY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CCY_CODE", "DataNotFd", _Entity.CCY_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.PTERM_CODE))
            {
                // Payment-term code against PTERMTM, with the same not-found and unverified
                // handling.
                objRetrieveEntity = new CriteriaRetrieve(typeof(PTERMTMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("PTERM_CODE", _Entity.PTERM_CODE);

                _DataPermission.TABLE_NAME = "PTERMTM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
                }
                else
                {
                    PTERMTMEntity objEntity = (PTERMTMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.PTERM_CODE = objEntity.PTERM_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("PTERM_CODE", "DataNotFd", _Entity.PTERM_CODE));
                    }
                }
            }

            if(!Util.IsNullOrEmpty(_Entity.DELY_CODE))
            {
                // Delivery code against DELYTBM, with the same not-found and unverified handling.
                objRetrieveEntity = new CriteriaRetrieve(typeof(DELYTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("DELY_CODE", _Entity.DELY_CODE);

                _DataPermission.TABLE_NAME = "DELYTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataNotFd", _Entity.DELY_CODE));
                }
                else
                {
                    DELYTBMEntity objEntity = (DELYTBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.DELY_CODE = objEntity.DELY_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("DELY_CODE", "DataNotFd", _Entity.DELY_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.SVIA_CODE))
            {
                // SVIA_CODE against SVIATBM. It is required above, so an empty value never reaches
                // this lookup.
                objRetrieveEntity = new CriteriaRetrieve(typeof(SVIATBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("SVIA_CODE", _Entity.SVIA_CODE);

                _DataPermission.TABLE_NAME = "SVIATBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                }
                else
                {
                    SVIATBMEntity objEntity = (SVIATBMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("SVIA_CODE", "DataNotFd", _Entity.SVIA_CODE));
                    }
                }
            }

            // Optional field: the port code is checked against PORTBLM only when filled, and an
            // empty port raises nothing.
            if (!Util.IsNullOrEmpty(_Entity.PORT_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(PORTBLMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("PORT_CODE", _Entity.PORT_CODE);

                _DataPermission.TABLE_NAME = "PORTBLM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("PORT_CODE", "DataNotFd", _Entity.PORT_CODE));
                }
                else
                {
                    PORTBLMEntity objEntity = (PORTBLMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.PORT_CODE = objEntity.PORT_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("PORT_CODE", "DataNotFd", _Entity.PORT_CODE));
                    }
                }
            }

            if (!Util.IsNullOrEmpty(_Entity.CTR_CODE))
            {
                // Optional field: CTR_CODE is checked against CENTERM only when filled.
                objRetrieveEntity = new CriteriaRetrieve(typeof(CENTERMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CTR_CODE", _Entity.CTR_CODE);

                _DataPermission.TABLE_NAME = "CENTERM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                if (objEntityContainer.Count == 0)
                {
                    _Entity.Exceptions.Add(new LogisticException("CTR_CODE", "DataNotFd", _Entity.CTR_CODE));
                }
                else
                {
                    CENTERMEntity objEntity = (CENTERMEntity)objEntityContainer[0];
                    if (objEntity.Verified)
                    {
                        _Entity.CTR_CODE = objEntity.CTR_CODE;
                    }
                    else
                    {
                        _Entity.Exceptions.Add(new LogisticException("CTR_CODE", "DataNotFd", _Entity.CTR_CODE));
                    }
                }
            }


            //狀態檢查
                //==== Change Lowlayer ====
            CriteriaRetrieve objStatusRetrieve = new CriteriaRetrieve(typeof(PORHDTMEntity));
            // Status check. The existing header for this PO_NO is read without any data-permission
            // condition. When none exists, as for a PO number not yet saved, the check is skipped.
            objCondition = objStatusRetrieve.NewCondition();
            objCondition.Equals("PO_NO", _Entity.PO_NO);
            EntityObject oPORHDTMEntity = Trans.RetrieveEntity(objStatusRetrieve);
                
            if (oPORHDTMEntity != null) 
            {
                PORHDTMEntity objPORHDTMEntity = (PORHDTMEntity)oPORHDTMEntity;
                ZZStatusCheck objStatusCheck = new ZZStatusCheck();
                objStatusCheck.Trans = Trans;
                // ZZStatusCheck decides, under the rule set ODTP_CODE_HD, whether the stored
                // ODTP_STATUS allows the action in ATVT_CODE. Callers set ATVT_CODE before calling
                // Verify, so the same header can pass for one action and fail for another. On
                // failure the exception carries the checker's Caption as its key and the stored
                // status as its value.
                if (!objStatusCheck.Validate("ODTP_CODE_HD", objPORHDTMEntity.ODTP_STATUS, _Entity.ATVT_CODE))
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_STATUS", objStatusCheck.Caption, objPORHDTMEntity.ODTP_STATUS));
                }
            }

            // The same instance that came in is returned, changed in place.
            return _Entity;
        }
        /// <summary>
        /// Runs the single-entity Verify on each item in order. The returned list holds the same
        /// entity objects, each with its own Exceptions, and an empty input gives an empty list.
        /// </summary>
        public List<UID02808AE> Verify(List<UID02808AE> _Entitys)
        {
            List<UID02808AE> list = new List<UID02808AE>();

            foreach (UID02808AE obj in _Entitys)
            {
                list.Add(this.Verify(obj));
            }
            return list;
        }
        #endregion
        #region === v i e w  d e f a u l t   f u n c t i o n s ===
        /// <summary>
        /// 依default setting帶出相關欄位值
        /// </summary>
        public UID02808AE Default(UID02808AE _Entity)
        {
            // Every screen field, including PO_NO and ODTP_STATUS, is replaced by what
            // objDefault.getDefault returns for the field name and its current value.
            _Entity.PO_NO = objDefault.getDefault("PO_NO", _Entity.PO_NO);
            _Entity.ODTP_XREV = objDefault.getDefault("ODTP_XREV", _Entity.ODTP_XREV);
            _Entity.ODTP_STATUS = objDefault.getDefault("ODTP_STATUS", _Entity.ODTP_STATUS);
            _Entity.ODTP_CODE = objDefault.getDefault("ODTP_CODE", _Entity.ODTP_CODE);
            _Entity.COMP_CODE = objDefault.getDefault("COMP_CODE", _Entity.COMP_CODE);
            _Entity.BUYER_CODE = objDefault.getDefault("BUYER_CODE", _Entity.BUYER_CODE);
            _Entity.VEN_CODE = objDefault.getDefault("VEN_CODE", _Entity.VEN_CODE);
            _Entity.VEN_NAME01 = objDefault.getDefault("VEN_NAME01", _Entity.VEN_NAME01);
            _Entity.PO_PMT_CODE = objDefault.getDefault("PO_PMT_CODE", _Entity.PO_PMT_CODE);
            _Entity.PO_REQ_DATE = objDefault.getDefault("PO_REQ_DATE", _Entity.PO_REQ_DATE);
            _Entity.CCY_CODE = objDefault.getDefault("CCY_CODE", _Entity.CCY_CODE);
            _Entity.PTERM_CODE = objDefault.getDefault("PTERM_CODE", _Entity.PTERM_CODE);
            _Entity.DELY_CODE = objDefault.getDefault("DELY_CODE", _Entity.DELY_CODE);
            _Entity.XCHG_RATE = objDefault.getDefault("XCHG_RATE", _Entity.XCHG_RATE);
            _Entity.SVIA_CODE = objDefault.getDefault("SVIA_CODE", _Entity.SVIA_CODE);
            _Entity.PORT_CODE = objDefault.getDefault("PORT_CODE", _Entity.PORT_CODE);
            _Entity.DISC_FAT = objDefault.getDefault("DISC_FAT", _Entity.DISC_FAT);
            _Entity.CTR_CODE = objDefault.getDefault("CTR_CODE", _Entity.CTR_CODE);
            _Entity.PO_PI_NO = objDefault.getDefault("PO_PI_NO", _Entity.PO_PI_NO);
            _Entity.PO_VAT_TAX = objDefault.getDefault("PO_VAT_TAX", _Entity.PO_VAT_TAX);
            _Entity.PO_ODTP_RMKS01 = objDefault.getDefault("PO_ODTP_RMKS01", _Entity.PO_ODTP_RMKS01);

            // The currency lookup runs after the defaults, so a CCY_CODE that came from a default
            // also gets its rate.
            ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
            if(!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
                // Unlike Verify, a missing or unverified currency adds no exception here and
                // leaves the fields as defaulted. A match overwrites XCHG_RATE with the currency
                // table's rate; for example, a defaulted rate of 1 becomes whatever CCYRTBM holds
                // for that code.
                if (objEntityContainer.Count > 0) 
                {
                    CCYRTBMEntity objEntity = (CCYRTBMEntity)objEntityContainer[0];
					if (objEntity.Verified)
                    {
                        _Entity.CCY_CODE = objEntity.CCY_CODE;
                        _Entity.XCHG_RATE = objEntity.XCHG_RATE;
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
        /// Applies Default to each item in order and returns a new list holding the same, changed
        /// entity objects.
        /// </summary>
        public List<UID02808AE> Default(List<UID02808AE> _Entitys)
        {
            List<UID02808AE> objRtns = new List<UID02808AE>();
            
            foreach (UID02808AE obj in _Entitys)
            {
                objRtns.Add(this.Default(obj));
            }
            return objRtns;
        }
        #endregion

        /// <summary>
        /// Builds a grid from query QID02808A. ZZSQLStatement loads the query definition, the three
        /// condition and value pairs from objEventArgs.Data are appended as WHERE clauses, and each
        /// result row becomes a Wxf record with a packed primary-key string. A caller without
        /// ACCESS right gets only a NotAccessRight exception and no Wxf.
        /// </summary>
        public UID02808AE Search(XEventArgs objEventArgs, UID02808AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02808A", "NotAccessRight", ""));
                return _Entity;
            }
                        
            //==== Change Lowlayer ====
            ZZSQLStatement oZZSQLStatement = new ZZSQLStatement();
            oZZSQLStatement.Trans = Trans;
            oZZSQLStatement.UID_CODE = "UID02808A";
            oZZSQLStatement.ZZLiveBlock = ZZLiveBlock;
            // Restrict and the QueryRows Top both ask for one row more than objEventArgs.Top. With
            // a Top of 50, up to 51 rows are read, and all of them are written to the Wxf.
            oZZSQLStatement.Restrict = objEventArgs.Top + 1;
            oZZSQLStatement.Process("QID02808A");

            ZZQLite oZZQLite = oZZSQLStatement.oZZQLite;
            //' ==== 1. condition
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T1"], objEventArgs.Data["V1"]);
            //' ==== 2. parameter
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T2"], objEventArgs.Data["V2"]);
            //' ==== 3. temp condition
            oZZQLite.AddXWhereClause("", objEventArgs.Data["T3"], objEventArgs.Data["V3"]);
            // SQLStatement is read only after Make, which follows the three AddXWhereClause calls
            // made in the order T1/V1, T2/V2, T3/V3.
            oZZQLite.Make();

            QueryRows objQueryRows = new QueryRows(Trans);
            objQueryRows.CommandText = oZZQLite.SQLStatement;
            objQueryRows.Top = objEventArgs.Top + 1;
            objQueryRows.Open();
            
            // The Wxf columns are declared from the same AttributeMappings, in the same order,
            // that later index the row values.
            Wxf objWxf = new Wxf();
            objWxf.XDeclareStart();
            foreach (AttributeMapping objAttributeMapping in oZZQLite.AttributeMappings)
            {
                objWxf.XDeclare(objAttributeMapping);
            }
            objWxf.XDeclareFinal();

            // Holds one row's primary-key text. It is reset at the top of each pass.
            string zPK_DATA = "";
            ZZCOLUMN objZZCOLUMN = new ZZCOLUMN();
            objZZCOLUMN.Trans = Trans;
            // The iterator hands zPK_DATA to the Wxf, commits the record with Update and only then
            // moves to the next row. Each row's key is therefore attached after all its columns
            // are filled, and a query with no rows produces an empty grid.
            for (; objQueryRows.EOF == false; objWxf.PK_DATA = zPK_DATA, objWxf.Update(), objQueryRows.MoveNext())
            {
                zPK_DATA = "";
                objWxf.AddNew();
                // i walks the query columns in step with AttributeMappings, so the row values are
                // matched to mappings by position.
                int i = 0;
                foreach (AttributeMapping objAttributeMapping in oZZQLite.AttributeMappings)
                {
                    objWxf[objAttributeMapping.Name] = objQueryRows[i];

                    // The column's PK_COLUMN_BIT, read after getDefault for its table and column,
                    // decides whether the column joins the key string.
                    objZZCOLUMN.getDefault(objAttributeMapping.TableName, objAttributeMapping.ColumnName);
                    if (objZZCOLUMN.PK_COLUMN_BIT)
                    {
                        if (zPK_DATA != "")
                        {
                            zPK_DATA += "|";
                        }
                        // Each key column is encoded as Base64 of "COLUMN=value", and the parts
                        // are joined with a bar. A row with two key columns gives two encoded
                        // parts and one bar; a row with no key column gets an empty string.
                        zPK_DATA += ZZGeneral.Base64Encoder(objAttributeMapping.ColumnName + "=" + objQueryRows[i]);
                    }
                    i++;
                }
            }
            objQueryRows.Close();

            //===
            _Entity.Wxf = objWxf;
            // The grid travels back on _Entity.Wxf; no other entity field is changed.
            return _Entity;

        }

        /// <summary>
        /// 資料檢索
        /// </summary>
        public UID02808AE Retrieves(XEventArgs objEventArgs, UID02808AE _Entity)
        {
            // Navigation read. Builds one query on PORHDTM from the command in UDEF_CODE, applies
            // the data-permission access condition, and copies the first returned row into
            // _Entity. Without ACCESS right nothing is read.
            if (!_DocsPermission.AccessRight("UID02808A", ZZLOGON_ID, "ACCESS"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02808A", "NotAccessRight", ""));
                return _Entity;
            }

            List<UID02808AE> list = new List<UID02808AE>();
            CriteriaRetrieve objCriteriaRetrieve = new CriteriaRetrieve(typeof(PORHDTMEntity));
            // Top comes from the caller, but only the first returned row is used below.
            objCriteriaRetrieve.Top = objEventArgs.Top;
            objCondition = objCriteriaRetrieve.NewCondition();

            // zASC flips every sort order and comparison below. For LAST and PREV the order is
            // reversed so that the wanted record comes first.
            bool zASC = _Setting.getBoolean("ZZOrderByAsc", "YES");

            switch (objEventArgs.UDEF_CODE)
            {
                // With ascending order and PO numbers P001, P002 and P003, FIRST sorts ascending
                // and yields P001, while LAST sorts descending and yields P003.
                case "FIRST":
                    objCriteriaRetrieve.OrderBy("PO_NO", zASC);
                    break;
                case "LAST":
                    objCriteriaRetrieve.OrderBy("PO_NO", !zASC);
                    break;
                case "NEXT":
                    // NEXT starts from P_DATA when the caller filled it, and from the current
                    // PO_NO when P_DATA is empty. With ascending order and current P002, the
                    // condition is PO_NO > P002 sorted ascending, so the first row is P003.
                    if (_Entity.P_DATA == "")
                    {
                        if (zASC) { objCondition.GreaterThan("PO_NO", _Entity.PO_NO); } else { objCondition.LessThan("PO_NO", _Entity.PO_NO); }
                    }
                    else
                    {
                        if (zASC) { objCondition.GreaterThan("PO_NO", _Entity.P_DATA); } else { objCondition.LessThan("PO_NO", _Entity.P_DATA); }
                    }
                    objCriteriaRetrieve.OrderBy("PO_NO", zASC);
                    break;
                case "PREV":
                    // PREV mirrors NEXT but always starts from PO_NO and sorts the other way. From
                    // P002 in ascending mode it asks for PO_NO < P002 sorted descending and gets
                    // P001, the nearest lower number.
                    if (zASC) { objCondition.LessThan("PO_NO", _Entity.PO_NO); } else { objCondition.GreaterThan("PO_NO", _Entity.PO_NO); }
                    objCriteriaRetrieve.OrderBy("PO_NO", !zASC);
                    break;
                // CANCEL adds no condition and sorts like FIRST, so it loads the first record in
                // order.
                case "CANCEL":
                    objCriteriaRetrieve.OrderBy("PO_NO", zASC);
                    break;
                case "LOOKUP":
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_COLUMN_NAME...[" + objEventArgs.Data["LOOKUP_COLUMN_NAME"]);
                    ZZTrace.Debug(ZFILE_NAME, "...LOOKUP_DATA...[" + objEventArgs.Data["LOOKUP_DATA"]);
                    // LOOKUP_COLUMN_NAME may list several attribute codes separated by semicolons,
                    // and each one gets an Expression with the same LOOKUP_DATA.
                    string zNAME = objEventArgs.Data["LOOKUP_COLUMN_NAME"];
                    string zDATA = objEventArgs.Data["LOOKUP_DATA"];
                    // A semicolon is appended before splitting, so the split yields one more
                    // element than there are names, and the last element is empty. For example,
                    // "PO_NO;VEN_CODE" gives three elements, and the loop passes the empty last
                    // one to Expression as well.
                    zNAME += ";";
                    string[] s_ATTRIBUTE_CODEs = zNAME.Split(';');
                    for (int ii = 0; ii < s_ATTRIBUTE_CODEs.Length; ii++)
                    {
                        string ATTRIBUTE_CODE = s_ATTRIBUTE_CODEs[ii];

                        // When Data holds more than one entry, each expression goes into a nested
                        // condition made from the main one; with a single entry it is added to the
                        // main condition directly.
                        if (objEventArgs.Data.Count > 1) //Page_Query make () append
                        {
                            Condition objPickCondition = objCondition.NewCondition();
                            objPickCondition.Expression(ATTRIBUTE_CODE, zDATA);
                        }
                        else 
                        {
                            objCondition.Expression(ATTRIBUTE_CODE, zDATA);
                        }

                    }
                    objCriteriaRetrieve.OrderBy("PO_NO", zASC);
                    break;
                case "ACTIVETAB":
                    // ACTIVETAB and the default branch both pin the query to the current PO_NO
                    // when one is given. An empty PO_NO leaves them unfiltered, so the first
                    // record in sort order is loaded.
                    if (_Entity.PO_NO != "")
                    {
                        objCondition.Equals("PO_NO", _Entity.PO_NO);
                    }
                    objCriteriaRetrieve.OrderBy("PO_NO", zASC);
                    break;
                default:
                    if (_Entity.PO_NO != "")
                    {
                        objCondition.Equals("PO_NO", _Entity.PO_NO);
                    }
                    objCriteriaRetrieve.OrderBy("PO_NO", zASC);
                    break;
            }

            //=== 資料權限Apply
            _DataPermission.AccessCondition(objCondition);
            
            // The access condition was applied after the switch, so it narrows every navigation
            // case. Only objEntitys[0] is used below.
            List<PORHDTMEntity> objEntitys = Trans.RetrieveEntitys<PORHDTMEntity>(objCriteriaRetrieve);

            //自動換頁
            ZZTrace.Debug(ZFILE_NAME, "...123456...[" + objEntitys.Count);
            // Empty results are reported per command: NEXT gives DataEOF, PREV gives DataBOF, and
            // FIRST or LAST give DataBlank, each returning at once. LOOKUP and ACTIVETAB return
            // the entity unchanged with no exception. Any other command also stays silent, except
            // CANCEL, which marks the entity Verified even though nothing was found.
            if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "NEXT")
            {
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataEOF", "DataEOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "PREV")
            {
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataBOF", "DataBOF"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && (objEventArgs.UDEF_CODE == "FIRST" || objEventArgs.UDEF_CODE == "LAST"))
            {
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataBlank", "DataBlank"));
                return _Entity;
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "LOOKUP")
            {
            }
            else if (objEntitys.Count == 0 && objEventArgs.UDEF_CODE == "ACTIVETAB")
            {

            }
            else if (objEntitys.Count == 0)
            {
                if (objEventArgs.UDEF_CODE == "CANCEL")
                {
                    _Entity.DATA_STATUS_CODE = "Verified";
                }
            }
            else
            {
                // A found row overwrites every screen field, the audit fields and the six security
                // codes, with the timestamps formatted by _Convert.
                PORHDTMEntity objEntity = objEntitys[0];

                ZZTrace.IXLELIN_DEBUG_LOG = true;

                _Entity.PO_NO = objEntity.PO_NO;
                _Entity.ODTP_XREV = objEntity.ODTP_XREV;
                _Entity.ODTP_STATUS = objEntity.ODTP_STATUS;
                _Entity.ODTP_CODE = objEntity.ODTP_CODE;
                _Entity.COMP_CODE = objEntity.COMP_CODE;
                _Entity.BUYER_CODE = objEntity.BUYER_CODE;
                _Entity.VEN_CODE = objEntity.VEN_CODE;
                _Entity.PO_PMT_CODE = objEntity.PO_PMT_CODE;
                _Entity.PO_REQ_DATE = objEntity.PO_REQ_DATE;
                _Entity.CCY_CODE = objEntity.CCY_CODE;
                _Entity.PTERM_CODE = objEntity.PTERM_CODE;
                _Entity.DELY_CODE = objEntity.DELY_CODE;
                _Entity.XCHG_RATE = objEntity.XCHG_RATE;
                _Entity.SVIA_CODE = objEntity.SVIA_CODE;
                _Entity.PORT_CODE = objEntity.PORT_CODE;
                _Entity.DISC_FAT = objEntity.DISC_FAT;
                _Entity.CTR_CODE = objEntity.CTR_CODE;
                _Entity.PO_PI_NO = objEntity.PO_PI_NO;
                _Entity.PO_VAT_TAX = objEntity.PO_VAT_TAX;
                _Entity.PO_ODTP_RMKS01 = objEntity.PO_ODTP_RMKS01;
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

                ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
                // VEN_NAME01 is not copied from PORHDTM above, so it is read from VENRTBM. A
                // missing or unverified vendor leaves the name as it was.
                if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);

                    _DataPermission.TABLE_NAME = "VENRTBM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        VENRTBMEntity entity = (VENRTBMEntity)objEntityContainer[0];
                        if (entity.Verified)
                        {
                            _Entity.VEN_CODE = entity.VEN_CODE;
                            _Entity.VEN_NAME01 = entity.VEN_NAME01;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }


                ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
                // Currency enrichment overwrites the XCHG_RATE just copied from the header with
                // the rate now held in CCYRTBM, so the screen shows the currency table's rate. For
                // example, a PO saved at 30.5 shows 31.2 if the table now holds 31.2.
                if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
                {
                    objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                    objRetrieveEntity.Top = 1;
                    objCondition = objRetrieveEntity.NewCondition();
                    objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                    _DataPermission.TABLE_NAME = "CCYRTBM";
                    _DataPermission.AccessCondition(objCondition);
                    objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                    ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
                    if (objEntityContainer.Count > 0)
                    {
                        CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
						if (entity.Verified)
                        {
                            _Entity.CCY_CODE = entity.CCY_CODE;
                            _Entity.XCHG_RATE = entity.XCHG_RATE;
                        }
                        else
                        {
                        }
                    }
                    else
                    {
                    }
                }


                // DATA_STATUS_CODE is set to Verified only on this found-row path and on the empty
                // CANCEL path.
                _Entity.DATA_STATUS_CODE = "Verified";
            }
            return _Entity;
        }
        /// <summary>
        /// Creates a new header. It checks the ADDNEW right and validates the fields, then asks
        /// ZZHDKeyLib for the next PO number and refuses if that number already exists. It then
        /// stamps audit and security data, forces the status to Draft, saves, and finally fills the
        /// vendor name and rate for display.
        /// </summary>
        public UID02808AE AddNew(UID02808AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808A", ZZLOGON_ID, "ADDNEW"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02808A", "NotAddnewRight", ""));
                return _Entity;
            }

            //==== Change Highlayer ====
            _Entity.ATVT_CODE = "ADDNEW";
            //==== 驗證資料欄位合法性 ====    
            _Entity = this.Verify(_Entity);
            // ATVT_CODE must be set before Verify, because Verify's status check validates against
            // it. Any exception, from a missing field to a failed lookup, stops the method here
            // before a number is generated.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }

            // RetrieveEntity is given this object with only PO_NO set, and its Verified flag
            // afterwards decides whether the number is already taken.
            PORHDTMEntity objPORHDTMEntity = new PORHDTMEntity();
            //PO單號碼產生

            ZZHDKeyLib zZHDKeyLib = new ZZHDKeyLib();
            zZHDKeyLib.Trans = Trans;
            zZHDKeyLib.COMP_CODE = _Entity.COMP_CODE;      //前兩碼 FK-ZNCOMPTM
            zZHDKeyLib.ODTP_CODE = _Entity.ODTP_CODE;      //後兩碼 FK-ZUODTPTM
            zZHDKeyLib.ODTP_CLASS_CODE = "PO";            //PO單
            // Process yields ORD_NO from the company, the order type and the class PO. Any PO_NO
            // the caller typed is replaced by this generated number.
            zZHDKeyLib.Process();

            _Entity.PO_NO = zZHDKeyLib.ORD_NO;

            objPORHDTMEntity.PO_NO = _Entity.PO_NO;
            Trans.RetrieveEntity(objPORHDTMEntity);

            if (objPORHDTMEntity.Verified)
            {
                // A taken number is reported as DataExist, and nothing is saved.
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataExist", _Entity.PO_NO));
                return _Entity;
            }

            // ZADD_DATE takes the server's local clock.
            objPORHDTMEntity.ZADD_DATE = DateTime.Now;
            objPORHDTMEntity.ZADD_USER = ZZLOGON_ID;

            // TABLE_NAME is reset to PORHDTM before DataAccessRight because Verify left it on a
            // master table. ACCESS_AUTH then supplies the six security codes and the security
            // right stamped on the new row.
            _DataPermission.TABLE_NAME = "PORHDTM";
            _DataPermission.DataAccessRight();
            objPORHDTMEntity.ZSECURITY_CODE1 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE1");
            objPORHDTMEntity.ZSECURITY_CODE2 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE2");
            objPORHDTMEntity.ZSECURITY_CODE3 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE3");
            objPORHDTMEntity.ZSECURITY_CODE4 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE4");
            objPORHDTMEntity.ZSECURITY_CODE5 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE5");
            objPORHDTMEntity.ZSECURITY_CODE6 = _DataPermission.ACCESS_AUTH.getValue("SECURITY_CODE6");
            objPORHDTMEntity.ZSECURITY_RIGHT = _DataPermission.ACCESS_AUTH.getInteger("SECURITY_RIGHT"); //<== UID-SECURITY_RIGHT

            // The screen's audit fields are filled from the row before it is saved. ZCHG_DATE and
            // ZCHG_USER are not set by this method, so they show whatever the new object holds.
            _Entity.UZADD_DATE = _Convert.ToDateTimeString(objPORHDTMEntity.ZADD_DATE);
            _Entity.UZADD_USER = objPORHDTMEntity.ZADD_USER;
            _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objPORHDTMEntity.ZCHG_DATE);
            _Entity.UZCHG_USER = objPORHDTMEntity.ZCHG_USER;
            _Entity.USECURITY_CODE1 = objPORHDTMEntity.ZSECURITY_CODE1;
            _Entity.USECURITY_CODE2 = objPORHDTMEntity.ZSECURITY_CODE2;
            _Entity.USECURITY_CODE3 = objPORHDTMEntity.ZSECURITY_CODE3;
            _Entity.USECURITY_CODE4 = objPORHDTMEntity.ZSECURITY_CODE4;
            _Entity.USECURITY_CODE5 = objPORHDTMEntity.ZSECURITY_CODE5;
            _Entity.USECURITY_CODE6 = objPORHDTMEntity.ZSECURITY_CODE6;

            objPORHDTMEntity.PO_NO = _Entity.PO_NO;
            objPORHDTMEntity.ODTP_XREV = _Entity.ODTP_XREV;
            objPORHDTMEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
            objPORHDTMEntity.ODTP_CODE = _Entity.ODTP_CODE;
            objPORHDTMEntity.COMP_CODE = _Entity.COMP_CODE;
            objPORHDTMEntity.BUYER_CODE = _Entity.BUYER_CODE;
            objPORHDTMEntity.VEN_CODE = _Entity.VEN_CODE;
            objPORHDTMEntity.PO_PMT_CODE = _Entity.PO_PMT_CODE;
            objPORHDTMEntity.PO_REQ_DATE = _Entity.PO_REQ_DATE;
            objPORHDTMEntity.CCY_CODE = _Entity.CCY_CODE;
            objPORHDTMEntity.PTERM_CODE = _Entity.PTERM_CODE;
            objPORHDTMEntity.DELY_CODE = _Entity.DELY_CODE;
            objPORHDTMEntity.XCHG_RATE = _Entity.XCHG_RATE;
            objPORHDTMEntity.SVIA_CODE = _Entity.SVIA_CODE;
            objPORHDTMEntity.PORT_CODE = _Entity.PORT_CODE;
            objPORHDTMEntity.DISC_FAT = _Entity.DISC_FAT;
            objPORHDTMEntity.CTR_CODE = _Entity.CTR_CODE;
            objPORHDTMEntity.PO_PI_NO = _Entity.PO_PI_NO;
            objPORHDTMEntity.PO_VAT_TAX = _Entity.PO_VAT_TAX;
            objPORHDTMEntity.PO_ODTP_RMKS01 = _Entity.PO_ODTP_RMKS01;

            // The status copied from the entity a line earlier is replaced here. Every new header
            // is saved as Draft whatever ODTP_STATUS the caller sent, and the entity reports Draft
            // too.
            _Entity.ODTP_STATUS = "Draft";
            objPORHDTMEntity.ODTP_STATUS = _Entity.ODTP_STATUS;

            // Only the header is saved; no detail rows are created here.
            Trans.SaveChanges(objPORHDTMEntity);


            ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
            // After the save, the vendor name and currency rate are refreshed on the returned
            // entity only. The rate written to the row is the one the entity held before this
            // lookup.
            if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);

                _DataPermission.TABLE_NAME = "VENRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    VENRTBMEntity entity = (VENRTBMEntity)objEntityContainer[0];
                    if (entity.Verified)
                    {
                        _Entity.VEN_CODE = entity.VEN_CODE;
                        _Entity.VEN_NAME01 = entity.VEN_NAME01;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }


            ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
            // As in Retrieves, a verified currency match replaces XCHG_RATE on the returned entity
            // but not on the saved row.
            if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
            {
                objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                objRetrieveEntity.Top = 1;
                objCondition = objRetrieveEntity.NewCondition();
                objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                _DataPermission.TABLE_NAME = "CCYRTBM";
                _DataPermission.AccessCondition(objCondition);
                objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
                if (objEntityContainer.Count > 0)
                {
                    CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
					if (entity.Verified)
                    {
                        _Entity.CCY_CODE = entity.CCY_CODE;
                        _Entity.XCHG_RATE = entity.XCHG_RATE;
                    }
                    else
                    {
                    }
                }
                else
                {
                }
            }

            // Marks the entity as matching a stored row, as Retrieves and Update do after success.
            _Entity.DATA_STATUS_CODE = "Verified";
            return _Entity;
        }
        /// <summary>
        /// Saves screen values over an existing header. It checks the UPDATE right and the status
        /// rule, requires PO_NO and runs Verify, then rereads the row under the update condition
        /// and copies every editable field onto it.
        /// </summary>
        public UID02808AE Update(UID02808AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808A", ZZLOGON_ID, "UPDATE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02808A", "NotUpdateRight", ""));
                return _Entity;
            }
                        
            //==== Change Highlayer ====
            _Entity.ATVT_CODE = "UPDATE";

                    //==== Change Highlayer ====
            CriteriaRetrieve objStatusRetrieve = new CriteriaRetrieve(typeof(PORHDTMEntity)); // Change
            objCondition = objStatusRetrieve.NewCondition();
            objCondition.Equals("PO_NO", _Entity.PO_NO);
                EntityObject oPORHDTMEntity = Trans.RetrieveEntity(objStatusRetrieve);

            // Unlike Delete, a failed status check here does not return at once; it is collected,
            // and the method stops at the exception check after Verify.
            if (oPORHDTMEntity != null)
            {
                PORHDTMEntity objPORHDTMEntity = (PORHDTMEntity)oPORHDTMEntity;
                ZZStatusCheck objStatusCheck = new ZZStatusCheck();
                objStatusCheck.Trans = Trans;
                if (!objStatusCheck.Validate("ODTP_CODE_HD", objPORHDTMEntity.ODTP_STATUS, _Entity.ATVT_CODE))
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_STATUS", objStatusCheck.Caption, objPORHDTMEntity.ODTP_STATUS));
                }
            }

            // An empty PO_NO adds DataMiss. Verify still runs, so every other field error is
            // collected as well.
            if (_Entity.PO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataMiss", ""));
            }

            //==== 驗證資料欄位合法性 ====    
            _Entity = this.Verify(_Entity);
            // Nothing is written when any exception was gathered above, whether from the status,
            // from PO_NO or from Verify.
            if (_Entity.Exceptions.Count > 0)
            {
                return _Entity;
            }
            

            objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("PO_NO", _Entity.PO_NO);
            // TABLE_NAME is set back to PORHDTM, which Verify changed, so the header is reread
            // through the update condition for its own table. No row, or an unverified one, gives
            // DataNotFd.
            _DataPermission.TABLE_NAME = "PORHDTM";
            _DataPermission.UpdateCondition(objCondition);

            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                PORHDTMEntity objPORHDTMEntity = (PORHDTMEntity)objEntity;
                if (objPORHDTMEntity.Verified)
                {
                    // Only the change stamp is set here; the ZADD fields and the security codes on
                    // the stored row stay as they were.
                    objPORHDTMEntity.ZCHG_DATE = DateTime.Now;
                    objPORHDTMEntity.ZCHG_USER = ZZLOGON_ID;

                    objPORHDTMEntity.PO_NO = _Entity.PO_NO;
                    objPORHDTMEntity.ODTP_XREV = _Entity.ODTP_XREV;
                    // Unlike AddNew, ODTP_STATUS is taken from the entity as sent, so the caller's
                    // status is saved.
                    objPORHDTMEntity.ODTP_STATUS = _Entity.ODTP_STATUS;
                    objPORHDTMEntity.ODTP_CODE = _Entity.ODTP_CODE;
                    objPORHDTMEntity.COMP_CODE = _Entity.COMP_CODE;
                    objPORHDTMEntity.BUYER_CODE = _Entity.BUYER_CODE;
                    objPORHDTMEntity.VEN_CODE = _Entity.VEN_CODE;
                    objPORHDTMEntity.PO_PMT_CODE = _Entity.PO_PMT_CODE;
                    objPORHDTMEntity.PO_REQ_DATE = _Entity.PO_REQ_DATE;
                    objPORHDTMEntity.CCY_CODE = _Entity.CCY_CODE;
                    objPORHDTMEntity.PTERM_CODE = _Entity.PTERM_CODE;
                    objPORHDTMEntity.DELY_CODE = _Entity.DELY_CODE;
                    objPORHDTMEntity.XCHG_RATE = _Entity.XCHG_RATE;
                    objPORHDTMEntity.SVIA_CODE = _Entity.SVIA_CODE;
                    objPORHDTMEntity.PORT_CODE = _Entity.PORT_CODE;
                    objPORHDTMEntity.DISC_FAT = _Entity.DISC_FAT;
                    objPORHDTMEntity.CTR_CODE = _Entity.CTR_CODE;
                    objPORHDTMEntity.PO_PI_NO = _Entity.PO_PI_NO;
                    objPORHDTMEntity.PO_VAT_TAX = _Entity.PO_VAT_TAX;
                    objPORHDTMEntity.PO_ODTP_RMKS01 = _Entity.PO_ODTP_RMKS01;

                    // The save happens before the display lookups. The saved XCHG_RATE is the
                    // entity's value, and the returned one may then be replaced from CCYRTBM.
                    Trans.SaveChanges(objPORHDTMEntity);


                    ZZTrace.Debug(ZFILE_NAME, "_Entity.VEN_CODE=" + _Entity.VEN_CODE);
                    if (!Util.IsNullOrEmpty(_Entity.VEN_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(VENRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("VEN_CODE", _Entity.VEN_CODE);

                        _DataPermission.TABLE_NAME = "VENRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "VENRTBM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            VENRTBMEntity entity = (VENRTBMEntity)objEntityContainer[0];
                            if (entity.Verified)
                            {
                                _Entity.VEN_CODE = entity.VEN_CODE;
                                _Entity.VEN_NAME01 = entity.VEN_NAME01;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }


                    ZZTrace.Debug(ZFILE_NAME, "_Entity.CCY_CODE=" + _Entity.CCY_CODE);
                    if (!Util.IsNullOrEmpty(_Entity.CCY_CODE))
                    {
                        objRetrieveEntity = new CriteriaRetrieve(typeof(CCYRTBMEntity));
                        objRetrieveEntity.Top = 1;
                        objCondition = objRetrieveEntity.NewCondition();
                        objCondition.Equals("CCY_CODE", _Entity.CCY_CODE);

                        _DataPermission.TABLE_NAME = "CCYRTBM";
                        _DataPermission.AccessCondition(objCondition);
                        objEntityContainer = this.Trans.RetrieveEntitys(objRetrieveEntity);
                        ZZTrace.Debug(ZFILE_NAME, "CCYRTBM" + objEntityContainer.Count);
                        if (objEntityContainer.Count > 0)
                        {
                            CCYRTBMEntity entity = (CCYRTBMEntity)objEntityContainer[0];
							if (entity.Verified)
                            {
                                _Entity.CCY_CODE = entity.CCY_CODE;
                                _Entity.XCHG_RATE = entity.XCHG_RATE;
                            }
                            else
                            {
                            }
                        }
                        else
                        {
                        }
                    }

                    // The audit and security fields are echoed from the stored row, which now
                    // carries the new change date and user.
                    _Entity.UZADD_DATE = _Convert.ToDateTimeString(objPORHDTMEntity.ZADD_DATE);
                    _Entity.UZADD_USER = objPORHDTMEntity.ZADD_USER;
                    _Entity.UZCHG_DATE = _Convert.ToDateTimeString(objPORHDTMEntity.ZCHG_DATE);
                    _Entity.UZCHG_USER = objPORHDTMEntity.ZCHG_USER;
                    _Entity.USECURITY_CODE1 = objPORHDTMEntity.ZSECURITY_CODE1;
                    _Entity.USECURITY_CODE2 = objPORHDTMEntity.ZSECURITY_CODE2;
                    _Entity.USECURITY_CODE3 = objPORHDTMEntity.ZSECURITY_CODE3;
                    _Entity.USECURITY_CODE4 = objPORHDTMEntity.ZSECURITY_CODE4;
                    _Entity.USECURITY_CODE5 = objPORHDTMEntity.ZSECURITY_CODE5;
                    _Entity.USECURITY_CODE6 = objPORHDTMEntity.ZSECURITY_CODE6;

                    _Entity.DATA_STATUS_CODE = "Verified";
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataNotFd", ""));
                }
            }
            else
            {   
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataNotFd", ""));
            }

            return _Entity;
        }
        /// <summary>
        /// Removes a header and its child rows. It checks the DELETE right, requires PO_NO, and
        /// stops at once if the status rule forbids deletion; it then deletes the header and every
        /// PORDTLM and PORMITM row with the same PO_NO.
        /// </summary>
        public UID02808AE Delete(UID02808AE _Entity)
        {
            if (!_DocsPermission.AccessRight("UID02808A", ZZLOGON_ID, "DELETE"))
            {
                _Entity.Exceptions.Add(new LogisticException("UID02808A", "NotDeleteRight", ""));
                return _Entity;
            }
                        
            //==== Change Highlayer ====
            _Entity.ATVT_CODE = "DELETE";


            // No Verify runs here, so PO_NO is the only field this method needs.
            if (_Entity.PO_NO == "")
            {
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataMiss", ""));
                return _Entity;
            }

            //==== Change Highlayer ====
            CriteriaRetrieve objStatusRetrieve = new CriteriaRetrieve(typeof(PORHDTMEntity)); // Change
            objCondition = objStatusRetrieve.NewCondition();
            objCondition.Equals("PO_NO", _Entity.PO_NO);
            EntityObject oPORHDTMEntity = Trans.RetrieveEntity(objStatusRetrieve);

            if (oPORHDTMEntity != null)
            {
                PORHDTMEntity objPORHDTMEntity = (PORHDTMEntity)oPORHDTMEntity;
                ZZStatusCheck objStatusCheck = new ZZStatusCheck();
                objStatusCheck.Trans = Trans;
                // Here a failed status rule returns immediately, so nothing is deleted.
                if (!objStatusCheck.Validate("ODTP_CODE_HD", objPORHDTMEntity.ODTP_STATUS, _Entity.ATVT_CODE))
                {
                    _Entity.Exceptions.Add(new LogisticException("ODTP_STATUS", objStatusCheck.Caption, objPORHDTMEntity.ODTP_STATUS));
                    return _Entity;
                }
            }
            

            objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("PO_NO", _Entity.PO_NO);
            // Only the header read goes through DeleteCondition; the child queries below match on
            // PO_NO alone.
            _DataPermission.DeleteCondition(objCondition);

            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                // The header is deleted first, then the PORDTLM rows, then the PORMITM rows, all
                // through the same Trans.
                if (objEntity.Verified)
                {
                    //刪除PORHDTM
                    Trans.DeleteEntity(objEntity);

                    //刪除PORDTLM
                    CriteriaRetrieve objRetrieveEntity_PORDTLMEntity = new CriteriaRetrieve(typeof(PORDTLMEntity));
                    objCondition = objRetrieveEntity_PORDTLMEntity.NewCondition();
                    objCondition.Equals("PO_NO", _Entity.PO_NO);

                    // Every matching PORDTLM row is deleted one by one; an empty list deletes
                    // nothing.
                    List<EntityObject> objEntityContainer_PORDTLMEntity = Trans.RetrieveEntitys(objRetrieveEntity_PORDTLMEntity);
                    for (int k = 0; k < objEntityContainer_PORDTLMEntity.Count; k++)
                    {
                        Trans.DeleteEntity(objEntityContainer_PORDTLMEntity[k]);
                    }

                    //刪除PORMITM
                    CriteriaRetrieve objRetrieveEntity_PORMITMEntity = new CriteriaRetrieve(typeof(PORMITMEntity));
                    objCondition = objRetrieveEntity_PORMITMEntity.NewCondition();
                    objCondition.Equals("PO_NO", _Entity.PO_NO);

                    List<EntityObject> objEntityContainer_PORMITMEntity = Trans.RetrieveEntitys(objRetrieveEntity_PORMITMEntity);

                    // The same one-by-one deletion for PORMITM; a PO with no such rows skips the
                    // loop.
                    for (int l = 0; l < objEntityContainer_PORMITMEntity.Count; l++)
                    {
                        Trans.DeleteEntity(objEntityContainer_PORMITMEntity[l]);
                    }
                }
                else
                {
                    _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataNotFd", ""));
                    return _Entity;
                }
            }
            else
            {
                // A missing header adds DataNotFd and leaves any child rows untouched.
                _Entity.Exceptions.Add(new LogisticException("PO_NO", "DataNotFd", ""));
            }
            
            return _Entity;

        }

        /// <summary>
        /// 使用者自訂的功能
        /// </summary>
        public UID02808AE UserDefine(XEventArgs objEventArgs, UID02808AE _Entity)
        {

            // Reads the header for PO_NO under the data-permission update condition. The row found
            // is not copied to _Entity, which is returned as passed in.
            objRetrieveEntity = new CriteriaRetrieve(typeof(PORHDTMEntity));
            objCondition = objRetrieveEntity.NewCondition();
            objCondition.Equals("PO_NO", _Entity.PO_NO);
            _DataPermission.UpdateCondition(objCondition);

            EntityObject objEntity = Trans.RetrieveEntity(objRetrieveEntity);
            if (objEntity != null)
            {
                if (objEntity.Verified)
                {
                }
            }

            return _Entity;

        }
    }
}
