using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// HSYAK1 の画面（HSYAK1 の表の、キー C1 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_HSYAK1 : FormMDIBaseTable
	{
		public Table_HSYAK1(DataManager D, int C1_) : base(D, "HSYAK1", "HSYAK1", "C1", C1_)
		{
		}
	}
}
