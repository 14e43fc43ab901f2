using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 共有財産の一括入力の画面（SKYOFU）。行は作業表 WKYOFU1（CalculateMain が SKYOFU_SHINK の間に計算する表、氏名 C12 の一覧は相続人）を表組で入力する
	/// </summary>
	public class Table_SKYOFU : FormMDIBaseTable
	{
		public Table_SKYOFU(DataManager D) : base(D, "WKYOFU", "SKYOFU")
		{
		}
	}
}
