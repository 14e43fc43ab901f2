/*
 * Registration dialog for form key S085A0. The base class builds its grids and item tab from that
 * key.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 認定医療法人の登録（S085A0）。第８の４表の付表の医療法人（S085A01）を表組で入力する登録のダイアログ
	/// </summary>
	public class Table_S085A01 : MdiChildBaseFormSozoku
	{
		public Table_S085A01(DataManager D) : base(D, "S085A0", "認定医療法人の登録")
		{
			this.Name = "Table_S085A01";
		}
	}
}
