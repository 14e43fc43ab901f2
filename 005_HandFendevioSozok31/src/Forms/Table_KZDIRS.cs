using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// KZDIRS の画面（KZDIRS の表の、キー C2 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_KZDIRS : FormMDIBaseTable
	{
		public Table_KZDIRS(DataManager D, int C2_) : base(D, "KZDIRS", "KZDIRS", "C2", C2_)
		{
		}
	}
}
