/*
 * Deletes detail rows while keeping their VIEWIDX order gapless.
 */
using System;
using System.Data;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 明細の行の編集
	/// </summary>
	public partial class DataManager {
		/// <summary>
		/// 明細の行を編集する。Delete は行を消し、表に VIEWIDX があれば後ろの行の VIEWIDX を詰める
		/// </summary>
		public void DBRowEdit(DataRow row_, DBEditType editType_) {
			if (row_ == null || IsReadOnly) return;
			// Only deletion is accepted; any other edit type throws before the row is touched.
			if (editType_ != DBEditType.Delete && editType_ != DBEditType.削除) throw new ArgumentException(editType_.ToString(), "editType_");
			DataTable table = row_.Table;
			int index = table.Columns.Contains("VIEWIDX") && row_["VIEWIDX"] != DBNull.Value ? Convert.ToInt32(row_["VIEWIDX"]) : -1;
			row_.Delete();
			if (index < 0) return;
			// Deleted rows drop out of Select, so only live later rows shift; deleting VIEWIDX 3
			// of 1 to 5 renumbers 4 and 5 to 3 and 4.
			foreach (DataRow row in table.Select("VIEWIDX>" + index.ToString())) {
				row["VIEWIDX"] = Convert.ToInt32(row["VIEWIDX"]) - 1;
			}
		}
	}
}
