/*
 * Opens the S12000 grid screen and reports the C1 of the row the cursor is on.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S12000 の画面（S12000 の表を表組で入力する）
	/// </summary>
	public class Table_S12000 : FormMDIBaseTable
	{
		public Table_S12000(DataManager D) : base(D, "S12000", "S12000")
		{
		}

		/// <summary>カーソルのある明細の番号（C1。明細の上にいなければ 0）。特例農地の選択はこの明細に書く</summary>
		public int IsNo
		{
			get
			{
				System.Data.DataRow row = GetActiveRow();
				// Gives 0 when no row is active, when the row's table has no C1 column, or when C1
				// is null.
				return (row == null || !row.Table.Columns.Contains("C1") || row["C1"] == System.DBNull.Value) ? 0 : System.Convert.ToInt32(row["C1"]);
			}
		}
	}
}
