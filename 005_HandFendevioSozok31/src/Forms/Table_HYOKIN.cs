using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// HYOKIN の画面（HYOKIN の表を表組で入力する）
	/// </summary>
	public class Table_HYOKIN : FormMDIBaseTable
	{
		public Table_HYOKIN(DataManager D) : base(D, "HYOKIN", "HYOKIN")
		{
		}
	}
}
