using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// HTEIKI の画面（HTEIKI の表の、表示順 VIEWIDX のレコードの行を表組で入力する。HTEIKI1 に番号の列は無い）
	/// </summary>
	public class Table_HTEIKI : FormMDIBaseTable
	{
		public Table_HTEIKI(DataManager D, int C1_) : base(D, "HTEIKI", "HTEIKI", "VIEWIDX", C1_)
		{
		}
	}
}
