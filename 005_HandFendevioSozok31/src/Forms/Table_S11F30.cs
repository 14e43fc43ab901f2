using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F30 の画面（S11F30 の表を表組で入力する）
	/// </summary>
	public class Table_S11F30 : FormMDIBaseTable
	{
		public Table_S11F30(DataManager D) : base(D, "S11F30", "S11F30")
		{
		}
	}
}
