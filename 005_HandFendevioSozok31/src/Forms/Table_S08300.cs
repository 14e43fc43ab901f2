using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08300 の画面（S08300 の表を表組で入力する）
	/// </summary>
	public class Table_S08300 : FormMDIBaseTable
	{
		public Table_S08300(DataManager D) : base(D, "S08300", "S08300")
		{
		}
	}
}
