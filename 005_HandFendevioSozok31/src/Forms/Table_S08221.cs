using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08221 の画面（S08221 の表を表組で入力する）
	/// </summary>
	public class Table_S08221 : FormMDIBaseTable
	{
		public Table_S08221(DataManager D) : base(D, "S08221", "S08221")
		{
		}
	}
}
