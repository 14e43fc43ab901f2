using System;
using System.Data;
using System.IO;
using System.Text;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 名称マスタ（項目のプルダウンの選択肢）。項目名とリスト名で引き、[i,0] に表示、[i,1] に内部値を持つ。
	/// マスタはプログラムのフォルダの ListData.xml に全データ共通で保存する。
	/// </summary>
	public static class ListManager {
		private const string TABLE = "LIST";
		private static DataSet listData;

		/// <summary>
		/// マスタのファイル
		/// </summary>
		public static string FileName = Path.Combine(System.Windows.Forms.Application.StartupPath, "ListData.xml");

		private static DataTable ListTable {
			get {
				if (listData == null) {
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

		private static DataRow SelectRow(string fieldName_, string listName_) {
			foreach (DataRow row in ListTable.Rows) {
				if ((string)row["FIELDNAME"] == fieldName_ && ((row["LISTNAME"] as string) ?? string.Empty) == (listName_ ?? string.Empty)) return row;
			}
			return null;
		}

		/// <summary>
		/// 選択肢を返す。マスタに無ければ 0 件
		/// </summary>
		public static string[,] GetList(DataManager D, string fieldName_, string listName_) {
			DataRow row = SelectRow(fieldName_, listName_);
			string items = (row == null) ? string.Empty : (row["ITEMS"] as string) ?? string.Empty;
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
