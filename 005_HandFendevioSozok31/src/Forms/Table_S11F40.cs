/*
 * Opens a grid on the SZAIRI table under the S11F40 screen name, limited to one C1 key.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S11F40（特定森林）の画面。その項目は財産リスト（SZAIRI1）の財産の行にあるので、財産（C1）の行を表組で入力する
	/// </summary>
	public class Table_S11F40 : FormMDIBaseTable
	{
		public Table_S11F40(DataManager D, int C1_) : base(D, "SZAIRI", "S11F40", "C1", C1_)
		{
		}
	}
}
