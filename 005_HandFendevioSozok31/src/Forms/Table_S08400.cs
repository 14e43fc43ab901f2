using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S08400 の画面（S08400 の表を表組で入力する）
	/// </summary>
	public class Table_S08400 : FormMDIBaseTable
	{
		public Table_S08400(DataManager D) : base(D, "S08400", "S08400")
		{
		}
	}
}
