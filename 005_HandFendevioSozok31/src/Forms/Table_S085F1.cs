using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S085F1 の画面（S085F1 の表を表組で入力する）
	/// </summary>
	public class Table_S085F1 : FormMDIBaseTable
	{
		public Table_S085F1(DataManager D) : base(D, "S085F1", "S085F1")
		{
		}
	}
}
