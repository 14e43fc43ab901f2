using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S083S0 の画面（S083S0 の表を表組で入力する）
	/// </summary>
	public class Table_S083S0 : FormMDIBaseTable
	{
		public Table_S083S0(DataManager D) : base(D, "S083S0", "S083S0")
		{
		}
	}
}
