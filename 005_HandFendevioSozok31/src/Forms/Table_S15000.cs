using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S15000 の画面（S15000 の表を表組で入力する）
	/// </summary>
	public class Table_S15000 : FormMDIBaseTable
	{
		public Table_S15000(DataManager D) : base(D, "S15000", "S15000")
		{
		}
	}
}
