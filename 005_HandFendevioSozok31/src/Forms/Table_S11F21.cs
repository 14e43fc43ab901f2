using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F21 の画面（S11F21 の表の、財産（SZAIRI1 の C1）の行を表組で入力する）
	/// </summary>
	public class Table_S11F21 : FormMDIBaseTable
	{
		public Table_S11F21(DataManager D, int C1_) : base(D, "S11F21", "S11F21", "C1", C1_)
		{
		}
	}
}
