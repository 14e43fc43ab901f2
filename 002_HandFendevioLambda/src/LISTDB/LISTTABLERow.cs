/*
 * Read-only view of one name-master DataRow that only this assembly can create. FIELDNAME is cast
 * directly, so a DBNull value throws.
 */
using System.Data;

namespace Hand.Fendevio.Lambda.LISTDB {
	/// <summary>
	/// 名称マスタ（ListManager）の一つのリストの行
	/// </summary>
	public class LISTTABLERow {
		private DataRow row;

		internal LISTTABLERow(DataRow row_) {
			row = row_;
		}

		/// <summary>リストを使う項目</summary>
		public string FIELDNAME {
			get { return (string)row["FIELDNAME"]; }
		}
	}
}
