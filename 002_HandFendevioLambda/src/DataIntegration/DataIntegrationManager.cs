/*
 * Loads a data-integration library and its display library from the application folder at run
 * time. It creates the integration object by type name and works with it only through reflection
 * helpers, so nothing here binds to those assemblies at compile time. LoadAssembly or
 * LoadAssemblyDenshi must run first, and it wires the object's events back to private methods here
 * that show the proxy, login and toolbar UI. ToolbarVersionup adds a debug menu button and a
 * hidden logout toolbar, and SetFieldCellsInfo scans form cells into a dictionary.
 * DataIntegrationProcess then runs the checks, login, update callback and data-list dialog in that
 * order, and Dispose releases the loaded object.
 */
using System;
using System.Collections.Generic;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using System.Reflection;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCommon2;
using System.Drawing;

namespace Hand.Fendevio.Lambda.DataIntegration
{
    public class DataIntegrationManager : IDisposable
    {
        /// <summary>
        /// The display assembly is kept because the login form, the data-list form and the
        /// cell-info objects are all created from it later. It stays null until a load gets that
        /// far.
        /// </summary>
        private Assembly dicDispAssembly = null;
        /// <summary>
        /// This is the integration object created from the main DLL, and the reflection calls below
        /// target it. While it is null, the helpers skip their work or return null instead of
        /// failing, except where a result is cast to bool.
        /// </summary>
        private object dicInstance = null;

        private string dicDllFileName = "DataIntegrationForCloud.dll";
        private string dicDispDllFileName = "DataIntegrationForCloudDisp.dll";
        private bool isDebug = false;
        private ProductType product = ProductType.無し;
        private MessageManager messageManagerLambda = null;
        private UltraToolbarsManager ultraToolbarsManager = null;
        /// <summary>
        /// SetFieldCellsInfo builds this, and it is passed to the data-list dialog for products
        /// other than 無し. It is null until that method runs.
        /// </summary>
        private Dictionary<string, object> fieldCellInfoDic = null;
        private FormMainBase formMainBase = null;

        /// <summary>
        /// These are hooks set by the host. DataCheck01 can stop the process before login by
        /// returning false, and DataCheck03 receives the integration object so it can update data
        /// after login.
        /// </summary>
        public delegate bool InvokeDataCheck01(DataManager dm_);
        public InvokeDataCheck01 DataCheck01 = null;
        public delegate void InvokeDataCheck03(DataManager dm_, object dicInstance_);
        public InvokeDataCheck03 DataCheck03 = null;
        /// <summary>
        /// Within this class only the accounting flag is assigned, taken from debug mode. IsTarget
        /// ORs the two flags.
        /// </summary>
        private bool isTargetAccounting = false;
        private bool isTargetMynumber = false;
        /// <summary>
        /// Becomes true only after a load completes without an exception, so callers can tell
        /// whether the integration object was set up.
        /// </summary>
        private bool isDataIntegration = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="product_"></param>
        /// <param name="isDebug_"></param>
        /// <param name="messageManagerLambda_"></param>
        /// <param name="ultraToolbarsManager_"></param>
        public DataIntegrationManager(ProductType product_, bool isDebug_, MessageManager messageManagerLambda_, UltraToolbarsManager ultraToolbarsManager_)
        {
            this.product = product_;
            this.isDebug = isDebug_;
            this.messageManagerLambda = messageManagerLambda_;
            this.ultraToolbarsManager = ultraToolbarsManager_;
            // 会計データ連動はデバッグメニューに出す（ToolbarVersionup）：デバッグモードのときだけ対象
            this.isTargetAccounting = isDebug_;
        }

        /// <summary>
        /// 親画面FormMainBaseをセットする
        /// </summary>
        public FormMainBase MainFormBase
        {
            set
            {
                this.formMainBase = value;
            }
        }

        /// <summary>
        /// データ連動対象判別
        /// </summary>
        public bool IsTarget
        {
            get
            {
                // Gates LoadAssembly and ToolbarVersionup: when this is false, both return without
                // touching the assemblies or the toolbars.
                return (isTargetAccounting || isTargetMynumber);
            }
        }

        /// <summary>
        /// データ連動対象判別
        /// </summary>
        public bool IsDataIntegration
        {
            get
            {
                return this.isDataIntegration;
            }
        }

        #region アセンブリ

        /// <summary>
        /// アセンブリ読込
        /// </summary>
        public void LoadAssembly()
        {
            // データ連携に対応していない場合は何もしない
            if (!this.IsTarget)
            {
                return;
            }

            Assembly assemblyDic = null;

            try
            {
                // The main DLL loads first. If it throws, assemblyDic stays null, and the catch
                // blocks use that to decide which file name to report.
                assemblyDic = Assembly.LoadFile(Path.Combine(Application.StartupPath, this.dicDllFileName));
                this.dicDispAssembly = Assembly.LoadFile(Path.Combine(Application.StartupPath, this.dicDispDllFileName));

                // データ連携クラスをインスタンス化する
                this.dicInstance = UtilityDynamicDll.CreateInstance(
                    assemblyDic
                    , "Hand.Fendevio.DataIntegrationForCloud.DataIntegrationForCloud"
                    , new object[] { isDebug, FendevioCommonConfigManager.GetInstance().CommonDirectory, ConfigManager.GetInstance().Setting.IsUseProxyServer, this.dicDispAssembly, (int)this.product, this.ultraToolbarsManager });
                // Each event is bound by name to a private method of this class, because AddEvent
                // searches only non-public instance methods. Renaming one of those methods, or
                // making it public, makes the binding throw, and the load ends in the generic
                // catch with message M238.
                UtilityDynamicDll.AddEvent(this.dicInstance, "ShowDialogProxy", this, "ShowDialogProxyPassword");
                UtilityDynamicDll.AddEvent(this.dicInstance, "ShowDialogLogin", this, "ShowDialogLogin");
                UtilityDynamicDll.AddEvent(this.dicInstance, "VisibleLogoutToolbar", this, "VisibleLogoutToolbar");

                // This flag is set last, so it stays false if any earlier step throws.
                this.isDataIntegration = true;
            }
            catch (BadImageFormatException bie)
            {
                // This exception is raised when a file exists but is not a loadable assembly
                // image.
                this.messageManagerLambda.MessageShow("M236");
            }
            catch (FileNotFoundException fnfe)
            {
                // If the main DLL failed, assemblyDic is null and its name is shown; once the main
                // DLL has loaded, the display DLL's name is shown instead.
                this.messageManagerLambda.MessageShow("M237", new string[] { (assemblyDic == null ? this.dicDllFileName : this.dicDispDllFileName) });
            }
            catch (Exception e)
            {
                // The detail text comes from GetExceptionDetailString and includes the message,
                // type, stack trace and source of the exception and of its immediate inner
                // exception.
                this.messageManagerLambda.MessageShow("M238", new string[] { (assemblyDic == null ? this.dicDllFileName : this.dicDispDllFileName), UtilityDynamicDll.GetExceptionDetailString(e) });
            }
        }

        /// <summary>
        /// アセンブリ読込
        /// </summary>
        /// <remarks>
        /// 決算書用
        /// </remarks>
        public void LoadAssemblyDenshi()
        {
            // Performs the same load as LoadAssembly, but skips the IsTarget gate and shows no
            // message. Every failure is swallowed, so a false isDataIntegration is the only sign
            // that loading failed.
            Assembly assemblyDic = null;

            try
            {
                assemblyDic = Assembly.LoadFile(Path.Combine(Application.StartupPath, this.dicDllFileName));
                this.dicDispAssembly = Assembly.LoadFile(Path.Combine(Application.StartupPath, this.dicDispDllFileName));

                // データ連携クラスをインスタンス化する
                this.dicInstance = UtilityDynamicDll.CreateInstance(
                    assemblyDic
                    , "Hand.Fendevio.DataIntegrationForCloud.DataIntegrationForCloud"
                    , new object[] { isDebug, FendevioCommonConfigManager.GetInstance().CommonDirectory, ConfigManager.GetInstance().Setting.IsUseProxyServer, this.dicDispAssembly, (int)this.product, this.ultraToolbarsManager });
                UtilityDynamicDll.AddEvent(this.dicInstance, "ShowDialogProxy", this, "ShowDialogProxyPassword");
                UtilityDynamicDll.AddEvent(this.dicInstance, "ShowDialogLogin", this, "ShowDialogLogin");
                // In this mode the logout event goes to VisibleLogoutToolbarDenshi, whose body is
                // empty, so a login here does not reveal the logout toolbar.
                UtilityDynamicDll.AddEvent(this.dicInstance, "VisibleLogoutToolbar", this, "VisibleLogoutToolbarDenshi");

                this.isDataIntegration = true;
            }
            catch (Exception e) { }
        }
        #endregion

        #region データ連動側処理

        /// <summary>
        /// ツールバー拡張
        /// </summary>
        public void ToolbarVersionup(UltraToolbarsManager ultraToolbarsManager_)
        {
            // データ連携に対応していない場合は何もしない
            if (!this.IsTarget)
            {
                return;
            }

            // Holds the logout toolbar, whether it is newly created or found below; it is hidden
            // at the end in both cases.
            UltraToolbar ultraToolbar = null;

            #region データ連動ツールバー

            if (this.isTargetAccounting)
            {
                // The debug button is created only on the first call. Later calls reuse the
                // existing tool and just make it visible again.
                ButtonTool buttonTool = null;

                // デバッグメニュー表示
                if (!ultraToolbarsManager_.Tools.Exists("会計データ連動"))
                {
                    // After the tool is registered it is added to the "デバッグ" popup menu, so that
                    // menu must already exist in the manager.
                    buttonTool = new ButtonTool("会計データ連動");
                    buttonTool.SharedProps.Caption = "会計データ連動";
                    buttonTool.SharedProps.Category = "デバッグ";
                    ultraToolbarsManager_.Tools.Add(buttonTool);
                    (ultraToolbarsManager_.Tools["デバッグ"] as PopupMenuTool).Tools.AddTool("会計データ連動");
                }
                else
                {
                    buttonTool = (ButtonTool)ultraToolbarsManager_.Tools["会計データ連動"];
                }
                buttonTool.SharedProps.Visible = true;
            }
            #endregion

            #region ログアウトツールバー
            // The Logout tool is registered once and is then placed on the logout toolbar created
            // below.
            if (!ultraToolbarsManager_.Tools.Exists("Logout"))
            {
                ButtonTool toolLogout = new ButtonTool("Logout");
                toolLogout.SharedProps.Caption = "ログアウト";
                toolLogout.SharedProps.Visible = true;
                ultraToolbarsManager_.Tools.Add(toolLogout);
            }
            // データ連動用のツールバーを追加
            if (!ultraToolbarsManager_.Toolbars.Exists("LogoutToolbar"))
            {
                // The settings below fix the new toolbar in place, so users cannot customize, dock
                // elsewhere, float or hide it.
                ultraToolbarsManager_.Toolbars.AddToolbar("LogoutToolbar");
                ultraToolbar = ultraToolbarsManager_.Toolbars["LogoutToolbar"];
                // 各プロパティを設定
                ultraToolbar.Settings.AllowCustomize = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowDockBottom = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowDockLeft = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowDockRight = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowDockTop = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowFloating = DefaultableBoolean.False;
                ultraToolbar.Settings.AllowHiding = DefaultableBoolean.False;
                ultraToolbar.Settings.Appearance.BackColor = System.Drawing.Color.LightGreen;
                ultraToolbar.Settings.Appearance.BackColor2 = System.Drawing.Color.LimeGreen;
                ultraToolbar.Settings.Appearance.BackGradientStyle = GradientStyle.VerticalReverse;
                ultraToolbar.Settings.FillEntireRow = DefaultableBoolean.False;
                ultraToolbar.Text = "ログアウトツールバー";
                ultraToolbar.Tools.AddTool("Logout");

                // 縦位置、横位置番号を保存
                int row = ultraToolbarsManager_.Toolbars["FileToolBar"].DockedRow;
                int col = ultraToolbarsManager_.Toolbars["FileToolBar"].DockedColumn;

                // 開いている[FileToolBar]の右横に表示する
                foreach (UltraToolbar ut in ultraToolbarsManager_.Toolbars)
                {
                    // Makes room by moving every toolbar in FileToolBar's row that sits to its
                    // right one column further right. For example, with FileToolBar at row 0,
                    // column 1 and toolbars at columns 2 and 3, those move to 3 and 4, and the
                    // logout toolbar takes column 2.
                    if (ut.DockedRow == row && ut.DockedColumn > col)
                    {
                        ut.DockedColumn += 1;
                    }
                }

                // 開いている[FileToolBar]の右横に表示する
                ultraToolbarsManager_.Toolbars["LogoutToolBar"].DockedRow = row;
                ultraToolbarsManager_.Toolbars["LogoutToolBar"].DockedColumn = col + 1;
            }
            else
            {
                ultraToolbar = ultraToolbarsManager_.Toolbars["LogoutToolbar"];
            }
            // The toolbar stays hidden until a login. DataIntegrationProcess and the
            // VisibleLogoutToolbar event handler are what show it.
            ultraToolbar.Visible = false;
            #endregion
        }
        #endregion

        #region データ連動クラスのメソッド実行

        /// <summary>
        /// プロダクト情報を設定する
        /// </summary>
        /// <param name="productID_"></param>
        /// <param name="version_"></param>
        public void SetProductInfo(string productID_, string version_)
        {
            // If no integration object is loaded, SetProperty returns without effect, so calls
            // made here before a load complete do nothing.
            UtilityDynamicDll.SetProperty(this.dicInstance, "ProductID", productID_);
            UtilityDynamicDll.SetProperty(this.dicInstance, "ProductVersion", version_);
        }

        /// <summary>
        /// プロダクト情報を設定する
        /// </summary>
        /// <param name="productID_"></param>
        /// <param name="version_"></param>
        /// <param name="xbrlVersion_"></param>
        /// <remarks>決算書用</remarks>
        public void SetProductInfoDenshi(string productID_, string version_, string xbrlVersion_)
        {
            UtilityDynamicDll.SetProperty(this.dicInstance, "ProductID", productID_);
            UtilityDynamicDll.SetProperty(this.dicInstance, "ProductVersion", version_);
            // This is the same as SetProductInfo, with the XBRL version added as a third property.
            UtilityDynamicDll.SetProperty(this.dicInstance, "XBRLVersion", xbrlVersion_);
        }

        /// <summary>
        /// 登録対象となるセル情報を作成する
        /// </summary>
        /// <param name="assembly_"></param>
        /// <param name="namespace_"></param>
        /// <param name="formNames_"></param>
        /// <param name="dm_"></param>
        public void SetFieldCellsInfo(Assembly assembly_, string namespace_, string[] formNames_, DataManager dm_)
        {
            // The dictionary is replaced on every call, so it holds only cells from the forms
            // passed in the latest call.
            this.fieldCellInfoDic = new Dictionary<string,object>();

            foreach (string formName in formNames_)
            {
                // The type name is built as namespace + ".Table_" + form name, so "A.B" with "X"
                // gives "A.B.Table_X", and the form is constructed with the DataManager. If no
                // such type exists, CreateInstance returns null, the Controls access throws, and
                // the finally block skips disposal.
                object form = UtilityDynamicDll.CreateInstance(assembly_, string.Format("{0}.Table_{1}", namespace_, formName), new object[] { dm_ });

                try
                {
                    this.GetCellsInfo((form as FormMDIBase).Controls);
                }
                finally
                {
                    if (form != null)
                    {
                        // Forms are created only to read their cell layout, so each one is
                        // disposed right after scanning, even if the scan throws.
                        form.GetType().GetMethod("Dispose").Invoke(form, null);
                    }
                }
            }
        }

        /// <summary>
        /// コントロール配下からセル情報を取得する
        /// </summary>
        /// <param name="controls_"></param>
        private void GetCellsInfo(System.Windows.Forms.Control.ControlCollection controls_)
        {
            // Walks the controls depth-first. Row and RowList contribute their cell collections
            // and are not searched further; every other control has its children searched
            // recursively.
            foreach (System.Windows.Forms.Control control in controls_)
            {
                if (control is Hand.Fendevio.Lambda.Controls.Row)
                {
                    foreach (Hand.Fendevio.Lambda.Controls.Cell cell in ((Hand.Fendevio.Lambda.Controls.Row)control).Cells)
                    {
                        this.AddCellInfo(cell);
                    }
                }
                else if (control is Hand.Fendevio.Lambda.Controls.RowList)
                {
                    Hand.Fendevio.Lambda.Controls.RowList rowlist = (Hand.Fendevio.Lambda.Controls.RowList)control;

                    // Header, detail and footer cells are visited in that order, which matters
                    // because AddCellInfo keeps the first cell it sees for each field name.
                    foreach (Hand.Fendevio.Lambda.Controls.Cell cell in rowlist.HeaderCells)
                    {
                        this.AddCellInfo(cell);
                    }
                    foreach (Hand.Fendevio.Lambda.Controls.Cell cell in rowlist.MeisaiCells)
                    {
                        this.AddCellInfo(cell);
                    }
                    foreach (Hand.Fendevio.Lambda.Controls.Cell cell in rowlist.FooterCells)
                    {
                        this.AddCellInfo(cell);
                    }
                }
                else
                {
                    this.GetCellsInfo(control.Controls);
                }
            }
        }

        /// <summary>
        /// セルの容量情報を取得する
        /// </summary>
        /// <param name="cell_"></param>
        private void AddCellInfo(Hand.Fendevio.Lambda.Controls.Cell cell_)
        {
            // Only cells whose attribute is 上書計算 are recorded. The first cell seen for a FieldName
            // wins, and later cells with the same name are ignored.
            if (cell_.Attribute == FieldAttribute.上書計算 && !this.fieldCellInfoDic.ContainsKey(cell_.FieldName))
            {
                // The FieldCellInfo is built from the cell's attribute, value type, integer digits
                // and decimal digits, plus a line count: MaxLine for multiline cells and 1 for all
                // others.
                object info = UtilityDynamicDll.CreateInstance(
                    this.dicDispAssembly
                    , "Hand.Fendevio.DataIntegrationForCloudDisp.DataSelect.FieldCellInfo"
                    , new object[] { cell_.Attribute, cell_.ValueType, cell_.MaxInt, cell_.MaxDec, cell_.MultiLine == true ? cell_.MaxLine : (short)1 });
                // CreateInstance returns null when the display assembly is not loaded or the type
                // is missing, and such cells are left out.
                if (info != null)
                {
                    this.fieldCellInfoDic.Add(cell_.FieldName, info);
                }
            }
        }

        /// <summary>
        /// データ連携処理
        /// </summary>
        /// <param name="dm_">データ管理クラスのインスタンス</param>
        public void DataIntegrationProcess(DataManager dm_, UltraToolbarsManager ultraToolbarsManager_)
        {
            // Products other than 無し go through the read-only and DataCheck01 checks, run the
            // DataCheck03 update after login and sync the logout toolbar. 無し only logs in and
            // shows the list.
            if (this.product != ProductType.無し)
            {
                // Read-only data shows M239 and stops before any login attempt.
                if (dm_.IsReadOnly)
                {
                    this.messageManagerLambda.MessageShow("M239");
                    return;
                }

                // 削除不可項目がある場合は終了
                if (this.DataCheck01 != null && !this.DataCheck01(dm_))
                {
                    // DataCheck01 returning false ends the process before login. A null hook
                    // counts as passing.
                    return;
                }

                // An existing session is reused, and the login dialog appears only when the user
                // is not logged in. A cancelled dialog skips both the update and the list.
                if (this.Login(ultraToolbarsManager_))
                {
                    // データ更新処理
                    if (this.DataCheck03 != null)
                    {
                        // The update runs before the list is shown, so the list dialog opens after
                        // DataCheck03 has finished.
                        this.DataCheck03(dm_, this.dicInstance);
                    }

                    // データ一覧を表示する
                    this.DataList(dm_);
                }

                if (ultraToolbarsManager_.Toolbars.Exists("LogoutToolbar"))
                {
                    // This runs whether login succeeded or not, so the toolbar follows the real
                    // session state. The bool cast needs a loaded integration object, because
                    // GetProperty returns null without one.
                    ultraToolbarsManager_.Toolbars["LogoutToolbar"].Visible = (bool)UtilityDynamicDll.GetProperty(this.dicInstance, "IsLogin");
                }
            }
            else
            {
                // データ一覧を表示する
                if (this.Login(ultraToolbarsManager_))
                {
                    this.DataList(dm_);
                }
            }
        }
        #endregion

        #region データ連動クラスから呼ばれるメソッド

        /// <summary>
        /// プロキシサーバパスワード入力画面
        /// </summary>
        /// <returns></returns>
        private string[] ShowDialogProxyPassword()
        {
            // The integration object calls this through its ShowDialogProxy event. It returns null
            // unless the dialog closes with OK; otherwise it returns two elements, the user name
            // and then the password.
            string[] returnKeys = null;

            using (DialogProxyPassword dialog = new DialogProxyPassword())
            {
                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    returnKeys = new string[2];
                    returnKeys[0] = dialog.UserName;
                    returnKeys[1] = dialog.Password;
                }
            }
            return returnKeys;
        }

        /// <summary>
        /// ログイン画面
        /// </summary>
        private bool ShowDialogLogin(bool isStart2StepAuth_, object dicInstance_, Assembly dicDispAssembly_, Form parentForm_)
        {
            // The login form is created by type name from the display assembly passed in, with the
            // integration object, the program icon and the two-step authentication flag.
            object login = UtilityDynamicDll.CreateInstance(
                dicDispAssembly_
                , "Hand.Fendevio.DataIntegrationForCloudDisp.Login.FormLogin"
                , new object[] { dicInstance_, LambdaMainProperty.ProgramIcon, isStart2StepAuth_});
            try
            {
                // Returns true only for OK. If the form could not be created, ShowDialog returns
                // None, so the result is false.
                return (UtilityDynamicDll.ShowDialog(login, parentForm_) == DialogResult.OK);
            }
            finally
            {
                // The finally block disposes the form even when the dialog throws; a null form
                // makes InvokeMethod return null.
                UtilityDynamicDll.InvokeMethod(login,"Dispose", null);
            }
        }

        /// <summary>
        /// ログアウトボタン有効化処理
        /// </summary>
        private void VisibleLogoutToolbar(object ultraToolbarsManager_)
        {
            (ultraToolbarsManager_ as UltraToolbarsManager).Toolbars["LogoutToolbar"].Visible = true;
        }

        /// <summary>
        /// ログアウトボタン有効化処理
        /// </summary>
        /// <remarks>決算書用</remarks>
        private void VisibleLogoutToolbarDenshi(object ultraToolbarsManager_)
        {
        }

        #endregion

        #region データ連動

        /// <summary>
        /// 認証
        /// </summary>
        private bool Login(UltraToolbarsManager ultraToolbarsManager_)
        {
            // The current proxy setting is pushed before every login check, so a setting changed
            // after loading still takes effect.
            UtilityDynamicDll.SetProperty(this.dicInstance, "IsUseProxyServer", ConfigManager.GetInstance().Setting.IsUseProxyServer);

            bool isLogin = false;
            // 未認証状態の場合
            if (!(bool)UtilityDynamicDll.GetProperty(this.dicInstance, "IsLogin"))
            {
                // The dialog opens without starting two-step authentication and is parented on the
                // form set through MainFormBase.
                isLogin = this.ShowDialogLogin(false, dicInstance, dicDispAssembly, this.formMainBase);
            }
            else
            {
                isLogin = true;
            }
            return isLogin;
        }

        /// <summary>
        /// データ一覧
        /// </summary>
        private void DataList(DataManager dm_)
        {
            // The data-list dialog is created from the display assembly with the integration
            // object, the program icon and the DataManager.
            object DataSelect = UtilityDynamicDll.CreateInstance(this.dicDispAssembly, "Hand.Fendevio.DataIntegrationForCloudDisp.DataSelect.FormDataList", new object[] { dicInstance, LambdaMainProperty.ProgramIcon, dm_ });
            try
            {
                if (this.product != ProductType.無し)
                {
                    // Holds whatever SetFieldCellsInfo last built, or null if it never ran.
                    // SetProperty's conversion passes the dictionary through only when the target
                    // property has exactly this dictionary type.
                    UtilityDynamicDll.SetProperty(DataSelect, "FieldCellInfoDic", this.fieldCellInfoDic);
                }

                UtilityDynamicDll.ShowDialog(DataSelect, this.formMainBase);
            }
            finally
            {
                UtilityDynamicDll.InvokeMethod(DataSelect,"Dispose", null);
            }
        }

        /// <summary>
        /// ログアウト処理
        /// </summary>
        public void Logout(UltraToolbarsManager ultraToolbarsManager_)
        {
            // The toolbar is hidden only for products other than 無し. Logout is invoked on the
            // integration object in every case, and that call does nothing while the object is
            // null.
            if (this.product != ProductType.無し)
            {
                if (ultraToolbarsManager_.Toolbars.Exists("LogoutToolbar"))
                {
                    ultraToolbarsManager_.Toolbars["LogoutToolbar"].Visible = false;
                }
            }

            UtilityDynamicDll.InvokeMethod(dicInstance, "Logout", null);
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Keeps a second Dispose, whether explicit or from the finalizer, from releasing the
        /// integration object again.
        /// </summary>
        private bool disposed = false;

        //Implement IDisposable.
        public virtual void Dispose()
        {
            Dispose(true);
            // After an explicit Dispose the finalizer is no longer needed, so it is suppressed.
            GC.SuppressFinalize(this);
        }

        private void Dispose(bool disposing)
        {
            if (disposed)
            {
                return;
            }
            // The integration object is released only on an explicit Dispose. The finalizer path
            // skips it, because that object may already have been finalized.
            if (disposing == true)
            {
                // Dispose managed Resources
                UtilityDynamicDll.InvokeMethod(dicInstance, "Dispose", null);
            }
            disposed = true;
        }

        ~DataIntegrationManager()
        {
            // Runs only when Dispose was never called, and does nothing beyond marking the
            // instance as disposed.
            Dispose(false);
        }
        #endregion


    }
}
