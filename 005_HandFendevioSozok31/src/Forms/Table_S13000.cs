using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S13000 の画面（S13000 の表を表組で入力する）
	/// </summary>
	public class Table_S13000 : FormMDIBaseTable
	{
		public Table_S13000(DataManager D) : base(D, "S13000", "S13000")
		{
		}
	}
}
