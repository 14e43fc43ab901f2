/*
 * Opens the S11F23 grid screen for one C1 key and exposes that key and the C232 value of the
 * matching S11F231 row.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F23（一の宅地）の画面（S11F23 の表の、一の宅地（S11F231 の C1）の行を表組で入力する）
	/// </summary>
	public class Table_S11F23 : FormMDIBaseTable
	{
		public Table_S11F23(DataManager D, int C1_) : base(D, "S11F23", "S11F23", "C1", C1_)
		{
		}

		/// <summary>表示している一の宅地の番号</summary>
		public int IsC1
		{
			get { return IsKey; }
		}

		/// <summary>表示している一の宅地の利用区分（S11F231 の C232）</summary>
		public int IsC232
		{
			get
			{
				System.Data.DataRow[] rows = D.DataSet.Tables["S11F231"].Select("C1=" + IsKey.ToString());
				// Gives 0 when S11F231 has no row for the key or when C232 is null; e.g. key 3
				// whose row holds C232 = 2 gives 2.
				return (rows.Length == 0 || rows[0]["C232"] == System.DBNull.Value) ? 0 : System.Convert.ToInt32(rows[0]["C232"]);
			}
		}
	}
}
