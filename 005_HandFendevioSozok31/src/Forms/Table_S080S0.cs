using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S080S0 の画面（S080S0 の表を表組で入力する）
	/// </summary>
	public class Table_S080S0 : FormMDIBaseTable
	{
		public Table_S080S0(DataManager D) : base(D, "S080S0", "S080S0")
		{
		}
	}
}
