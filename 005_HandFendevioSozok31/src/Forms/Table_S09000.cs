using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S09000 の画面（S09000 の表を表組で入力する）
	/// </summary>
	public class Table_S09000 : FormMDIBaseTable
	{
		public Table_S09000(DataManager D) : base(D, "S09000", "S09000")
		{
		}
	}
}
