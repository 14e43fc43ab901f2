using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// S082F3 の画面（S082F3 の表を表組で入力する）
	/// </summary>
	public class Table_S082F3 : FormMDIBaseTable
	{
		public Table_S082F3(DataManager D) : base(D, "S082F3", "S082F3")
		{
		}
	}
}
