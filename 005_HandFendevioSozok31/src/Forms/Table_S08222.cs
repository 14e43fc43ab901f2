using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08222 の画面（S08222 の表を表組で入力する）
	/// </summary>
	public class Table_S08222 : FormMDIBaseTable
	{
		public Table_S08222(DataManager D) : base(D, "S08222", "S08222")
		{
		}
	}
}
