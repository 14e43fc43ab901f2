using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S04020 の画面（S04020 の表を表組で入力する）
	/// </summary>
	public class Table_S04020 : FormMDIBaseTable
	{
		public Table_S04020(DataManager D) : base(D, "S04020", "S04020")
		{
		}
	}
}
