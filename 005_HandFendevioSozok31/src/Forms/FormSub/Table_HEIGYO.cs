using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// HEIGYO の画面（HEIGYO の表の、キー C1 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_HEIGYO : FormMDIBaseTable
	{
		public Table_HEIGYO(DataManager D, int C1_) : base(D, "HEIGYO", "HEIGYO", "C1", C1_)
		{
		}
	}
}
