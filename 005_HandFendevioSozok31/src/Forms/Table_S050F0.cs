using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S050F0 の画面（S050F0 の表を表組で入力する）
	/// </summary>
	public class Table_S050F0 : FormMDIBaseTable
	{
		public Table_S050F0(DataManager D) : base(D, "S050F0", "S050F0")
		{
		}
	}
}
