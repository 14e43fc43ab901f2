using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S05000 の画面（S05000 の表を表組で入力する）
	/// </summary>
	public class Table_S05000 : FormMDIBaseTable
	{
		public Table_S05000(DataManager D) : base(D, "S05000", "S05000")
		{
		}
	}
}
