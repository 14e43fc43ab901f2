using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// HSANRI の画面（HSANRI の表を表組で入力する）
	/// </summary>
	public class Table_HSANRI : FormMDIBaseTable
	{
		public Table_HSANRI(DataManager D) : base(D, "HSANRI", "HSANRI")
		{
		}
	}
}
