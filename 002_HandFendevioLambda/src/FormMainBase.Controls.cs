/*
 * Builds the main MDI parent window and holds the data and settings objects it shares with the
 * forms that derive from it. The constructor links the DataManager to its storage and to the
 * message manager, and InitializeComponent builds the message definitions, the report-menu tree
 * pane, the context menu and the toolbars. OnLoad then adds the data-integration tools once the
 * product is known. The helpers toggle tools, route cut, copy and paste to the editing cell, walk
 * the open child forms, and run confirm-save, open and recalculate.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.DataIntegration;
using MessageManager = Hand.Fendevio.FendevioCommon2.MessageManager;
using MessageSetting = Hand.Fendevio.MahoujinCommon2.MessageSetting;
using MessageButton = Hand.Fendevio.MahoujinCommon2.MessageButton;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 親画面の基本クラスのうち、FormMainBase.cs が使う画面部品（ツールバー、帳票メニューのツリー、
	/// タブ、最近開いたデータの一覧、コンテキストメニュー）とデータ・設定の持ち物、その基本の処理。
	/// </summary>
	public partial class FormMainBase
	{
		#region 画面部品

		/// <summary>
		/// Owns the toolbar, dock, tab and tooltip managers and the context menu, so disposing it
		/// releases all of them.
		/// </summary>
		private System.ComponentModel.IContainer components;
		protected UltraToolbarsManager ultraToolbarsManager1;
		protected UltraTree ultraTreeTyohyoMenu;
		protected UltraButton ultraButtonMenuSet;
		protected Panel panelTyohyoMenu;
		protected UltraDockManager ultraDockManager1;
		protected UltraTabbedMdiManager ultraTabbedMdiManager1;
		protected UltraToolTipManager ultraToolTipManager1;
		private UltraToolTipInfo treeToolTipInfo;
		protected UserControlDataList UCDataListRecentOpen;
		protected ContextMenuStrip contextMenuStrip1;
		protected MessageManager messageManagerLambda;

		#endregion

		#region データ・設定

		/// <summary>開いている案件のデータ</summary>
		protected DataManager _dataManager;
		/// <summary>案件ファイルの読み書き</summary>
		protected LambdaStorage lambdaStorage;
		protected ConfigManager configManager;
		protected DataIntegrationManager diManager;
		/// <summary>起動中（最初の表示まで）はツールバー・ツリーの BeginUpdate/EndUpdate をしない</summary>
		protected bool isStarting = true;

		#endregion

		public FormMainBase()
		{
			this.configManager = ConfigManager.GetInstance();
			this._dataManager = new DataManager();
			this.lambdaStorage = new LambdaStorage();
			this._dataManager.StorageForLoad = this.lambdaStorage;
			this.InitializeComponent();
			// This must come after InitializeComponent, because messageManagerLambda is created
			// there and would still be null before it.
			this._dataManager.MessageMan = this.messageManagerLambda;
			this.TreeTooltipInitialize();
		}

		/// <summary>ツールバーの管理</summary>
		public UltraToolbarsManager Toolbars
		{
			get { return this.ultraToolbarsManager1; }
		}

		protected UltraToolbarsManager toolbars
		{
			get { return this.ultraToolbarsManager1; }
		}

		/// <summary>帳票メニューのツリー</summary>
		public UltraTree TreeTyohyo
		{
			get { return this.ultraTreeTyohyoMenu; }
		}

		protected override void OnLoad(EventArgs e)
		{
			// 会計データ連動は製品ごと：製品はこの画面を継ぐ画面のコンストラクタで決まるので、ここで作る
			this.diManager = new DataIntegrationManager(this._dataManager.Product, this.configManager.Setting.IsDebugMode, this.messageManagerLambda, this.ultraToolbarsManager1);
			this.diManager.MainFormBase = this;
			// ツールを加え、連動の DLL を読む（対象でなければどちらも何もしない）
			this.diManager.ToolbarVersionup(this.ultraToolbarsManager1);
			this.diManager.LoadAssembly();
			// base.OnLoad raises the Load event only after the integration tools have been added,
			// and MenuEnableSet runs after that, so it also covers those tools.
			base.OnLoad(e);
			// データが無い状態のメニューにする
			this.MenuEnableSet();
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// isStarting becomes false only after the first Shown, so the window skips BeginUpdate
			// and EndUpdate until it is visible.
			this.isStarting = false;
		}

		/// <summary>
		/// モーダルの窓（保存のファイルの選択・印刷プレビュー・バージョン情報など）が閉じて、この画面が使えるようになった：
		/// キーを前の画面のカーソルのあるセルに（Mono は閉じた窓のキーをこの画面に戻さず、キーはどこにも行かない）
		/// </summary>
		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);
			if (this.Enabled && this.ActiveMdiChild is FormMDIBase) ((FormMDIBase)this.ActiveMdiChild).FocusActiveCell();
		}

		protected override void Dispose(bool disposing)
		{
			// components is always set in InitializeComponent, so in practice this branch depends
			// only on disposing.
			if (disposing && components != null)
			{
				components.Dispose();
				// 最近開いたデータの一覧はツールバーのドロップダウンにだけ置かれ、フォームの子ではない
				this.UCDataListRecentOpen.Dispose();
			}
			base.Dispose(disposing);
		}

		#region メニュー

		/// <summary>ツールの使用可・不可（無いツールは何もしない）</summary>
		protected void MenuEnableSetSub(string key_, bool enable_)
		{
			// Keys that this product never added are ignored instead of throwing.
			if (this.ultraToolbarsManager1.Tools.Exists(key_))
			{
				this.ultraToolbarsManager1.Tools[key_].SharedProps.Enabled = enable_;
			}
		}

		/// <summary>情報バーの項目。データが無いときは見出しだけにする。</summary>
		protected void MenuTextInitialize(string key_, string caption_, bool enable_)
		{
			if (!this.ultraToolbarsManager1.Tools.Exists(key_)) return;
			if (!enable_)
			{
				this.ultraToolbarsManager1.Tools[key_].SharedProps.Caption = caption_ + " ： " + "　　";
			}
			this.ultraToolbarsManager1.Tools[key_].SharedProps.Enabled = enable_;
		}

		#endregion

		#region 編集

		/// <summary>編集中のセルの文字を切り取る</summary>
		protected virtual void CellCut(FormMDIBase mdi_)
		{
			TextBoxBase editor = GetTextEditor(mdi_);
			if (editor != null) editor.Cut();
		}

		/// <summary>編集中のセルの文字をコピーする</summary>
		protected virtual void CellCopy(FormMDIBase mdi_)
		{
			TextBoxBase editor = GetTextEditor(mdi_);
			if (editor != null) editor.Copy();
		}

		/// <summary>編集中のセルに貼り付ける</summary>
		protected virtual void CellPaste(FormMDIBase mdi_)
		{
			TextBoxBase editor = GetTextEditor(mdi_);
			if (editor != null) editor.Paste();
		}

		private static TextBoxBase GetTextEditor(FormMDIBase mdi_)
		{
			// This returns null when there is no child form, no current row, or an editor that is
			// not a TextBoxBase. The cut, copy and paste methods then do nothing.
			if (mdi_ == null || mdi_.Row == null) return null;
			return mdi_.Row.Editor as TextBoxBase;
		}

		/// <summary>明細の行・列の編集（明細を持つ製品で上書きする）</summary>
		protected virtual void RowEdit(FormMDIBase mdi_, DBEditType type_)
		{
		}

		#endregion

		#region 帳票

		/// <summary>
		/// 帳票を表示する。開いていればその画面を前に出す。
		/// </summary>
		protected virtual void TyouhyouShow(string key_, string text_)
		{
			foreach (Form child in this.MdiChildren)
			{
				// Matching uses Form.Name against key_, and text_ is not used here. If no open
				// child matches, the method returns without doing anything.
				if (child.Name == key_ && !child.IsDisposed)
				{
					child.Activate();
					return;
				}
			}
		}

		/// <summary>基本情報（帳票メニューの最初の帳票）を表示する</summary>
		protected virtual void ShowKihonJohoTable()
		{
			UltraTreeNode node = null;
			TreeNodesCollection nodes = this.ultraTreeTyohyoMenu.Nodes;
			// Follows the first child at each level down to a leaf. For example, if root A has
			// children A1 and A2 and A1 has no children, A1 is shown. If the tree is empty, node
			// stays null and nothing is shown.
			while (nodes.Count > 0)
			{
				node = nodes[0];
				nodes = node.Nodes;
			}
			if (node != null) this.TyouhyouShow(node.Key, node.Text);
		}

		/// <summary>
		/// 開いている画面をすべて閉じる。入力の検証で止まった画面があれば false。
		/// </summary>
		public virtual bool CloseMdiChild()
		{
			foreach (Form child in this.MdiChildren)
			{
				// The loop stops at the first child that fails validation or is still undisposed
				// after Close, meaning it cancelled closing. Children already closed stay closed.
				if (child is FormMDIBase && !(child as FormMDIBase).FormValidating()) return false;
				child.Close();
				if (!child.IsDisposed) return false;
			}
			return true;
		}

		#endregion

		#region 読込・保存・再計算

		/// <summary>
		/// データが変更されていれば保存するか確認する。はい：保存（名前の無いデータは保存先を選ぶ。やめたら false）、
		/// いいえ：保存しない、キャンセル：false。
		/// </summary>
		/// <param name="messageNo_">確認メッセージの番号（"M" + 番号）</param>
		/// <param name="operationName_">これから行う操作の名前（メッセージの {0}）</param>
		protected bool SaveWithConfirm(string messageNo_, string operationName_)
		{
			// Returns true without asking when there is no data, nothing has changed, or the data
			// is read-only.
			if (!this._dataManager.IsDataAlive || !this._dataManager.Modified || this._dataManager.IsReadOnly) return true;
			// For example, messageNo_ "02" selects "M02", which is defined in InitializeComponent,
			// and operationName_ fills its {0}.
			string answer = this.messageManagerLambda.MessageShow("M" + messageNo_, new string[] { operationName_ }, this);
			if (answer == "Yes")
			{
				return this.SaveProc(false);
			}
			// "No" continues with true. "Cancel", or any other answer, returns false.
			return answer == "No";
		}

		/// <summary>
		/// データを開く。開けなければ LambdaException を投げる。
		/// </summary>
		protected virtual bool OpenProc(string filePath_, bool isReadOnly_)
		{
			if (!File.Exists(filePath_)) throw new LambdaException("ファイルが見つかりません：" + filePath_);
			this._dataManager.Load(filePath_, null);
			this._dataManager.IsReadOnly = isReadOnly_;
			return true;
		}

		/// <summary>再計算して、開いている画面を表示し直す</summary>
		public virtual void RecalculationProc()
		{
			if (!this._dataManager.IsDataAlive) return;
			this._dataManager.ForcedInvokeCalculate();
			foreach (Form child in this.MdiChildren)
			{
				if (child is FormMDIBase) (child as FormMDIBase).FormMDIBase_CalculatedCell(string.Empty);
			}
		}

		/// <summary>原価計算では画面を切り替える前に、再計算が残っていれば（または isForce_ なら）再計算する</summary>
		protected void RecalculationProcGenka(bool isForce_)
		{
			if (this._dataManager.Product != ProductType.原価計算) return;
			// The recalculation toolbar is created hidden, and its visibility is used here to mean
			// that a recalculation is still pending.
			if (isForce_ || this.ultraToolbarsManager1.Toolbars["再計算ツールバー"].Visible)
			{
				this.RecalculationProc();
			}
		}

		#endregion

		#region 画面の作成

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.ultraToolbarsManager1 = new UltraToolbarsManager(this.components);
			this.ultraTreeTyohyoMenu = new UltraTree();
			this.ultraButtonMenuSet = new UltraButton();
			this.panelTyohyoMenu = new Panel();
			this.ultraDockManager1 = new UltraDockManager(this.components);
			this.ultraTabbedMdiManager1 = new UltraTabbedMdiManager(this.components);
			this.ultraToolTipManager1 = new UltraToolTipManager(this.components);
			this.UCDataListRecentOpen = new UserControlDataList();
			this.contextMenuStrip1 = new ContextMenuStrip(this.components);
			this.messageManagerLambda = new MessageManager();
			this.SuspendLayout();

			// メッセージ
			this.AddButton("Yes", "はい");
			this.AddButton("No", "いいえ");
			this.AddButton("Cancel", "キャンセル");
			this.AddButton("OK", "OK");
			this.AddMessage("M02", "確認", "{0}前に、データを保存しますか？", string.Empty, new string[] { "Yes", "No", "Cancel" });
			this.AddMessage("M36", "エラー", "データを開けませんでした。", "{0}", new string[] { "OK" });
			this.messageManagerLambda.IsDetailMessageDisp = true;

			// 帳票メニュー（左のペイン）
			this.ultraButtonMenuSet.Text = "帳票メニューの設定";
			this.ultraButtonMenuSet.Dock = DockStyle.Top;
			this.ultraButtonMenuSet.Height = 28;
			this.ultraTreeTyohyoMenu.Dock = DockStyle.Fill;
			this.ultraTreeTyohyoMenu.AfterSelect += (s, e) => this.ultraTreeTyohyoMenu_AfterNodeSelect();
			this.panelTyohyoMenu.Dock = DockStyle.Left;
			this.panelTyohyoMenu.Width = 220;
			this.panelTyohyoMenu.Text = "帳票メニュー";
			this.panelTyohyoMenu.Controls.Add(this.ultraTreeTyohyoMenu);
			this.panelTyohyoMenu.Controls.Add(this.ultraButtonMenuSet);
			this.ultraDockManager1.HostControl = this;
			this.ultraDockManager1.ControlPanes.Add(new DockableControlPane("TyohyoTree", this.panelTyohyoMenu));
			this.Controls.Add(this.panelTyohyoMenu);

			// 最近開いたデータの一覧
			this.UCDataListRecentOpen.ultraGridDataList.MouseClick += this.userControlDataList1_MouseClick;
			this.UCDataListRecentOpen.ultraGridDataList.KeyDown += this.userControlDataList1_KeyDown;

			// コンテキストメニュー
			this.contextMenuStrip1.Items.Add(MakeMenuItem("切り取り"));
			this.contextMenuStrip1.Items.Add(MakeMenuItem("コピー"));
			this.contextMenuStrip1.Items.Add(MakeMenuItem("貼り付け"));
			this.contextMenuStrip1.Items.Add(new ToolStripSeparator());
			this.contextMenuStrip1.Items.Add(MakeMenuItem("上書き"));
			this.contextMenuStrip1.Items.Add(MakeMenuItem("項目の編集"));
			ToolStripMenuItem 行の編集ToolStripMenuItem = new ToolStripMenuItem("行の編集");
			foreach (string key in new string[] { "行の挿入", "行の削除", "行のコピー", "行の貼付け", "上へ移動", "下へ移動" })
				行の編集ToolStripMenuItem.DropDownItems.Add(MakeMenuItem(key));
			行の編集ToolStripMenuItem.DropDownItemClicked += this.行の編集ToolStripMenuItem_DropDownItemClicked;
			ToolStripMenuItem 列の編集toolStripMenuItem = new ToolStripMenuItem("列の編集");
			foreach (string key in new string[] { "列の挿入", "列の削除", "列のコピー", "列の貼付け", "左へ移動", "右へ移動" })
				列の編集toolStripMenuItem.DropDownItems.Add(MakeMenuItem(key));
			列の編集toolStripMenuItem.DropDownItemClicked += this.列の編集toolStripMenuItem_DropDownItemClicked;
			this.contextMenuStrip1.Items.Add(行の編集ToolStripMenuItem);
			this.contextMenuStrip1.Items.Add(列の編集toolStripMenuItem);
			this.contextMenuStrip1.ItemClicked += this.contextMenuStrip1_ItemClicked;

			// ツール
			PopupControlContainerTool recentTool = new PopupControlContainerTool("最近開いたデータ");
			recentTool.Control = this.UCDataListRecentOpen;
			StateButtonTool overWriteTool = new StateButtonTool("上書き");
			StateButtonTool tabTool = new StateButtonTool("タブ表示");
			tabTool.Checked = true;
			this.ultraToolbarsManager1.Tools.AddRange(new ToolBase[] {
				new PopupMenuTool("ファイル"), new PopupMenuTool("編集"), new PopupMenuTool("表示"), new PopupMenuTool("印刷"),
				new PopupMenuTool("行の編集"), new PopupMenuTool("列の編集"), new PopupMenuTool("デバッグ"),
				recentTool, overWriteTool, tabTool,
				new LabelTool("法人No"), new LabelTool("法人名"), new LabelTool("区分"), new LabelTool("申告の種類"), new LabelTool("事業年度"),
				new LabelTool("読み取り専用モード"), new LabelTool("DBPageNo") });
			foreach (string key in new string[] { "保存", "別名で保存する", "データを閉じる", "読込", "印刷プレビュー", "白紙印刷", "メモ",
				"帳票メニューの設定", "切り取り", "コピー", "貼り付け", "項目の編集",
				"行の挿入", "行の削除", "行のコピー", "行の貼付け", "上へ移動", "下へ移動",
				"列の挿入", "列の削除", "列のコピー", "列の貼付け", "左へ移動", "右へ移動", "再計算", "DBPrev", "DBNext" })
			{
				this.ultraToolbarsManager1.Tools.Add(new ButtonTool(key));
			}
			foreach (ToolBase tool in this.ultraToolbarsManager1.Tools) tool.SharedProps.Caption = tool.Key;
			this.ultraToolbarsManager1.Tools["読み取り専用モード"].SharedProps.Caption = "読み取り専用";
			this.ultraToolbarsManager1.Tools["読み取り専用モード"].SharedProps.Visible = false;
			AddTools("行の編集", "行の挿入", "行の削除", "行のコピー", "行の貼付け", "上へ移動", "下へ移動");
			AddTools("列の編集", "列の挿入", "列の削除", "列のコピー", "列の貼付け", "左へ移動", "右へ移動");
			AddTools("印刷", "印刷プレビュー", "白紙印刷");
			AddTools("ファイル", "最近開いたデータ", "保存", "別名で保存する", "データを閉じる", "読込", "印刷");
			AddTools("編集", "切り取り", "コピー", "貼り付け", "上書き", "項目の編集", "行の編集", "列の編集", "メモ");
			AddTools("表示", "タブ表示", "帳票メニューの設定");

			// ツールバー（メニューバーが一番上）
			this.ultraToolbarsManager1.DockWithinContainer = this;
			UltraToolbar mainMenu = this.ultraToolbarsManager1.Toolbars.AddMainMenuBar("MainMenu");
			mainMenu.Tools.AddToolRange(new string[] { "ファイル", "編集", "表示", "デバッグ" });
			UltraToolbar fileToolBar = this.ultraToolbarsManager1.Toolbars.AddToolbar("FileToolBar");
			fileToolBar.Text = "ファイル";
			fileToolBar.Tools.AddToolRange(new string[] { "保存", "印刷", "印刷プレビュー", "切り取り", "コピー", "貼り付け", "上書き" });
			UltraToolbar johoBar = this.ultraToolbarsManager1.Toolbars.AddToolbar("法人情報バー");
			johoBar.Tools.AddToolRange(new string[] { "法人No", "法人名", "区分", "申告の種類", "事業年度", "読み取り専用モード" });
			UltraToolbar recalcBar = this.ultraToolbarsManager1.Toolbars.AddToolbar("再計算ツールバー");
			recalcBar.Tools.AddTool("再計算");
			recalcBar.Visible = false;
			UltraToolbar pageBar = this.ultraToolbarsManager1.Toolbars.AddToolbar("ページ変更ツールバー");
			pageBar.Tools.AddToolRange(new string[] { "DBPrev", "DBPageNo", "DBNext" });
			pageBar.Visible = false;
			this.ultraToolbarsManager1.AfterToolActivate += this.ultraToolbarsManager1_AfterToolActivate;
			this.ultraToolbarsManager1.AfterToolDeactivate += this.ultraToolbarsManager1_AfterToolDeactivate;
			this.ultraToolbarsManager1.BeforeToolDropdown += this.ultraToolbarsManager1_BeforeToolDropdown;
			this.ultraToolbarsManager1.ToolValueChanged += this.ultraToolbarsManager1_ToolValueChanged;

			// 親画面
			this.IsMdiContainer = true;
			this.KeyPreview = true;
			this.KeyDown += this.FormMainBase_KeyDown;
			this.ClientSize = new Size(1024, 720);
			this.ultraTabbedMdiManager1.MdiParent = this;
			this.Name = "FormMainBase";
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private void AddTools(string popupKey_, params string[] keys_)
		{
			// The cast requires popupKey_ to name a PopupMenuTool that is already registered.
			PopupMenuTool popup = (PopupMenuTool)this.ultraToolbarsManager1.Tools[popupKey_];
			foreach (string key in keys_) popup.Tools.AddTool(key);
		}

		private static ToolStripMenuItem MakeMenuItem(string key_)
		{
			ToolStripMenuItem item = new ToolStripMenuItem(key_);
			// The Tag holds the same key text as the caption, so click handlers can identify the
			// item by its key.
			item.Tag = key_;
			return item;
		}

		private void AddButton(string id_, string text_)
		{
			MessageButton button = new MessageButton();
			button.ID = id_;
			button.Text = text_;
			button.Enable = true;
			this.messageManagerLambda.MessageButtons.Add(button);
		}

		private void AddMessage(string id_, string title_, string main_, string detail_, string[] buttons_)
		{
			MessageSetting setting = new MessageSetting();
			setting.ID = id_;
			setting.Title = title_;
			setting.MessageMain = main_;
			setting.MessageDetail = detail_;
			setting.Button.AddRange(buttons_);
			// buttons_ must not be empty. Otherwise indexing element 0 throws.
			setting.AcceptButton = buttons_[0];
			setting.CancelButton = buttons_[buttons_.Length - 1];
			this.messageManagerLambda.MessageSettings.Add(setting);
		}

		#endregion
	}
}
