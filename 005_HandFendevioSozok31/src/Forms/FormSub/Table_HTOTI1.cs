/*
 * Opens the land-valuation form from the FormSub namespace by subclassing it and passing D and C1_
 * straight through.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 土地の評価明細書の画面を、評価明細の画面の名前空間（FormSub）で開くための名前。
	/// 画面そのものは Hand.Fendevio.Sozok31.Table_HTOTI1。
	/// </summary>
	public class Table_HTOTI1 : Hand.Fendevio.Sozok31.Table_HTOTI1
	{
		public Table_HTOTI1(DataManager D, int C1_) : base(D, C1_)
		{
		}
	}
}
