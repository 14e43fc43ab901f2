using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// HZYOZY の画面（HZYOZY の表を表組で入力する）
	/// </summary>
	public class Table_HZYOZY : FormMDIBaseTable
	{
		public Table_HZYOZY(DataManager D) : base(D, "HZYOZY", "HZYOZY")
		{
		}
	}
}
