using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S10000 の画面（S10000 の表を表組で入力する）
	/// </summary>
	public class Table_S10000 : FormMDIBaseTable
	{
		public Table_S10000(DataManager D) : base(D, "S10000", "S10000")
		{
		}
	}
}
