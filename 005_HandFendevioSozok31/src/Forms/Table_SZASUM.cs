using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SZASUM の画面（SZASUM の表を表組で入力する）
	/// </summary>
	public class Table_SZASUM : FormMDIBaseTable
	{
		public Table_SZASUM(DataManager D) : base(D, "SZASUM", "SZASUM")
		{
		}
	}
}
