using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// KZDIRZ の画面（KZDIRZ の表の、キー C2 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_KZDIRZ : FormMDIBaseTable
	{
		public Table_KZDIRZ(DataManager D, int C2_) : base(D, "KZDIRZ", "KZDIRZ", "C2", C2_)
		{
		}
	}
}
