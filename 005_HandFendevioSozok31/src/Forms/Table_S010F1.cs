using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S010F1 の画面（S010F1 の表を表組で入力する）
	/// </summary>
	public class Table_S010F1 : FormMDIBaseTable
	{
		public Table_S010F1(DataManager D) : base(D, "S010F1", "S010F1")
		{
		}
	}
}
