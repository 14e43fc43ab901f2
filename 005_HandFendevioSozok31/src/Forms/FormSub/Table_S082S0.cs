/*
 * Opens Hand.Fendevio.Sozok31.Table_S082S0 from the FormSub namespace, passing D straight to its
 * constructor.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 第8の2表付表の画面を、納税猶予の画面の名前空間（FormSub）で開くための名前。
	/// 画面そのものは Hand.Fendevio.Sozok31.Table_S082S0（FormMDI.S082.cs）。
	/// </summary>
	public class Table_S082S0 : Hand.Fendevio.Sozok31.Table_S082S0
	{
		public Table_S082S0(DataManager D) : base(D)
		{
		}
	}
}
