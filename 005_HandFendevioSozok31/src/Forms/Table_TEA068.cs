using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// TEA068 の画面（TEA068 の表を表組で入力する）
	/// </summary>
	public class Table_TEA068 : FormMDIBaseTable
	{
		public Table_TEA068(DataManager D) : base(D, "TEA068", "TEA068")
		{
		}
	}
}
