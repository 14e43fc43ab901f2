using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11200 の画面（修正申告・S11200 の表を表組で入力する）
	/// </summary>
	public class Table_S11200_1 : FormMDIBaseTable
	{
		public Table_S11200_1(DataManager D) : base(D, "S11200", "S11200")
		{
		}
	}
}
