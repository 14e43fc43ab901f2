using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F20 の画面（S11F20 の表を表組で入力する）
	/// </summary>
	public class Table_S11F20 : FormMDIBaseTable
	{
		public Table_S11F20(DataManager D) : base(D, "S11F20", "S11F20")
		{
		}
	}
}
