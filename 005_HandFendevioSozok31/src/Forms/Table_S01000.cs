using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S01000 の画面（S01000 の表を表組で入力する）
	/// </summary>
	public class Table_S01000 : FormMDIBaseTable
	{
		public Table_S01000(DataManager D) : base(D, "S01000", "S01000")
		{
		}
	}
}
