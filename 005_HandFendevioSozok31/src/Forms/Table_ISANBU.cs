/*
 * Opens the ISANBU table as a grid screen, and its constructor seeds ISANBU1 and ISANBU2 with 20
 * starting rows each.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ISANBU の画面（ISANBU の表を表組で入力する）
	/// </summary>
	public class Table_ISANBU : FormMDIBaseTable
	{
		public Table_ISANBU(DataManager D) : base(D, "ISANBU", "ISANBU")
		{
			// 計算前の新しいデータでも初期の20行（CalculateMain の既定値）を置く：入力中の行に計算が行を足すとグリッドが落ちる
			D.CreateInitDBRows("ISANBU1", 20);
			D.CreateInitDBRows("ISANBU2", 20);
		}
	}
}
