using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S03000 の画面（S03000 の表を表組で入力する）
	/// </summary>
	public class Table_S03000 : FormMDIBaseTable
	{
		public Table_S03000(DataManager D) : base(D, "S03000", "S03000")
		{
		}
	}
}
