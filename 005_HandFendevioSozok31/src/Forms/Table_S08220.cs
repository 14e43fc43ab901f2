using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08220 の画面（S08220 の表を表組で入力する）
	/// </summary>
	public class Table_S08220 : FormMDIBaseTable
	{
		public Table_S08220(DataManager D) : base(D, "S08220", "S08220")
		{
		}
	}
}
