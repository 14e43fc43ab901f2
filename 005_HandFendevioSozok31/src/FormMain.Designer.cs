using System;
using System.Collections.Generic;
using System.Drawing;

using System.ComponentModel;

using System.Windows.Forms;


using Infragistics.Win.UltraWinDataSource;

using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabs;
using Infragistics.Win.UltraWinTabbedMdi;


using Infragistics.Win.UltraWinDock;

using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinGrid;

using JpPrint = System.Drawing.Printing;
using Hand.Fendevio.SchemaCheck;
using System.Diagnostics.CodeAnalysis;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.MahoujinCipher;
using Hand.Fendevio.MyNumberAPI;


namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 親画面クラス
    /// </summary>
    /// <remarks></remarks>
    public partial class FormMain : FormMainBase
    {
        #region Windows フォーム デザイナで生成されたコード 

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を変更する場合は、コード エディターを使用してください。
        /// </summary>
        /// <remarks></remarks>
        private void InitializeComponent()
        {
            Hand.Fendevio.Lambda.DataManager dataManager1 = new Hand.Fendevio.Lambda.DataManager();
            Hand.Fendevio.MahoujinCipher.CipherDataManager cipherDataManager1 = new Hand.Fendevio.MahoujinCipher.CipherDataManager();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormMain));
            Hand.Fendevio.MyNumberAPI.LinkDataManager linkDataManager1 = new Hand.Fendevio.MyNumberAPI.LinkDataManager();
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            this.ucSchemaError1 = new Hand.Fendevio.SchemaCheck.UCSchemaError();
            this.messageSetting1 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting2 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting3 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting4 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting5 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting6 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting7 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting8 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting9 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting10 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting11 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting12 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting13 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting14 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting15 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting16 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting17 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting18 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting19 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting20 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting21 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting22 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting23 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting24 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting25 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting26 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting27 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting28 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting29 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting30 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting31 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting32 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting33 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting34 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting35 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting36 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting37 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting38 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting39 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting40 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting41 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting42 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting43 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting44 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting45 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting46 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting47 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting48 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting49 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting50 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting51 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting52 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting53 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting54 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting55 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting56 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting57 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting58 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting59 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting60 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting61 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting62 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting63 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting64 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting65 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting66 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting67 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting68 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting69 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting70 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting71 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting72 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting73 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting74 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting75 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting76 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting77 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting78 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting79 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting80 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting81 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting82 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting83 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting84 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting85 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting86 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting87 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting88 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting89 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting90 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting91 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting92 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageSetting93 = new Hand.Fendevio.MahoujinCommon2.MessageSetting();
            this.messageButton1 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            this.messageButton2 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            this.messageButton3 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            this.messageButton4 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            this.messageButton5 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            this.messageButton6 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            this.messageButton7 = new Hand.Fendevio.MahoujinCommon2.MessageButton();
            ((System.ComponentModel.ISupportInitialize)(this.mainMenuDataSet)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
            this.ultraGroupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).BeginInit();
            this.windowDockingArea2.SuspendLayout();
            this.panel2.SuspendLayout();
            this.dockableWindow1.SuspendLayout();
            this.SuspendLayout();
            // 
            // UCDataListRecentOpen
            // 
            dataManager1.AllCalculate = true;
            dataManager1.Ban = "";
            dataManager1.CheckSaveFileDBList = null;
            dataManager1.CheckSaveFileTreeList = null;
            cipherDataManager1.DataFile = null;
            cipherDataManager1.FilePath = "";
            cipherDataManager1.FileVersion = "";
            cipherDataManager1.IsInUse = false;
            cipherDataManager1.IsKanriTool = false;
            cipherDataManager1.IsReadOnly = false;
            cipherDataManager1.Modified = false;
            cipherDataManager1.Procuct = Hand.Fendevio.MahoujinCommon2.ProductType.None;
            cipherDataManager1.ReadOnlyErrorMode = Hand.Fendevio.MahoujinCommon2.Win32ErrorCode.Success;
            dataManager1.CipherD = cipherDataManager1;
            dataManager1.DataFile = null;
            dataManager1.Edition = 0;
            dataManager1.ExcludeReCalcChange = false;
            dataManager1.FileEdition = "";
            dataManager1.FilePath = "";
            dataManager1.FileVersion = "";
            dataManager1.InitialShinkokuKubun = "";
            dataManager1.InvokeEvent = true;
            dataManager1.IsCautionAccessAuthority = true;
            dataManager1.IsCautionCloudPrint = true;
            dataManager1.IsCautionCloudPrintPreview = true;
            dataManager1.IsCautionMynumberPreview = true;
            dataManager1.IsCautionMynumberPreview2 = true;
            dataManager1.IsCautionMynumberPrint = true;
            dataManager1.IsCautionMynumberPrint2 = true;
            dataManager1.IsCompress = true;
            dataManager1.IsExistCloudData = true;
            dataManager1.IsHenkanMode = false;
            dataManager1.IsInUse = false;
            dataManager1.IsOldEdition = false;
            dataManager1.IsOverUploadData = false;
            dataManager1.IsReadOnly = false;
            dataManager1.IsSaveSameDirectory = Hand.Fendevio.Lambda.CurrentDirecotryConfirmType.None;
            linkDataManager1.CustomerID = "";
            linkDataManager1.CustomerIDLambda = "";
            linkDataManager1.DataID = "";
            linkDataManager1.Hash = "";
            linkDataManager1.IsAccessAuthority = "";
            linkDataManager1.IsEditAuthority = "";
            linkDataManager1.IsGroupAuthority = true;
            linkDataManager1.IsLogin = false;
            linkDataManager1.IsMenuSignIn = true;
            linkDataManager1.IsUseProxyServer = false;
            linkDataManager1.PaID = "";
            linkDataManager1.Password = "";
            linkDataManager1.ProxyPassword = null;
            linkDataManager1.ProxyUserName = null;
            linkDataManager1.UserID = "";
            linkDataManager1.VerifyKey = "";
            dataManager1.LinkD = linkDataManager1;
            dataManager1.ListAuthorityErr = null;
            dataManager1.ListBirthErr = null;
            dataManager1.ListNotExistMynumber = null;
            dataManager1.LoadDBType = Hand.Fendevio.Lambda.DBType.Access;
            dataManager1.MessageMan = this.messageManagerLambda;
            dataManager1.MessageManKobetu = null;
            dataManager1.ModeSettei = "";
            dataManager1.Modified = false;
            dataManager1.myHash = null;
            dataManager1.OldTSetVersionUpType = Hand.Fendevio.Lambda.OldTSetVersionUpType.Confirm;
            dataManager1.Operation = Hand.Fendevio.Lambda.FendevioOperationType.なし;
            dataManager1.Product = (Hand.Fendevio.FendevioCommon2.ProductType)Hand.Fendevio.MahoujinCommon2.ProductType.None;
            dataManager1.ProductID = "";
            dataManager1.ProgressDialog2 = null;
            dataManager1.ReadOnlyErrorMode = Hand.Fendevio.MahoujinCommon2.Win32ErrorCode.Success;
            dataManager1.RecalculateFlag = false;
            dataManager1.SaveDBType = Hand.Fendevio.Lambda.DBType.SQLite;
            dataManager1.StorageForLoad = null;
            dataManager1.StorageForSave = null;
            dataManager1.Version = "";
            this.UCDataListRecentOpen.DataManager = dataManager1;
            // 
            // ultraGroupBox1
            // 
            this.ultraGroupBox1.Location = new System.Drawing.Point(0, 710);
            // 
            // messageManagerKobetu
            // 
            this.messageManagerKobetu.MessageButtons.AddRange(new Hand.Fendevio.MahoujinCommon2.MessageButton[] {
            this.messageButton1,
            this.messageButton2,
            this.messageButton3,
            this.messageButton4,
            this.messageButton5,
            this.messageButton6,
            this.messageButton7});
            this.messageManagerKobetu.MessageSettings.AddRange(new Hand.Fendevio.MahoujinCommon2.MessageSetting[] {
            this.messageSetting1,
            this.messageSetting2,
            this.messageSetting3,
            this.messageSetting4,
            this.messageSetting5,
            this.messageSetting6,
            this.messageSetting7,
            this.messageSetting8,
            this.messageSetting9,
            this.messageSetting10,
            this.messageSetting11,
            this.messageSetting12,
            this.messageSetting13,
            this.messageSetting14,
            this.messageSetting15,
            this.messageSetting16,
            this.messageSetting17,
            this.messageSetting18,
            this.messageSetting19,
            this.messageSetting20,
            this.messageSetting21,
            this.messageSetting22,
            this.messageSetting23,
            this.messageSetting24,
            this.messageSetting25,
            this.messageSetting26,
            this.messageSetting27,
            this.messageSetting28,
            this.messageSetting29,
            this.messageSetting30,
            this.messageSetting31,
            this.messageSetting32,
            this.messageSetting33,
            this.messageSetting34,
            this.messageSetting35,
            this.messageSetting36,
            this.messageSetting37,
            this.messageSetting38,
            this.messageSetting39,
            this.messageSetting40,
            this.messageSetting41,
            this.messageSetting42,
            this.messageSetting43,
            this.messageSetting44,
            this.messageSetting45,
            this.messageSetting46,
            this.messageSetting47,
            this.messageSetting48,
            this.messageSetting49,
            this.messageSetting50,
            this.messageSetting51,
            this.messageSetting52,
            this.messageSetting53,
            this.messageSetting54,
            this.messageSetting55,
            this.messageSetting56,
            this.messageSetting57,
            this.messageSetting58,
            this.messageSetting59,
            this.messageSetting60,
            this.messageSetting61,
            this.messageSetting62,
            this.messageSetting63,
            this.messageSetting64,
            this.messageSetting65,
            this.messageSetting66,
            this.messageSetting67,
            this.messageSetting68,
            this.messageSetting69,
            this.messageSetting70,
            this.messageSetting71,
            this.messageSetting72,
            this.messageSetting73,
            this.messageSetting74,
            this.messageSetting75,
            this.messageSetting76,
            this.messageSetting77,
            this.messageSetting78,
            this.messageSetting79,
            this.messageSetting80,
            this.messageSetting81,
            this.messageSetting82,
            this.messageSetting83,
            this.messageSetting84,
            this.messageSetting85,
            this.messageSetting86,
            this.messageSetting87,
            this.messageSetting88,
            this.messageSetting89,
            this.messageSetting90,
            this.messageSetting91,
            this.messageSetting92,
            this.messageSetting93});
            // 
            // ultraTabbedMdiManager1
            // 
            this.ultraTabbedMdiManager1.TabGroupSettings.ButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003BorderlessToolbarButton;
            this.ultraTabbedMdiManager1.TabGroupSettings.CloseButtonLocation = Infragistics.Win.UltraWinTabs.TabCloseButtonLocation.HeaderArea;
            this.ultraTabbedMdiManager1.TabGroupSettings.TabButtonStyle = Infragistics.Win.UIElementButtonStyle.Office2003BorderlessToolbarButton;
            this.ultraTabbedMdiManager1.TabGroupSettings.TabStyle = Infragistics.Win.UltraWinTabs.TabStyle.VisualStudio2005;
            appearance1.BackColor = System.Drawing.Color.AliceBlue;
            appearance1.BackColor2 = System.Drawing.Color.LightBlue;
            appearance1.BackGradientStyle = Infragistics.Win.GradientStyle.HorizontalWithGlassLeft50;
            appearance1.FontData.BoldAsString = "True";
            this.ultraTabbedMdiManager1.TabSettings.ActiveTabAppearance = appearance1;
            this.ultraTabbedMdiManager1.TabSettings.AllowClose = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabbedMdiManager1.TabSettings.DisplayFormIcon = Infragistics.Win.DefaultableBoolean.True;
            this.ultraTabbedMdiManager1.TabSettings.HotTrack = Infragistics.Win.DefaultableBoolean.True;
            appearance2.FontData.BoldAsString = "True";
            appearance2.ForeColor = System.Drawing.SystemColors.ControlText;
            this.ultraTabbedMdiManager1.TabSettings.HotTrackTabAppearance = appearance2;
            this.ultraTabbedMdiManager1.InitializeTabGroup += new Infragistics.Win.UltraWinTabbedMdi.MdiTabGroupEventHandler(this.ultraTabbedMdiManager1_InitializeTabGroup);
            this.ultraTabbedMdiManager1.TabSelecting += new Infragistics.Win.UltraWinTabbedMdi.CancelableMdiTabEventHandler(this.ultraTabbedMdiManager1_TabSelecting);
            this.ultraTabbedMdiManager1.TabMoving += new Infragistics.Win.UltraWinTabbedMdi.MdiTabMovingEventHandler(this.ultraTabbedMdiManager1_TabMoving);
            this.ultraTabbedMdiManager1.TabMoved += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.ultraTabbedMdiManager1_TabMoved);
            this.ultraTabbedMdiManager1.TabActivated += new Infragistics.Win.UltraWinTabbedMdi.MdiTabEventHandler(this.ultraTabbedMdiManager1_TabActivated);
            // 
            // ultraDockManager1
            // 
            this.ultraDockManager1.DefaultGroupSettings.ForceSerialization = true;
            this.ultraDockManager1.DefaultPaneSettings.ForceSerialization = true;
            appearance3.BackColor = System.Drawing.Color.White;
            this.ultraDockManager1.NavigatorSettings.ItemDescriptionAreaAppearance = appearance3;
            this.ultraDockManager1.NavigatorSettings.MdiListCaption = "帳票一覧";
            appearance4.BackColor = System.Drawing.Color.MidnightBlue;
            appearance4.BackColor2 = System.Drawing.Color.SteelBlue;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop20;
            appearance4.FontData.SizeInPoints = 12F;
            appearance4.ForeColor = System.Drawing.Color.White;
            this.ultraDockManager1.NavigatorSettings.SelectedItemAppearance = appearance4;
            this.ultraDockManager1.BeforeNavigatorDisplayed += new Infragistics.Win.UltraWinDock.BeforeNavigatorDisplayedHandler(this.ultraDockManager1_BeforeNavigatorDisplayed);
            // 
            // _FormMainBaseAutoHideControl
            // 
            this._FormMainBaseAutoHideControl.Location = new System.Drawing.Point(0, 0);
            this._FormMainBaseAutoHideControl.Size = new System.Drawing.Size(334, 510);
            // 
            // _FormMainBaseUnpinnedTabAreaTop
            // 
            this._FormMainBaseUnpinnedTabAreaTop.Location = new System.Drawing.Point(0, 188);
            this._FormMainBaseUnpinnedTabAreaTop.Size = new System.Drawing.Size(1712, 0);
            // 
            // _FormMainBaseUnpinnedTabAreaBottom
            // 
            this._FormMainBaseUnpinnedTabAreaBottom.Location = new System.Drawing.Point(0, 973);
            this._FormMainBaseUnpinnedTabAreaBottom.Size = new System.Drawing.Size(1712, 0);
            // 
            // _FormMainBaseUnpinnedTabAreaRight
            // 
            this._FormMainBaseUnpinnedTabAreaRight.Location = new System.Drawing.Point(1712, 188);
            this._FormMainBaseUnpinnedTabAreaRight.Size = new System.Drawing.Size(0, 785);
            // 
            // _FormMainBaseUnpinnedTabAreaLeft
            // 
            this._FormMainBaseUnpinnedTabAreaLeft.Location = new System.Drawing.Point(0, 188);
            this._FormMainBaseUnpinnedTabAreaLeft.Size = new System.Drawing.Size(0, 785);
            // 
            // windowDockingArea2
            // 
            this.windowDockingArea2.Location = new System.Drawing.Point(0, 188);
            this.windowDockingArea2.Size = new System.Drawing.Size(205, 785);
            // 
            // dockableWindow2
            // 
            this.dockableWindow2.Size = new System.Drawing.Size(200, 785);
            this.dockableWindow2.TabIndex = 56;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.ucSchemaError1);
            this.panel2.Size = new System.Drawing.Size(1507, 135);
            // 
            // dockableWindow1
            // 
            this.dockableWindow1.Size = new System.Drawing.Size(1507, 161);
            this.dockableWindow1.TabIndex = 57;
            // 
            // imageList1
            // 
            if (resources.GetObject("imageList1.ImageStream") != null) this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.Images.SetKeyName(0, "データの上書き保存.png");
            this.imageList1.Images.SetKeyName(1, "データの新規作成.png");
            this.imageList1.Images.SetKeyName(2, "データを開く.png");
            this.imageList1.Images.SetKeyName(3, "印刷プレビュー.png");
            this.imageList1.Images.SetKeyName(4, "最近開いたデータを開く.png");
            this.imageList1.Images.SetKeyName(5, "魔法陣を終了する.png");
            this.imageList1.Images.SetKeyName(6, "データのステータス変更.png");
            this.imageList1.Images.SetKeyName(7, "データのバックアップ.png");
            this.imageList1.Images.SetKeyName(8, "データのリストア.png");
            this.imageList1.Images.SetKeyName(9, "データを管理する.png");
            this.imageList1.Images.SetKeyName(10, "データを削除.png");
            this.imageList1.Images.SetKeyName(11, "OCR印刷.png");
            this.imageList1.Images.SetKeyName(12, "宛名印刷.png");
            this.imageList1.Images.SetKeyName(13, "印刷.png");
            this.imageList1.Images.SetKeyName(14, "個別印刷.png");
            this.imageList1.Images.SetKeyName(15, "白紙印刷.png");
            this.imageList1.Images.SetKeyName(16, "テキストのコピー.png");
            this.imageList1.Images.SetKeyName(17, "テキストの切り取り.png");
            this.imageList1.Images.SetKeyName(18, "テキストの貼付.png");
            this.imageList1.Images.SetKeyName(19, "リスト選択用のデータ編集.png");
            this.imageList1.Images.SetKeyName(20, "行の挿入.png");
            this.imageList1.Images.SetKeyName(21, "行の削除.png");
            this.imageList1.Images.SetKeyName(22, "行のコピー.png");
            this.imageList1.Images.SetKeyName(23, "行の貼付.png");
            this.imageList1.Images.SetKeyName(24, "行を上へ移動.png");
            this.imageList1.Images.SetKeyName(25, "行を下へ移動.png");
            this.imageList1.Images.SetKeyName(26, "列を挿入.png");
            this.imageList1.Images.SetKeyName(27, "列を削除.png");
            this.imageList1.Images.SetKeyName(28, "列をコピー.png");
            this.imageList1.Images.SetKeyName(29, "列の貼付.png");
            this.imageList1.Images.SetKeyName(30, "列を左へ移動.png");
            this.imageList1.Images.SetKeyName(31, "列を右へ移動.png");
            this.imageList1.Images.SetKeyName(32, "上書き属性の切り替え.png");
            this.imageList1.Images.SetKeyName(33, "帳票の選択、表示順序の設定.png");
            this.imageList1.Images.SetKeyName(34, "バージョン情報画面を開く.png");
            this.imageList1.Images.SetKeyName(35, "ヘルプを開く.png");
            this.imageList1.Images.SetKeyName(36, "ヘルプ目次を開く.png");
            this.imageList1.Images.SetKeyName(37, "プログラムの各種設定.png");
            this.imageList1.Images.SetKeyName(38, "処理の選択.png");
            this.imageList1.Images.SetKeyName(39, "アクティブなウィンドウを閉じる.png");
            this.imageList1.Images.SetKeyName(40, "子ウィンドウのタブ表示オンオフ.png");
            this.imageList1.Images.SetKeyName(41, "ページ設定.png");
            this.imageList1.Images.SetKeyName(42, "次へS.png");
            this.imageList1.Images.SetKeyName(43, "戻るS.png");
            this.imageList1.Images.SetKeyName(44, "help16.gif");
            // 
            // imageList2
            // 
            if (resources.GetObject("imageList2.ImageStream") != null) this.imageList2.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList2.ImageStream")));
            this.imageList2.Images.SetKeyName(0, "データの上書き保存.png");
            this.imageList2.Images.SetKeyName(1, "データの新規作成.png");
            this.imageList2.Images.SetKeyName(2, "データを開く.png");
            this.imageList2.Images.SetKeyName(3, "印刷プレビュー.png");
            this.imageList2.Images.SetKeyName(4, "最近開いたデータを開く.png");
            this.imageList2.Images.SetKeyName(5, "魔法陣を終了する.png");
            this.imageList2.Images.SetKeyName(6, "データのステータス変更.png");
            this.imageList2.Images.SetKeyName(7, "データのバックアップ.png");
            this.imageList2.Images.SetKeyName(8, "データのリストア.png");
            this.imageList2.Images.SetKeyName(9, "データを管理する.png");
            this.imageList2.Images.SetKeyName(10, "データを削除.png");
            this.imageList2.Images.SetKeyName(11, "OCR印刷.png");
            this.imageList2.Images.SetKeyName(12, "宛名印刷.png");
            this.imageList2.Images.SetKeyName(13, "印刷.png");
            this.imageList2.Images.SetKeyName(14, "個別印刷.png");
            this.imageList2.Images.SetKeyName(15, "白紙印刷.png");
            this.imageList2.Images.SetKeyName(16, "テキストのコピー.png");
            this.imageList2.Images.SetKeyName(17, "テキストの切り取り.png");
            this.imageList2.Images.SetKeyName(18, "テキストの貼付.png");
            this.imageList2.Images.SetKeyName(19, "リスト選択用のデータ編集.png");
            this.imageList2.Images.SetKeyName(20, "行の挿入.png");
            this.imageList2.Images.SetKeyName(21, "行の削除.png");
            this.imageList2.Images.SetKeyName(22, "行のコピー.png");
            this.imageList2.Images.SetKeyName(23, "行の貼付.png");
            this.imageList2.Images.SetKeyName(24, "行を上へ移動.png");
            this.imageList2.Images.SetKeyName(25, "行を下へ移動.png");
            this.imageList2.Images.SetKeyName(26, "列を挿入.png");
            this.imageList2.Images.SetKeyName(27, "列を削除.png");
            this.imageList2.Images.SetKeyName(28, "列をコピー.png");
            this.imageList2.Images.SetKeyName(29, "列の貼付.png");
            this.imageList2.Images.SetKeyName(30, "列を左へ移動.png");
            this.imageList2.Images.SetKeyName(31, "列を右へ移動.png");
            this.imageList2.Images.SetKeyName(32, "上書き属性の切り替え.png");
            this.imageList2.Images.SetKeyName(33, "帳票の選択、表示順序の設定.png");
            this.imageList2.Images.SetKeyName(34, "バージョン情報画面を開く.png");
            this.imageList2.Images.SetKeyName(35, "ヘルプを開く.png");
            this.imageList2.Images.SetKeyName(36, "ヘルプ目次を開く.png");
            this.imageList2.Images.SetKeyName(37, "プログラムの各種設定.png");
            this.imageList2.Images.SetKeyName(38, "処理の選択.png");
            this.imageList2.Images.SetKeyName(39, "アクティブなウィンドウを閉じる.png");
            this.imageList2.Images.SetKeyName(40, "子ウィンドウのタブ表示オンオフ.png");
            this.imageList2.Images.SetKeyName(41, "ページ設定.png");
            this.imageList2.Images.SetKeyName(42, "次へL.png");
            this.imageList2.Images.SetKeyName(43, "戻るL.png");
            this.imageList2.Images.SetKeyName(44, "help32.gif");
            // 
            // ucSchemaError1
            // 
            this.ucSchemaError1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ucSchemaError1.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.ucSchemaError1.IsSozok = false;
            this.ucSchemaError1.Location = new System.Drawing.Point(0, 0);
            this.ucSchemaError1.Margin = new System.Windows.Forms.Padding(4, 5, 4, 5);
            this.ucSchemaError1.MessageMan = null;
            this.ucSchemaError1.Name = "ucSchemaError1";
            this.ucSchemaError1.Size = new System.Drawing.Size(1507, 135);
            this.ucSchemaError1.TabIndex = 56;
            // 
            // messageSetting1
            // 
            this.messageSetting1.AcceptButton = "OK";
            this.messageSetting1.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting1.Button")));
            this.messageSetting1.CancelButton = "Cancel";
            this.messageSetting1.CheckBoxText = "";
            this.messageSetting1.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting1.ID = "SOZOKI001";
            this.messageSetting1.MessageDetail = "";
            this.messageSetting1.MessageMain = "データを削除します。実行してよろしいですか？";
            this.messageSetting1.Title = "確認";
            // 
            // messageSetting2
            // 
            this.messageSetting2.AcceptButton = "OK";
            this.messageSetting2.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting2.Button")));
            this.messageSetting2.CancelButton = "Cancel";
            this.messageSetting2.CheckBoxText = "";
            this.messageSetting2.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting2.ID = "SOZOKI002";
            this.messageSetting2.MessageDetail = "相続人情報を削除した場合、その者の税理士法に規定する提出書面のデータも削除します。";
            this.messageSetting2.MessageMain = "データを削除します。実行してよろしいですか？";
            this.messageSetting2.Title = "確認";
            // 
            // messageSetting3
            // 
            this.messageSetting3.AcceptButton = "OK";
            this.messageSetting3.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting3.Button")));
            this.messageSetting3.CancelButton = "Cancel財産リストのデータも削除する。";
            this.messageSetting3.CheckBoxText = "財産リストのデータも削除する。";
            this.messageSetting3.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting3.ID = "SOZOKI003";
            this.messageSetting3.MessageDetail = "第11表付表、第12表で選択されている財産リストのデータを削除する場合、第11表付表、第12表のデータも削除します。";
            this.messageSetting3.MessageMain = "財産リストでデータ受入を行った財産です。\r\nデータを削除してよろしいですか？";
            this.messageSetting3.Title = "確認";
            // 
            // messageSetting4
            // 
            this.messageSetting4.AcceptButton = "OK";
            this.messageSetting4.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting4.Button")));
            this.messageSetting4.CancelButton = "Cancel";
            this.messageSetting4.CheckBoxText = "";
            this.messageSetting4.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting4.ID = "SOZOKI004";
            this.messageSetting4.MessageDetail = "";
            this.messageSetting4.MessageMain = "第11表付表、第12表で選択しているデータを削除すると第11表付表、第12表のデータも削除します。\r\n実行してよろしいですか？";
            this.messageSetting4.Title = "確認";
            // 
            // messageSetting5
            // 
            this.messageSetting5.AcceptButton = "OK";
            this.messageSetting5.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting5.Button")));
            this.messageSetting5.CancelButton = "Cancel";
            this.messageSetting5.CheckBoxText = "";
            this.messageSetting5.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting5.ID = "SOZOKI005";
            this.messageSetting5.MessageDetail = "第11表付表1別表1で選択している財産が他にもある場合、そのデータは削除されません。";
            this.messageSetting5.MessageMain = "データを削除します。第11表付表1のデータを削除すると、第11表付表1別表1のデータも削除されます。実行してよろしいですか？";
            this.messageSetting5.Title = "確認";
            // 
            // messageSetting6
            // 
            this.messageSetting6.AcceptButton = "OK";
            this.messageSetting6.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting6.Button")));
            this.messageSetting6.CancelButton = "Cancel";
            this.messageSetting6.CheckBoxText = "";
            this.messageSetting6.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting6.ID = "SOZOKI006";
            this.messageSetting6.MessageDetail = "";
            this.messageSetting6.MessageMain = "データを上書きしてもよろしいですか？";
            this.messageSetting6.Title = "確認";
            // 
            // messageSetting7
            // 
            this.messageSetting7.AcceptButton = "OK";
            this.messageSetting7.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting7.Button")));
            this.messageSetting7.CancelButton = "";
            this.messageSetting7.CheckBoxText = "";
            this.messageSetting7.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting7.ID = "SOZOKI007";
            this.messageSetting7.MessageDetail = "";
            this.messageSetting7.MessageMain = "データが多くてこれ以上追加できません。";
            this.messageSetting7.Title = "データの追加";
            // 
            // messageSetting8
            // 
            this.messageSetting8.AcceptButton = "OK";
            this.messageSetting8.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting8.Button")));
            this.messageSetting8.CancelButton = "";
            this.messageSetting8.CheckBoxText = "";
            this.messageSetting8.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting8.ID = "SOZOKI008";
            this.messageSetting8.MessageDetail = "";
            this.messageSetting8.MessageMain = "相続人の氏名を入力してください。";
            this.messageSetting8.Title = "入力必須項目";
            // 
            // messageSetting9
            // 
            this.messageSetting9.AcceptButton = "OK";
            this.messageSetting9.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting9.Button")));
            this.messageSetting9.CancelButton = "";
            this.messageSetting9.CheckBoxText = "";
            this.messageSetting9.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting9.ID = "SOZOKI009";
            this.messageSetting9.MessageDetail = "";
            this.messageSetting9.MessageMain = "受贈者氏名を入力してください。";
            this.messageSetting9.Title = "入力必須項目";
            // 
            // messageSetting10
            // 
            this.messageSetting10.AcceptButton = "OK";
            this.messageSetting10.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting10.Button")));
            this.messageSetting10.CancelButton = "";
            this.messageSetting10.CheckBoxText = "";
            this.messageSetting10.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting10.ID = "SOZOKI010";
            this.messageSetting10.MessageDetail = "";
            this.messageSetting10.MessageMain = "特定贈与者氏名を入力してください。";
            this.messageSetting10.Title = "入力必須項目";
            // 
            // messageSetting11
            // 
            this.messageSetting11.AcceptButton = "OK";
            this.messageSetting11.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting11.Button")));
            this.messageSetting11.CancelButton = "";
            this.messageSetting11.CheckBoxText = "";
            this.messageSetting11.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting11.ID = "SOZOKI011";
            this.messageSetting11.MessageDetail = "";
            this.messageSetting11.MessageMain = "既に登録されている氏名です。";
            this.messageSetting11.Title = "相続人情報";
            // 
            // messageSetting12
            // 
            this.messageSetting12.AcceptButton = "OK";
            this.messageSetting12.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting12.Button")));
            this.messageSetting12.CancelButton = "";
            this.messageSetting12.CheckBoxText = "";
            this.messageSetting12.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting12.ID = "SOZOKI012";
            this.messageSetting12.MessageDetail = "";
            this.messageSetting12.MessageMain = "既に配偶者を該当にしている者が存在します。";
            this.messageSetting12.Title = "相続人情報";
            // 
            // messageSetting13
            // 
            this.messageSetting13.AcceptButton = "OK";
            this.messageSetting13.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting13.Button")));
            this.messageSetting13.CancelButton = "「以後、このメッセージを表示しない。」";
            this.messageSetting13.CheckBoxText = "「以後、このメッセージを表示しない。」";
            this.messageSetting13.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting13.ID = "SOZOKI013";
            this.messageSetting13.MessageDetail = "チェックボックスをONにすると、再度このメッセージを表示することはできません。この設定は、個人データごとに記憶します。";
            this.messageSetting13.MessageMain = "法定相続分の合計が１になりません。\r\n法定相続分を修正してください。";
            this.messageSetting13.Title = "確認";
            // 
            // messageSetting14
            // 
            this.messageSetting14.AcceptButton = "Yes";
            this.messageSetting14.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting14.Button")));
            this.messageSetting14.CancelButton = "No";
            this.messageSetting14.CheckBoxText = "";
            this.messageSetting14.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting14.ID = "SOZOKI014";
            this.messageSetting14.MessageDetail = "各相続人の財産の価額を修正せずに他の帳票の編集を行う場合、＜いいえ＞をクリックしてください。\r\n第11表付表については、「未分割財産」欄に金額が計上されている場合、このメッセージが表示されます。各相続人の減額前の価額を修正してください。";
            this.messageSetting14.MessageMain = "一部未分割の財産があります。各相続人の財産の価額を修正しますか？";
            this.messageSetting14.Title = "確認";
            // 
            // messageSetting15
            // 
            this.messageSetting15.AcceptButton = "OK";
            this.messageSetting15.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting15.Button")));
            this.messageSetting15.CancelButton = "";
            this.messageSetting15.CheckBoxText = "";
            this.messageSetting15.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting15.ID = "SOZOKI015";
            this.messageSetting15.MessageDetail = "";
            this.messageSetting15.MessageMain = "未分割の財産があります。\r\n修正する場合は、第11表付表の画面で入力してください。";
            this.messageSetting15.Title = "未分割財産";
            // 
            // messageSetting16
            // 
            this.messageSetting16.AcceptButton = "Yes";
            this.messageSetting16.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting16.Button")));
            this.messageSetting16.CancelButton = "No";
            this.messageSetting16.CheckBoxText = "";
            this.messageSetting16.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting16.ID = "SOZOKI016";
            this.messageSetting16.MessageDetail = "財産リストの合計画面で各相続人の「②未分割財産の価額」欄を上書入力する場合、各相続人の「②未分割財産の価額」欄の合計が「財産リストの未分割財産計」欄と一致するように入力してください。";
            this.messageSetting16.MessageMain = "各相続人の未分割財産の価額と財産リストの未分割財産の合計が一致していません。\r\n合計画面で各相続人の未分割財産の価額を修正しますか？";
            this.messageSetting16.Title = "確認";
            // 
            // messageSetting17
            // 
            this.messageSetting17.AcceptButton = "OK";
            this.messageSetting17.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting17.Button")));
            this.messageSetting17.CancelButton = "";
            this.messageSetting17.CheckBoxText = "";
            this.messageSetting17.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting17.ID = "SOZOKI017";
            this.messageSetting17.MessageDetail = "";
            this.messageSetting17.MessageMain = "配偶者を農業相続人として入力している場合、配偶者が農業相続人でないものとして計算したときに、配偶者に納付すべき相続税額が算出されるか否かの判定は行いませんのでご留意ください。\r\n（措通70の6-37）";
            this.messageSetting17.Title = "納付すべき相続税額がない配偶者";
            // 
            // messageSetting18
            // 
            this.messageSetting18.AcceptButton = "OK";
            this.messageSetting18.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting18.Button")));
            this.messageSetting18.CancelButton = "";
            this.messageSetting18.CheckBoxText = "";
            this.messageSetting18.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting18.ID = "SOZOKI018";
            this.messageSetting18.MessageDetail = "";
            this.messageSetting18.MessageMain = "会社名を入力してください。";
            this.messageSetting18.Title = "入力必須項目";
            // 
            // messageSetting19
            // 
            this.messageSetting19.AcceptButton = "OK";
            this.messageSetting19.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting19.Button")));
            this.messageSetting19.CancelButton = "";
            this.messageSetting19.CheckBoxText = "";
            this.messageSetting19.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting19.ID = "SOZOKI019";
            this.messageSetting19.MessageDetail = "";
            this.messageSetting19.MessageMain = "既に登録されている会社名です。";
            this.messageSetting19.Title = "認定承継会社";
            // 
            // messageSetting20
            // 
            this.messageSetting20.AcceptButton = "OK";
            this.messageSetting20.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting20.Button")));
            this.messageSetting20.CancelButton = "";
            this.messageSetting20.CheckBoxText = "";
            this.messageSetting20.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting20.ID = "SOZOKI020";
            this.messageSetting20.MessageDetail = "";
            this.messageSetting20.MessageMain = "適用を受ける株式数が限度を超えています。";
            this.messageSetting20.Title = "納税猶予の適用を受ける株式数";
            // 
            // messageSetting21
            // 
            this.messageSetting21.AcceptButton = "OK";
            this.messageSetting21.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting21.Button")));
            this.messageSetting21.CancelButton = "";
            this.messageSetting21.CheckBoxText = "";
            this.messageSetting21.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting21.ID = "SOZOKI021";
            this.messageSetting21.MessageDetail = "第11表付表1、第11表付表3、第11表付表4の各画面で特例の適用を受ける財産の価額を修正してください。";
            this.messageSetting21.MessageMain = "特例の適用を受ける特定計画山林又は特定事業用資産の価額が調整限度額を超えています。";
            this.messageSetting21.Title = "調整限度額の計算";
            // 
            // messageSetting22
            // 
            this.messageSetting22.AcceptButton = "OK";
            this.messageSetting22.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting22.Button")));
            this.messageSetting22.CancelButton = "";
            this.messageSetting22.CheckBoxText = "";
            this.messageSetting22.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting22.ID = "SOZOKI022";
            this.messageSetting22.MessageDetail = "";
            this.messageSetting22.MessageMain = "選択できる財産は１件です。複数の財産について特例の適用を受ける場合、データ一覧画面で＜新規＞ボタンをクリックして、必要な件数分、第11表付表1のデータを作成してください。";
            this.messageSetting22.Title = "小規模宅地等の選択";
            // 
            // messageSetting23
            // 
            this.messageSetting23.AcceptButton = "OK";
            this.messageSetting23.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting23.Button")));
            this.messageSetting23.CancelButton = "";
            this.messageSetting23.CheckBoxText = "";
            this.messageSetting23.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting23.ID = "SOZOKI023";
            this.messageSetting23.MessageDetail = "";
            this.messageSetting23.MessageMain = "選択できる財産は１件です。複数の財産について特例の適用を受ける場合、データ一覧画面で＜新規＞ボタンをクリックして、必要な件数分、第11表付表4のデータを作成してください。";
            this.messageSetting23.Title = "特例計画山林の選択";
            // 
            // messageSetting24
            // 
            this.messageSetting24.AcceptButton = "OK";
            this.messageSetting24.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting24.Button")));
            this.messageSetting24.CancelButton = "";
            this.messageSetting24.CheckBoxText = "";
            this.messageSetting24.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting24.ID = "SOZOKI024";
            this.messageSetting24.MessageDetail = "第11表付表1の入力画面で減額対象面積を修正してください。";
            this.messageSetting24.MessageMain = "減額対象となる土地の面積が限度面積要件を超えています。";
            this.messageSetting24.Title = "小規模宅地等の面積";
            // 
            // messageSetting25
            // 
            this.messageSetting25.AcceptButton = "OK";
            this.messageSetting25.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting25.Button")));
            this.messageSetting25.CancelButton = "";
            this.messageSetting25.CheckBoxText = "";
            this.messageSetting25.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting25.ID = "SOZOKI025";
            this.messageSetting25.MessageDetail = "";
            this.messageSetting25.MessageMain = "特例の対象として選択した株式の株数等の価額の合計額が10億円を超える場合は特例の適用はありません。\r\n";
            this.messageSetting25.Title = "特定受贈同族会社株式等の判定";
            // 
            // messageSetting26
            // 
            this.messageSetting26.AcceptButton = "OK";
            this.messageSetting26.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting26.Button")));
            this.messageSetting26.CancelButton = "";
            this.messageSetting26.CheckBoxText = "";
            this.messageSetting26.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting26.ID = "SOZOKI026";
            this.messageSetting26.MessageDetail = "";
            this.messageSetting26.MessageMain = "制限納税義務者が負担する債務のうち、取得財産の価額から控除できるのは、その者が取得した財産のうち相続税法の施行地にあるものに係る金額です。\r\n入力した場合には集計対象となり、取得財産の価額から控除してしまいます。取得財産の価額から控除できない債務については、手書きで行ってください。";
            this.messageSetting26.Title = "制限納税義務者";
            // 
            // messageSetting27
            // 
            this.messageSetting27.AcceptButton = "OK";
            this.messageSetting27.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting27.Button")));
            this.messageSetting27.CancelButton = "";
            this.messageSetting27.CheckBoxText = "";
            this.messageSetting27.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting27.ID = "SOZOKI027";
            this.messageSetting27.MessageDetail = "";
            this.messageSetting27.MessageMain = "制限納税義務者が負担する葬式費用は、取得財産の価額から控除できません。\r\n入力した場合には集計対象となり、取得財産の価額から控除してしまいます。取得財産の価額から控除できない葬式費用については、手書きで行ってください。";
            this.messageSetting27.Title = "制限納税義務者";
            // 
            // messageSetting28
            // 
            this.messageSetting28.AcceptButton = "OK";
            this.messageSetting28.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting28.Button")));
            this.messageSetting28.CancelButton = "";
            this.messageSetting28.CheckBoxText = "";
            this.messageSetting28.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting28.ID = "SOZOKI028";
            this.messageSetting28.MessageDetail = "";
            this.messageSetting28.MessageMain = "市街地農地等のうち、セットバックを必要とする宅地又は都市計画道路予定地の区域内にある宅地に該当する場合、計算順序が異なります。\r\n詳細はヘルプの入力留意点をご参照ください。";
            this.messageSetting28.Title = "宅地造成費の計算";
            // 
            // messageSetting29
            // 
            this.messageSetting29.AcceptButton = "OK";
            this.messageSetting29.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting29.Button")));
            this.messageSetting29.CancelButton = "";
            this.messageSetting29.CheckBoxText = "";
            this.messageSetting29.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting29.ID = "SOZOKI029";
            this.messageSetting29.MessageDetail = "";
            this.messageSetting29.MessageMain = "経営承継人を入力してください。";
            this.messageSetting29.Title = "入力必須項目";
            // 
            // messageSetting30
            // 
            this.messageSetting30.AcceptButton = "OK";
            this.messageSetting30.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting30.Button")));
            this.messageSetting30.CancelButton = "Cancel";
            this.messageSetting30.CheckBoxText = "";
            this.messageSetting30.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting30.ID = "SOZOKI030";
            this.messageSetting30.MessageDetail = "受贈者情報を削除した場合、その贈与№の税理士法に規定する提出書面、贈与税の申告書及び相続時精算課税選択届出書のデータも削除します。";
            this.messageSetting30.MessageMain = "データを削除します。実行してよろしいですか？";
            this.messageSetting30.Title = "確認";
            // 
            // messageSetting31
            // 
            this.messageSetting31.AcceptButton = "OK";
            this.messageSetting31.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting31.Button")));
            this.messageSetting31.CancelButton = "Cancel";
            this.messageSetting31.CheckBoxText = "";
            this.messageSetting31.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting31.ID = "SOZOKI031";
            this.messageSetting31.MessageDetail = "";
            this.messageSetting31.MessageMain = "認定承継会社の情報を削除すると第8の2表の付表も削除します。\r\n実行してよろしいですか？";
            this.messageSetting31.Title = "確認";
            // 
            // messageSetting32
            // 
            this.messageSetting32.AcceptButton = "OK";
            this.messageSetting32.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting32.Button")));
            this.messageSetting32.CancelButton = "";
            this.messageSetting32.CheckBoxText = "";
            this.messageSetting32.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting32.ID = "SOZOKI032";
            this.messageSetting32.MessageDetail = "特定森林経営計画対象山林である選択特定計画山林についての課税価格の計算の特例の適用を受ける場合、山林についての納税猶予の特例の適用を受けることはできません。";
            this.messageSetting32.MessageMain = "特定森林経営計画対象山林である特定計画山林として第11表付表4で選択された財産が存在します。";
            this.messageSetting32.Title = "山林についての納税猶予";
            // 
            // messageSetting33
            // 
            this.messageSetting33.AcceptButton = "OK";
            this.messageSetting33.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting33.Button")));
            this.messageSetting33.CancelButton = "";
            this.messageSetting33.CheckBoxText = "";
            this.messageSetting33.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting33.ID = "SOZOKI033";
            this.messageSetting33.MessageDetail = "";
            this.messageSetting33.MessageMain = "既に納税猶予（山林）を該当にしている者が存在します。";
            this.messageSetting33.Title = "山林についての納税猶予";
            // 
            // messageSetting34
            // 
            this.messageSetting34.AcceptButton = "OK";
            this.messageSetting34.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting34.Button")));
            this.messageSetting34.CancelButton = "";
            this.messageSetting34.CheckBoxText = "";
            this.messageSetting34.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting34.ID = "SOZOKI034";
            this.messageSetting34.MessageDetail = "相続人情報を削除又は納税猶予（株式）を非該当に変更する場合、第8の2表の各付表で認定承継会社の情報を削除してください。";
            this.messageSetting34.MessageMain = "「認定承継会社の登録」画面で「経営承継人」欄に入力されています。";
            this.messageSetting34.Title = "認定承継会社";
            // 
            // messageSetting35
            // 
            this.messageSetting35.AcceptButton = "OK";
            this.messageSetting35.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting35.Button")));
            this.messageSetting35.CancelButton = "";
            this.messageSetting35.CheckBoxText = "";
            this.messageSetting35.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting35.ID = "SOZOKI035";
            this.messageSetting35.MessageDetail = "＜OK＞ボタンをクリック後、財産リストの画面を表示します。";
            this.messageSetting35.MessageMain = "財産リストで財産が登録されていません。\r\n財産リストで財産を登録してから第11表付表1のデータを作成してください。";
            this.messageSetting35.Title = "小規模宅地等の選択";
            // 
            // messageSetting36
            // 
            this.messageSetting36.AcceptButton = "OK";
            this.messageSetting36.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting36.Button")));
            this.messageSetting36.CancelButton = "";
            this.messageSetting36.CheckBoxText = "";
            this.messageSetting36.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting36.ID = "SOZOKI036";
            this.messageSetting36.MessageDetail = "＜OK＞ボタンをクリック後、財産リストの画面を表示します。";
            this.messageSetting36.MessageMain = "財産リストで財産が登録されていません。\r\n財産リストで財産を登録してから第11表付表4のデータを作成してください。";
            this.messageSetting36.Title = "特定計画山林の選択";
            // 
            // messageSetting37
            // 
            this.messageSetting37.AcceptButton = "OK";
            this.messageSetting37.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting37.Button")));
            this.messageSetting37.CancelButton = "Cancel";
            this.messageSetting37.CheckBoxText = "";
            this.messageSetting37.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting37.ID = "SOZOKI037";
            this.messageSetting37.MessageDetail = "";
            this.messageSetting37.MessageMain = "このフォルダには既に\"<0>\"ファイルが存在します。上書きしますか？";
            this.messageSetting37.Title = "上書確認";
            // 
            // messageSetting38
            // 
            this.messageSetting38.AcceptButton = "Yes";
            this.messageSetting38.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting38.Button")));
            this.messageSetting38.CancelButton = "No";
            this.messageSetting38.CheckBoxText = "";
            this.messageSetting38.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting38.ID = "SOZOKI038";
            this.messageSetting38.MessageDetail = "";
            this.messageSetting38.MessageMain = "財産リストでデータ受入を行った財産です。\r\n財産リストのデータも削除しますか？";
            this.messageSetting38.Title = "確認";
            // 
            // messageSetting39
            // 
            this.messageSetting39.AcceptButton = "Yes";
            this.messageSetting39.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting39.Button")));
            this.messageSetting39.CancelButton = "No";
            this.messageSetting39.CheckBoxText = "";
            this.messageSetting39.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting39.ID = "SOZOKI039";
            this.messageSetting39.MessageDetail = "未分割財産の価額を修正する場合は、＜はい＞をクリックして、財産リストの画面で＜合計＞ボタンをクリックして合計画面を表示後\r\n各相続人の「②未分割財産の価額」欄の合計が「財産リストの未分割財産の計」欄と一致するように、\r\n各相続人の「②未分割財産の価額」欄を上書入力してください。";
            this.messageSetting39.MessageMain = "各相続人の未分割財産の価額の合計と財産リストの未分割財産の合計が一致していません。\r\n合計画面で各相続人の未分割財産の価額を修正しますか？";
            this.messageSetting39.Title = "確認";
            // 
            // messageSetting40
            // 
            this.messageSetting40.AcceptButton = "OK";
            this.messageSetting40.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting40.Button")));
            this.messageSetting40.CancelButton = "Cancel";
            this.messageSetting40.CheckBoxText = "";
            this.messageSetting40.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting40.ID = "SOZOKI040";
            this.messageSetting40.MessageDetail = "";
            this.messageSetting40.MessageMain = "実行した場合、既存の内容は消去されます。\r\nよろしいですか?";
            this.messageSetting40.Title = "データ受入";
            // 
            // messageSetting41
            // 
            this.messageSetting41.AcceptButton = "OK";
            this.messageSetting41.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting41.Button")));
            this.messageSetting41.CancelButton = "";
            this.messageSetting41.CheckBoxText = "";
            this.messageSetting41.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting41.ID = "SOZOKI041";
            this.messageSetting41.MessageDetail = "";
            this.messageSetting41.MessageMain = "「宅地造成費の計算表を使用する」にチェックが入っていないため宅地造成費の計算表は開けません。第1表に戻ります。";
            this.messageSetting41.Title = "土地等の評価明細書";
            // 
            // messageSetting42
            // 
            this.messageSetting42.AcceptButton = "Yes";
            this.messageSetting42.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting42.Button")));
            this.messageSetting42.CancelButton = "No";
            this.messageSetting42.CheckBoxText = "";
            this.messageSetting42.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting42.ID = "SOZOKI042";
            this.messageSetting42.MessageDetail = "各相続人の按分後の価額を修正せずに他の帳票の編集を行う場合、＜いいえ＞をクリックしてください。";
            this.messageSetting42.MessageMain = "一部負担未確定の金額があります。各相続人の按分後の価額を修正しますか？";
            this.messageSetting42.Title = "確認";
            // 
            // messageSetting43
            // 
            this.messageSetting43.AcceptButton = "OK";
            this.messageSetting43.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting43.Button")));
            this.messageSetting43.CancelButton = "";
            this.messageSetting43.CheckBoxText = "";
            this.messageSetting43.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting43.ID = "SOZOKI043";
            this.messageSetting43.MessageDetail = "";
            this.messageSetting43.MessageMain = "修正申告用の帳票はOCR用紙ではありません。\r\nなお、修正申告で初めて小規模宅地等の特例の適用を受ける場合、第11表付表1はOCR印刷を使用してください。";
            this.messageSetting43.Title = "OCR印刷(相続税)";
            // 
            // messageSetting44
            // 
            this.messageSetting44.AcceptButton = "OK";
            this.messageSetting44.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting44.Button")));
            this.messageSetting44.CancelButton = "";
            this.messageSetting44.CheckBoxText = "";
            this.messageSetting44.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting44.ID = "SOZOKI044";
            this.messageSetting44.MessageDetail = "";
            this.messageSetting44.MessageMain = "受贈者情報が登録されていません。[(1)基本情報]－[受贈者情報（贈与税）]をクリックして、受贈者情報を登録してください。";
            this.messageSetting44.Title = "受贈者情報";
            // 
            // messageSetting45
            // 
            this.messageSetting45.AcceptButton = "OK";
            this.messageSetting45.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting45.Button")));
            this.messageSetting45.CancelButton = "";
            this.messageSetting45.CheckBoxText = "";
            this.messageSetting45.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting45.ID = "SOZOKI045";
            this.messageSetting45.MessageDetail = "";
            this.messageSetting45.MessageMain = "e-Taxを利用できるのは受贈者１人につき99件までです。\r\n99件を超える分は郵送で提出してください。";
            this.messageSetting45.Title = "e-Tax";
            // 
            // messageSetting46
            // 
            this.messageSetting46.AcceptButton = "OK";
            this.messageSetting46.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting46.Button")));
            this.messageSetting46.CancelButton = "";
            this.messageSetting46.CheckBoxText = "";
            this.messageSetting46.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting46.ID = "SOZOKI046";
            this.messageSetting46.MessageDetail = "この相続人情報を削除する場合、まず財産リストの「取得した人の氏名」欄及び第13表の「負担する人の氏名」欄で、その相続人氏名を削除してください。";
            this.messageSetting46.MessageMain = "財産リストで財産の取得者として入力されている相続人及び第13表で債務等の負担者として入力されている相続人は削除できません。";
            this.messageSetting46.Title = "確認";
            // 
            // messageSetting47
            // 
            this.messageSetting47.AcceptButton = "OK";
            this.messageSetting47.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting47.Button")));
            this.messageSetting47.CancelButton = "";
            this.messageSetting47.CheckBoxText = "";
            this.messageSetting47.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting47.ID = "SOZOKI047";
            this.messageSetting47.MessageDetail = "e-Taxを利用できるのは受贈者１人につき99件までです。\r\n99件を超える分は郵送で提出してください。";
            this.messageSetting47.MessageMain = "贈与税の申告書と送信するデータとして、既に同一の受贈者で99件登録されています。電子申告の欄をクリアして複製します。";
            this.messageSetting47.Title = "e-Tax";
            // 
            // messageSetting48
            // 
            this.messageSetting48.AcceptButton = "OK";
            this.messageSetting48.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting48.Button")));
            this.messageSetting48.CancelButton = "";
            this.messageSetting48.CheckBoxText = "";
            this.messageSetting48.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting48.ID = "SOZOKI048";
            this.messageSetting48.MessageDetail = "";
            this.messageSetting48.MessageMain = "桁数が多すぎます。";
            this.messageSetting48.Title = "魔法陣・相続税";
            // 
            // messageSetting49
            // 
            this.messageSetting49.AcceptButton = "OK";
            this.messageSetting49.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting49.Button")));
            this.messageSetting49.CancelButton = "";
            this.messageSetting49.CheckBoxText = "";
            this.messageSetting49.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting49.ID = "SOZOKI049";
            this.messageSetting49.MessageDetail = "テキストファイルの出力が完了しました\r\nファイル名：<0>\r\nパス名：<1>";
            this.messageSetting49.MessageMain = "テキストファイルの出力が完了しました\r\n（ファイル名：<0>）";
            this.messageSetting49.Title = "テキストファイルの出力";
            // 
            // messageSetting50
            // 
            this.messageSetting50.AcceptButton = "OK";
            this.messageSetting50.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting50.Button")));
            this.messageSetting50.CancelButton = "";
            this.messageSetting50.CheckBoxText = "";
            this.messageSetting50.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting50.ID = "SOZOKI050";
            this.messageSetting50.MessageDetail = "テキストファイルの出力時にエラーが発生しました。\r\nパソコンが不安定になっている可能性もありますので、いったんパソコンを再起動して、再度魔法陣を起動しなおしてください。";
            this.messageSetting50.MessageMain = "テキストファイルの出力時にエラーが発生しました\r\nテキストファイルの出力ができませんでした";
            this.messageSetting50.Title = "テキストファイルの出力エラー";
            // 
            // messageSetting51
            // 
            this.messageSetting51.AcceptButton = "OK";
            this.messageSetting51.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting51.Button")));
            this.messageSetting51.CancelButton = "";
            this.messageSetting51.CheckBoxText = "";
            this.messageSetting51.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting51.ID = "SOZOKI051";
            this.messageSetting51.MessageDetail = "テキストファイルの出力場所にデータを書き込むアクセス権限があるか\r\nライトプロテクトされていないか、ディスクの準備ができているか確認してください。";
            this.messageSetting51.MessageMain = "テキストファイルの出力時にエラーが発生しました\r\nテキストファイルの出力ができませんでした";
            this.messageSetting51.Title = "テキストファイルの出力エラー";
            // 
            // messageSetting52
            // 
            this.messageSetting52.AcceptButton = "OK";
            this.messageSetting52.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting52.Button")));
            this.messageSetting52.CancelButton = "";
            this.messageSetting52.CheckBoxText = "";
            this.messageSetting52.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting52.ID = "SOZOKI052";
            this.messageSetting52.MessageDetail = "データ保存場所がネットワーク上の他のパソコンにある場合、ネットワークの接続、そのパソコンの準備ができているか\r\n確認してください。";
            this.messageSetting52.MessageMain = "テキストファイルの出力時にエラーが発生しました\r\nテキストファイルの出力ができませんでした";
            this.messageSetting52.Title = "テキストファイルの出力エラー";
            // 
            // messageSetting53
            // 
            this.messageSetting53.AcceptButton = "OK";
            this.messageSetting53.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting53.Button")));
            this.messageSetting53.CancelButton = "";
            this.messageSetting53.CheckBoxText = "";
            this.messageSetting53.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting53.ID = "SOZOKI053";
            this.messageSetting53.MessageDetail = "テキストファイルの出力場所の空き容量が十分あるか確認してください。\r\n空き容量を確保した後、再度データ保存してください。";
            this.messageSetting53.MessageMain = "テキストファイルの出力時にエラーが発生しました\r\nテキストファイルの出力ができませんでした";
            this.messageSetting53.Title = "テキストファイルの出力エラー";
            // 
            // messageSetting54
            // 
            this.messageSetting54.AcceptButton = "OK";
            this.messageSetting54.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting54.Button")));
            this.messageSetting54.CancelButton = "";
            this.messageSetting54.CheckBoxText = "";
            this.messageSetting54.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting54.ID = "SOZOKI054";
            this.messageSetting54.MessageDetail = "テキストファイルの出力時にエラーが発生しました。\r\n確認後、再度テキストファイルの出力を実行してください。";
            this.messageSetting54.MessageMain = "テキストファイルの出力時にエラーが発生しました\r\nテキストファイルの出力ができませんでした";
            this.messageSetting54.Title = "テキストファイルの出力エラー";
            // 
            // messageSetting55
            // 
            this.messageSetting55.AcceptButton = "OK";
            this.messageSetting55.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting55.Button")));
            this.messageSetting55.CancelButton = "";
            this.messageSetting55.CheckBoxText = "";
            this.messageSetting55.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Information;
            this.messageSetting55.ID = "SOZOKI055";
            this.messageSetting55.MessageDetail = "";
            this.messageSetting55.MessageMain = "表示方式を切り替える前に\r\n全ての帳票を閉じて下さい";
            this.messageSetting55.Title = "表示方式切り替え";
            // 
            // messageSetting56
            // 
            this.messageSetting56.AcceptButton = "OK";
            this.messageSetting56.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting56.Button")));
            this.messageSetting56.CancelButton = "";
            this.messageSetting56.CheckBoxText = "";
            this.messageSetting56.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting56.ID = "SOZOKI056";
            this.messageSetting56.MessageDetail = "次の帳票以外の入力画面を全て閉じてください。\r\n\u3000・基本情報\r\n\u3000・受贈者情報\r\n\u3000・税理士 基本情報\r\n\u3000・代理権限証書（贈与税）\r\n\u3000・33条の2第1項の添付書面（贈与税）\r\n\u3000・33条の2第2項の添付書面（贈与税）\r\n\u3000・土地等の評価明細書\r\n\u3000・贈与税の申告書\r\n\u3000・相続時精算課税選択届出書";
            this.messageSetting56.MessageMain = "電子申告データエラーチェックを行う前に贈与税以外の帳票を全て閉じてください。";
            this.messageSetting56.Title = "電子申告データエラーチェック";
            // 
            // messageSetting57
            // 
            this.messageSetting57.AcceptButton = "OK";
            this.messageSetting57.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting57.Button")));
            this.messageSetting57.CancelButton = "";
            this.messageSetting57.CheckBoxText = "";
            this.messageSetting57.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Information;
            this.messageSetting57.ID = "SOZOKI057";
            this.messageSetting57.MessageDetail = "";
            this.messageSetting57.MessageMain = "電子申告データエラーチェックにてエラーが発見されました。\r\nエラー一覧を表示します。\r\n\r\n※エラー内容をダブルクリックすると該当フィールドに移動します。";
            this.messageSetting57.Title = "電子申告データエラーチェック";
            // 
            // messageSetting58
            // 
            this.messageSetting58.AcceptButton = "OK";
            this.messageSetting58.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting58.Button")));
            this.messageSetting58.CancelButton = "Cancel";
            this.messageSetting58.CheckBoxText = "";
            this.messageSetting58.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting58.ID = "SOZOKI058";
            this.messageSetting58.MessageDetail = "入力必須項目\r\n\u3000・相続人氏名\r\n\u3000・受贈者氏名\r\n\u3000・特定贈与者氏名";
            this.messageSetting58.MessageMain = "入力必須項目を正しく入力しない場合、データが破損する場合があります。";
            this.messageSetting58.Title = "入力必須項目";
            // 
            // messageSetting59
            // 
            this.messageSetting59.AcceptButton = "OK";
            this.messageSetting59.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting59.Button")));
            this.messageSetting59.CancelButton = "";
            this.messageSetting59.CheckBoxText = "";
            this.messageSetting59.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting59.ID = "SOZOKI059";
            this.messageSetting59.MessageDetail = "[(1)基本情報]－[受贈者情報（贈与税）]をクリックして、受贈者情報で特定贈与者を登録した後、その特定贈与者の「相続時精算課税選択届出書」欄で“作成する”を選択してください。";
            this.messageSetting59.MessageMain = "相続時精算課税選択届出書を作成する特定贈与者が登録されていません。";
            this.messageSetting59.Title = "相続時精算課税選択届出書";
            // 
            // messageSetting60
            // 
            this.messageSetting60.AcceptButton = "OK";
            this.messageSetting60.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting60.Button")));
            this.messageSetting60.CancelButton = "";
            this.messageSetting60.CheckBoxText = "";
            this.messageSetting60.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Error;
            this.messageSetting60.ID = "SOZOKI060";
            this.messageSetting60.MessageDetail = "選択されたフォルダに問題があります。\r\n以下の点を確認し、再度選択しなおして下さい。\r\n\r\n・ドライブの準備ができていない\r\n・フォルダにアクセス権がない\r\n・パス名が長すぎる\r\n\r\n\r\n※フォルダのフルパス名が180文字以下のフォルダにして下さい。";
            this.messageSetting60.MessageMain = "選択されたフォルダに問題があります";
            this.messageSetting60.Title = "テキストファイルの出力エラー";
            // 
            // messageSetting61
            // 
            this.messageSetting61.AcceptButton = "OK";
            this.messageSetting61.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting61.Button")));
            this.messageSetting61.CancelButton = "";
            this.messageSetting61.CheckBoxText = "";
            this.messageSetting61.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting61.ID = "SOZOKI062";
            this.messageSetting61.MessageDetail = "";
            this.messageSetting61.MessageMain = "医療法人名を入力してください。";
            this.messageSetting61.Title = "入力必須項目";
            // 
            // messageSetting62
            // 
            this.messageSetting62.AcceptButton = "OK";
            this.messageSetting62.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting62.Button")));
            this.messageSetting62.CancelButton = "";
            this.messageSetting62.CheckBoxText = "";
            this.messageSetting62.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting62.ID = "SOZOKI063";
            this.messageSetting62.MessageDetail = "";
            this.messageSetting62.MessageMain = "この相続人が取得した医療法人として既に登録されています。";
            this.messageSetting62.Title = "認定医療法人";
            // 
            // messageSetting63
            // 
            this.messageSetting63.AcceptButton = "OK";
            this.messageSetting63.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting63.Button")));
            this.messageSetting63.CancelButton = "";
            this.messageSetting63.CheckBoxText = "";
            this.messageSetting63.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting63.ID = "SOZOKI064";
            this.messageSetting63.MessageDetail = "";
            this.messageSetting63.MessageMain = "医療法人持分相続人を入力してください。";
            this.messageSetting63.Title = "入力必須項目";
            // 
            // messageSetting64
            // 
            this.messageSetting64.AcceptButton = "OK";
            this.messageSetting64.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting64.Button")));
            this.messageSetting64.CancelButton = "";
            this.messageSetting64.CheckBoxText = "";
            this.messageSetting64.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting64.ID = "SOZOKI065";
            this.messageSetting64.MessageDetail = "相続人情報を削除又は納税猶予・税額控除（医療）を非該当に変更する場合、第8の4表の付表で認定医療法人の情報を削除してください。";
            this.messageSetting64.MessageMain = "「認定医療法人の登録」画面で「医療法人持分相続人」欄に入力されています。";
            this.messageSetting64.Title = "認定医療法人";
            // 
            // messageSetting65
            // 
            this.messageSetting65.AcceptButton = "OK";
            this.messageSetting65.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting65.Button")));
            this.messageSetting65.CancelButton = "";
            this.messageSetting65.CheckBoxText = "";
            this.messageSetting65.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting65.ID = "SOZOKI066";
            this.messageSetting65.MessageDetail = "上記の特例に関する帳票は、基本情報の「相続の年月日」欄が平成26年10月以後の場合に作成することができます。";
            this.messageSetting65.MessageMain = "医療法人の持分についての相続税の納税猶予及び税額控除の特例を適用できるのは、平成26年10月以後相続開始の場合です。";
            this.messageSetting65.Title = "認定医療法人";
            // 
            // messageSetting66
            // 
            this.messageSetting66.AcceptButton = "OK";
            this.messageSetting66.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting66.Button")));
            this.messageSetting66.CancelButton = "";
            this.messageSetting66.CheckBoxText = "";
            this.messageSetting66.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting66.ID = "SOZOKI067";
            this.messageSetting66.MessageDetail = "「相続の年月日」欄に上記以外の日付を入力する場合、認定医療法人のデータを削除して、相続人情報の「納税猶予（医療法人）・医療法人税額控除」欄で“非該当”を選択してください。";
            this.messageSetting66.MessageMain = "相続人情報で、医療法人の持分についての相続税の納税猶予及び税額控除の特例を選択している者がいます。\r\n「相続の年月日」欄に平成26年10月以後の日付を入力してください。";
            this.messageSetting66.Title = "認定医療法人";
            // 
            // messageSetting67
            // 
            this.messageSetting67.AcceptButton = "OK";
            this.messageSetting67.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting67.Button")));
            this.messageSetting67.CancelButton = "Cancel";
            this.messageSetting67.CheckBoxText = "";
            this.messageSetting67.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting67.ID = "SOZOKI061";
            this.messageSetting67.MessageDetail = "";
            this.messageSetting67.MessageMain = "認定医療法人の情報を削除すると第8の4表の付表も削除します。\r\n実行してよろしいですか？";
            this.messageSetting67.Title = "確認";
            // 
            // messageSetting68
            // 
            this.messageSetting68.AcceptButton = "OK";
            this.messageSetting68.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting68.Button")));
            this.messageSetting68.CancelButton = "";
            this.messageSetting68.CheckBoxText = "";
            this.messageSetting68.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting68.ID = "SOZOKI068";
            this.messageSetting68.MessageDetail = "";
            this.messageSetting68.MessageMain = "既に配偶者を該当にしている者が存在します。";
            this.messageSetting68.Title = "配偶者区分";
            // 
            // messageSetting69
            // 
            this.messageSetting69.AcceptButton = "OK";
            this.messageSetting69.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting69.Button")));
            this.messageSetting69.CancelButton = "Cancel";
            this.messageSetting69.CheckBoxText = "";
            this.messageSetting69.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting69.ID = "SOZOKI069";
            this.messageSetting69.MessageDetail = "＜OK＞ボタンをクリックした場合、「配偶者に該当」チェックボックス以外の項目を上書きします。";
            this.messageSetting69.MessageMain = "データを上書きしてもよろしいですか？";
            this.messageSetting69.Title = "確認";
            // 
            // messageSetting70
            // 
            this.messageSetting70.AcceptButton = "OK";
            this.messageSetting70.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting70.Button")));
            this.messageSetting70.CancelButton = "Cancel";
            this.messageSetting70.CheckBoxText = "";
            this.messageSetting70.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting70.ID = "SOZOKI072";
            this.messageSetting70.MessageDetail = "";
            this.messageSetting70.MessageMain = "既に変更後の氏名はマイナンバー入力画面で個人番号が入力されています。\r\n入力されている個人番号をコピーします。";
            this.messageSetting70.Title = "マイナンバー";
            // 
            // messageSetting71
            // 
            this.messageSetting71.AcceptButton = "Yes";
            this.messageSetting71.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting71.Button")));
            this.messageSetting71.CancelButton = "No";
            this.messageSetting71.CheckBoxText = "";
            this.messageSetting71.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting71.ID = "SOZOKI073";
            this.messageSetting71.MessageDetail = "マイナンバーデータから完全に削除する場合は、管理プログラムから削除を行ってください。\r\n誤字の訂正等による氏名の変更でマイナンバー入力画面で入力されている個人番号に変更がない場合は、\r\n＜いいえ＞をクリックしてください。\r\n変更された氏名はマイナンバー入力画面を開いて必ず保存してください。";
            this.messageSetting71.MessageMain = "マイナンバー入力画面で個人番号が入力されている氏名が変更されました。\r\n入力されている個人番号を消去してよろしいですか？";
            this.messageSetting71.Title = "マイナンバー";
            // 
            // messageSetting72
            // 
            this.messageSetting72.AcceptButton = "OK";
            this.messageSetting72.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting72.Button")));
            this.messageSetting72.CancelButton = "";
            this.messageSetting72.CheckBoxText = "";
            this.messageSetting72.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting72.ID = "SOZOKI074";
            this.messageSetting72.MessageDetail = "";
            this.messageSetting72.MessageMain = "個人番号を入力する場合は、[(1)基本情報]－[相続人情報]又は、\r\n[(1)基本情報]－[受贈者情報（贈与税）]をクリックして、\r\n相続人情報又は、受贈者情報を登録してください。";
            this.messageSetting72.Title = "マイナンバー";
            // 
            // messageSetting73
            // 
            this.messageSetting73.AcceptButton = "OK";
            this.messageSetting73.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting73.Button")));
            this.messageSetting73.CancelButton = "Cancel";
            this.messageSetting73.CheckBoxText = "";
            this.messageSetting73.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting73.ID = "SOZOKI075";
            this.messageSetting73.MessageDetail = "";
            this.messageSetting73.MessageMain = "既にマイナンバーデータに保存されている同じ氏名の同じ個人番号が\r\n新規登録されました。\r\n現在のマイナンバー入力画面の削除予定日がマイナンバーデータに\r\n上書き保存されます。";
            this.messageSetting73.Title = "マイナンバー";
            // 
            // messageSetting74
            // 
            this.messageSetting74.AcceptButton = "OK";
            this.messageSetting74.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting74.Button")));
            this.messageSetting74.CancelButton = "";
            this.messageSetting74.CheckBoxText = "";
            this.messageSetting74.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting74.ID = "SOZOKI078";
            this.messageSetting74.MessageDetail = "";
            this.messageSetting74.MessageMain = "既に代表者を該当にしている者が存在します。";
            this.messageSetting74.Title = "相続人等の代表者の指定";
            // 
            // messageSetting75
            // 
            this.messageSetting75.AcceptButton = "OK";
            this.messageSetting75.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting75.Button")));
            this.messageSetting75.CancelButton = "";
            this.messageSetting75.CheckBoxText = "";
            this.messageSetting75.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting75.ID = "SOZOKI080";
            this.messageSetting75.MessageDetail = "";
            this.messageSetting75.MessageMain = "相続人の個人番号を入力する場合は、[(1)基本情報]－[相続人情報]を\r\nクリックして、相続人情報を登録してください。";
            this.messageSetting75.Title = "マイナンバー";
            // 
            // messageSetting76
            // 
            this.messageSetting76.AcceptButton = "OK";
            this.messageSetting76.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting76.Button")));
            this.messageSetting76.CancelButton = "";
            this.messageSetting76.CheckBoxText = "";
            this.messageSetting76.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting76.ID = "SOZOKI081";
            this.messageSetting76.MessageDetail = "";
            this.messageSetting76.MessageMain = "承継相続人の個人番号を入力する場合は、[(1)基本情報]－[相続人情報]\r\n又は、[(3)相続税申告書]－[第1表付表１\u3000納税義務等の承継に係る明細\r\n書]をクリックして、承継相続人情報を登録してください。";
            this.messageSetting76.Title = "マイナンバー";
            // 
            // messageSetting77
            // 
            this.messageSetting77.AcceptButton = "OK";
            this.messageSetting77.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting77.Button")));
            this.messageSetting77.CancelButton = "";
            this.messageSetting77.CheckBoxText = "";
            this.messageSetting77.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting77.ID = "SOZOKI082";
            this.messageSetting77.MessageDetail = "";
            this.messageSetting77.MessageMain = "受贈者の個人番号を入力する場合は、[(1)基本情報]－[受贈者情報\r\n（贈与税）]をクリックして、受贈者情報を登録してください。";
            this.messageSetting77.Title = "マイナンバー";
            // 
            // messageSetting78
            // 
            this.messageSetting78.AcceptButton = "Yes";
            this.messageSetting78.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting78.Button")));
            this.messageSetting78.CancelButton = "No";
            this.messageSetting78.CheckBoxText = "";
            this.messageSetting78.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting78.ID = "SOZOKI083";
            this.messageSetting78.MessageDetail = "マイナンバーデータから完全に削除する場合は、管理プログラムから削除を行ってください。\r\n氏名を入力する場合は、＜いいえ＞をクリックしてください。";
            this.messageSetting78.MessageMain = "マイナンバー入力画面で個人番号が入力されている氏名が消去されました。\r\n入力されている個人番号を消去してよろしいですか？";
            this.messageSetting78.Title = "マイナンバー";
            // 
            // messageSetting79
            // 
            this.messageSetting79.AcceptButton = "OK";
            this.messageSetting79.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting79.Button")));
            this.messageSetting79.CancelButton = "Cancel";
            this.messageSetting79.CheckBoxText = "";
            this.messageSetting79.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting79.ID = "SOZOKI084";
            this.messageSetting79.MessageDetail = "マイナンバーデータから完全に削除する場合は、管理プログラムから削除を行ってください。";
            this.messageSetting79.MessageMain = "承継相続人の各欄及びその個人番号を削除します。\r\n実行してよろしいですか？";
            this.messageSetting79.Title = "確認";
            // 
            // messageSetting80
            // 
            this.messageSetting80.AcceptButton = "OK";
            this.messageSetting80.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting80.Button")));
            this.messageSetting80.CancelButton = "Cancel";
            this.messageSetting80.CheckBoxText = "";
            this.messageSetting80.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting80.ID = "SOZOKI086";
            this.messageSetting80.MessageDetail = "第1表付表1の作成を省略している場合は、承継相続人の各欄も削除します。マイナンバーデータから完全に削除する場合は、管理プログラムから削除を行ってください。";
            this.messageSetting80.MessageMain = "第１表付表１及びその個人番号を削除します。\r\n実行してよろしいですか？";
            this.messageSetting80.Title = "確認";
            // 
            // messageSetting81
            // 
            this.messageSetting81.AcceptButton = "OK";
            this.messageSetting81.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting81.Button")));
            this.messageSetting81.CancelButton = "Cancel";
            this.messageSetting81.CheckBoxText = "";
            this.messageSetting81.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting81.ID = "SOZOKI087";
            this.messageSetting81.MessageDetail = "";
            this.messageSetting81.MessageMain = "既に変更後の氏名は魔法陣会員サイトに登録されています。\r\n登録されている情報をコピーします。";
            this.messageSetting81.Title = "マイナンバー";
            // 
            // messageSetting82
            // 
            this.messageSetting82.AcceptButton = "Yes";
            this.messageSetting82.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting82.Button")));
            this.messageSetting82.CancelButton = "No";
            this.messageSetting82.CheckBoxText = "";
            this.messageSetting82.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting82.ID = "SOZOKI088";
            this.messageSetting82.MessageDetail = "魔法陣会員サイトからは削除されません。\r\n誤字の訂正等による氏名の変更で魔法陣会員サイトで入力されている個人番号に変更がない場合は、＜いいえ＞をクリックしてください。\r\n変更された氏名は[(7)マイナンバー]－[マイナンバーの入力]をクリックして魔法陣会員サイトに必ずアップロードしてください。";
            this.messageSetting82.MessageMain = "魔法陣会員サイトに登録されている氏名が変更されました。\r\n登録されている情報を消去してよろしいですか？";
            this.messageSetting82.Title = "マイナンバー";
            // 
            // messageSetting83
            // 
            this.messageSetting83.AcceptButton = "Yes";
            this.messageSetting83.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting83.Button")));
            this.messageSetting83.CancelButton = "No";
            this.messageSetting83.CheckBoxText = "";
            this.messageSetting83.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting83.ID = "SOZOKI089";
            this.messageSetting83.MessageDetail = "魔法陣会員サイトからは削除されません。\r\n氏名を入力する場合は、＜いいえ＞をクリックしてください。";
            this.messageSetting83.MessageMain = "魔法陣会員サイトに登録されている氏名が消去されました。\r\n登録されている情報を消去してよろしいですか？";
            this.messageSetting83.Title = "マイナンバー";
            // 
            // messageSetting84
            // 
            this.messageSetting84.AcceptButton = "OK";
            this.messageSetting84.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting84.Button")));
            this.messageSetting84.CancelButton = "";
            this.messageSetting84.CheckBoxText = "";
            this.messageSetting84.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting84.ID = "SOZOKI090";
            this.messageSetting84.MessageDetail = "";
            this.messageSetting84.MessageMain = "特例の適用にあたっての同意欄に氏名が印刷されません。\r\n[(1)基本情報]－[相続人情報]をクリックして、「小規模宅地等の特例等の取得者の同意」欄を該当にしてください。";
            this.messageSetting84.Title = "特例の適用にあたっての同意";
            // 
            // messageSetting85
            // 
            this.messageSetting85.AcceptButton = "OK";
            this.messageSetting85.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting85.Button")));
            this.messageSetting85.CancelButton = "Cancel";
            this.messageSetting85.CheckBoxText = "";
            this.messageSetting85.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Question;
            this.messageSetting85.ID = "SOZOKI091";
            this.messageSetting85.MessageDetail = "";
            this.messageSetting85.MessageMain = "特例認定承継会社の情報を削除すると第8の2の2表の付表も削除します。\r\n実行してよろしいですか？";
            this.messageSetting85.Title = "確認";
            // 
            // messageSetting86
            // 
            this.messageSetting86.AcceptButton = "OK";
            this.messageSetting86.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting86.Button")));
            this.messageSetting86.CancelButton = "";
            this.messageSetting86.CheckBoxText = "";
            this.messageSetting86.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting86.ID = "SOZOKI092";
            this.messageSetting86.MessageDetail = "";
            this.messageSetting86.MessageMain = "既に特例経営承継人が三人登録されている会社名です。";
            this.messageSetting86.Title = "特例認定承継会社";
            // 
            // messageSetting87
            // 
            this.messageSetting87.AcceptButton = "OK";
            this.messageSetting87.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting87.Button")));
            this.messageSetting87.CancelButton = "";
            this.messageSetting87.CheckBoxText = "";
            this.messageSetting87.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting87.ID = "SOZOKI093";
            this.messageSetting87.MessageDetail = "";
            this.messageSetting87.MessageMain = "この相続人が取得した会社として既に登録されています。";
            this.messageSetting87.Title = "特例認定承継会社";
            // 
            // messageSetting88
            // 
            this.messageSetting88.AcceptButton = "OK";
            this.messageSetting88.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting88.Button")));
            this.messageSetting88.CancelButton = "";
            this.messageSetting88.CheckBoxText = "";
            this.messageSetting88.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting88.ID = "SOZOKI094";
            this.messageSetting88.MessageDetail = "";
            this.messageSetting88.MessageMain = "特例経営承継人を入力してください。";
            this.messageSetting88.Title = "入力必須項目";
            // 
            // messageSetting89
            // 
            this.messageSetting89.AcceptButton = "OK";
            this.messageSetting89.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting89.Button")));
            this.messageSetting89.CancelButton = "";
            this.messageSetting89.CheckBoxText = "";
            this.messageSetting89.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting89.ID = "SOZOKI095";
            this.messageSetting89.MessageDetail = "相続人情報を削除又は納税猶予（特例株式）を非該当に変更する場合、第8の2の2表の各付表で特例認定承継会社の情報を削除してください。";
            this.messageSetting89.MessageMain = "「特例認定承継会社の登録」画面で「特例経営承継人」欄に入力されています。";
            this.messageSetting89.Title = "特例認定承継会社";
            // 
            // messageSetting90
            // 
            this.messageSetting90.AcceptButton = "OK";
            this.messageSetting90.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting90.Button")));
            this.messageSetting90.CancelButton = "";
            this.messageSetting90.CheckBoxText = "";
            this.messageSetting90.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting90.ID = "SOZOKI096";
            this.messageSetting90.MessageDetail = "第11表付表1、第11表付表4の各画面で特例の適用を受ける財産の価額又は第11表付表2の画面で納税猶予の適用を受ける面積を修正してください。";
            this.messageSetting90.MessageMain = "特例の適用を受ける特定計画山林の価額が調整限度額を超えています。";
            this.messageSetting90.Title = "調整限度額の計算";
            // 
            // messageSetting91
            // 
            this.messageSetting91.AcceptButton = "OK";
            this.messageSetting91.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting91.Button")));
            this.messageSetting91.CancelButton = "";
            this.messageSetting91.CheckBoxText = "";
            this.messageSetting91.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting91.ID = "SOZOKI070";
            this.messageSetting91.MessageDetail = "平成31年4月以後相続開始で相続税額の２割加算金額の計算上、管理残額に対応する相続税額を控除する場合に「措法70の2の2⑩ニの管理残額がある」チェックボックスをONにしてください。";
            this.messageSetting91.MessageMain = "第４表付表の１の①～⑦欄は平成31年4月以後相続開始の場合に使用可能です。";
            this.messageSetting91.Title = "相続税額の加算";
            // 
            // messageSetting92
            // 
            this.messageSetting92.AcceptButton = "OK";
            this.messageSetting92.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting92.Button")));
            this.messageSetting92.CancelButton = "";
            this.messageSetting92.CheckBoxText = "";
            this.messageSetting92.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting92.ID = "SOZOKI071";
            this.messageSetting92.MessageDetail = "「相続の年月日」欄に上記以外の日付を入力する場合、相続人情報の「措法70の2の2⑩ニの管理残額がある」チェックボックスをOFFにしてください。";
            this.messageSetting92.MessageMain = "相続人情報で、「措法70の2の2⑩ニの管理残額がある」チェックボックスがONの者がいます。\r\n「相続の年月日」欄に平成31年4月以後の日付を入力してください。";
            this.messageSetting92.Title = "相続税額の加算";
            // 
            // messageSetting93
            // 
            this.messageSetting93.AcceptButton = "OK";
            this.messageSetting93.Button = ((System.Collections.Generic.List<string>)(resources.GetObject("messageSetting93.Button")));
            this.messageSetting93.CancelButton = "";
            this.messageSetting93.CheckBoxText = "";
            this.messageSetting93.IconType = Hand.Fendevio.MahoujinCommon2.MessageIconType.Warning;
            this.messageSetting93.ID = "SOZOKI097";
            this.messageSetting93.MessageDetail = "特定事業用宅地等について小規模宅地等の特例の適用を受ける場合、個人の事業用資産についての納税猶予の適用を受けることはできません。";
            this.messageSetting93.MessageMain = "特定事業用宅地等について小規模宅地等の特例の対象として第11表付表1で選択された財産が存在します。";
            this.messageSetting93.Title = "個人の事業用資産についての納税猶予";
            // 
            // messageButton1
            // 
            this.messageButton1.Enable = false;
            this.messageButton1.ID = "OK";
            this.messageButton1.Text = "&OK";
            this.messageButton1.Tooltip = "";
            // 
            // messageButton2
            // 
            this.messageButton2.Enable = false;
            this.messageButton2.ID = "Cancel";
            this.messageButton2.Text = "キャンセル";
            this.messageButton2.Tooltip = "";
            // 
            // messageButton3
            // 
            this.messageButton3.Enable = false;
            this.messageButton3.ID = "Yes";
            this.messageButton3.Text = "はい(&Y)";
            this.messageButton3.Tooltip = "";
            // 
            // messageButton4
            // 
            this.messageButton4.Enable = false;
            this.messageButton4.ID = "No";
            this.messageButton4.Text = "いいえ(&N)";
            this.messageButton4.Tooltip = "";
            // 
            // messageButton5
            // 
            this.messageButton5.Enable = false;
            this.messageButton5.ID = "Delete";
            this.messageButton5.Text = "削除(&R)";
            this.messageButton5.Tooltip = "";
            // 
            // messageButton6
            // 
            this.messageButton6.Enable = false;
            this.messageButton6.ID = "YesAll";
            this.messageButton6.Text = "すべてはい(&A)";
            this.messageButton6.Tooltip = "";
            // 
            // messageButton7
            // 
            this.messageButton7.Enable = false;
            this.messageButton7.ID = "Help";
            this.messageButton7.Text = "ヘルプ(&H)";
            this.messageButton7.Tooltip = "";
            // 
            // FormMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1712, 1006);
            this.Name = "FormMain";
            this.Text = "FormMain";
            this.Load += new System.EventHandler(this.FormMain_Load);
            this.MdiChildActivate += new System.EventHandler(this.FormMain_MdiChildActivate);
            this.Shown += new System.EventHandler(this.FormMain_Shown);
            this.Controls.SetChildIndex(this._FormMainBaseUnpinnedTabAreaRight, 0);
            this.Controls.SetChildIndex(this._FormMainBaseUnpinnedTabAreaLeft, 0);
            this.Controls.SetChildIndex(this._FormMainBaseUnpinnedTabAreaBottom, 0);
            this.Controls.SetChildIndex(this._FormMainBaseUnpinnedTabAreaTop, 0);
            this.Controls.SetChildIndex(this.windowDockingArea2, 0);
            if (this.Controls.Contains(this.UCDataListRecentOpen)) this.Controls.SetChildIndex(this.UCDataListRecentOpen, 0);
            this.Controls.SetChildIndex(this._FormMainBaseAutoHideControl, 0);
            ((System.ComponentModel.ISupportInitialize)(this.mainMenuDataSet)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
            this.ultraGroupBox1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ultraTabbedMdiManager1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDockManager1)).EndInit();
            this.windowDockingArea2.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.dockableWindow1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        public UCSchemaError ucSchemaError1;
        private MessageSetting messageSetting1;
        private MessageSetting messageSetting2;
        private MessageSetting messageSetting3;
        private MessageSetting messageSetting4;
        private MessageSetting messageSetting5;
        private MessageSetting messageSetting6;
        private MessageSetting messageSetting7;
        private MessageSetting messageSetting8;
        private MessageSetting messageSetting9;
        private MessageSetting messageSetting10;
        private MessageSetting messageSetting11;
        private MessageSetting messageSetting12;
        private MessageSetting messageSetting13;
        private MessageSetting messageSetting14;
        private MessageSetting messageSetting15;
        private MessageSetting messageSetting16;
        private MessageSetting messageSetting17;
        private MessageSetting messageSetting18;
        private MessageSetting messageSetting19;
        private MessageSetting messageSetting20;
        private MessageSetting messageSetting21;
        private MessageSetting messageSetting22;
        private MessageSetting messageSetting23;
        private MessageSetting messageSetting24;
        private MessageSetting messageSetting25;
        private MessageSetting messageSetting26;
        private MessageSetting messageSetting27;
        private MessageSetting messageSetting28;
        private MessageSetting messageSetting29;
        private MessageSetting messageSetting30;
        private MessageSetting messageSetting31;
        private MessageSetting messageSetting32;
        private MessageSetting messageSetting33;
        private MessageSetting messageSetting34;
        private MessageSetting messageSetting35;
        private MessageSetting messageSetting36;
        private MessageSetting messageSetting37;
        private MessageSetting messageSetting38;
        private MessageSetting messageSetting39;
        private MessageSetting messageSetting40;
        private MessageSetting messageSetting41;
        private MessageSetting messageSetting42;
        private MessageSetting messageSetting43;
        private MessageSetting messageSetting44;
        private MessageSetting messageSetting45;
        private MessageSetting messageSetting46;
        private MessageSetting messageSetting47;
        private MessageSetting messageSetting48;
        private MessageSetting messageSetting49;
        private MessageSetting messageSetting50;
        private MessageSetting messageSetting51;
        private MessageSetting messageSetting52;
        private MessageSetting messageSetting53;
        private MessageSetting messageSetting54;
        private MessageSetting messageSetting55;
        private MessageSetting messageSetting56;
        private MessageSetting messageSetting57;
        private MessageSetting messageSetting58;
        private MessageSetting messageSetting59;
        private MessageSetting messageSetting60;
        private MessageSetting messageSetting61;
        private MessageSetting messageSetting62;
        private MessageSetting messageSetting63;
        private MessageSetting messageSetting64;
        private MessageSetting messageSetting65;
        private MessageSetting messageSetting66;
        private MessageSetting messageSetting67;
        private MessageSetting messageSetting68;
        private MessageSetting messageSetting69;
        private MessageSetting messageSetting70;
        private MessageSetting messageSetting71;
        private MessageSetting messageSetting72;
        private MessageSetting messageSetting73;
        private MessageSetting messageSetting74;
        private MessageSetting messageSetting75;
        private MessageSetting messageSetting76;
        private MessageSetting messageSetting77;
        private MessageSetting messageSetting78;
        private MessageSetting messageSetting79;
        private MessageSetting messageSetting80;
        private MessageSetting messageSetting81;
        private MessageSetting messageSetting82;
        private MessageSetting messageSetting83;
        private MessageSetting messageSetting84;
        private MessageSetting messageSetting85;
        private MessageSetting messageSetting86;
        private MessageSetting messageSetting87;
        private MessageSetting messageSetting88;
        private MessageSetting messageSetting89;
        private MessageSetting messageSetting90;
        private MessageSetting messageSetting91;
        private MessageSetting messageSetting92;
        private MessageSetting messageSetting93;
        private MessageButton messageButton1;
        private MessageButton messageButton2;
        private MessageButton messageButton3;
        private MessageButton messageButton4;
        private MessageButton messageButton5;
        private MessageButton messageButton6;
        private MessageButton messageButton7;


        #endregion
    }
}
