using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// S08200 の画面（S08200 の表を表組で入力する）
	/// </summary>
	public class Table_S08200 : FormMDIBaseTable
	{
		public Table_S08200(DataManager D) : base(D, "S08200", "S08200")
		{
		}
	}
}
