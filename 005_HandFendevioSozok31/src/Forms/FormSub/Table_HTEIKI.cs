using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// HTEIKI の画面（HTEIKI の表の、キー C1 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_HTEIKI : FormMDIBaseTable
	{
		public Table_HTEIKI(DataManager D, int C1_) : base(D, "HTEIKI", "HTEIKI", "C1", C1_)
		{
		}
	}
}
