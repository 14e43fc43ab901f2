using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// KSB010 の画面（KSB010 の表の、キー C2 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_KSB010 : FormMDIBaseTable
	{
		public Table_KSB010(DataManager D, int C2_) : base(D, "KSB010", "KSB010", "C2", C2_)
		{
		}
	}
}
