using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S06000 の画面（修正申告・S06000 の表を表組で入力する）
	/// </summary>
	public class Table_S06000_1 : FormMDIBaseTable
	{
		public Table_S06000_1(DataManager D) : base(D, "S06000", "S06000")
		{
		}
	}
}
