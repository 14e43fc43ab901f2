using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F10 の画面（S11F10 の表を表組で入力する）
	/// </summary>
	public class Table_S11F10 : FormMDIBaseTable
	{
		public Table_S11F10(DataManager D) : base(D, "S11F10", "S11F10")
		{
		}
	}
}
