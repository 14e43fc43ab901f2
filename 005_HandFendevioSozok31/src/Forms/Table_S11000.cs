using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11000 の画面（S11000 の表を表組で入力する）
	/// </summary>
	public class Table_S11000 : FormMDIBaseTable
	{
		public Table_S11000(DataManager D) : base(D, "S11000", "S11000")
		{
		}
	}
}
