using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S040F0 の画面（S040F0 の表を表組で入力する）
	/// </summary>
	public class Table_S040F0 : FormMDIBaseTable
	{
		public Table_S040F0(DataManager D) : base(D, "S040F0", "S040F0")
		{
		}
	}
}
