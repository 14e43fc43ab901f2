using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F41 の画面（S11F41 の表を表組で入力する）
	/// </summary>
	public class Table_S11F42 : FormMDIBaseTable
	{
		public Table_S11F42(DataManager D) : base(D, "S11F41", "S11F41")
		{
		}
	}
}
