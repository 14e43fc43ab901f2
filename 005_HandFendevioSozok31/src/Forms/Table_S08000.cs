using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08000 の画面（S08000 の表を表組で入力する）
	/// </summary>
	public class Table_S08000 : FormMDIBaseTable
	{
		public Table_S08000(DataManager D) : base(D, "S08000", "S08000")
		{
		}
	}
}
