/*
 * Registration dialog for form key S082A0. The base class builds its grids and item tab from that
 * key.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 認定承継会社の登録（S082A0）。第８の２表の付表の会社（S082A01）を表組で入力する登録のダイアログ
	/// </summary>
	public class Table_S082A01 : MdiChildBaseFormSozoku
	{
		public Table_S082A01(DataManager D) : base(D, "S082A0", "認定承継会社の登録")
		{
			this.Name = "Table_S082A01";
		}
	}
}
