using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ISANBU の画面（ISANBU の表を表組で入力する）
	/// </summary>
	public class Table_ISANBU : FormMDIBaseTable
	{
		public Table_ISANBU(DataManager D) : base(D, "ISANBU", "ISANBU")
		{
		}
	}
}
