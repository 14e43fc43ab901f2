using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SKYIKA の画面（SKYIKA の表を表組で入力する）
	/// </summary>
	public class Table_SKYIKA : FormMDIBaseTable
	{
		public Table_SKYIKA(DataManager D) : base(D, "SKYIKA", "SKYIKA")
		{
		}
	}
}
