/*
 * Registration dialog for form key S0822A. The base class builds its grids and item tab from that
 * key.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 特例認定承継会社の登録（S0822A）。第８の２の２表の付表の会社（S0822A1）を表組で入力する登録のダイアログ
	/// </summary>
	public class Table_S0822A1 : MdiChildBaseFormSozoku
	{
		public Table_S0822A1(DataManager D) : base(D, "S0822A", "特例認定承継会社の登録")
		{
			this.Name = "Table_S0822A1";
		}
	}
}
