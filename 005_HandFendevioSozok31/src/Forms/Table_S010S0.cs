using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S010S0 の画面（S010S0 の表を表組で入力する）
	/// </summary>
	public class Table_S010S0 : FormMDIBaseTable
	{
		public Table_S010S0(DataManager D) : base(D, "S010S0", "S010S0")
		{
		}
	}
}
