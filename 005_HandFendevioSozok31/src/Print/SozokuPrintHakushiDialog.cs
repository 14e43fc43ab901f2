/*
 * Base window for batch printing of inheritance-tax forms. The constructor builds eight list tabs:
 * seven hold selectable forms and are kept in grids, and the eighth is a read-only summary rebuilt
 * from the other seven whenever it is shown. Derived classes fill the lists with SetHandGridView
 * and answer the virtual questions, such as which forms to list, which are range forms, what
 * select-all picks and which copies each form goes to. Range choices live in RangeSelection and
 * RangeKeys, keyed by form ID. Printing walks each list, loads and selects a print class for every
 * checked row, and gathers its draw classes into one document per tab. onBeforePrint may alter
 * that document, which is then printed and logged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolTip;

namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 帳票一覧の表の列
	/// </summary>
	public enum DataGridCol
	{
		Checkbox = 0,
		HoushiKey = 1,
		Title = 2,
		Range = 3,
		Schema = 4,
		ItemKey = 5,
	}

	/// <summary>
	/// 印刷ターゲット：提出用・控用
	/// </summary>
	public enum PrintTarget
	{
		/// <summary>
		/// The values come from Targets so they can be OR-ed together into a draw class's
		/// TargetFlags.
		/// </summary>
		OFFICIAL = Targets.OFFICIAL,
		CONTROL = Targets.CONTROL,
	}

	/// <summary>
	/// 一括印刷（白紙印刷）画面の基本：帳票の種類毎のタブに帳票の一覧（チェックで印刷対象、範囲ボタンで
	/// 対象の人・明細を選ぶ）、プリンタ・部数、印刷・全選択・閉じる・ヘルプ・印字位置調整のボタン。
	/// 印刷（OnPrintOut）はタブ毎に、チェックした帳票の印刷クラス（LoadPrintClass）の描画クラスを
	/// 1つのドキュメントに並べてプリンタへ出す。どの帳票を出せるか・どう選ぶかは派生クラスが決める。
	/// </summary>
	public class SozokuPrintHakushiDialog : Form
	{
		/// <summary>
		/// The document is passed by ref, so a handler can replace the whole document, not just its
		/// list.
		/// </summary>
		public delegate void BeforePrint(ref HandDocument document_, DataGridView GridView_);
		public delegate void RangeButtonClick(string id_, string title_);

		/// <summary>
		/// タブ毎のドキュメントを印刷する直前（描画クラスの並びを書き換えられる）
		/// </summary>
		public event BeforePrint onBeforePrint;

		/// <summary>
		/// 帳票の範囲ボタンが押された
		/// </summary>
		public event RangeButtonClick onRangeButtonClick;

		#region コントロール
		protected UltraTabControl tabPrint = new UltraTabControl();
		protected UltraTabPageControl tabPagePrint = new UltraTabPageControl();
		/// <summary>
		/// ヘッダー・フッターの設定の頁（白紙印刷では印字しないので出さない）
		/// </summary>
		protected UltraTabPageControl HeaderFooter = new UltraTabPageControl();
		protected UltraTabControl tabPrintList = new UltraTabControl();
		protected UltraTabPageControl tabPage1 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage2 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage3 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage4 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage5 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage6 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage7 = new UltraTabPageControl();
		protected UltraTabPageControl tabPage8 = new UltraTabPageControl();
		protected HandDataGridView handDataGridView1 = new HandDataGridView();
		protected HandDataGridView handDataGridView2 = new HandDataGridView();
		protected HandDataGridView handDataGridView3 = new HandDataGridView();
		protected HandDataGridView handDataGridView4 = new HandDataGridView();
		protected HandDataGridView handDataGridView5 = new HandDataGridView();
		protected HandDataGridView handDataGridView6 = new HandDataGridView();
		protected HandDataGridView handDataGridView7 = new HandDataGridView();
		protected HandDataGridView handDataGridView8 = new HandDataGridView();
		protected Panel panel1 = new Panel();
		protected Panel panel2 = new Panel();
		protected Panel panel3 = new Panel();
		protected Panel panel6 = new Panel();
		protected Panel panel8 = new Panel();
		protected Panel panel9 = new Panel();
		protected Panel panelPrinter = new Panel();
		protected UltraCheckEditor checkBoxZeirishi_Iraisha = new UltraCheckEditor();
		protected UltraCheckEditor checkBoxSin_ExceptZaisan = new UltraCheckEditor();
		protected UltraCheckEditor checkBoxSin_ExceptHikae = new UltraCheckEditor();
		protected UltraCheckEditor checkBoxZouyo_zyuzosha = new UltraCheckEditor();
		protected UltraGroupBox groupBoxCopies = new UltraGroupBox();
		protected NumericUpDown numericCopies = new NumericUpDown();
		protected Panel userControlPrintCopiesCommon = new Panel();
		protected ComboBox comboBoxPrinters = new ComboBox();
		protected Button buttonPrintOut = new Button();
		protected Button buttonClose = new Button();
		protected Button buttonAllSelect = new Button();
		protected Button buttonHikaeSelect = new Button();
		protected Button buttonTeishutsuSelect = new Button();
		protected Button buttonHelp = new Button();
		protected Button buttonAdjust = new Button();
		protected UltraToolTipManager ultraToolTipManagerBase = new UltraToolTipManager();
		#endregion

		/// <summary>
		/// 帳票定義の名前
		/// </summary>
		protected string PRINTDATADLL = string.Empty;

		/// <summary>
		/// 範囲印刷の帳票 ID 毎の選択（bool[]：RangeKeys と同じ順）
		/// </summary>
		protected Hashtable RangeSelection = new Hashtable();

		/// <summary>
		/// 範囲印刷の帳票 ID 毎の選択条件（RangeKey[]）
		/// </summary>
		protected Hashtable RangeKeys = new Hashtable();

		/// <summary>
		/// 範囲印刷の帳票 ID 毎の対象の表名
		/// </summary>
		protected Hashtable DBTableName = new Hashtable();

		/// <summary>
		/// Holds only the first seven lists, so printing, select-all and the summary never treat
		/// the summary list as a form list.
		/// </summary>
		private readonly List<HandDataGridView> grids = new List<HandDataGridView>();

		public SozokuPrintHakushiDialog()
		{
			Text = "一括印刷";
			StartPosition = FormStartPosition.CenterParent;
			KeyPreview = true;
			ClientSize = new Size(784, 562);

			// 帳票一覧のタブ
			UltraTabPageControl[] pages = { tabPage1, tabPage2, tabPage3, tabPage4, tabPage5, tabPage6, tabPage7, tabPage8 };
			HandDataGridView[] views = { handDataGridView1, handDataGridView2, handDataGridView3, handDataGridView4, handDataGridView5, handDataGridView6, handDataGridView7, handDataGridView8 };
			List<UltraTab> tabs = new List<UltraTab>();
			for (int i = 0; i < pages.Length; i++)
			{
				views[i].Name = "handDataGridView" + (i + 1);
				views[i].Dock = DockStyle.Fill;
				// Every list, including the summary, sends clicks to grid_CellContentClick, which
				// ignores lists that lack the full column set.
				views[i].CellContentClick += new DataGridViewCellEventHandler(grid_CellContentClick);
				pages[i].Controls.Add(views[i]);
				tabPrintList.Controls.Add(pages[i]);
				UltraTab tab = new UltraTab();
				tab.TabPage = pages[i];
				tabs.Add(tab);
				// i < 7 keeps the eighth list, the 一覧 summary, out of grids.
				if (i < 7) grids.Add(views[i]);
			}
			tabPrintList.Tabs.AddRange(tabs.ToArray());
			tabPage8.Tab.Text = "一覧";
			handDataGridView8.ReadOnly = true;
			tabPrintList.Dock = DockStyle.Fill;
			tabPrintList.SelectedTabChanged += new SelectedTabChangedEventHandler(tabPrintList_SelectedTabChanged);

			// 帳票の種類毎の設定
			checkBoxZeirishi_Iraisha.Text = "税理士情報を依頼者毎に印刷する";
			checkBoxSin_ExceptZaisan.Text = "財産リストを印刷しない";
			checkBoxSin_ExceptHikae.Text = "控用を印刷しない";
			checkBoxZouyo_zyuzosha.Text = "贈与税の帳票を受贈者毎に印刷する";
			panel1.Dock = panel6.Dock = panel8.Dock = panel9.Dock = DockStyle.Bottom;
			panel1.Height = panel6.Height = panel8.Height = panel9.Height = 28;
			checkBoxZeirishi_Iraisha.Dock = checkBoxSin_ExceptZaisan.Dock = checkBoxZouyo_zyuzosha.Dock = DockStyle.Fill;
			checkBoxSin_ExceptHikae.Dock = DockStyle.Fill;
			// Each option checkbox sits in a panel docked at the bottom of the tab it applies to:
			// tab 2, tab 4 (two panels) and tab 7.
			panel1.Controls.Add(checkBoxZeirishi_Iraisha);
			tabPage2.Controls.Add(panel1);
			panel6.Controls.Add(checkBoxSin_ExceptZaisan);
			tabPage4.Controls.Add(panel6);
			panel8.Controls.Add(checkBoxSin_ExceptHikae);
			tabPage4.Controls.Add(panel8);
			panel9.Controls.Add(checkBoxZouyo_zyuzosha);
			tabPage7.Controls.Add(panel9);

			// 印刷タブ：一覧、プリンタ・部数、ボタン
			panel3.Dock = DockStyle.Fill;
			panel3.Controls.Add(tabPrintList);
			panelPrinter.Dock = DockStyle.Bottom;
			panelPrinter.Height = 64;
			Label labelPrinter = new Label();
			labelPrinter.Text = "プリンタ";
			labelPrinter.SetBounds(8, 10, 70, 20);
			comboBoxPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPrinters.SetBounds(80, 6, 330, 28);
			groupBoxCopies.Text = "部数";
			groupBoxCopies.SetBounds(430, 0, 100, 60);
			// Copies range from 1 to 99, and the value becomes each document's IsCopies.
			numericCopies.Minimum = 1;
			numericCopies.Maximum = 99;
			numericCopies.SetBounds(10, 24, 60, 24);
			groupBoxCopies.Controls.Add(numericCopies);
			userControlPrintCopiesCommon.Visible = false;
			panelPrinter.Controls.AddRange(new Control[] { labelPrinter, comboBoxPrinters, groupBoxCopies, userControlPrintCopiesCommon });
			tabPagePrint.Controls.Add(panel3);
			tabPagePrint.Controls.Add(panelPrinter);
			tabPrint.Controls.Add(tabPagePrint);
			UltraTab tabPrintTab = new UltraTab();
			tabPrintTab.TabPage = tabPagePrint;
			tabPrint.Tabs.AddRange(new UltraTab[] { tabPrintTab });
			tabPagePrint.Tab.Text = "印刷";
			tabPrint.Dock = DockStyle.Fill;

			panel2.Dock = DockStyle.Bottom;
			panel2.Height = 50;
			buttonHelp.Text = "ヘルプ";
			buttonHelp.SetBounds(8, 9, 100, 32);
			buttonAdjust.Text = "印字位置調整";
			buttonAdjust.SetBounds(116, 9, 110, 32);
			buttonHikaeSelect.Text = "控用選択";
			buttonHikaeSelect.SetBounds(234, 9, 80, 32);
			buttonTeishutsuSelect.Text = "提出用選択";
			buttonTeishutsuSelect.SetBounds(320, 9, 80, 32);
			buttonAllSelect.Text = "全選択(&A)";
			buttonAllSelect.SetBounds(408, 9, 110, 32);
			buttonPrintOut.Text = "印刷(&P)";
			buttonPrintOut.SetBounds(523, 9, 110, 32);
			buttonClose.Text = "閉じる";
			buttonClose.SetBounds(638, 9, 110, 32);
			// Close returns Cancel and is the CancelButton, so Esc also closes without printing.
			buttonClose.DialogResult = DialogResult.Cancel;
			CancelButton = buttonClose;
			panel2.Controls.AddRange(new Control[] { buttonHelp, buttonAdjust, buttonHikaeSelect, buttonTeishutsuSelect, buttonAllSelect, buttonPrintOut, buttonClose });
			buttonPrintOut.Click += new EventHandler(buttonPrintOut_Click);
			buttonAllSelect.Click += new EventHandler(buttonAllSelect_Click);
			buttonHikaeSelect.Click += new EventHandler(buttonHikaeSelect_Click);
			buttonTeishutsuSelect.Click += new EventHandler(buttonTeishutsuSelect_Click);
			buttonAdjust.Click += new EventHandler(buttonAdjust_Click);

			Controls.Add(tabPrint);
			Controls.Add(panel2);
		}

		/// <summary>
		/// 印刷するデータ
		/// </summary>
		public DataManager DataManager { get; set; }

		/// <summary>
		/// 印刷の出力先。null ならシステムのプリンタ
		/// </summary>
		public PrintController PrintController { get; set; }

		#region 派生クラスが決める手順
		/// <summary>
		/// 帳票 ID_ を一覧 form_ に出すか
		/// </summary>
		protected virtual bool IsID(string ID_, string form_)
		{
			// By default every form in the category is listed.
			return true;
		}

		/// <summary>
		/// 帳票 ID_ が範囲印刷の帳票か（そうなら RangeSelection・RangeKeys に対象を入れる）
		/// </summary>
		protected virtual bool IsRange(string ID_)
		{
			return false;
		}

		/// <summary>
		/// 範囲印刷の帳票 ID_ に印刷する対象があるか
		/// </summary>
		protected virtual bool IsPrintHantei(string ID_)
		{
			return true;
		}

		/// <summary>
		/// 全選択で帳票 CellID_ を選ぶか（入力があるか）
		/// </summary>
		protected virtual bool onSelectAll(DataManager dm_, string CellID_)
		{
			// The default returns false, and SelectAll writes this result into every enabled check
			// box, so without an override select-all unchecks them.
			return false;
		}

		/// <summary>
		/// 帳票 ID_ の印刷クラスを作る
		/// </summary>
		protected virtual SozokuPrintClass LoadPrintClass(string ID_)
		{
			// The print class is loaded from DataManager, so that property must be set before
			// printing.
			return PrintSozoku.Load(ID_, DataManager);
		}

		/// <summary>
		/// 行 _row の帳票を出すターゲット（PrintTarget のビット和）を _targetflags に加える
		/// </summary>
		protected virtual void SozokuPrintHantei(DataGridViewRow _row, DataGridViewCell _cell, ref int _targetflags)
		{
			// By default every form goes to the official copy only.
			_targetflags = _targetflags | (int)PrintTarget.OFFICIAL;
		}

		/// <summary>
		/// 一覧の帳票に個人番号を印字するものがあるか
		/// </summary>
		protected virtual bool IsMyNumberPrint(HandDataGridView DataGridView_)
		{
			return false;
		}

		protected virtual bool IsMyNumberPrint(DataGridViewRow DataGridView_)
		{
			return false;
		}

		/// <summary>
		/// 一覧に控用を除く帳票があるか
		/// </summary>
		protected virtual bool IsItibuHikaePrint(HandDataGridView DataGridView_)
		{
			return false;
		}

		protected virtual bool IsItibuHikaePrint(DataGridViewRow DataGridView_)
		{
			return false;
		}

		/// <summary>
		/// 控用を除いた描画クラスの並び
		/// </summary>
		protected virtual ArrayList IsRemoveItibuHikae(ArrayList DrawClassList_)
		{
			// The default keeps the list unchanged.
			return DrawClassList_;
		}

		/// <summary>
		/// 画面の大きさなどの設定（Load の前）
		/// </summary>
		protected virtual void BeforeLoadFormSetting()
		{
		}

		/// <summary>
		/// 印刷の前に印字設定を保存する
		/// </summary>
		protected virtual void SaveInjiSettei()
		{
		}
		#endregion

		#region 帳票一覧
		/// <summary>
		/// 表 grid_ に帳票の種類 category_ の帳票（IsID が出すと言うもの）を並べる。
		/// 列：印刷（チェック）、番号、帳票名、範囲（範囲印刷の帳票だけ押せる）、スキーマ、帳票 ID（最後）。
		/// </summary>
		protected void SetHandGridView(HandDataGridView grid_, string category_)
		{
			// Columns are cleared first, so calling this again rebuilds the list from scratch.
			grid_.Columns.Clear();
			DataGridViewCheckBoxColumn check = new DataGridViewCheckBoxColumn();
			check.CellTemplate = new DataGridViewDisableCheckBoxCell();
			check.HeaderText = "印刷";
			check.Width = 44;
			grid_.Columns.Add(check);
			grid_.Columns.Add("HoushiKey", "番号");
			grid_.Columns.Add("Title", "帳票名");
			grid_.Columns[(int)DataGridCol.Title].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			DataGridViewButtonColumn range = new DataGridViewButtonColumn();
			range.CellTemplate = new DataGridViewDisableButtonCell();
			range.HeaderText = "範囲";
			range.Width = 60;
			grid_.Columns.Add(range);
			grid_.Columns.Add("Schema", "スキーマ");
			grid_.Columns.Add("ItemKey", "ID");
			// Every column except the check box and the range button is read-only.
			for (int i = (int)DataGridCol.HoushiKey; i <= (int)DataGridCol.ItemKey; i++)
			{
				if (i != (int)DataGridCol.Range) grid_.Columns[i].ReadOnly = true;
			}
			foreach (string form in HakushiForms.Of(category_))
			{
				// Each entry is split on '|': part 0 is the form ID, which goes into the last
				// column where printing reads it, and parts 1 and 2 are the number and title.
				string[] item = form.Split('|');
				if (!IsID(item[0], category_)) continue;
				// Row values follow the DataGridCol order, and the range button is enabled only
				// for forms IsRange accepts.
				int index = grid_.Rows.Add(false, item[1], item[2], "範囲", category_, item[0]);
				((DataGridViewDisableButtonCell)grid_.Rows[index].Cells[(int)DataGridCol.Range]).EnabledCell = IsRange(item[0]);
			}
		}

		/// <summary>
		/// 範囲ボタン：使える行なら onRangeButtonClick を帳票 ID と帳票名で呼ぶ
		/// </summary>
		private void grid_CellContentClick(object sender, DataGridViewCellEventArgs e)
		{
			HandDataGridView grid = (HandDataGridView)sender;
			// Header clicks, other columns and lists without the full column set, such as the
			// summary list, are ignored.
			if (e.RowIndex < 0 || e.ColumnIndex != (int)DataGridCol.Range || grid.Columns.Count <= (int)DataGridCol.ItemKey) return;
			DataGridViewRow row = grid.Rows[e.RowIndex];
			// A disabled range button still raises the click, so EnabledCell is checked here; with
			// no handler attached nothing happens.
			if (!((DataGridViewDisableButtonCell)row.Cells[e.ColumnIndex]).EnabledCell || onRangeButtonClick == null) return;
			onRangeButtonClick(row.Cells[(int)DataGridCol.ItemKey].Value.ToString(), row.Cells[(int)DataGridCol.Title].Value.ToString());
		}

		/// <summary>
		/// 行にチェックが付いていて、使える行か
		/// </summary>
		private static bool IsChecked(DataGridViewRow row_)
		{
			DataGridViewCell cell = row_.Cells[(int)DataGridCol.Checkbox];
			DataGridViewDisableCheckBoxCell disable = cell as DataGridViewDisableCheckBoxCell;
			// A row counts only if its value is a true bool and, for a cell that can be disabled,
			// the cell is enabled. An unset cell holds null and counts as unchecked.
			return cell.Value is bool && (bool)cell.Value && (disable == null || disable.EnabledCell);
		}

		/// <summary>
		/// 「一覧」タブ：全タブのチェックした帳票を並べる
		/// </summary>
		private void tabPrintList_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
		{
			// The summary is rebuilt on every switch to its tab, so it always reflects the current
			// checks.
			if (e.Tab == null || (TabPage)e.Tab != tabPage8) return;
			if (handDataGridView8.Columns.Count == 0)
			{
				handDataGridView8.Columns.Add("Tab", "種類");
				handDataGridView8.Columns.Add("Title", "帳票名");
				handDataGridView8.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
			}
			handDataGridView8.Rows.Clear();
			foreach (HandDataGridView grid in grids)
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					if (grid.Columns.Count > (int)DataGridCol.ItemKey && IsChecked(row))
					{
						// The first column shows the title of the tab page that hosts the list.
						handDataGridView8.Rows.Add(((TabPage)grid.Parent).Text, row.Cells[(int)DataGridCol.Title].Value);
					}
				}
			}
		}
		#endregion

		#region 画面
		protected override void OnLoad(EventArgs e)
		{
			// This runs before base.OnLoad, so derived size settings are in place before Load
			// handlers run.
			BeforeLoadFormSetting();
			foreach (string name in PrinterSettings.InstalledPrinters)
			{
				comboBoxPrinters.Items.Add(name);
			}
			// A new PrinterSettings names the system default printer, which is preselected if
			// installed. Otherwise the first printer is chosen, and with no printers the box stays
			// empty.
			string defaultPrinter = new PrinterSettings().PrinterName;
			if (comboBoxPrinters.Items.Contains(defaultPrinter))
			{
				comboBoxPrinters.SelectedItem = defaultPrinter;
			}
			else if (comboBoxPrinters.Items.Count != 0)
			{
				comboBoxPrinters.SelectedIndex = 0;
			}
			base.OnLoad(e);
		}

		private void buttonPrintOut_Click(object sender, EventArgs e)
		{
			// The dialog closes with OK only when at least one draw class was printed; otherwise
			// it stays open.
			if (OnPrintOut() != 0)
			{
				DialogResult = DialogResult.OK;
			}
		}

		/// <summary>
		/// 全選択：表示中の一覧の、入力のある帳票（onSelectAll）にチェックを付ける
		/// </summary>
		private void buttonAllSelect_Click(object sender, EventArgs e)
		{
			TabPage page = tabPrintList.SelectedTab;
			foreach (HandDataGridView grid in grids)
			{
				// Only the list on the visible tab is changed. The summary tab has no list in
				// grids, so nothing happens there.
				if (grid.Parent == page) SelectAll(grid, string.Empty);
			}
		}

		/// <summary>
		/// 控用選択：相続税申告書の一覧の、入力のある帳票を選ぶ
		/// </summary>
		private void buttonHikaeSelect_Click(object sender, EventArgs e)
		{
			// The copy-select button always works on the fourth list, whichever tab is showing.
			SelectAll(handDataGridView4, string.Empty);
		}

		/// <summary>
		/// 提出用選択：相続税申告書（カラー）の一覧の、入力のある帳票（ID の「_C」を除いて判定）を選ぶ
		/// </summary>
		private void buttonTeishutsuSelect_Click(object sender, EventArgs e)
		{
			// The "_C" suffix is removed before judging, so "S01000_C" is decided as "S01000".
			SelectAll(handDataGridView5, "_C");
		}

		private void SelectAll(HandDataGridView grid_, string suffix_)
		{
			if (grid_.Columns.Count <= (int)DataGridCol.ItemKey) return;
			foreach (DataGridViewRow row in grid_.Rows)
			{
				DataGridViewDisableCheckBoxCell cell = row.Cells[(int)DataGridCol.Checkbox] as DataGridViewDisableCheckBoxCell;
				// Disabled rows keep their current check.
				if (cell != null && !cell.EnabledCell) continue;
				string id = row.Cells[(int)DataGridCol.ItemKey].Value.ToString();
				if (suffix_ != string.Empty && id.EndsWith(suffix_)) id = id.Substring(0, id.Length - suffix_.Length);
				// The check is overwritten both ways, so rows that onSelectAll rejects are
				// unchecked.
				row.Cells[(int)DataGridCol.Checkbox].Value = onSelectAll(DataManager, id);
			}
		}

		/// <summary>
		/// 印字位置調整：最後のタブ（派生クラスの印字設定）を出す
		/// </summary>
		private void buttonAdjust_Click(object sender, EventArgs e)
		{
			// This selects whichever page was added to tabPrint last; with only the print tab
			// added, it stays on that tab.
			tabPrint.SelectedIndex = tabPrint.TabCount - 1;
		}
		#endregion

		#region 印刷
		/// <summary>
		/// 一覧毎に、チェックした帳票を1つのドキュメントにして印刷する。印刷した帳票（描画クラス）の数を返す。
		/// onBeforePrint はこの印刷の間だけ呼ぶ。
		/// </summary>
		protected virtual int OnPrintOut()
		{
			int count = 0;
			try
			{
				// Settings are saved once, before any tab prints.
				SaveInjiSettei();
				foreach (HandDataGridView grid in grids)
				{
					// Lists that SetHandGridView never filled are skipped.
					if (grid.Columns.Count <= (int)DataGridCol.ItemKey) continue;
					SozokDocument doc = new SozokDocument();
					doc.DocumentName = ((TabPage)grid.Parent).Text;
					doc.IsMyNumberPrintHantei = true;
					doc.IsCopies = (int)numericCopies.Value;
					foreach (DataGridViewRow row in grid.Rows)
					{
						if (!IsChecked(row)) continue;
						string id = row.Cells[(int)DataGridCol.ItemKey].Value.ToString();
						// A range form whose selection has nothing to print is skipped; forms
						// without a RangeSelection entry always go ahead.
						if (RangeSelection.ContainsKey(id) && !IsPrintHantei(id)) continue;
						SozokuPrintClass spc = LoadPrintClass(id);
						// Rows must be selected before the draw classes are read, because
						// selection sets their DataRows and page counts.
						SetSelectedItems(spc, id);
						// Flags start at 0 for each row, so targets never carry over between
						// forms.
						int targetflags = 0;
						SozokuPrintHantei(row, row.Cells[(int)DataGridCol.Checkbox], ref targetflags);
						foreach (DrawClass dc in spc.DrawClasses)
						{
							dc.TargetFlags = targetflags;
							// 「_C」の付いた帳票はカラーの書式で印刷する
							dc.IsColorForm = dc.IsColorForm || id.EndsWith("_C");
							doc.DrawClassList.Add(dc);
						}
					}
					if (IsItibuHikaePrint(grid))
					{
						// Copy exclusion works on a copy of the list, and the result then replaces
						// the document's list.
						ArrayList list = IsRemoveItibuHikae(new ArrayList(doc.DrawClassList));
						doc.DrawClassList.Clear();
						doc.DrawClassList.AddRange(list);
					}
					HandDocument document = doc;
					if (onBeforePrint != null)
					{
						// The handler may replace the document, so every later step uses document,
						// not doc.
						onBeforePrint(ref document, grid);
					}
					// A tab with nothing checked, or one emptied by the handler, prints nothing
					// and is not logged.
					if (document.DrawClassList.Count == 0) continue;
					// With no printer selected, the document keeps its own printer setting.
					if (comboBoxPrinters.SelectedItem != null)
					{
						document.PrinterSettings.PrinterName = (string)comboBoxPrinters.SelectedItem;
					}
					if (PrintController != null)
					{
						document.PrintController = PrintController;
					}
					document.Print();
					SozokMyNumberLog.WritePrintLog(document, DataManager);
					// The count is of draw classes, not pages or copies.
					count += document.DrawClassList.Count;
				}
			}
			finally
			{
				// The handlers are cleared even when printing throws, so a handler attached for
				// one print is never called by the next one.
				onBeforePrint = null;
			}
			return count;
		}

		/// <summary>
		/// 範囲印刷の帳票は選んだ対象（RangeKeys のうち RangeSelection が true のもの）、それ以外は全行を印刷する
		/// </summary>
		private void SetSelectedItems(SozokuPrintClass spc_, string id_)
		{
			RangeKey[] keys = RangeKeys[id_] as RangeKey[];
			bool[] selection = RangeSelection[id_] as bool[];
			// A form missing either entry, or holding a value of another type, prints all its
			// rows.
			if (keys == null || selection == null)
			{
				spc_.SetSelectedItems();
				return;
			}
			List<string> columns = new List<string>();
			List<int> values = new List<int>();
			// Pairs beyond the shorter array are ignored, and unselected keys are left out.
			for (int i = 0; i < keys.Length && i < selection.Length; i++)
			{
				if (!selection[i]) continue;
				columns.Add(keys[i].ColumnName);
				values.Add(keys[i].Value);
			}
			// If nothing is selected, both lists are empty and the filter is empty, which selects
			// every row.
			spc_.SetSelectedItems(columns, values);
		}
		#endregion
	}
}
