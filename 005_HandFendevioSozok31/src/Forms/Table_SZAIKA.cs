using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SZAIKA の画面（SZAIKA の表を表組で入力する）
	/// </summary>
	public class Table_SZAIKA : FormMDIBaseTable
	{
		public Table_SZAIKA(DataManager D) : base(D, "SZAIKA", "SZAIKA")
		{
		}
	}
}
