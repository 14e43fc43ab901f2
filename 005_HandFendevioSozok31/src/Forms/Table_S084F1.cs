using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S084F1 の画面（S084F1 の表を表組で入力する）
	/// </summary>
	public class Table_S084F1 : FormMDIBaseTable
	{
		public Table_S084F1(DataManager D) : base(D, "S084F1", "S084F1")
		{
		}
	}
}
