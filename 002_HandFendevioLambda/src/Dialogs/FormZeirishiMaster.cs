/*
 * Maintains the list of tax accountants in the ZEIRISHI table of the shared master file and turns
 * a row into case item values. The dialog reads the whole master DataSet once and shows one list
 * entry per table row, in row order. Every register, delete or set-default action writes the whole
 * file immediately, so Cancel does not undo them. Because the list index equals the row index, the
 * selection maps straight to a table row. The static helpers read the file afresh to fill a new
 * case with the default accountant, or rewrite many case files with chosen values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCommon2;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 税理士情報マスター。製品共通のマスタファイル（共通フォルダの FendevioMaster.xml、表 ZEIRISHI）に
	/// 税理士の情報（案件の項目 X_ZEIRISHI… の値）を登録し、既定の税理士を決め、一括変更で使う税理士を選ぶ。
	/// </summary>
	public class FormZeirishiMaster : Form
	{
		private const string TABLE = "ZEIRISHI";
		private const string DEFAULT = "DEFAULT";
		/// <summary>項目（X_ZEIRISHI に続く名前）と見出し</summary>
		private static readonly string[,] FIELDS = {
			{ "KBN", "区分（0:個人 1:法人）" }, { "NM", "税理士氏名" }, { "JIMUSYONM", "事務所名" }, { "ADR1", "所在地1" }, { "ADR2", "所在地2" },
			{ "TELtel1", "電話（市外局番）" }, { "TELtel2", "電話（局番）" }, { "TELtel3", "電話（番号）" }, { "SYOZOKU", "所属税理士会" }, { "SHIBU", "支部" },
			{ "Number", "税理士登録番号" }, { "HOJINNumber", "税理士法人番号" }, { "KATAGAKI", "肩書" }, { "TYOKUSETUZYUNIN", "直接受任" } };

		private DataSet master;
		private ListBox listBoxZeirishi = new ListBox();
		private Dictionary<string, TextBox> textBoxes = new Dictionary<string, TextBox>();
		private Button buttonNew = new Button();
		private Button buttonEntry = new Button();
		private Button buttonDelete = new Button();
		private Button buttonDefault = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormZeirishiMaster()
		{
			this.Text = "税理士情報マスター";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(620, 470);
			this.listBoxZeirishi.SetBounds(12, 12, 200, 402);
			this.listBoxZeirishi.SelectedIndexChanged += (s, e) => this.ZeirishiShow();
			// Adds one label and one text box per field. The text boxes are keyed by column name,
			// so filling and reading rows needs no index mapping.
			for (int i = 0; i < FIELDS.GetLength(0); i++)
			{
				Label label = new Label();
				label.Text = FIELDS[i, 1];
				label.SetBounds(224, 15 + i * 28, 140, 20);
				TextBox textBox = new TextBox();
				textBox.SetBounds(368, 12 + i * 28, 240, 23);
				this.textBoxes.Add(FIELDS[i, 0], textBox);
				this.Controls.Add(label);
				this.Controls.Add(textBox);
			}
			// Clearing the selection empties the boxes through SelectedIndexChanged, so the next
			// 登録 adds a new row.
			SetButton(this.buttonNew, "新規", 12, 428, (s, e) => this.listBoxZeirishi.SelectedIndex = -1);
			SetButton(this.buttonEntry, "登録", 104, 428, (s, e) => this.Entry());
			SetButton(this.buttonDelete, "削除", 196, 428, (s, e) => this.Delete());
			SetButton(this.buttonDefault, "既定にする", 288, 428, (s, e) => this.SetDefault());
			// OK is enabled only while a row is selected (see ZeirishiShow), so SelectedItems is
			// not null after OK.
			SetButton(this.buttonOK, "OK", 428, 428, (s, e) => this.DialogResult = DialogResult.OK);
			SetButton(this.buttonCancel, "キャンセル", 520, 428, null);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.buttonCancel;
			this.Controls.Add(this.listBoxZeirishi);

			// Selects the first row, or nothing when the table is empty.
			this.master = ReadMaster();
			this.ListRedraw(0);
		}

		private void SetButton(Button button_, string text_, int left_, int top_, EventHandler click_)
		{
			button_.Text = text_;
			button_.SetBounds(left_, top_, 88, 26);
			if (click_ != null) button_.Click += click_;
			this.Controls.Add(button_);
		}

		/// <summary>製品共通のマスタファイル</summary>
		public static string MasterFileName
		{
			get { return Path.Combine(FendevioCommonConfigManager.GetInstance().CommonDirectory, FendevioCommonConfigManager.MASTER_FILENAME); }
		}

		/// <summary>マスタファイルを読む（ほかの表もそのまま持つ）。税理士の表が無ければ作る</summary>
		public static DataSet ReadMaster()
		{
			DataSet ds = new DataSet("FendevioMaster");
			// ReadSchema keeps the column types that WriteMaster wrote, and any other tables in
			// the file are kept and written back unchanged.
			if (File.Exists(MasterFileName)) ds.ReadXml(MasterFileName, XmlReadMode.ReadSchema);
			// A file without this table, or no file at all, gets an empty table. Missing columns
			// are added below, so older files gain new fields set to empty or false.
			DataTable table = ds.Tables[TABLE] ?? ds.Tables.Add(TABLE);
			for (int i = 0; i < FIELDS.GetLength(0); i++)
			{
				if (!table.Columns.Contains(FIELDS[i, 0])) table.Columns.Add(FIELDS[i, 0], typeof(string)).DefaultValue = string.Empty;
			}
			if (!table.Columns.Contains(DEFAULT)) table.Columns.Add(DEFAULT, typeof(bool)).DefaultValue = false;
			return ds;
		}

		/// <summary>マスタファイルに書く</summary>
		public static void WriteMaster(DataSet master_)
		{
			master_.WriteXml(MasterFileName, XmlWriteMode.WriteSchema);
		}

		/// <summary>税理士の行を案件の項目名と値にする</summary>
		private static Dictionary<string, string> ToItems(DataRow row_)
		{
			Dictionary<string, string> items = new Dictionary<string, string>();
			// Keys become X_ZEIRISHI plus the column name, such as X_ZEIRISHINM. Convert.ToString
			// turns a DBNull value into an empty string.
			for (int i = 0; i < FIELDS.GetLength(0); i++) items.Add("X_ZEIRISHI" + FIELDS[i, 0], Convert.ToString(row_[FIELDS[i, 0]]));
			return items;
		}

		/// <summary>
		/// 既定の税理士の情報を新しいデータに入れる（既定の税理士が無ければ何もしない）
		/// </summary>
		public static void DefaultZeirishiSet(DataManager D)
		{
			// Reads the file again instead of using an open dialog's copy, and stops at the first
			// row marked as default.
			foreach (DataRow row in ReadMaster().Tables[TABLE].Rows)
			{
				// The is bool test skips rows whose DEFAULT value is DBNull.
				if (row[DEFAULT] is bool && (bool)row[DEFAULT])
				{
					foreach (KeyValuePair<string, string> item in ToItems(row)) D[item.Key].SS = item.Value;
					return;
				}
			}
		}

		/// <summary>
		/// 選んだデータの税理士の情報を書き換え、main_ の部分計算をして保存する。変えられなかったファイルとその理由を返す
		/// </summary>
		public static Dictionary<string, string> ZeirishiIkkatuSet(List<string> datas_, Dictionary<string, string> items_, DataManager main_)
		{
			Dictionary<string, string> errors = new Dictionary<string, string>();
			foreach (string data in datas_)
			{
				try
				{
					// Passing main_ makes SetItems load each file with main_'s layout and rerun
					// its partial calculation.
					FormSearch.SetItems(data, items_, main_);
				}
				catch (Exception ex)
				{
					errors[data] = ex.Message;
				}
			}
			return errors;
		}

		/// <summary>選んでいる税理士の情報（案件の項目名と値）。選んでいなければ null</summary>
		public Dictionary<string, string> SelectedItems
		{
			get
			{
				int index = this.listBoxZeirishi.SelectedIndex;
				// Valid because list entries are added in row order.
				return (index < 0) ? null : ToItems(this.Table.Rows[index]);
			}
		}

		private DataTable Table
		{
			get { return this.master.Tables[TABLE]; }
		}

		private void ListRedraw(int selected_)
		{
			this.listBoxZeirishi.Items.Clear();
			foreach (DataRow row in this.Table.Rows)
			{
				string name = Convert.ToString(row["NM"]);
				// Falls back to the office name when the accountant's name is empty.
				if (name.Length == 0) name = Convert.ToString(row["JIMUSYONM"]);
				// Marks the default row with ★; the other rows get a full-width space so that
				// names line up.
				this.listBoxZeirishi.Items.Add(((row[DEFAULT] is bool && (bool)row[DEFAULT]) ? "★" : "　") + name);
			}
			// An index past the end selects nothing.
			this.listBoxZeirishi.SelectedIndex = (selected_ < this.Table.Rows.Count) ? selected_ : -1;
			// Also called directly, so the boxes and buttons refresh even when the index is
			// unchanged and no SelectedIndexChanged event fires.
			this.ZeirishiShow();
		}

		private void ZeirishiShow()
		{
			int index = this.listBoxZeirishi.SelectedIndex;
			foreach (KeyValuePair<string, TextBox> textBox in this.textBoxes)
			{
				textBox.Value.Text = (index < 0) ? string.Empty : Convert.ToString(this.Table.Rows[index][textBox.Key]);
			}
			this.buttonDelete.Enabled = index >= 0;
			this.buttonDefault.Enabled = index >= 0;
			this.buttonOK.Enabled = index >= 0;
		}

		/// <summary>入力した情報を、選んでいる税理士に（選んでいなければ新しく）登録する</summary>
		private void Entry()
		{
			int index = this.listBoxZeirishi.SelectedIndex;
			DataRow row = (index < 0) ? this.Table.NewRow() : this.Table.Rows[index];
			foreach (KeyValuePair<string, TextBox> textBox in this.textBoxes) row[textBox.Key] = textBox.Value.Text;
			if (index < 0)
			{
				// The first accountant ever registered becomes the default automatically; later
				// ones start as not default.
				row[DEFAULT] = this.Table.Rows.Count == 0;
				this.Table.Rows.Add(row);
				index = this.Table.Rows.Count - 1;
			}
			WriteMaster(this.master);
			this.ListRedraw(index);
		}

		private void Delete()
		{
			int index = this.listBoxZeirishi.SelectedIndex;
			if (index < 0) return;
			if (MessageBox.Show(this, "選択した税理士の情報を削除します。よろしいですか？", this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;
			this.Table.Rows.RemoveAt(index);
			WriteMaster(this.master);
			// Keeps the same position, or moves to the new last row. Deleting index 2 of 3 rows
			// selects index 1, and deleting the only row gives -1.
			this.ListRedraw(Math.Min(index, this.Table.Rows.Count - 1));
		}

		/// <summary>選んでいる税理士を、新しいデータに入れる既定の税理士にする</summary>
		private void SetDefault()
		{
			int index = this.listBoxZeirishi.SelectedIndex;
			if (index < 0) return;
			// Sets true on the chosen row and false on all others, so afterwards exactly one row
			// is the default.
			for (int i = 0; i < this.Table.Rows.Count; i++) this.Table.Rows[i][DEFAULT] = (i == index);
			WriteMaster(this.master);
			this.ListRedraw(index);
		}
	}
}
