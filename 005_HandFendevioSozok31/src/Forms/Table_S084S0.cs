using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S084S0 の画面（S084S0 の表を表組で入力する）
	/// </summary>
	public class Table_S084S0 : FormMDIBaseTable
	{
		public Table_S084S0(DataManager D) : base(D, "S084S0", "S084S0")
		{
		}
	}
}
