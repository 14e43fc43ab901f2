using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S010F2 の画面（S010F2 の表を表組で入力する）
	/// </summary>
	public class Table_S010F2 : FormMDIBaseTable
	{
		public Table_S010F2(DataManager D) : base(D, "S010F2", "S010F2")
		{
		}
	}
}
