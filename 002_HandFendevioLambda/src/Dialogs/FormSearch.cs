/*
 * Lists the case data files in one folder as a checkable list and hands the checked paths to the
 * caller or to a subclass. Search builds the list from the folder's files, sorted, minus
 * ExcludeDatas, keeping only those that IsCaseData can read. The ColumnSet callback then arranges
 * the columns after every search. OK refuses an empty selection, then calls the virtual
 * ExecuteSelected and closes only if it returns true, so subclasses do their work there and place
 * extra controls in panelOption. The static SetItems and ErrorListShow are shared helpers for
 * rewriting files and reporting failures per file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 検索したデータの一覧の列を製品ごとに整える（一覧、選択欄があるか）
	/// </summary>
	public delegate void DataListColumnSetHandler(UserControlDataList dataList_, bool checkUse_);

	/// <summary>
	/// データの検索。フォルダの案件データを一覧にして、選択欄で選ばせる。
	/// バックアップ・リストア、税理士基本情報一括変更のデータ選択と、削除・ステータス変更の画面のもとになる。
	/// </summary>
	public class FormSearch : Form
	{
		private Label labelFolder = new Label();
		private TextBox textBoxFolder = new TextBox();
		private Button buttonFolder = new Button();
		private Button buttonSearch = new Button();
		private UserControlDataList dataList = new UserControlDataList();
		private Button buttonCheckAll = new Button();
		private Button buttonUncheckAll = new Button();
		private Button buttonProperty = new Button();
		protected Button buttonOK = new Button();
		protected Button buttonCancel = new Button();
		/// <summary>派生した画面が項目を置く欄（一覧の下）</summary>
		protected Panel panelOption = new Panel();

		/// <summary>一覧に出さないデータ（開いているデータなど）</summary>
		public List<string> ExcludeDatas = new List<string>();

		/// <summary>検索のたびに一覧の列を整える</summary>
		public DataListColumnSetHandler ColumnSet;

		public FormSearch()
		{
			this.Text = "データの選択";
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(640, 440);
			this.MinimumSize = new Size(480, 320);

			this.labelFolder.Text = "フォルダ";
			this.labelFolder.SetBounds(12, 15, 60, 20);
			this.textBoxFolder.SetBounds(76, 12, 372, 23);
			this.textBoxFolder.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonFolder.Text = "参照...";
			this.buttonFolder.SetBounds(456, 11, 80, 26);
			this.buttonFolder.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonFolder.Click += (s, e) => this.FolderSelect();
			this.buttonSearch.Text = "検索";
			this.buttonSearch.SetBounds(544, 11, 84, 26);
			this.buttonSearch.Anchor = AnchorStyles.Top | AnchorStyles.Right;
			this.buttonSearch.Click += (s, e) => this.Search();
			// Turns on the checkbox column. SelectDatas reads the checked rows, while the property
			// button works from the highlighted rows instead.
			this.dataList.CheckUse = true;
			this.dataList.SetBounds(12, 44, 616, 300);
			this.dataList.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.panelOption.SetBounds(12, 350, 616, 40);
			this.panelOption.Anchor = AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.buttonCheckAll.Text = "全て選択";
			this.buttonCheckAll.SetBounds(12, 402, 96, 26);
			this.buttonCheckAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonCheckAll.Click += (s, e) => this.dataList.CheckAll(true);
			this.buttonUncheckAll.Text = "全て解除";
			this.buttonUncheckAll.SetBounds(116, 402, 96, 26);
			this.buttonUncheckAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonUncheckAll.Click += (s, e) => this.dataList.CheckAll(false);
			this.buttonProperty.Text = "プロパティ...";
			this.buttonProperty.SetBounds(220, 402, 96, 26);
			this.buttonProperty.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			// Stays hidden until a form is assigned to PropertyEditForm.
			this.buttonProperty.Visible = false;
			this.buttonProperty.Click += (s, e) => this.PropertyEdit();
			this.buttonOK.Text = "OK";
			this.buttonOK.SetBounds(448, 402, 88, 26);
			this.buttonOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			// Not bound to a DialogResult, so the dialog closes only when buttonOK_Click sets one.
			this.buttonOK.Click += this.buttonOK_Click;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.SetBounds(540, 402, 88, 26);
			this.buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new Control[] { this.labelFolder, this.textBoxFolder, this.buttonFolder, this.buttonSearch, this.dataList,
				this.panelOption, this.buttonCheckAll, this.buttonUncheckAll, this.buttonProperty, this.buttonOK, this.buttonCancel });
		}

		/// <summary>検索するフォルダ</summary>
		public string SearchFolder
		{
			get { return this.textBoxFolder.Text; }
			set { this.textBoxFolder.Text = value; }
		}

		/// <summary>データのプロパティの画面（あればボタンで今の行のデータについて開き、OK なら一覧を作り直す）</summary>
		public DialogPropertyEdit PropertyEditForm
		{
			get { return this.propertyEditForm; }
			set
			{
				this.propertyEditForm = value;
				this.buttonProperty.Visible = value != null;
			}
		}
		private DialogPropertyEdit propertyEditForm;

		private void PropertyEdit()
		{
			// Uses the highlighted rows, not the checked ones, and edits only the first. Nothing
			// happens when there is no form or no highlighted row.
			string[] datas = this.dataList.SelectDatas;
			if (this.propertyEditForm == null || datas.Length == 0) return;
			this.propertyEditForm.FilePath = datas[0];
			// Searching again after OK reloads the rows, so edits made in the property form show
			// in the list.
			if (this.propertyEditForm.ShowDialog(this) == DialogResult.OK) this.Search();
		}

		/// <summary>検索の結果の一覧</summary>
		public UserControlDataList DataList
		{
			get { return this.dataList; }
		}

		/// <summary>選択欄で選ばれたデータのフルパス</summary>
		public List<string> SelectDatas
		{
			get { return this.dataList.CheckedDatas; }
		}

		/// <summary>
		/// フォルダの案件データ（見出しの項目を持つファイル）を一覧にする
		/// </summary>
		public void Search()
		{
			// Stays empty when the folder does not exist, so a bad path clears the list instead of
			// leaving the old rows.
			List<string> found = new List<string>();
			if (Directory.Exists(this.SearchFolder))
			{
				// Top-level files of any extension only; subfolders are not searched.
				string[] files = Directory.GetFiles(this.SearchFolder);
				// Sorts ordinally, ignoring case: for example, b.xml and A.xml are listed as
				// A.xml, then b.xml.
				Array.Sort(files, StringComparer.OrdinalIgnoreCase);
				foreach (string file in files)
				{
					// Both sides go through GetFullPath and are compared ignoring case, so an
					// excluded path written differently still matches. For example,
					// c:\work\.\A.XML excludes C:\Work\a.xml.
					if (ExcludeDatas.Exists(p => string.Equals(Path.GetFullPath(p), Path.GetFullPath(file), StringComparison.OrdinalIgnoreCase))) continue;
					if (IsCaseData(file)) found.Add(file);
				}
			}
			this.dataList.SetDatas(found);
			// Runs after SetDatas on every search, so the column layout is applied again to the
			// new rows.
			if (this.ColumnSet != null) this.ColumnSet(this.dataList, this.dataList.CheckUse);
		}

		/// <summary>案件データのファイルか（見出しの項目が読めるか）</summary>
		public static bool IsCaseData(string path_)
		{
			try
			{
				MahoujinData mahoujin = new MahoujinData();
				mahoujin.SetFileInfo(new FileInfo(path_));
				// A file counts as case data when loading its info yields at least one ItItems
				// entry. Any exception gives false, so an unreadable file is skipped instead of
				// stopping the search.
				return mahoujin.ItItems.Count > 0;
			}
			catch (Exception)
			{
				return false;
			}
		}

		/// <summary>
		/// 案件データのファイルの項目を書き換える（版の項目は変えない）。main_ があれば、その DataSet の形で読み、
		/// その部分計算（calculatePartExecute）で表の写しを直す。無ければ表のデータはそのまま
		/// </summary>
		public static void SetItems(string path_, IDictionary<string, string> items_, DataManager main_ = null)
		{
			DataManager d = new DataManager();
			// DataSet.Clone copies the table layout of main_'s data but not its rows, so the file
			// is loaded into that layout. Without main_, an empty DataSet is used.
			d.DataSet = (main_ == null) ? new System.Data.DataSet() : main_.DataSet.Clone();
			LambdaStorage storage = new LambdaStorage();
			// Loads as XML; the save below writes back to the same path, overwriting the file in
			// place.
			storage.Load(d, path_, DBType.dbXML);
			// Each key names an item in the loaded data, and its value is assigned to that item's
			// ESS.
			foreach (KeyValuePair<string, string> item in items_) d[item.Key].ESS = item.Value;
			if (main_ != null)
			{
				// With main_, its partial calculation is borrowed and run with AllCalculate off,
				// so the table copies are refreshed from the new item values before saving.
				d.calculatePartExecute = main_.calculatePartExecute;
				d.AllCalculate = false;
				d.ForcedInvokeCalculate();
			}
			// Exceptions from loading, calculating or saving are not caught here; callers collect
			// them per file.
			storage.Save(d, path_, DBType.dbXML);
		}

		private void FolderSelect()
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// Opens the browser at the current folder only when that folder exists.
				if (Directory.Exists(this.SearchFolder)) dialog.SelectedPath = this.SearchFolder;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					this.SearchFolder = dialog.SelectedPath;
					// Stored in ConfigManager's setting object; this method does not call Save.
					ConfigManager.GetInstance().Setting.SelectDirectory = dialog.SelectedPath;
					this.Search();
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// With nothing checked, shows a note and keeps the dialog open.
			if (this.SelectDatas.Count == 0)
			{
				MessageBox.Show(this, "データを選択してください。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			if (this.ExecuteSelected())
			{
				this.DialogResult = DialogResult.OK;
			}
		}

		/// <summary>処理できなかったデータ（ファイルと理由）を知らせる</summary>
		public static void ErrorListShow(IWin32Window owner_, string title_, string message_, Dictionary<string, string> errors_)
		{
			// Shows no message at all when every file succeeded.
			if (errors_.Count == 0) return;
			List<string> lines = new List<string>();
			// Shows only the file name, then a full-width colon and the reason: for example, an
			// entry for C:\d\a.xml becomes a.xml：reason.
			foreach (KeyValuePair<string, string> error in errors_) lines.Add(Path.GetFileName(error.Key) + "：" + error.Value);
			MessageBox.Show(owner_, message_ + Environment.NewLine + string.Join(Environment.NewLine, lines.ToArray()), title_,
				MessageBoxButtons.OK, MessageBoxIcon.Warning);
		}

		/// <summary>
		/// OK で選ばれたデータを処理する（削除・ステータス変更の画面で上書きする）。false なら画面を閉じない
		/// </summary>
		protected virtual bool ExecuteSelected()
		{
			// The base dialog only selects, so it always lets OK close and leaves SelectDatas for
			// the caller to read.
			return true;
		}
	}
}
