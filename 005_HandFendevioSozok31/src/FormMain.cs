/*
 * Sets up the main window for the SOZOK product and links it to the shared _dataManager. The
 * constructor wires toolbar and tree events, gives the data manager delegates into CalculateMain
 * and ConvertMain, and pins the 再計算ツールバー to row 1, column 1. Once the start check has passed,
 * FormMain_Load reads the embedded menu XML and schema, lists the tables and tree items to check
 * when a file is opened, and updates stored list wording when the saved Ban or ListVersion is
 * older than "31" / "3.0". The other overrides answer base-class hooks: my-number XML work handed
 * to SozokMyNumberCls, menu enabling, a save check on the active child form, dock layout repair
 * and per-form print-mask flags. Many handlers catch and drop exceptions, so a failure leaves the
 * defaults in place.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Data;
using System.Drawing;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinToolbars;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;


namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : Hand.Fendevio.Lambda.FormMainBase
    {
        private bool camelItiranClick = false;

        private bool camelShowSubForm = false;
        private String camelShowSubFormName = String.Empty;
        private bool camelCloseHantei = false;

        private readonly int MenuStrip_一覧;
        private readonly int MenuStrip_最初;
        private readonly int MenuStrip_前へ;
        private readonly int MenuStrip_次へ;
        private readonly int MenuStrip_最後;

        private Hand.Fendevio.SchemaCheck.SchemaClass camelSchemaClass = null;

        private Hand.Fendevio.SchemaCheck.SchemaIkkatsuCheck camelSchemaIkkatsuCheck = null;

        private bool isNotDeactiveMessage = false;

        /// <summary>
        /// Created in the constructor, so it is not null once the form exists unless a caller
        /// replaces it.
        /// </summary>
        public FormDebug.FormDebug IsFormDebug { get; set; }

        public bool IsActivatedForceForm = false;

        /// <summary>
        /// Reads and writes the Visible flag of the toolbar stored under the key 再計算ツールバー. The
        /// constructor relies on the same key when it fixes the docking position.
        /// </summary>
        public bool Is再計算ボタンVisible
        {
            get
            {
                return base.Toolbars.Toolbars["再計算ツールバー"].Visible;
            }
            set
            {
                base.Toolbars.Toolbars["再計算ツールバー"].Visible = value;
            }
        }

        /// <summary>
        /// Plain wrapper over camelShowSubForm; setting it runs no other logic in this class.
        /// </summary>
        public bool IsShowSubForm
        {
            get { return camelShowSubForm; }
            set { camelShowSubForm = value; }
        }
        /// <summary>
        /// Plain wrapper over camelShowSubFormName, which starts as String.Empty.
        /// </summary>
        public string IsShowSubFormName
        {
            get { return camelShowSubFormName; }
            set { camelShowSubFormName = value; }
        }

        public static string IsActiveFieldName { get; set; }

        private bool isTyohyoShowing = false;
        private bool isDataSelecting = false;
        private bool isMDIClosing = false;

        private bool iseCancel = false;

        /// <summary>
        /// Read-only outside the class; it exposes camelCloseHantei, which starts as false.
        /// </summary>
        public bool IsCloseHantei
        {
            get
            {
                return camelCloseHantei;
            }
        }

        private bool isItiranClick = false;

        private bool throughToolClick = false;

        private bool isShowingSZAIRIfromMessage = false;

        private bool isNotMessage039 = false;
        private bool isNotMessage039_2 = false;

        private bool mdiTabGroupFlag = false;
        private bool isTabGroupInitializing = false;
        private bool isTabMoving = false;

        private System.ComponentModel.IContainer components = null;

        public FormMain()
        {
            // These fields are readonly, so they can only be assigned here or in a field
            // initializer.
            MenuStrip_最初 = 1;
            MenuStrip_前へ = 2;
            MenuStrip_次へ = 3;
            MenuStrip_最後 = 4;

            // Runs the designer setup first, because the lines after it use members it creates,
            // such as ultraTreeTyohyoMenu and the toolbar collection.
            InitializeComponent();
            this.Text = Program.PRODUCTNAME;

            // ツールバーの各ボタンを押した時
            base.Toolbars.ToolClick += new ToolClickEventHandler(ultraToolbarsManager1_ToolClick);
            // Handlers are attached with +=, so any handlers the base class has already added keep
            // running.
            base.Toolbars.BeforeToolDropdown += new BeforeToolDropdownEventHandler(ultraToolbarsManager1_BeforeToolDropdown);

            // フォーム作成時にデリゲートを渡しておくことで、Manager側で呼び出せる仕組み
            Hand.Fendevio.Lambda.LambdaMainProperty.ProductType = ProductType.SOZOK;
            // Edition, Version and Ban are the values FormMain_Load checks against: Version "3.0"
            // is later written to the config as ListVersion.
            _dataManager.Product = ProductType.SOZOK;
            _dataManager.ProductID = "";
            _dataManager.Edition = 2019;
            _dataManager.Version = "3.0";
            _dataManager.Ban = "31";
            // Each assignment replaces any delegate already stored in that slot, so only the last
            // form to set it decides which CalculateMain or ConvertMain method the manager calls.
            _dataManager.getListNameProc = new DataManager.GetListNameProc(CalculateMain.GetListName);
            _dataManager.getDenshiListProc = new DataManager.GetDenshiListProc(CalculateMain.GetDenshiList);
            _dataManager.getDenshiListViewProc = new DataManager.GetDenshiListViewProc(CalculateMain.GetDenshiListView);
            _dataManager.notDeleteListItems = new DataManager.NotDeleteListItems(CalculateMain.NotDeleteListItems);
            _dataManager.listDeleteClickAfter = new DataManager.ListDeleteClickAfter(CalculateMain.ListDeleteClickAfter);
            // A new typed DB data set is created for each main form. FormMain_Load later loads the
            // schema and the menu table through _dataManager.T.
            _dataManager.DataSet = new Hand.Fendevio.Sozok31.DB();
            _dataManager.calculateAllExecute = new DataManager.CalculateAllExecute(CalculateMain.AllExecute);
            _dataManager.calculatePartExecute = new DataManager.CalculatePartExecute(CalculateMain.ZeirishiCalcExecute);
            _dataManager.ChangeRecalcState = new DataManager.InvokeChangeRecalcState(base.ChangeRecalcState);
            _dataManager.BeforeConvertProc = new DataManager.InvokeBeforeConvertProc(ConvertMain.BeforeCovertProc);
            _dataManager.AfterCalculateCheckProc = new DataManager.InvokeAfterCalculateCheckProc(ConvertMain.AfterCovertCalculateProc);
            _dataManager.afterLoadProc = new DataManager.AfterLoadProc(ConvertMain.Open);
            // Unlike the assignments above, this subscribes with +=, so a second FormMain would
            // add a second handler to the same manager.
            _dataManager.ExecDBChangeEventDelete += new DataManager.InvokeDBChangeEventDelete(_dataManager_ExecDBChangeEventDelete);
            // The same LambdaStorage instance is kept in the field and given to the data manager
            // for saving, so both refer to one object.
            lambdaStorage = new LambdaStorage();
            _dataManager.StorageForSave = lambdaStorage;

            messageManagerKobetu.IsDetailMessageDisp = true;
            messageManagerLambda.IsDetailMessageDisp = true;

            // The position is written only when it differs, which avoids an extra layout change
            // when the saved layout already has row 1 and column 1.
            if (base.Toolbars.Toolbars["再計算ツールバー"].DockedColumn != 1)
            {
                base.Toolbars.Toolbars["再計算ツールバー"].DockedColumn = 1;
            }

            if (base.Toolbars.Toolbars["再計算ツールバー"].DockedRow != 1)
            {
                base.Toolbars.Toolbars["再計算ツールバー"].DockedRow = 1;

            }

            // CloseTEZ is a static event on CalculateMain, so this instance handler is reached
            // through the static event.
            CalculateMain.CloseTEZ += CalculateMain_CloseTEZ;

            // Saves the schema-error grid settings when the window closes.
            this.FormClosed += FormMain_FormClosed;

            ((UltraTree)this.ultraTreeTyohyoMenu).BeforeSelect += this.ultraTreeTyohyoMenu_BeforeSelect;

            //入力帳票の直接反映チェック
            SozokMyNumberCls.CationIDListSet(ref this.cautionIDList);

            // A debug form is created up front so that callers can reach IsFormDebug without a
            // null check.
            IsFormDebug = new FormDebug.FormDebug();

            //licenseManager初期化
            licenseDataManagerType = typeof(LicenseDataManager);
        }

        #region イベント

        /// <summary>
        /// Saves the schema-error grid settings only when the dock manager has a schema check pane.
        /// Any exception during shutdown is caught and dropped so that closing can finish.
        /// </summary>
        private void FormMain_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
        {
            try
            {
                if (UtilityDockMan.GetSchemaCheckPane(ultraDockManager1) != null)
                {
                    ucSchemaError1.GridSettingSave_Sozok(ucSchemaError1.IsSozok);
                }
            }
            catch
            {
                //[#44274]終了時エラーは無視する
            }
        }

        /// <summary>
        /// Help pages for the password dialog are looked up by name through SozokHelp.
        /// </summary>
        protected override int GetPasswordDialogHelpPage(String name_)
        {
            return SozokHelp.GetHelpPage(name_);
        }

        /// <summary>
        /// Passes both clear flags and the shared data manager to SozokMyNumberCls, which does the
        /// key handling.
        /// </summary>
        protected override void SetMyNumberKey(bool isClear_, bool isAllClear_)
        {
            SozokMyNumberCls.SetMyNumberKey(isClear_, isAllClear_, _dataManager);
        }
        #endregion
        /// <summary>
        /// Returns true for every ID, form name and preview flag, so this override never holds back
        /// a caution.
        /// </summary>
        public override bool MessageShowCautionJyoken(string id_, string TyohyoN_, bool IsPreveiw_)
        {
            return true;
        }

        /// <summary>
        /// 印刷前に伏せた文字を印刷するかの判定
        /// </summary>
        /// <param name="id_">帳票ID</param>
        /// <returns>true：印刷対象、false：印刷対象外</returns>
        public override bool GetMynumberMaskIsPrint(string id_)
        {
            // Maps a form ID to its own flag in the SOZOK config. For example, "TEZ000" returns
            // IsTEZ020_T_P_1_1. An ID not listed here returns false, and so does any exception
            // while reading the config.
            try
            {
                ConfigSettingSozok conf = ConfigManager.GetInstance().Setting.SozokSetting;

                switch (id_)
                {
                    case "S01000":
                        return conf.IsS01000_T_P_2_1;
                    case "S010S0":
                        return conf.IsS010S0_T_P_2_1;
                    case "S010F1":
                        return conf.IsS010F1_T_P_2_1;
                    // Both TEZ020 and TEZ000 fall through to the same flag, so one setting
                    // controls both forms.
                    case "TEZ020"://[#65695]第１８０２１・第１８０３５・第１８０３６非表示設定①②③
                    case "TEZ000":
                        return conf.IsTEZ020_T_P_1_1;
                    case "KSA010":
                        return conf.IsKSA010_T_P_3_1;
                }
            }
            catch { }

            return false;
        }

        #region マイナンバー

        /// <summary>
        /// マイナンバー用XMLメソッド
        /// </summary>
        /// <param name="mode_">保存読込</param>
        /// <param name="id_"></param>
        /// <param name="tyohyoN_"></param>
        /// <returns></returns>
        public override bool MakeXMLDataSub(modeType mode_, string id_ = "", string tyohyoN_ = "",bool[] rangeItems_ = null,
            int idx_ = -1, string[] rangeItemsTeisei_ = null)
        {
            // Clears the my-number table and, outside the HANYO menu, the hash and authority-error
            // lists before building XML, so nothing is left over from an earlier run. It returns
            // false when any step throws.
            try
            {
                // The mynumberT table may be absent, so it is cleared only when it exists.
                if (_dataManager.LinkD.mynumberT != null)
                {
                    _dataManager.LinkD.mynumberT.mynumber.Clear();
                }


                // In the HANYO menu the hash and the authority errors are kept as they are.
                if (base.MenuType != menuType.HANYO)
                {
                    _dataManager.myHash.Clear();
                    _dataManager.ListAuthorityErr.Clear();
                }
                

                //データ管理者ID
                if (_dataManager["X_DataID"].S == string.Empty)
                {
                    _dataManager["X_DataID"].SS = FendevioCipher.CipherUtility.UuidCreate();
                }

                // rangeItemsTeisei_ is not passed on; SozokMyNumberCls receives the menu type, the
                // data manager, and the ID, form, range and index arguments.
                return SozokMyNumberCls.MakeXmlData(mode_, this.MenuType, this._dataManager, id_, tyohyoN_, rangeItems_, idx_);
            }
            catch
            {
            }

            return false;
        }

        public override void SetCloudIdFromMyNumberDataToLambda()
        {
            SozokMyNumberCls.SetCloudIdFromMyNumberDataToLambda(this.MenuType, this._dataManager);
        }

        //マイナンバーXMLメソッド呼び出し用
        public override void SetReturnCloudId()
        {
            SozokMyNumberCls.SetReturnCloudId(this.MenuType, this._dataManager);
        }

        //[モバイル用]
        public override void SetMyNumberFromCloudToMyNumberData()
        {
            // Cloudサーバーに保存されたマイナンバーデータを取得する
            SozokMyNumberCls.SetMyNumberFromCloudToMyNumberData(this._dataManager);
        }

        // [モバイル用]
        public override void SetDataFromLambdaToMyNumberData()
        {
            // マイナンバーに入力済の帳票を、Data.xmlのシステムのノードに保存する
            SozokMyNumberCls.SetDataFromLambdaToMyNumberData(this._dataManager);
        }

        //[モバイル用]
        public override void DeleteMyNumberIDFromLambda(bool IsLocalDel)
        {
            // Data.xmlのシステムの箇所に保存された、マイナンバーのIDを削除する
            SozokMyNumberCls.DeleteMyNumberIDFromLambda(this._dataManager, IsLocalDel);
        }

        /// <summary>
        /// Defers fully to the base implementation.
        /// </summary>
        public override bool CheckNewMyNumberId()
        {
            return base.CheckNewMyNumberId();
        }

        /// <summary>
        /// Runs only while CalculateMain.IsCloseKoseiForm is set. It closes sub-forms of the TOKU
        /// close type, rebuilds the OTHER menu list, and then clears the flag when the group code
        /// is 0 or the TEZ000_OTHER tool is enabled. For example, with code 2 and that tool
        /// disabled, the flag stays set for the next event.
        /// </summary>
        private void CalculateMain_CloseTEZ(int GroUpCode_)
        {
            try
            {
                if (CalculateMain.IsCloseKoseiForm)
                {
                    Hantei_FormClose((int)HanteiSubform.CloseType.TOKU);

                    // The menu list is rebuilt before the TEZ000_OTHER tool is checked, so the
                    // check sees the state after the rebuild.
                    this.SetMenuList("OTHER", "その他帳票");

                    if (GroUpCode_ == 0)
                    {
                        CalculateMain.IsCloseKoseiForm = false;
                    }

                    if (this.GetTool("TEZ000_OTHER").SharedProps.Enabled)
                    {
                        CalculateMain.IsCloseKoseiForm = false;
                    }
                }
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// If the start check failed, nothing below runs: no menu, schema or calculation manager is
        /// set up.
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // 設定ファイルのバージョン
            double configVersion = 0;
            // 設定ファイルの年号部分
            int configYear = 0;
            if (!_isStartCheckOK)
            {
                return;
            }
            // These parsed literals (3.0 and 31) are the current values that the stored config is
            // compared with further down.
            double.TryParse("3.0", out double otheGengoYearDouble);
            int.TryParse("31", out int otheGengoYear);
            //33531 リストバージョン更新
            if (configManager.Setting.Ban != "")
            {
                // When Ban is empty this block is skipped, so configVersion and configYear stay 0
                // and the update path below runs in full.
                double.TryParse(configManager.Setting.ListVersion, out configVersion);
                Int32.TryParse(configManager.Setting.Ban, out configYear);

                // 設定バージョンと現在バージョンが異なる場合
                if (configManager.Setting.Ban != "31")
                {

                    // OldConfigFix runs whenever the stored Ban is not "31", including older or
                    // unparseable values.
                    configManager.Setting.OldConfigFix();

                }



            }
            // The SOZOK value is cast across to the MahoujinCommon2 ProductType enum that
            // configManager uses.
            this.configManager.ProductType = (Hand.Fendevio.MahoujinCommon2.ProductType)ProductType.SOZOK;
            configManager.Ban = "31";

            // The message manager is attached before CalculateMain is built from the same data
            // manager.
            this._dataManager.MessageManKobetu = messageManagerKobetu;
            this.InstanceOfCalcManager = new CalculateMain(this._dataManager);
            TopMenuInit();



            //MainMenu.xml読込
            System.Reflection.Assembly assemblyself = System.Reflection.Assembly.GetExecutingAssembly();
            // The resource name must match the embedded file exactly. Otherwise
            // GetManifestResourceStream returns null and the StreamReader constructor throws.
            StreamReader srReadFile = new StreamReader(assemblyself.GetManifestResourceStream("Hand.Fendevio.Sozok31.MenuData.xml"), System.Text.Encoding.GetEncoding("UTF-8"));

            mainMenuDataSet.ReadXml(srReadFile);

            //Sozok31.xsd読出
            assemblyself = System.Reflection.Assembly.GetExecutingAssembly();
            srReadFile = new StreamReader(assemblyself.GetManifestResourceStream("Hand.Fendevio.Sozok31.Sozok2019.xsd"),
                                        System.Text.Encoding.GetEncoding("UTF-8"));
            // The schema is loaded before DBChangeEventEntry, so change events are registered on
            // the tables the schema defines.
            _dataManager.T.ReadXmlSchema(srReadFile);
            _dataManager.DBChangeEventEntry();

            // A copy is added because a DataTable that already belongs to mainMenuDataSet cannot
            // be added to a second DataSet.
            _dataManager.T.Tables.Add(mainMenuDataSet.Tables["MainMenu"].Copy());


            Hand.Fendevio.Lambda.ShowHelp.pdfName = "Sozok31.pdf";
            ///ファイルを開く時にチェックするデータ
            this._dataManager.CheckSaveFileDBList = new List<String>();
            //画面表示時にしか使用しないテーブルをデータチェック対象外とする。
            this._dataManager.CheckSaveFileDBList.Add("MainMenu");
            //データファイルを開く時にチェックするツリー項目
            this._dataManager.CheckSaveFileTreeList = new List<String>();
            //共通フォーム
            this._dataManager.CheckSaveFileTreeList.Add("X_STATUS");


            // Common setup runs before the similar-fields CSV is read from the embedded resource.
            SozokCommonCls.FirstSetting();
            SozokCommonCls.ReadRuijiFields("Hand.Fendevio.Sozok31.RuijiH31.csv");

            // Runs when the stored year is older, or when the year is the same and the list
            // version is older. For example, Ban "31" with ListVersion "2.5" takes the else branch
            // and calls the parameterless UpdateListInfo. Ban "" gives year 0 and takes the full
            // path. Ban "31" with "3.0" skips this block.
            if (configYear < otheGengoYear || (configYear == otheGengoYear && configVersion < otheGengoYearDouble))
            {
                try
                {
                    // A different year runs the replacement with explicit before and after lists.
                    // The name arrays and the list arrays have matching lengths of 4, 4 and 1.
                    if (configYear != otheGengoYear)
                    {
                        // 改正前SZAIRI_RIYO
                        string[] szairiRiyoBeforeNames = { "SZAIRI_RIYO_U1", "SZAIRI_RIYO_U2",
                            "SZAIRI_RIYO_U3", "SZAIRI_RIYO_U5" };
                        string[][] szairiRiyoRemoves = GetRemoveList();

                        // 改正前SZAIRI_SAIMOK
                        string[] szairiSaimokBeforeNames = { "SZAIRI_SAIMOK_L4",
                            "SZAIRI_SAIMOK_U5", "SZAIRI_SAIMOK_U6", "SZAIRI_SAIMOK_U8" };
                        string[][] szairiSaimokAdds = GetAddList();

                        // 改正前SZAIRI_SHURUI
                        string[] szairiShuruiBeforeNames = { "SZAIRI_SAIMOK_U3" };

                        // SZAIRI_SHURUI（改正前を置換文字列に変更）
                        string[][] szairiShuruiBefores = GetBeforeList();
                        string[][] szairiShuruiAfters = GetAfterList();

                        ListManager.UpdateListInfo(szairiRiyoBeforeNames, szairiRiyoRemoves,
                                                        szairiSaimokBeforeNames, szairiSaimokAdds,
                                                        szairiShuruiBeforeNames, szairiShuruiBefores, szairiShuruiAfters);

                        // 設定バージョンと現在バージョンが異なる場合
                        if (configVersion < 3)
                        {
                            // Only for configs from a different year whose list version is below
                            // 3. 1.0 or 2.9 qualifies; 3.0 does not.
                            FormConfigSetting();
                        }
                    }
                    else
                    {
                        ListManager.UpdateListInfo();
                    }
                }
                catch { }


            }

            // Stores the current data manager Version as the list version, so a later start
            // compares against "3.0". This runs even when the update above threw.
            if (configManager.Setting.ListVersion != this._dataManager.Version.ToString())
            {
                configManager.Setting.ListVersion = this._dataManager.Version.ToString();
            }
            
        }

        /// <summary>
        /// 改正前(一覧から消す)リストを取得
        /// </summary>
        /// <returns></returns>
        private string[][] GetRemoveList()
        {
            // [0]SZAIRI_RIYO_U1,2,3,5で使用
            string[][] szairiRiyoRemoves = new string[4][];

            // SZAIRI_RIYO_U1は、土地
            szairiRiyoRemoves[0] = new string[] { "自   用   地", "自\u3000 用\u3000 地",
                    "貸   付   地", "貸\u3000 付\u3000 地",
                    "賃   借   権", "賃\u3000 借\u3000 権",
                    "耕   作   権", "耕\u3000 作\u3000 権",
                    "永 小 作 権",
                    "貸   宅   地", "貸\u3000 宅\u3000 地", "貸家建付地",
                    "借   地   権", "借\u3000 地\u3000 権",
                    "普 通 山 林",
                    "保   安   林", "保\u3000 安\u3000 林",
                    "原        野", "原\u3000\u3000\u3000\u3000野",
                    "牧        場", "牧\u3000\u3000\u3000\u3000場",
                    "池        沼", "池\u3000\u3000\u3000\u3000沼",
                    "鉱   泉   地", "鉱\u3000 泉\u3000 地",
                    "雑   種   地", "雑\u3000 種\u3000 地"};

            // SZAIRI_RIYO_U2は、建物
            szairiRiyoRemoves[1] = new string[] { "自 用 家 屋",
                    "貸        家", "貸\u3000\u3000\u3000\u3000家",
                    "駐   車   場", "駐\u3000 車\u3000 場",
                    "養   魚   池", "養\u3000 魚\u3000 池",
                    "広   告   塔", "広\u3000 告\u3000 塔"};

            // SZAIRI_RIYO_U3は、事業用財産
            szairiRiyoRemoves[2] = new string[] { "商        品", "商\u3000\u3000\u3000\u3000品",
                    "製        品", "製\u3000\u3000\u3000\u3000品",
                    "半   製   品", "半\u3000 製\u3000 品",
                    "原   材   料", "原\u3000 材\u3000 料",
                    "電話加入権", "受 取 手 形"};

            // SZAIRI_RIYO_U5は、現金預貯金等
            szairiRiyoRemoves[3] = new string[] { "現        金", "現\u3000\u3000\u3000\u3000金",
                    "普 通 預 金", "当 座 預 金", "定 期 預 金", "通 常 貯 金", "定 額 貯 金",
                    "定 期 積 金", "金 銭 信 託"};

            // Returns a jagged array whose four elements line up with szairiRiyoBeforeNames in
            // FormMain_Load.
            return szairiRiyoRemoves;
        }

        /// <summary>
        /// 改正後(一覧から追加)リストを取得
        /// </summary>
        /// <returns></returns>
        private string[][] GetAddList()
        {
            // [0]SZAIRI_SAIMOK_L4,U5,6,8で使用
            string[][] szairiSaimokAdds = new string[4][];

            szairiSaimokAdds[0] = new string[] { "の受益証券" };

            szairiSaimokAdds[1] = new string[] { "現金預貯金等" };

            //SZAIRI_SAIMOK_U6は、家庭用動産、家具、什器備品、山林
            szairiSaimokAdds[2] = new string[] { "家庭用財産" };

            szairiSaimokAdds[3] = new string[] { "代 償 財 産" };

            return szairiSaimokAdds;
        }

        /// <summary>
        /// 改正前からの置き換え文言
        /// </summary>
        /// <returns></returns>
        private string[][] GetBeforeList()
        {
            // [0]SZAIRI_SAIMOK_U3で使用
            string[][] szairiShuruiBefores = new string[1][];

            szairiShuruiBefores[0] = new string[] { "農\u3000 産\u3000 物" };

            return szairiShuruiBefores;
        }

        /// <summary>
        /// 改正後への置き換え文言
        /// </summary>
        /// <returns></returns>
        private string[][] GetAfterList()
        {
            // [0]SZAIRI_SAIMOK_U3で使用
            string[][] szairiShuruiAfters = new string[1][];

            // Must keep the same shape as GetBeforeList, one group with one entry, so each old
            // word has a replacement.
            szairiShuruiAfters[0] = new string[] { "農 産 物 等" };

            return szairiShuruiAfters;
        }

        /// <summary>
        /// 変更前の設定：フォームの横サイズを修正
        /// </summary>
        private void FormConfigSetting()
        {
            //最大サイズを画面の横サイズに修正
            foreach (FormSettingItem setting in this.configManager.Setting.FormSettings)
            {
                // Only the S12000S_SHINK form setting is changed. Its width is capped at 790 and
                // its height kept, so 900x600 becomes 790x600 and 700x600 stays as it is.
                if (setting.FormName == "S12000S_SHINK")
                {
                    if (setting.Size.Width > 790)
                    {
                        setting.Size = new Size(790, setting.Size.Height);
                    }
                }
            }

        }

        /// <summary>
        /// The toolbars are made visible only after the form has been shown.
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            base.Toolbars.Visible = true;

            // 設定で起動時に開く画面を[開く][開始画面]
            if (configManager.Setting.IsStartPageShow)
            {
                OpeningPageShow();
            }
        }

        /// <summary>
        /// 保存前チェック
        /// アクティブな子画面にチェックが必要な項目があればfalse
        /// </summary>
        /// <returns></returns>
        protected override bool BeforeSaveValidate()
        {
            // Starts as true, so with no active child, or a child of another type, saving is
            // allowed. If an exception is thrown after the check, the result keeps the value it
            // had.
            bool checkResult = true;
            try
            {
                if (this.ActiveMdiChild as FormMDIBaseSozokNeedCheck != null)
                {
                    // When the child reports that a check is needed, the method returns false to
                    // block the save and redraws the child.
                    bool isNeedCheck = (this.ActiveMdiChild as FormMDIBaseSozokNeedCheck).IsNeedCheck();

                    checkResult = !isNeedCheck;
                    if(!checkResult) { // 「保存」状態でチェックが入ったら
                        (this.ActiveMdiChild as FormMDIBaseSozokNeedCheck).ReDraw();
                    }
                }
            }
            catch { }
            return checkResult;
        }

        #region ドッキングタブ設定読込み後の処理

        /// <summary>
        /// 設定読み込み後、メイン画面ドッキングウインドウを設定（子クラスで使用）
        /// </summary>
        protected override void DockSettingLoad_After()
        {
            //閉じるボタンは使用しない
            if (this.ultraDockManager1.ShowCloseButton)
            {
                // Only the close button is hidden here; the rest of the dock setup follows.
                this.ultraDockManager1.ShowCloseButton = false;
            }

            try
            {
                //スキーマチェック設定が無い古い設定だった場合
                if (UtilityDockMan.GetSchemaCheckPane(ultraDockManager1) == null)
                {
                    //xmlファイルのパスを作成
                    String xmlPath = Path.Combine(System.Windows.Forms.Application.StartupPath, "ultraDockManagerDefault.xml");
                    //ドック設定を読み込む
                    this.ultraDockManager1.LoadFromXML(xmlPath);

                    //帳票一覧の再表示設定
                    Infragistics.Win.UltraWinDock.DockableControlPane TyohyoTreePane = UtilityDockMan.GetTyohyoTreePane(ultraDockManager1);

                    // After the reload, the form-list pane follows the IsTyouhyouTreeUse setting.
                    if (TyohyoTreePane != null)
                    {
                        //帳票一覧の再表示
                        if (configManager.Setting.IsTyouhyouTreeUse)
                        {
                            TyohyoTreePane.Closed = false;
                        }
                        else
                        {
                            //一時非表示後だと表示位置がずれる為、固定。
                            if (TyohyoTreePane.DockedState == Infragistics.Win.UltraWinDock.DockedState.Floating)
                            {
                                // A floating pane is pinned before it is closed, as the nearby
                                // comment notes, to keep its position stable.
                                TyohyoTreePane.Pin();
                            }

                            //帳票一覧の非表示
                            TyohyoTreePane.Closed = true;
                        }
                    }
                }
            }
            catch { }

        }

        #endregion

        protected override bool GetProcessSelectToolEnable(string processType_, string formName_)
        {
            // Returns false for an empty form name and for any process type not listed. 印字設定 gives
            // true. 印刷プレビュー gives true except for KZKIHO_KIHON.
            bool ret = false;
            try
            {
                if (string.IsNullOrEmpty(formName_))
                    return ret;

                switch (processType_)
                {
                    case "印字設定":
                        ret = false;
                        ret = true;
                        break;
                    case "印刷プレビュー":
                        ret = true;
                        if (formName_ == "KZKIHO_KIHON")
                            ret = false;
                        else
                            ret = true;
                        break;
                };
            }
            catch { }
            return ret;
        }

        public override void MenuEnableSet()
        {
            try
            {
                // Each named menu group is enabled or disabled according to whether data is
                // loaded.
                bool enabled = _dataManager.IsDataAlive;

                // Updates on the toolbars and the tree are suspended together. The finally block
                // resumes both even if a step throws.
                base.Toolbars.BeginUpdate();
                this.TreeTyohyo.BeginUpdate();

                this.MenuEnableSetSub("基本情報", enabled);
                this.MenuEnableSetSub("評価明細書", enabled);
                this.MenuEnableSetSub("相続税申告書", enabled);
                this.MenuEnableSetSub("その他相続税の帳票", enabled);
                this.MenuEnableSetSub("贈与税", enabled);

                this.MenuEnableSetSub("電子申告", enabled);
                this.MenuEnableSetSub("マイナンバー", enabled);

                // ChangeMenuList and MenuItemSet run between the groups, so the OCR and 遺産分割協議書印刷
                // groups are set after the list has changed.
                this.ChangeMenuList(enabled);
                this.MenuItemSet();
                this.MenuEnableSetSub("OCR印刷（相続税）", enabled);
                this.MenuEnableSetSub("OCR印刷（贈与税）", enabled);
                this.MenuEnableSetSub("遺産分割協議書印刷", enabled);

                // 印字設定 is enabled only when a child form is active and GetProcessSelectToolEnable
                // accepts its name. With no child it is disabled.
                enabled = base.ActiveMdiChild != null && GetProcessSelectToolEnable("印字設定", base.ActiveMdiChild.Name);
                this.MenuEnableSetSub("印字設定", enabled);
            }
            catch { }
            finally
            {
                base.Toolbars.EndUpdate();
                this.TreeTyohyo.EndUpdate();
            }

            // The base MenuEnableSet runs after the local changes, outside the try block.
            base.MenuEnableSet();
        }

        /// <summary>
        /// Hides the DCHECK and ZCHECK nodes under ParentKey_. A node key joins ID and KUBUN with
        /// "_", so ID "DCHECK" with KUBUN "1" targets "DCHECK_1". Both the parent and the child
        /// node are looked up by IndexOf first, so a missing key leaves the tree unchanged.
        /// </summary>
        protected override void SetMenuListKubunDenshi(DataRow row_, string ParentKey_)
        {
            // 相続税ではDCHECKとZCHECKは表示しない
            try
            {
                //一覧に追加しようとしている親キーの系がなかったら何もしない
                //IndexOfで見つからなかったら-1
                if (this.TreeTyohyo.Nodes.IndexOf(ParentKey_) >= 0 &&
                    this.TreeTyohyo.Nodes[ParentKey_].Nodes.IndexOf(row_["ID"].ToString() + "_" + row_["KUBUN"].ToString()) >= 0)
                {
                    if (row_["ID"].ToString() == "DCHECK" || row_["ID"].ToString() == "ZCHECK")
                    {
                        this.TreeTyohyo.Nodes[ParentKey_].Nodes[row_["ID"].ToString() + "_" + row_["KUBUN"].ToString()].Visible = false;
                    }
                }

            }
            catch { }
        }
    }
}
