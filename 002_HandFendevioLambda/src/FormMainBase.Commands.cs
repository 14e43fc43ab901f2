/*
 * Holds the data commands of the main window's base class: creating, opening, reloading, saving
 * and closing data, the default tool-click handling, and building the form menus and tree from a
 * MainMenu table. Construction finishes late: when the MdiClient is added, InitializeComponentMain
 * adds the remaining tools, toolbars and messages, runs StartCheck, and posts AfterLoadProc to run
 * after Load. Every data operation goes through the shared _dataManager. It first closes child
 * screens with CloseMdiChild and then asks SaveWithConfirm, so a refusal at either step leaves the
 * data as it was. Virtual methods with empty or default bodies are the points a product subclass
 * overrides to create screens, build menus and load check settings.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda.Controls;
using MessageManager = Hand.Fendevio.FendevioCommon2.MessageManager;
using MessageSetting = Hand.Fendevio.MahoujinCommon2.MessageSetting;
using MessageButton = Hand.Fendevio.MahoujinCommon2.MessageButton;

namespace Hand.Fendevio.Lambda
{
	/// <summary>処理の取り込み（前年度データの読込・修正申告データ作成）で、読み込んだデータを変換する</summary>
	public delegate void ConvertProc(DataManager D);

	/// <summary>
	/// 親画面の基本クラスのうち、データの処理（新規作成・開く・保存・閉じる・再計算）、ツールの既定の処理、
	/// 帳票メニュー（メニューとツリー）の作成と、製品（子クラス）が上書きする処理。
	/// </summary>
	public partial class FormMainBase
	{
		#region 画面部品（製品の設計コードが設定する）

		/// <summary>帳票メニューの元（プログラムの MenuData.xml を製品が読む）</summary>
		protected MainMenuDataSet mainMenuDataSet = new MainMenuDataSet();
		/// <summary>製品ごとのメッセージ</summary>
		protected MessageManager messageManagerKobetu = new MessageManager();
		/// <summary>
		/// These controls are created when the field is initialised. InitializeComponentMain adds
		/// them to the form and sets them up, so product code can reach them before that runs.
		/// </summary>
		protected UltraGroupBox ultraGroupBox1 = new UltraGroupBox();
		protected ImageList imageList1 = new ImageList();
		protected ImageList imageList2 = new ImageList();
		protected Panel panel2 = new Panel();
		protected DockableWindow dockableWindow1 = new DockableWindow();
		protected DockableWindow dockableWindow2 = new DockableWindow();
		protected WindowDockingArea windowDockingArea2 = new WindowDockingArea();
		protected AutoHideControl _FormMainBaseAutoHideControl = new AutoHideControl();
		protected UnpinnedTabArea _FormMainBaseUnpinnedTabAreaTop = new UnpinnedTabArea();
		protected UnpinnedTabArea _FormMainBaseUnpinnedTabAreaBottom = new UnpinnedTabArea();
		protected UnpinnedTabArea _FormMainBaseUnpinnedTabAreaLeft = new UnpinnedTabArea();
		protected UnpinnedTabArea _FormMainBaseUnpinnedTabAreaRight = new UnpinnedTabArea();

		#endregion

		#region データ・設定

		/// <summary>入力したとき注意を出す帳票のID</summary>
		protected List<string> cautionIDList = new List<string>();
		/// <summary>製品の計算（データの変更を受けて計算する）</summary>
		protected CalcManager InstanceOfCalcManager
		{
			get { return this.camelCalcManager; }
			set
			{
				// 計算のエラーは親画面のメッセージで出す
				this.camelCalcManager = value;
				// Setting a non-null calculator points its messages at messageManagerLambda.
				// Setting null only clears the field.
				if (value != null) value.MessageMan = this.messageManagerLambda;
			}
		}
		private CalcManager camelCalcManager;
		/// <summary>ライセンス情報の型（製品が決める）</summary>
		protected Type licenseDataManagerType = typeof(LicenseDataManager);
		private LicenseDataManager camelLicenseDataManager;
		/// <summary>起動時の確認（設定の読込・作業フォルダ）が済んだ</summary>
		protected bool _isStartCheckOK;
		/// <summary>開いているメニュー（マイナンバーの処理が見る）</summary>
		public menuType MenuType { get; set; }

		/// <summary>
		/// Set before InitializeComponentMain runs, so adding controls inside it never starts a
		/// second initialisation.
		/// </summary>
		private bool isMainInitialized = false;
		/// <summary>設定を読んだ（プログラムで一度）</summary>
		private static bool isConfigLoaded = false;
		/// <summary>ツールの画像の数（imageList1：小さい画像、imageList2：大きい画像）</summary>
		private const int TOOL_IMAGE_COUNT = 45;

		/// <summary>ライセンス情報（読むだけのもの）</summary>
		protected LicenseDataManager licenseDataManager
		{
			get
			{
				if (camelLicenseDataManager == null)
				{
					// Created once, on first use, from licenseDataManagerType. That type needs a
					// public parameterless constructor and must derive from LicenseDataManager, or
					// the creation or the cast throws.
					camelLicenseDataManager = (LicenseDataManager)Activator.CreateInstance(licenseDataManagerType);
				}
				return camelLicenseDataManager;
			}
		}

		#endregion

		#region 初期化

		/// <summary>
		/// 画面の作成（FormMainBase.Controls.cs）で MDI の表示領域ができたとき、残りのツール・ツールバー・メッセージを足す。
		/// 製品の設計コードはコンストラクタの後にこれらを設定する。
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			base.OnControlAdded(e);
			// Adding an MdiClient (by making the form an MDI container) is the signal that the
			// form's own controls exist, so the remaining setup can rely on ultraToolbarsManager1,
			// ultraDockManager1 and _dataManager.
			if (!isMainInitialized && e.Control is MdiClient)
			{
				isMainInitialized = true;
				this.InitializeComponentMain();
			}
		}

		private void InitializeComponentMain()
		{
			// Layout is suspended while many controls and tools are added. ResumeLayout(false)
			// below resumes it without forcing an immediate layout pass.
			this.SuspendLayout();

			// 製品の設計コードが位置を決める部品（隠れたまま中身を持つ）
			this.windowDockingArea2.Controls.Add(this.dockableWindow2);
			// スキーマチェック結果のペイン（製品がチェック結果の一覧を入れる）
			this.panel2.Dock = DockStyle.Bottom;
			this.panel2.Height = 160;
			this.panel2.Text = "エラーチェック結果";
			this.panel2.Visible = false;
			this.Controls.Add(this.panel2);
			// The pane is registered under SCHEMA_CHECK_PANE_KEY; SchemaCheckPaneForceOpenClose
			// opens and closes the check-result panel through this key.
			this.ultraDockManager1.ControlPanes.Add(new DockableControlPane(UtilityDockMan.SCHEMA_CHECK_PANE_KEY, this.panel2));
			this.Controls.AddRange(new Control[] { this.windowDockingArea2, this.dockableWindow1, this._FormMainBaseAutoHideControl,
				this._FormMainBaseUnpinnedTabAreaTop, this._FormMainBaseUnpinnedTabAreaBottom,
				this._FormMainBaseUnpinnedTabAreaLeft, this._FormMainBaseUnpinnedTabAreaRight });
			// ツールの画像（絵はソースに無いので白紙。製品が名前を付ける）
			this.imageList2.ImageSize = new Size(32, 32);
			// Adds 45 blank images to each list, so tool image indexes 0 to 44 are valid before
			// the product gives them real images.
			for (int i = 0; i < TOOL_IMAGE_COUNT; i++)
			{
				this.imageList1.Images.Add(new Bitmap(16, 16));
				this.imageList2.Images.Add(new Bitmap(32, 32));
			}
			this.ultraGroupBox1.Dock = DockStyle.Bottom;
			this.ultraGroupBox1.Visible = false;
			this.Controls.Add(this.ultraGroupBox1);

			// メッセージ
			this.AddButton("M53Yes", "上書きする");
			// The M53Yes and M53No button keys are registered here, before the M53 message below
			// lists them as its buttons.
			this.AddButton("M53No", "上書きしない");
			this.AddMessage("M37", "エラー", "データを保存できませんでした。", "{0}", new string[] { "OK" });
			// M53 fills {0} and {1} in the main text and {1} to {5} in the detail text, so callers
			// must pass at least six arguments.
			this.AddMessage("M53", "確認", "{0} は{1}先にあります。上書きしますか？", "{1}元：{2}（{3}）\r\n{1}先：{4}（{5}）", new string[] { "M53Yes", "M53No" });
			this.AddMessage("M79", "エラー", "計算中にエラーが起きました。{0}", "{1}", new string[] { "OK" });
			this.AddMessage("M100", "エラー", "{0}の記録を書き込めませんでした。", "{1}", new string[] { "OK" });
			this.AddMessage("M126", "エラー", "チェックの設定を読み込めませんでした。", "{0}", new string[] { "OK" });
			this.AddMessage("M129", "エラーチェック", "エラーはありませんでした。", string.Empty, new string[] { "OK" });
			this.AddMessage("M200", "確認", "変更を破棄して、ファイルから読み込み直しますか？", string.Empty, new string[] { "Yes", "No" });
			this.AddMessage("M236", "会計データ連動", "会計データ連動を使えません。", string.Empty, new string[] { "OK" });
			this.AddMessage("M237", "会計データ連動", "{0} が見つかりません。", string.Empty, new string[] { "OK" });
			this.AddMessage("M238", "会計データ連動", "{0} を読み込めませんでした。", "{1}", new string[] { "OK" });
			this.AddMessage("M239", "会計データ連動", "読み取り専用のデータでは会計データ連動を使えません。", string.Empty, new string[] { "OK" });
			this.messageManagerKobetu.IsDetailMessageDisp = true;

			// ツール（FormMainBase.Controls.cs に無いもの）
			foreach (string key in new string[] { "新規作成", "開く", "閉じる", "データ変換", "修正申告データ作成", "バックアップ", "リストア",
				"削除", "ステータス変更", "税理士基本情報一括変更", "OCR印刷", "OCR印刷（相続税）", "OCR印刷（贈与税）", "遺産分割協議書印刷",
				"あて名印刷", "テキストファイルの出力", "印字設定", "設定", "バージョン情報", "目次", "Logout",
				"T最初", "T前へ", "T次へ", "T最後", "Tデータ一覧", "Tデータ受入", "Tテキスト出力",
				"M最初", "M前へ", "M次へ", "M最後", "Mデータ一覧", "Mデータ受入", "Mテキスト出力",
				"RowDataMonitor", "ＤＢデータ作成", "デバッグ画面", "SystemInfo", "DCHECK",
				"データ繰越", "データ繰越Old", "データ繰越New", "データ繰越B", "納付書伝送ファイル作成",
				"予定申告データ作成", "予定申告データ作成Old", "予定申告データ作成New", "予定申告データ作成B", "処理選択", "画面設定の初期化" })
			{
				// Tools that already exist are left as they are, so their captions and settings
				// are kept.
				this.AddToolIfMissing(new ButtonTool(key), key);
			}
			this.AddToolIfMissing(new PopupMenuTool("ツール"), "ツール(&T)");
			this.AddToolIfMissing(new PopupMenuTool("ヘルプ"), "ヘルプ(&H)");
			this.AddToolIfMissing(new PopupMenuTool("Mデータ処理"), "データ処理");
			this.AddToolIfMissing(new PopupMenuTool("Mデータ選択"), "データ選択");
			this.AddToolIfMissing(new LabelTool("マイナンバー状態"), string.Empty);
			// The label tool is created hidden.
			this.ultraToolbarsManager1.Tools["マイナンバー状態"].SharedProps.Visible = false;
			// The 閉じる key keeps its key but is shown as 終了; the tool-click handler closes the
			// window for it.
			this.ultraToolbarsManager1.Tools["閉じる"].SharedProps.Caption = "終了";
			// Index 0 is increased for each key, so 新規作成 lands at 0 and 開く at 1, ahead of the
			// items already in ファイル.
			this.AddToolsToPopup("ファイル", 0, "新規作成", "開く");
			this.AddToolsToPopup("ファイル", -1, "データ変換", "修正申告データ作成", "バックアップ", "リストア", "削除", "ステータス変更",
				"税理士基本情報一括変更", "データ繰越", "データ繰越Old", "データ繰越New", "データ繰越B", "予定申告データ作成", "予定申告データ作成Old",
				"予定申告データ作成New", "予定申告データ作成B", "納付書伝送ファイル作成", "テキストファイルの出力",
				"OCR印刷", "あて名印刷", "閉じる");
			this.AddToolsToPopup("印刷", -1, "OCR印刷（相続税）", "OCR印刷（贈与税）", "遺産分割協議書印刷", "印字設定");
			this.AddToolsToPopup("Mデータ選択", -1, "M最初", "M前へ", "M次へ", "M最後", "Mデータ一覧");
			this.AddToolsToPopup("Mデータ処理", -1, "Mデータ受入", "Mテキスト出力");
			this.AddToolsToPopup("編集", -1, "Mデータ選択", "Mデータ処理");
			this.AddToolsToPopup("ツール", -1, "処理選択", "設定", "Logout");
			this.AddToolsToPopup("表示", -1, "画面設定の初期化");
			this.AddToolsToPopup("ヘルプ", -1, "目次", "バージョン情報", "SystemInfo");
			this.AddToolsToPopup("デバッグ", -1, "RowDataMonitor", "ＤＢデータ作成", "デバッグ画面");
			UltraToolbar mainMenu = this.ultraToolbarsManager1.Toolbars["MainMenu"];
			// Inserting before the last item puts ツール and then ヘルプ just before it. Example: [A, B,
			// C] becomes [A, B, ツール, C], then [A, B, ツール, ヘルプ, C].
			mainMenu.Tools.InsertTool(mainMenu.Tools.Count - 1, "ツール");
			mainMenu.Tools.InsertTool(mainMenu.Tools.Count - 1, "ヘルプ");
			this.ultraToolbarsManager1.Toolbars["FileToolBar"].Tools.InsertTool(0, "新規作成");
			this.ultraToolbarsManager1.Toolbars["FileToolBar"].Tools.InsertTool(1, "開く");
			// 最近開いたデータ is not created in this method, so that tool must already exist in the
			// manager under that key.
			this.ultraToolbarsManager1.Toolbars["FileToolBar"].Tools.InsertTool(2, "最近開いたデータ");
			// The three toolbars are created hidden, and only if no toolbar with the same key
			// exists yet.
			this.AddToolbar("相続税個別処理ツールバー", "個別処理", "Tデータ受入", "Tテキスト出力");
			this.AddToolbar("レコード選択ツールバー", "レコード選択", "T最初", "T前へ", "T次へ", "T最後", "Tデータ一覧");
			this.AddToolbar("Retu_Edit_ToolBar", "列の編集", "列の挿入", "列の削除", "列のコピー", "列の貼付け", "左へ移動", "右へ移動");

			// データの変更で情報バーを、起動の後で製品の設定を整える
			this._dataManager.DataChange += this.JohoBarChange;
			// Posted with BeginInvoke, so AfterLoadProc runs only after every Load handler,
			// including the product's, has returned.
			this.Load += (s, e) => this.BeginInvoke(new MethodInvoker(this.AfterLoadProc));
			this.ResumeLayout(false);

			// The result gates AfterLoadProc: when the check fails, none of the after-load
			// settings are applied.
			this._isStartCheckOK = this.StartCheck();
			// デバッグのメニューは読んだ設定（Config.setting）で出す
			this.ultraToolbarsManager1.Tools["デバッグ"].SharedProps.Visible = this.configManager.Setting.IsDebugMode;
		}

		private void AddToolIfMissing(ToolBase tool_, string caption_)
		{
			// A tool whose key already exists keeps its own caption; caption_ is used only for new
			// tools.
			if (this.ultraToolbarsManager1.Tools.Exists(tool_.Key)) return;
			tool_.SharedProps.Caption = caption_;
			this.ultraToolbarsManager1.Tools.Add(tool_);
		}

		private void AddToolsToPopup(string popupKey_, int index_, params string[] keys_)
		{
			// The cast throws when popupKey_ names a tool that is not a PopupMenuTool, and the
			// indexer throws when the key is missing.
			PopupMenuTool popup = (PopupMenuTool)this.ultraToolbarsManager1.Tools[popupKey_];
			foreach (string key in keys_)
			{
				// Keys already in the popup are skipped and do not advance index_, so the
				// remaining keys close up in the same order.
				if (popup.Tools.Exists(key)) continue;
				if (index_ < 0) popup.Tools.AddTool(key);
				else popup.Tools.InsertTool(index_++, key);
			}
		}

		private void AddToolbar(string key_, string text_, params string[] keys_)
		{
			if (this.ultraToolbarsManager1.Toolbars.Exists(key_)) return;
			UltraToolbar toolbar = this.ultraToolbarsManager1.Toolbars.AddToolbar(key_);
			toolbar.Text = text_;
			toolbar.Tools.AddToolRange(keys_);
			toolbar.Visible = false;
		}

		/// <summary>
		/// 起動の後（製品の Load の処理の後）：ドック・最近開いたデータ・説明の設定と、チェックの設定の読込
		/// </summary>
		private void AfterLoadProc()
		{
			// Nothing here runs when StartCheck failed.
			if (!this._isStartCheckOK) return;
			this.DockSettingLoad_After();
			this.RecentDataListKobetuSetting();
			this.OldListMove();
			this.SetTooltipEnabled();
			// The general message is used only when SchemaMapFileLoad failed without leaving a
			// reason of its own.
			if (!this.SchemaMapFileLoad() && string.IsNullOrEmpty(this.schemaCheckLoadErrorMessage))
			{
				this.schemaCheckLoadErrorMessage = "チェックの設定を読み込めませんでした。";
			}
		}

		/// <summary>
		/// 起動時の確認。設定を読み、一時ファイルのフォルダを用意する。できなければ false（製品は読込をしない）
		/// </summary>
		protected virtual bool StartCheck()
		{
			try
			{
				// 設定はプログラムの起動で一度だけ読む（後から開いた画面が変更中の設定を戻さない）
				if (!isConfigLoaded)
				{
					this.configManager.Load();
					// The flag is static and set only after Load succeeds. A failed load is
					// retried by the next window, and later windows skip loading.
					isConfigLoaded = true;
				}
				// CreateDirectory succeeds when the folder already exists. Any exception from
				// loading or creating gives false, without a message.
				Directory.CreateDirectory(this._dataManager.TempFilePath);
				return true;
			}
			catch (Exception)
			{
				return false;
			}
		}

		#endregion

		#region ツールの処理

		/// <summary>
		/// ツールの既定の処理。製品のツールクリックが先に呼ぶ（製品は自分の処理をこの後に行う）。
		/// </summary>
		protected void ultraToolbarsManager1_ToolClick(object sender, ToolClickEventArgs e)
		{
			string key = e.Tool.Key;
			// Form keys are checked first, so a form whose key matches a command name opens the
			// form instead of running the command.
			if (this.IsTyohyo(key))
			{
				this.TyouhyouShow(key, e.Tool.SharedProps.Caption);
				this.MenuEnableSet();
				return;
			}

			switch (key)
			{
				case "新規作成":
					this.NewDataProc();
					break;
				case "保存":
					this.SaveProc(false);
					break;
				case "別名で保存する":
					this.SaveProc(true);
					break;
				case "データを閉じる":
					this.DataCloseProc();
					break;
				case "閉じる":
					this.Close();
					break;
				case "再計算":
					// Input still being edited is written to its field first, so the recalculation
					// includes it.
					this.RowEditorLeaveCell();
					this.RecalculationProc();
					break;
				case "メモ":
					this.TyouhyouShow("MEMO00_KIHON", "メモ");
					break;
				case "読込":
					this.ReloadProc();
					break;
				case "画面設定の初期化":
					this.UltraSettingReset();
					break;
				case "タブ表示":
					// The tool is cast to StateButtonTool, and its checked state turns tabbed MDI
					// on or off.
					this.ultraTabbedMdiManager1.Enabled = (e.Tool as StateButtonTool).Checked;
					break;
				case "会計データ連動":
					this.diManager.DataIntegrationProcess(this._dataManager, this.ultraToolbarsManager1);
					break;
				case "上書き":
					// 押したボタンの状態が項目の属性と違えば上書きを切り替える（セルに入って属性に合わせた状態の変更では何もせず、入力を続ける）
					this.ExecuteF9();
					// Returns without MenuEnableSet, unlike the other handled commands.
					return;
				case "Logout":
					this.diManager.Logout(this.ultraToolbarsManager1);
					break;
				case "切り取り":
				case "コピー":
				case "貼り付け":
				case "項目の編集":
				case "行の挿入":
				case "行の削除":
				case "行のコピー":
				case "行の貼付け":
				case "上へ移動":
				case "下へ移動":
				case "列の挿入":
				case "列の削除":
				case "列のコピー":
				case "列の貼付け":
				case "左へ移動":
				case "右へ移動":
					// Edit commands are passed on only when the active child is a FormMDIBase;
					// otherwise they do nothing but refresh the menus.
					if (this.ActiveMdiChild is FormMDIBase)
						this.ExecuteContextMenu2(key, this.ActiveMdiChild as FormMDIBase);
					break;
				default:
					// Unknown keys return without MenuEnableSet, leaving them to the product's
					// handler.
					return;
			}
			this.MenuEnableSet();
		}

		/// <summary>帳票のツール・ツリーのキー（"ID_区分"）か</summary>
		protected bool IsTyohyo(string key_)
		{
			// Splits at the last underscore. Example: "A_B_C" gives id "A_B" and kubun "C". No
			// underscore (-1) or a leading one (0) gives false.
			int index = key_ == null ? -1 : key_.LastIndexOf('_');
			if (index <= 0) return false;
			string id = key_.Substring(0, index);
			string kubun = key_.Substring(index + 1);
			foreach (DataRow row in this.mainMenuDataSet.Tables["MainMenu"].Rows)
			{
				// Deleted rows are skipped, because reading their columns would throw.
				if (row.RowState != DataRowState.Deleted && id.Equals(row["ID"]) && kubun.Equals(row["KUBUN"])) return true;
			}
			// MEMO00_KIHON counts as a form even when the menu table has no row for it.
			return key_ == "MEMO00_KIHON";
		}

		#endregion

		#region データの処理

		/// <summary>新規作成：開いているデータを閉じ（保存の確認）、新しいデータにする</summary>
		protected virtual bool NewDataProc()
		{
			// Child screens are closed before the save question, so their pending input is written
			// before the user is asked.
			if (!this.CloseMdiChild()) return false;
			if (!this.SaveWithConfirm("02", "新規作成")) return false;

			bool invoke = this._dataManager.InvokeEvent;
			// Events are off while the data is cleared and filled with defaults, and the previous
			// setting is restored in finally even if this throws.
			this._dataManager.InvokeEvent = false;
			try
			{
				this._dataManager.ClearItems();
				DataTable menu = null;
				if (this._dataManager.DataSet != null)
				{
					this._dataManager.DataSet.Clear();
					menu = this._dataManager.DataSet.Tables["MainMenu"];
					if (menu != null)
					{
						// The program's menu rows are merged into the emptied data menu, so a new
						// data set starts with the full form list.
						menu.Merge(this.mainMenuDataSet.Tables["MainMenu"]);
					}
				}
				this._dataManager.IsReadOnly = false;
				this.DefaultValueSet(menu, null);
				// AcceptChanges makes the defaults the baseline, so they do not count as changes;
				// Modified is also cleared below.
				if (this._dataManager.DataSet != null) this._dataManager.DataSet.AcceptChanges();
			}
			finally
			{
				this._dataManager.InvokeEvent = invoke;
			}
			// An empty FilePath makes SaveProc ask for a file name on the next save.
			this._dataManager.FilePath = string.Empty;
			this._dataManager.IsDataAlive = true;
			this._dataManager.Modified = false;
			this.MenuListSet();
			this.JohoBarChange(this, EventArgs.Empty);
			return true;
		}

		/// <summary>
		/// データの表の変更を追うのをやめたとき（表を入れ替える・読み込む前）。読み込んだ後に全て計算し直すので、
		/// 再計算待ちの表示を消す
		/// </summary>
		protected void _dataManager_ExecDBChangeEventDelete(DataManager D)
		{
			this.ChangeRecalcState(false);
		}

		/// <summary>新しいデータ・表示するようになった帳票の初期値を入れる（製品が上書きする）</summary>
		protected virtual void DefaultValueSet(DataTable newMenu_, DataTable oldMenu_)
		{
		}

		/// <summary>
		/// 保存する。ファイルが無い（新規・一時ファイル）か別名のときは保存先を選ぶ。保存できたら true
		/// </summary>
		protected bool SaveProc(bool isSaveAs_)
		{
			// Saving does nothing and reports false when no data is open or the data is read-only.
			if (!this._dataManager.IsDataAlive || this._dataManager.IsReadOnly) return false;
			this.RowEditorLeaveCell();
			if (!this.BeforeSaveValidate()) return false;

			string path = this._dataManager.FilePath;
			// A path starting with TempFilePath is treated like a new file. Example: data opened
			// from the temp folder always asks for a save location.
			if (isSaveAs_ || string.IsNullOrEmpty(path) || path.IndexOf(this._dataManager.TempFilePath) == 0)
			{
				path = this.GetSaveFileName(isSaveAs_ ? "別名で保存する" : "保存");
				if (string.IsNullOrEmpty(path)) return false;
			}
			try
			{
				// An existing save storage is kept; lambdaStorage is used only when none has been
				// set.
				this._dataManager.StorageForSave = this._dataManager.StorageForSave ?? this.lambdaStorage;
				this._dataManager.Save(path);
				// Only a successful save is added to the recently-opened list.
				this.configManager.Setting.OpenFileLogAdd(path);
				return true;
			}
			catch (Exception ex)
			{
				// Other exceptions are wrapped, so M37 always shows a LambdaException detail
				// string.
				LambdaException le = ex as LambdaException ?? new LambdaException("", ex);
				this.messageManagerLambda.MessageShow("M37", le.GetExceptionDetailString());
				return false;
			}
		}

		/// <summary>保存先のファイルを選ぶ。やめたら null</summary>
		protected virtual string GetSaveFileName(string title_)
		{
			using (SaveFileDialog dialog = new SaveFileDialog())
			{
				dialog.Title = title_;
				dialog.Filter = "データファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
				// The dialog starts at the current file only for a real saved file; files in the
				// temp folder open the dialog at its default.
				if (!string.IsNullOrEmpty(this._dataManager.FilePath) && this._dataManager.FilePath.IndexOf(this._dataManager.TempFilePath) != 0)
				{
					dialog.InitialDirectory = Path.GetDirectoryName(this._dataManager.FilePath);
					dialog.FileName = Path.GetFileName(this._dataManager.FilePath);
				}
				return dialog.ShowDialog(this) == DialogResult.OK ? dialog.FileName : null;
			}
		}

		/// <summary>データを閉じる（保存の確認）。閉じたら true</summary>
		protected bool DataCloseProc()
		{
			// With no data open this counts as closed, and nothing is asked.
			if (!this._dataManager.IsDataAlive) return true;
			if (!this.CloseMdiChild()) return false;
			if (!this.SaveWithConfirm("02", "データを閉じる")) return false;

			bool invoke = this._dataManager.InvokeEvent;
			this._dataManager.InvokeEvent = false;
			try
			{
				this._dataManager.ClearItems();
				if (this._dataManager.DataSet != null) this._dataManager.DataSet.Clear();
			}
			finally
			{
				this._dataManager.InvokeEvent = invoke;
			}
			this._dataManager.FilePath = string.Empty;
			this._dataManager.IsDataAlive = false;
			// Read-only is cleared, so the next new data can be written.
			this._dataManager.IsReadOnly = false;
			this._dataManager.Modified = false;
			this.MenuListSet();
			// Forces the check-result pane closed, because its results belonged to the data just
			// closed.
			UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, false);
			return true;
		}

		/// <summary>開いているファイルから読み込み直す（変更は確認して捨てる）</summary>
		protected void ReloadProc()
		{
			string path = this._dataManager.FilePath;
			if (!this._dataManager.IsDataAlive || string.IsNullOrEmpty(path) || !File.Exists(path)) return;
			// The confirmation is asked only when there are changes, and anything but "Yes"
			// cancels the reload.
			if (this._dataManager.Modified && this.messageManagerLambda.MessageShow("M200", new string[0], this) != "Yes") return;
			if (!this.CloseMdiChild()) return;
			// Reopens with the same read-only state. The save question is skipped because the user
			// has already chosen to discard.
			this.FileOpenSub(path, this._dataManager.IsReadOnly);
		}

		/// <summary>
		/// ファイルを開く（開いている画面を閉じ、変更があれば保存を確認する）。開いたら true
		/// </summary>
		protected bool FileOpenProc(string filePath_)
		{
			return this.FileOpenProc(filePath_, false);
		}

		protected bool FileOpenProc(string filePath_, bool isReadOnly_)
		{
			if (!this.CloseMdiChild()) return false;
			// Loading and saving are set to XML through lambdaStorage before the save question.
			this._dataManager.StorageForLoad = this.lambdaStorage;
			this._dataManager.LoadDBType = DBType.dbXML;
			this._dataManager.SaveDBType = DBType.dbXML;
			if (!this.SaveWithConfirm("02", "データを開く")) return false;
			return this.FileOpenSub(filePath_, isReadOnly_);
		}

		private bool FileOpenSub(string filePath_, bool isReadOnly_)
		{
			bool ret = false;
			try
			{
				// The old check results are closed before loading, whatever the result of the
				// load.
				UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, false);
				ret = this.OpenProc(filePath_, isReadOnly_);
				if (ret)
				{
					this.configManager.Setting.OpenFileLogAdd(this._dataManager.FilePath);
				}
			}
			catch (LambdaException le)
			{
				// LambdaException is caught first, so its own detail is shown. Any other exception
				// is wrapped to produce the same kind of detail string.
				this.messageManagerLambda.MessageShow("M36", le.GetExceptionDetailString());
			}
			catch (Exception ex)
			{
				this.messageManagerLambda.MessageShow("M36", new LambdaException("", ex).GetExceptionDetailString());
			}
			if (!ret)
			{
				// 読めなかったデータは使わない
				this._dataManager.IsDataAlive = false;
				// After a failed load, the half-loaded data is marked not alive and loses its
				// path, so it cannot be saved over the file.
				this._dataManager.FilePath = string.Empty;
			}
			// Menus, the information bar and the tool states are refreshed on both success and
			// failure.
			this.MenuListSet();
			this.JohoBarChange(this, EventArgs.Empty);
			this.MenuEnableSet();
			return ret;
		}

		/// <summary>
		/// 開く画面を出し、選んだファイルを開く。開いたら true
		/// </summary>
		protected bool FormOpenShowProc(FormOpen formOpen_, string title_, string messageNo_, DialogPropertyEdit propertyEdit_)
		{
			formOpen_.Text = title_;
			formOpen_.PropertyEdit = propertyEdit_;
			formOpen_.RecentFiles = this.configManager.Setting.OpenFileLog;
			// The dialog is shown before anything is closed, so cancelling it leaves the open
			// screens and data as they are.
			if (formOpen_.ShowDialog(this) != DialogResult.OK) return false;
			if (!this.CloseMdiChild()) return false;
			this._dataManager.StorageForLoad = this.lambdaStorage;
			if (!this.SaveWithConfirm(messageNo_, title_)) return false;
			return this.FileOpenSub(formOpen_.IsFilePath, formOpen_.IsReadOnly);
		}

		/// <summary>
		/// 元にするデータを選ぶ画面を出し、そのデータを読んで変換し、新しい（名前の無い）データにする
		/// </summary>
		protected bool FormKurikoshiShowProc(Form form_, ConvertProc convertProc_, string title_, string helpNo_, DialogPropertyEdit propertyEdit_)
		{
			IFilePathDialog dialog = form_ as IFilePathDialog;
			// Checked before the dialog is shown; the form must implement IFilePathDialog so the
			// chosen path can be read.
			if (dialog == null) throw new ArgumentException("form_");
			form_.Text = title_;
			if (form_.ShowDialog(this) != DialogResult.OK) return false;
			if (!this.CloseMdiChild()) return false;
			if (!this.SaveWithConfirm("02", title_)) return false;
			this._dataManager.StorageForLoad = this.lambdaStorage;
			if (!this.FileOpenSub(dialog.IsFilePath, false)) return false;
			// Events are off during the conversion and turned on afterwards even if it throws, so
			// the conversion itself triggers no recalculation.
			this._dataManager.InvokeEvent = false;
			try
			{
				convertProc_(this._dataManager);
			}
			finally
			{
				this._dataManager.InvokeEvent = true;
			}
			// 変換したデータは元のファイルに上書きしない。全て計算し直す
			this._dataManager.FilePath = string.Empty;
			// After conversion everything is recalculated once in full, and Modified is set, so
			// closing asks to save the converted data.
			this._dataManager.AllCalculate = true;
			this._dataManager.ForcedInvokeCalculate();
			this._dataManager.Modified = true;
			this.RedrawMDIChildren();
			this.MenuEnableSet();
			return true;
		}

		#endregion

		#region 閉じる

		protected override void OnFormClosing(FormClosingEventArgs e)
		{
			// Handlers of FormClosing run first in base; when they cancel, no child screens are
			// closed and no question is asked.
			base.OnFormClosing(e);
			if (e.Cancel) return;
			if (!this.CloseMdiChild() || !this.SaveWithConfirm("02", "終了する"))
			{
				e.Cancel = true;
				return;
			}
			// Settings are saved only when the close goes ahead.
			this.configManager.Save();
		}

		/// <summary>開いている画面の中から名前で閉じる</summary>
		protected void ChildFormClose(string name_)
		{
			// MdiChildren returns an array, so closing children inside the loop does not disturb
			// it. Every child with that name is closed.
			foreach (Form child in this.MdiChildren)
			{
				if (child.Name == name_) child.Close();
			}
		}

		/// <summary>その名前の画面が開いているか</summary>
		protected bool IsMdiChildExistence(string name_)
		{
			foreach (Form child in this.MdiChildren)
			{
				if (child.Name == name_ && !child.IsDisposed) return true;
			}
			return false;
		}

		/// <summary>開いている画面をデータから描き直す</summary>
		public void RedrawMDIChildren()
		{
			foreach (Form child in this.MdiChildren)
			{
				if (child is FormMDIBase) (child as FormMDIBase).DBReDraw();
			}
		}

		#endregion

		#region 帳票の表示

		/// <summary>画面の組（製品が閉じる画面の組を番号で選ぶ。番号は組の番号と同じ）</summary>
		public enum DEFINE
		{
			/// <summary>
			/// Each member's value is the number in its name.
			/// </summary>
			S16 = 16,
			S17 = 17,
			S18 = 18,
			S19 = 19,
			S20 = 20,
			S22 = 22,
			S23 = 23,
			S24 = 24,
			S25 = 25,
			S27 = 27,
			S34 = 34,
			S35 = 35,
			S36 = 36,
		}

		/// <summary>タブを切り替えても前に出しておく画面（製品が決める）</summary>
		protected Form ForceActiveForm;

		/// <summary>その名前の画面を前に出す。開いていれば true</summary>
		protected bool ActivateMdi(string name_)
		{
			foreach (Form child in this.MdiChildren)
			{
				if (child.Name == name_ && !child.IsDisposed)
				{
					// Only the first child with that name that is not disposed is activated.
					child.Activate();
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// 帳票の画面を出す。開いていれば前に出して true、無ければ作って（CreateMdiChild）false
		/// </summary>
		protected bool MakeMdiChild(string id_, string kubun_, string text_)
		{
			return this.MakeMdiChild(id_, kubun_, text_, -1, -1, -1);
		}

		protected bool MakeMdiChild(string id_, string kubun_, string text_, int viewidx_, int key1_, int key2_)
		{
			// The screen name uses the same ID_KUBUN key as the form tools, so an open screen is
			// found by its tool key.
			string name = id_ + "_" + kubun_;
			foreach (Form child in this.MdiChildren)
			{
				if (child.Name == name && !child.IsDisposed)
				{
					// 人の決まった帳票は、開いている画面（別の人のこともある）を閉じて、その人で開き直す
					if (key1_ >= 0)
					{
						child.Close();
						// When the close was cancelled, the child is not disposed and the old
						// screen is activated and kept.
						if (child.IsDisposed) break;
					}
					child.Activate();
					// 開いている画面を選び直したときも、キーはその画面のセルに
					if (child is FormMDIBase) ((FormMDIBase)child).FocusActiveCell();
					// True means an existing screen was shown; a newly created screen returns
					// false below.
					return true;
				}
			}
			// With no data open, no screen is created.
			if (!this._dataManager.IsDataAlive) return false;
			// 人（key1_）の決まった帳票は、人を選ばせずにその人の画面を作る
			FormMDIBase mdi = key1_ < 0 ? this.CreateMdiChild(id_, kubun_, text_) : this.CreateMdiChild(id_, kubun_, text_, viewidx_, key1_, key2_);
			// A screen that CreateMdiChild has already made an MDI child is left as it was; only a
			// parentless one is named, given its text and shown here.
			if (mdi != null && mdi.MdiParent == null)
			{
				mdi.Name = name;
				mdi.Text = text_;
				mdi.MdiParent = this;
				mdi.Show();
			}
			return false;
		}

		/// <summary>帳票の画面を作る（製品が上書きする。作って表示まで行ってよい）</summary>
		protected virtual FormMDIBase CreateMdiChild(string id_, string kubun_, string text_)
		{
			return null;
		}

		/// <summary>人（key1_、明細行は viewidx_）の決まった帳票の画面を作る（製品が上書きする。無ければ人を決めずに作る）</summary>
		protected virtual FormMDIBase CreateMdiChild(string id_, string kubun_, string text_, int viewidx_, int key1_, int key2_)
		{
			// Products that do not override this ignore the person keys and create the general
			// screen.
			return this.CreateMdiChild(id_, kubun_, text_);
		}

		/// <summary>開いた帳票の項目にカーソルを移す。明細行の項目は、その表のグリッドのエラーの行の列に移す</summary>
		protected void TargetFormActive(string fieldNo_, int viewidx_, int key1_, int key2_, int sortNum_, bool existence_)
		{
			FormMDIBase mdi = this.ActiveMdiChild as FormMDIBase;
			if (mdi == null || string.IsNullOrEmpty(fieldNo_)) return;
			try
			{
				// 明細行の項目は 帳票ID_D_表番号_列名（表は 帳票ID＋表番号）
				string[] parts = fieldNo_.Split('_');
				// Example: "ABC_D_1_C5" splits into four parts, giving table "ABC1" and column
				// "C5". When no grid cell is found, it falls back to moving to the field.
				if (parts.Length == 4 && parts[1] == "D" && MoveGridCell(mdi, parts[0] + parts[2], parts[3], viewidx_, key1_)) return;
				// Any exception while moving is swallowed, so a bad field number leaves the cursor
				// where it was.
				if (mdi.Row != null) mdi.Row.MoveFieldNo(fieldNo_);
			}
			catch (Exception)
			{
			}
		}

		/// <summary>parent_ の中の表 tableName_ のグリッドで、エラーの行（VIEWIDX、無ければ人のキー C2）の列 column_ にカーソルを置く。置けたら true</summary>
		private static bool MoveGridCell(Control parent_, string tableName_, string column_, int viewidx_, int key1_)
		{
			foreach (Control c in parent_.Controls)
			{
				DataGridView grid = c as DataGridView;
				DataView view = grid == null ? null : grid.DataSource as DataView;
				// The grid must be bound to a DataView of the named table and contain the column.
				if (view != null && view.Table.TableName == tableName_ && grid.Columns.Contains(column_))
				{
					// VIEWIDX is preferred when the table has it and viewidx_ is given. C2 with
					// key1_ is used next. Otherwise key is null and the first row is taken.
					string key = view.Table.Columns.Contains("VIEWIDX") && viewidx_ >= 0 ? "VIEWIDX" : (view.Table.Columns.Contains("C2") && key1_ >= 0 ? "C2" : null);
					for (int i = 0; i < view.Count && i < grid.Rows.Count; i++)
					{
						// Example: with key VIEWIDX and viewidx_ 3, only the row whose VIEWIDX is
						// 3 is selected.
						if (key != null && Convert.ToInt32(view[i][key]) != (key == "VIEWIDX" ? viewidx_ : key1_)) continue;
						// グリッドのあるタブを前に出す
						for (Control p = grid; p.Parent != null; p = p.Parent)
						{
							// Every enclosing TabPage, from the grid outward, is selected so that
							// the grid becomes visible before it gets focus.
							if (p is TabPage && p.Parent is TabControl) ((TabControl)p.Parent).SelectedTab = (TabPage)p;
						}
						grid.CurrentCell = grid.Rows[i].Cells[column_];
						grid.Focus();
						return true;
					}
				}
				// Depth-first search: each child is searched before its next sibling, and the
				// first grid that works ends the search.
				if (MoveGridCell(c, tableName_, column_, viewidx_, key1_)) return true;
			}
			return false;
		}

		#endregion

		#region 帳票メニュー

		/// <summary>帳票メニュー（メニューとツリー）をデータに合わせて作り直す（製品が上書きする）</summary>
		protected virtual void MenuListSet()
		{
		}

		/// <summary>メインメニューの index_ 番目に帳票のポップアップを置く（あれば表示だけ変える）</summary>
		protected void AddToolPopup(int index_, string key_, string caption_, bool visible_)
		{
			if (!this.ultraToolbarsManager1.Tools.Exists(key_))
			{
				PopupMenuTool popup = new PopupMenuTool(key_);
				popup.SharedProps.Caption = caption_;
				this.ultraToolbarsManager1.Tools.Add(popup);
			}
			// An existing popup keeps its first caption; only its visibility follows visible_.
			this.ultraToolbarsManager1.Tools[key_].SharedProps.Visible = visible_;
			UltraToolbar mainMenu = this.ultraToolbarsManager1.Toolbars["MainMenu"];
			// The popup is inserted only when it is not already on the main menu, so calling again
			// does not move it.
			if (!mainMenu.Tools.Exists(key_)) mainMenu.Tools.InsertTool(index_, key_);
		}

		/// <summary>帳票のポップアップをメインメニューから外す</summary>
		protected void RemoveToolPopup_Sozok(string key_)
		{
			// The popup is taken off the main menu before the tool itself is removed from the
			// manager.
			this.ultraToolbarsManager1.Toolbars["MainMenu"].Tools.Remove(key_);
			this.ultraToolbarsManager1.Tools.Remove(key_);
		}

		/// <summary>ツールの表示・非表示（無いツールは何もしない）</summary>
		protected void MenuVisibleSet(string key_, bool visible_)
		{
			if (this.ultraToolbarsManager1.Tools.Exists(key_))
				this.ultraToolbarsManager1.Tools[key_].SharedProps.Visible = visible_;
		}

		/// <summary>区分の帳票をメニュー（ポップアップ caption_）とツリーから消す</summary>
		protected void MenuClear(string kubun_, string caption_)
		{
			if (this.ultraToolbarsManager1.Tools.Exists(caption_))
			{
				PopupMenuTool popup = (PopupMenuTool)this.ultraToolbarsManager1.Tools[caption_];
				// The tools are copied into a list first, because removing them while enumerating
				// the popup's collection would change it mid-loop.
				foreach (ToolBase tool in new List<ToolBase>(EnumerateTools(popup.Tools)))
				{
					popup.Tools.Remove(tool.Key);
					// Tools are removed from the manager as well, so SetMenuListRow creates them
					// again with the current names.
					this.ultraToolbarsManager1.Tools.Remove(tool.Key);
				}
			}
			if (this.ultraTreeTyohyoMenu.Nodes.IndexOf(kubun_) >= 0) this.ultraTreeTyohyoMenu.Nodes[kubun_].Nodes.Clear();
		}

		private static IEnumerable<ToolBase> EnumerateTools(ToolsCollection tools_)
		{
			foreach (ToolBase tool in tools_) yield return tool;
		}

		/// <summary>
		/// 区分の帳票（データの MainMenu、無ければプログラムのもので、表示するもの）をメニュー（ポップアップ caption_）と
		/// ツリー（区分の節）に並び順で置く。データが無ければ消すだけ。
		/// </summary>
		public void SetMenuList(string kubun_, string caption_)
		{
			this.MenuClear(kubun_, caption_);
			if (!this._dataManager.IsDataAlive) return;

			DataTable menu = null;
			if (this._dataManager.DataSet != null) menu = this._dataManager.DataSet.Tables["MainMenu"];
			// The program's menu is used when the data has no MainMenu table or that table is
			// empty.
			if (menu == null || menu.Rows.Count == 0) menu = this.mainMenuDataSet.Tables["MainMenu"];

			UltraTreeNode node = (this.ultraTreeTyohyoMenu.Nodes.IndexOf(kubun_) >= 0) ? this.ultraTreeTyohyoMenu.Nodes[kubun_] : this.ultraTreeTyohyoMenu.Nodes.Add(kubun_, caption_);
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRow row in menu.Rows)
			{
				// Only rows whose VISIBLE is the boolean true are kept. DBNull or any other value
				// hides the form.
				if (row.RowState != DataRowState.Deleted && kubun_.Equals(row["KUBUN"]) && true.Equals(row["VISIBLE"])) rows.Add(row);
			}
			// DBNull becomes null, which the default comparer puts first. The SORT values must all
			// be of one comparable type.
			rows.Sort((a, b) => Comparer<object>.Default.Compare(a["SORT"] is DBNull ? null : a["SORT"], b["SORT"] is DBNull ? null : b["SORT"]));
			foreach (DataRow row in rows)
			{
				this.SetMenuListRow(row, caption_, node);
				// The extra step runs for each DENSHI row after that row is placed, with the
				// section key passed as ParentKey_.
				if (kubun_ == "DENSHI")
				{
					this.SetMenuListKubunDenshi(row, kubun_);
				}
			}
		}

		/// <summary>帳票を一つメニューとツリーに置く</summary>
		protected void SetMenuListRow(DataRow row_, string parentKey_, UltraTreeNode node_)
		{
			// Builds the ID_KUBUN key that IsTyohyo splits and MakeMdiChild uses as the screen
			// name.
			string key = row_["ID"] + "_" + row_["KUBUN"];
			string text = row_["MEI"].ToString();
			// An existing tool keeps its caption, which is why MenuClear removes tools before the
			// list is rebuilt.
			if (!this.ultraToolbarsManager1.Tools.Exists(key))
			{
				ButtonTool tool = new ButtonTool(key);
				tool.SharedProps.Caption = text;
				this.ultraToolbarsManager1.Tools.Add(tool);
			}
			if (this.ultraToolbarsManager1.Tools.Exists(parentKey_))
			{
				PopupMenuTool popup = (PopupMenuTool)this.ultraToolbarsManager1.Tools[parentKey_];
				if (!popup.Tools.Exists(key)) popup.Tools.AddTool(key);
			}
			// The tree node is added only once per key.
			if (node_ != null && node_.Nodes.IndexOf(key) < 0) node_.Nodes.Add(key, text);
		}

		/// <summary>電子申告の帳票を置いた後の処理（ParentKey_ はツリーの区分の節のキー。製品が上書きする）</summary>
		protected virtual void SetMenuListKubunDenshi(DataRow row_, string ParentKey_)
		{
		}

		#endregion

		#region 製品が上書きする処理

		/// <summary>保存の前の確認。false なら保存しない</summary>
		protected virtual bool BeforeSaveValidate()
		{
			return true;
		}

		/// <summary>ドックの設定を読んだ後（製品が上書きする）</summary>
		protected virtual void DockSettingLoad_After()
		{
		}

		/// <summary>最近開いたデータの一覧の製品ごとの設定</summary>
		protected virtual void RecentDataListKobetuSetting()
		{
		}

		/// <summary>最近開いたデータの記録を、いまあるファイルだけにする</summary>
		protected virtual void OldListMove()
		{
			// Delegates the whole trimming of the recent-files list to the setting.
			this.configManager.Setting.OpenFileLogListUp();
		}

		/// <summary>画面・一覧の設定を初期に戻す。戻したら true</summary>
		protected virtual bool UltraSettingReset()
		{
			// The recent-files list is read before the reset and put back afterwards, so a reset
			// does not lose it.
			List<string> openFileLog = this.configManager.Setting.OpenFileLog;
			this.configManager.SettingReset();
			this.configManager.Setting.OpenFileLog = openFileLog;
			this.configManager.Save();
			// Tabbed MDI and its tool are turned back on to match the reset settings.
			this.ultraTabbedMdiManager1.Enabled = true;
			(this.ultraToolbarsManager1.Tools["タブ表示"] as StateButtonTool).Checked = true;
			return true;
		}

		/// <summary>チェックの設定を読めなかったときの理由（SchemaMapFileLoad が入れる）</summary>
		protected string schemaCheckLoadErrorMessage = string.Empty;

		/// <summary>チェックの設定を読む（製品が上書きする）。読めたら true</summary>
		protected virtual bool SchemaMapFileLoad()
		{
			// This base version has no settings to load, so AfterLoadProc stores the general
			// failure message.
			return false;
		}

		/// <summary>チェック結果の枠を閉じる</summary>
		public virtual void SchemaErrorDockClose()
		{
			UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, false);
		}

		/// <summary>チェック結果の一覧を消す（製品が上書きする）</summary>
		protected virtual void ResetSchemaErrorGrid()
		{
		}

		/// <summary>贈与税のチェック（ZCHECK）の間、開いていてよい画面の帳票ID</summary>
		private static readonly string[] ZOUYO_CHECK_FORMS = { "KKIHON", "KZYUZO", "KZKIHO", "KZDIRZ", "KZTPZ1", "KZTPZ2", "HTOTI1", "Z00000", "KSB010" };

		/// <summary>
		/// チェックの前に、編集中の項目を確定する。チェックできないとき true：データが無い、
		/// または贈与税のチェック（ZCHECK）で贈与税の帳票以外の画面が開いている
		/// </summary>
		protected bool BeforeSchemacheck(string id_)
		{
			this.RowEditorLeaveCell();
			if (!this._dataManager.IsDataAlive) return true;
			if (id_ == "ZCHECK")
			{
				foreach (Form child in this.MdiChildren)
				{
					if (child.IsDisposed) continue;
					// The part of the screen name before the first underscore is its form ID.
					// Example: "KKIHON_X" is allowed, while any other ID makes the check
					// impossible.
					if (Array.IndexOf(ZOUYO_CHECK_FORMS, child.Name.Split('_')[0]) < 0) return true;
				}
			}
			return false;
		}

		/// <summary>ツリーの説明（ツールチップ）を設定に合わせる</summary>
		protected virtual void SetTooltipEnabled()
		{
			// Converts the setting's bool to the DefaultableBoolean that the tooltip component
			// expects.
			this.treeToolTipInfo.Enabled = this.configManager.Setting.IsTooltipShow ? Infragistics.Win.DefaultableBoolean.True : Infragistics.Win.DefaultableBoolean.False;
		}

		/// <summary>項目のリストを編集した後、開いている画面を描き直す</summary>
		protected void AfterListEdit(string fldNo_)
		{
			this.RedrawMDIChildren();
		}

		/// <summary>開いている画面を閉じる前に、編集中のセルを確定する</summary>
		protected void Before_CloseMdiChild()
		{
			this.RowEditorLeaveCell();
		}

		#endregion

		#region マイナンバー（製品が上書きする）

		protected virtual int GetPasswordDialogHelpPage(string name_)
		{
			return 0;
		}

		protected virtual void SetMyNumberKey(bool isClear_, bool isAllClear_)
		{
		}

		/// <summary>注意のメッセージを出す帳票か</summary>
		public virtual bool MessageShowCautionJyoken(string id_, string TyohyoN_, bool IsPreveiw_)
		{
			// The base rule depends only on the ID being in cautionIDList; the other arguments are
			// ignored.
			return this.cautionIDList.Contains(id_);
		}

		/// <summary>伏せた文字を印刷するか</summary>
		public virtual bool GetMynumberMaskIsPrint(string id_)
		{
			return false;
		}

		public virtual bool MakeXMLDataSub(modeType mode_, string id_ = "", string tyohyoN_ = "", bool[] rangeItems_ = null,
			int idx_ = -1, string[] rangeItemsTeisei_ = null)
		{
			return false;
		}

		public virtual void SetCloudIdFromMyNumberDataToLambda()
		{
		}

		public virtual void SetReturnCloudId()
		{
		}

		public virtual void SetMyNumberFromCloudToMyNumberData()
		{
		}

		public virtual void SetDataFromLambdaToMyNumberData()
		{
		}

		public virtual void DeleteMyNumberIDFromLambda(bool IsLocalDel)
		{
		}

		/// <summary>データにマイナンバー管理のIDがまだ無い（新しく作る）か</summary>
		public virtual bool CheckNewMyNumberId()
		{
			return this._dataManager.IsDataAlive && this._dataManager["X_DataID"].S == string.Empty;
		}

		#endregion
	}
}
