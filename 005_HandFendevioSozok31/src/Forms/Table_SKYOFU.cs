using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SKYOFU の画面（SKYOFU の表を表組で入力する）
	/// </summary>
	public class Table_SKYOFU : FormMDIBaseTable
	{
		public Table_SKYOFU(DataManager D) : base(D, "SKYOFU", "SKYOFU")
		{
		}
	}
}
