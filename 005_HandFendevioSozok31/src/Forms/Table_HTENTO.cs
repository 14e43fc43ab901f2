using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// HTENTO の画面（HTENTO の表を表組で入力する）
	/// </summary>
	public class Table_HTENTO : FormMDIBaseTable
	{
		public Table_HTENTO(DataManager D) : base(D, "HTENTO", "HTENTO")
		{
		}
	}
}
