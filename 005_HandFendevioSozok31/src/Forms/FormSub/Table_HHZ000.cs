/*
 * Adds no members, so this FormSub class behaves exactly like the base Table_HHZ000 screen.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 評価明細書（取引相場のない株式）の画面を、評価明細の画面の名前空間（FormSub）で開くための名前。
	/// 画面そのものは Hand.Fendevio.Sozok31.Table_HHZ000。
	/// </summary>
	public class Table_HHZ000 : Hand.Fendevio.Sozok31.Table_HHZ000
	{
		/// <summary>
		/// Passes D and C1_ unchanged to the base constructor and does nothing else.
		/// </summary>
		public Table_HHZ000(DataManager D, int C1_) : base(D, C1_)
		{
		}
	}
}
