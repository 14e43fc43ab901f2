using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// HNOUTI の画面（HNOUTI の表の、キー C1 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_HNOUTI : FormMDIBaseTable
	{
		public Table_HNOUTI(DataManager D, int C1_) : base(D, "HNOUTI", "HNOUTI", "C1", C1_)
		{
		}
	}
}
