using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// KKIHON の画面（修正申告・KKIHON の表を表組で入力する）
	/// </summary>
	public class Table_HKIHON_1 : FormMDIBaseTable
	{
		public Table_HKIHON_1(DataManager D) : base(D, "KKIHON", "KKIHON")
		{
		}
	}
}
