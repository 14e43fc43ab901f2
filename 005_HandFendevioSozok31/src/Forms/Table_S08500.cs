using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08500 の画面（S08500 の表を表組で入力する）
	/// </summary>
	public class Table_S08500 : FormMDIBaseTable
	{
		public Table_S08500(DataManager D) : base(D, "S08500", "S08500")
		{
		}
	}
}
