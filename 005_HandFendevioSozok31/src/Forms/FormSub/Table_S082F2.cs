using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// S082F2 の画面（S082F2 の表を表組で入力する）
	/// </summary>
	public class Table_S082F2 : FormMDIBaseTable
	{
		public Table_S082F2(DataManager D) : base(D, "S082F2", "S082F2")
		{
		}
	}
}
