using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SZAKYO の画面（SZAKYO の表を表組で入力する）
	/// </summary>
	public class Table_SZAKYO : FormMDIBaseTable
	{
		public Table_SZAKYO(DataManager D) : base(D, "SZAKYO", "SZAKYO")
		{
		}
	}
}
