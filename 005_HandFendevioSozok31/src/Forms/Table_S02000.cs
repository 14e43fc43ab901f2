using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S02000 の画面（S02000 の表を表組で入力する）
	/// </summary>
	public class Table_S02000 : FormMDIBaseTable
	{
		public Table_S02000(DataManager D) : base(D, "S02000", "S02000")
		{
		}
	}
}
