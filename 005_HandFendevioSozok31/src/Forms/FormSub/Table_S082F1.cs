using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// S082F1 の画面（S082F1 の表を表組で入力する）
	/// </summary>
	public class Table_S082F1 : FormMDIBaseTable
	{
		public Table_S082F1(DataManager D) : base(D, "S082F1", "S082F1")
		{
		}
	}
}
