/*
 * Keeps the pull-down choices of fields in one DataSet table that all data share and that is
 * loaded lazily from FileName. Rows are keyed by field name plus list name. Each row's ITEMS
 * string packs its choices as "display TAB value" lines joined by newlines. All members reach the
 * table through ListTable. GetList and GetValue unpack ITEMS, while SetList and both
 * UpdateListInfo overloads repack it and write the whole DataSet to FileName.
 */
using System;
using System.Data;
using System.IO;
using System.Text;
using Hand.Fendevio.Lambda.LISTDB;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 名称マスタ（項目のプルダウンの選択肢）。項目名とリスト名で引き、[i,0] に表示、[i,1] に内部値を持つ。
	/// マスタはプログラムのフォルダの ListData.xml に全データ共通で保存する。
	/// </summary>
	public static class ListManager {
		private const string TABLE = "LIST";
		/// <summary>
		/// Null until ListTable first runs. Every member that uses it directly has gone through
		/// ListTable earlier in the same call, so it is set by then.
		/// </summary>
		private static DataSet listData;
		/// <summary>listData を読んだファイル（FileName が変われば読み直す）</summary>
		private static string listFile;

		/// <summary>
		/// マスタのファイル
		/// </summary>
		public static string FileName = Path.Combine(System.Windows.Forms.Application.StartupPath, "ListData.xml");

		/// <summary>
		/// Columns are declared before ReadXml so that IgnoreSchema loads the file into these typed
		/// columns and drops elements that match none. A missing file leaves the table empty.
		/// Changing FileName discards the rows in memory, including unsaved ones.
		/// </summary>
		private static DataTable ListTable {
			get {
				if (listData == null || listFile != FileName) {
					listFile = FileName;
					listData = new DataSet("ListData");
					DataTable t = listData.Tables.Add(TABLE);
					t.Columns.Add("FIELDNAME", typeof(string));
					t.Columns.Add("LISTNAME", typeof(string));
					t.Columns.Add("HEADEMPTY", typeof(bool)).DefaultValue = false;
					t.Columns.Add("CANDELETE", typeof(bool)).DefaultValue = true;
					t.Columns.Add("CANSORT", typeof(bool)).DefaultValue = true;
					// 選択肢は「表示 TAB 内部値」を改行でつないで持つ
					t.Columns.Add("ITEMS", typeof(string)).DefaultValue = string.Empty;
					if (File.Exists(FileName)) listData.ReadXml(FileName, XmlReadMode.IgnoreSchema);
				}
				return listData.Tables[TABLE];
			}
		}

		/// <summary>
		/// Returns the first match. A null and an empty list name count as equal, so either one
		/// finds rows saved with the other.
		/// </summary>
		private static DataRow SelectRow(string fieldName_, string listName_) {
			foreach (DataRow row in ListTable.Rows) {
				if ((string)row["FIELDNAME"] == fieldName_ && ((row["LISTNAME"] as string) ?? string.Empty) == (listName_ ?? string.Empty)) return row;
			}
			return null;
		}

		/// <summary>
		/// 項目名とリスト名のリストの行を返す。マスタに無ければ null
		/// </summary>
		public static LISTTABLERow SelectDataRow(string fieldName_, string listName_) {
			DataRow row = SelectRow(fieldName_, listName_);
			return (row == null) ? null : new LISTTABLERow(row);
		}

		/// <summary>
		/// 前の版で保存したマスタを今の形にする（無い設定を既定値で埋めて保存する）
		/// </summary>
		public static void UpdateListInfo() {
			// Only DBNull cells are filled, and only in columns that have a default; FIELDNAME and
			// LISTNAME have none.
			foreach (DataRow row in ListTable.Rows) {
				foreach (DataColumn column in ListTable.Columns) {
					if (row[column] == DBNull.Value && column.DefaultValue != DBNull.Value) row[column] = column.DefaultValue;
				}
			}
			// Writes only when a cell was filled. AcceptChanges then makes the next HasChanges see
			// only later edits.
			if (listData.HasChanges()) listData.WriteXml(FileName, XmlWriteMode.IgnoreSchema);
			listData.AcceptChanges();
		}

		/// <summary>
		/// 改正に合わせて選択肢を直し、保存する。リストは項目名（FIELDNAME）で指す。
		/// removeNames_[i] のリストから removes_[i] の表示を消し、addNames_[i] のリストに adds_[i] が無ければ末尾に足し、
		/// replaceNames_[i] のリストの befores_[i][j] の表示を afters_[i][j] に置き換える
		/// </summary>
		public static void UpdateListInfo(string[] removeNames_, string[][] removes_, string[] addNames_, string[][] adds_,
			string[] replaceNames_, string[][] befores_, string[][] afters_) {
			for (int i = 0; i < removeNames_.Length; i++) {
				EditItems(removeNames_[i], delegate(System.Collections.Generic.List<string[]> items) {
					// The delegate runs at once inside EditItems, so it sees the current i.
					// Removal matches on the display text, not the value.
					items.RemoveAll(item => Array.IndexOf(removes_[i], item[0]) >= 0);
				});
			}
			for (int i = 0; i < addNames_.Length; i++) {
				EditItems(addNames_[i], delegate(System.Collections.Generic.List<string[]> items) {
					foreach (string add in adds_[i]) {
						// A new choice uses its text as both display and value. It is skipped if
						// that display already exists, so a name repeated in adds_[i] is added
						// once.
						if (!items.Exists(item => item[0] == add)) items.Add(new string[] { add, add });
					}
				});
			}
			for (int i = 0; i < replaceNames_.Length; i++) {
				EditItems(replaceNames_[i], delegate(System.Collections.Generic.List<string[]> items) {
					foreach (string[] item in items) {
						int j = Array.IndexOf(befores_[i], item[0]);
						// Only the display changes and the value is kept, so values already stored
						// still resolve through GetValue, now to the new text. For example, "A TAB
						// 1" with befores {"A"} and afters {"B"} becomes "B TAB 1".
						if (j >= 0) item[0] = afters_[i][j];
					}
				});
			}
			UpdateListInfo();
		}

		/// <summary>項目名のリスト（リスト名はすべて）の選択肢 {表示, 内部値} を edit_ で直す</summary>
		private static void EditItems(string fieldName_, Action<System.Collections.Generic.List<string[]>> edit_) {
			foreach (DataRow row in ListTable.Rows) {
				if ((row["FIELDNAME"] as string) != fieldName_) continue;
				string text = (row["ITEMS"] as string) ?? string.Empty;
				System.Collections.Generic.List<string[]> items = new System.Collections.Generic.List<string[]>();
				if (text.Length > 0) {
					foreach (string line in text.Split('\n')) {
						string[] pair = line.Split('\t');
						items.Add(new string[] { pair[0], (pair.Length > 1) ? pair[1] : pair[0] });
					}
				}
				edit_(items);
				StringBuilder sb = new StringBuilder();
				foreach (string[] item in items) {
					if (sb.Length > 0) sb.Append('\n');
					sb.Append(item[0]).Append('\t').Append(item[1]);
				}
				// Assigning only on a real change leaves untouched rows unmodified, so
				// UpdateListInfo skips the write when nothing changed.
				if (sb.ToString() != text) row["ITEMS"] = sb.ToString();
			}
		}

		/// <summary>
		/// 選択肢を返す。マスタに無ければ 0 件
		/// </summary>
		public static string[,] GetList(DataManager D, string fieldName_, string listName_) {
			DataRow row = SelectRow(fieldName_, listName_);
			string items = (row == null) ? string.Empty : (row["ITEMS"] as string) ?? string.Empty;
			// An absent row or an empty ITEMS gives a 0-by-2 array, never null. The lines "Yes TAB
			// 1" and "No TAB 0" give the rows {Yes, 1} and {No, 0}.
			if (items.Length == 0) return new string[0, 2];
			string[] lines = items.Split('\n');
			string[,] list = new string[lines.Length, 2];
			for (int i = 0; i < lines.Length; i++) {
				string[] pair = lines[i].Split('\t');
				list[i, 0] = pair[0];
				list[i, 1] = (pair.Length > 1) ? pair[1] : pair[0];
			}
			return list;
		}

		/// <summary>
		/// 選択肢を置き換えてマスタのファイルに保存する
		/// </summary>
		public static void SetList(DataManager D, string fieldName_, string listName_, string[,] list_) {
			DataRow row = SelectRow(fieldName_, listName_);
			if (row == null) {
				row = ListTable.NewRow();
				row["FIELDNAME"] = fieldName_;
				row["LISTNAME"] = listName_ ?? string.Empty;
				ListTable.Rows.Add(row);
			}
			StringBuilder sb = new StringBuilder();
			for (int i = 0; i < list_.GetLength(0); i++) {
				if (i > 0) sb.Append('\n');
				sb.Append(list_[i, 0]).Append('\t').Append(list_[i, 1]);
			}
			row["ITEMS"] = sb.ToString();
			listData.WriteXml(FileName, XmlWriteMode.IgnoreSchema);
		}

		/// <summary>
		/// 項目の値（行があればその行の列、無ければ項目）を選択肢の表示に直す。選択肢に無ければ値のまま
		/// </summary>
		public static string GetValue(DataManager D, string fieldName_, string listName_, DataRow row_) {
			// With a row, the column is the part of the field name after its last "_", so
			// HHZ010_D_2_C11 reads column C11.
			string value = (row_ == null) ? D[fieldName_].S : Convert.ToString(row_[Utility.GetColumnName(fieldName_)]);
			string[,] list = GetList(D, fieldName_, listName_);
			for (int i = 0; i < list.GetLength(0); i++) {
				if (list[i, 1] == value) return list[i, 0];
			}
			return value;
		}

		/// <summary>先頭が空白の選択肢か</summary>
		public static bool HasHeadEmpty(string fieldName_, string listName_ = "") {
			DataRow row = SelectRow(fieldName_, listName_);
			// A field without a row gives false. The cell is cast to bool, so rows read from an
			// older file need UpdateListInfo() first to replace DBNull.
			return row != null && (bool)row["HEADEMPTY"];
		}

		/// <summary>選択肢を削除できるか</summary>
		public static bool CanDelete(string fieldName_, string listName_ = "") {
			DataRow row = SelectRow(fieldName_, listName_);
			return row != null && (bool)row["CANDELETE"];
		}

		/// <summary>選択肢を並べ替えられるか</summary>
		public static bool CanSort(string fieldName_, string listName_ = "") {
			DataRow row = SelectRow(fieldName_, listName_);
			return row != null && (bool)row["CANSORT"];
		}
	}
}
