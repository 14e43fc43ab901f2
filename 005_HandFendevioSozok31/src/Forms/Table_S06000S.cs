using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S06000S の画面（S06000S の表を表組で入力する）
	/// </summary>
	public class Table_S06000S : FormMDIBaseTable
	{
		public Table_S06000S(DataManager D) : base(D, "S06000S", "S06000S")
		{
		}
	}
}
