using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S04000 の画面（S04000 の表を表組で入力する）
	/// </summary>
	public class Table_S04000 : FormMDIBaseTable
	{
		public Table_S04000(DataManager D) : base(D, "S04000", "S04000")
		{
		}
	}
}
