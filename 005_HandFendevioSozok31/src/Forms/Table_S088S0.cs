using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S088S0 の画面（S088S0 の表を表組で入力する）
	/// </summary>
	public class Table_S088S0 : FormMDIBaseTable
	{
		public Table_S088S0(DataManager D) : base(D, "S088S0", "S088S0")
		{
		}
	}
}
