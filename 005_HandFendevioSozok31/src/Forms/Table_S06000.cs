using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S06000 の画面（S06000 の表を表組で入力する）
	/// </summary>
	public class Table_S06000 : FormMDIBaseTable
	{
		public Table_S06000(DataManager D) : base(D, "S06000", "S06000")
		{
		}
	}
}
