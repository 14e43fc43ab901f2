using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S14000 の画面（S14000 の表を表組で入力する）
	/// </summary>
	public class Table_S14000 : FormMDIBaseTable
	{
		public Table_S14000(DataManager D) : base(D, "S14000", "S14000")
		{
		}
	}
}
