/*
 * Opens the KZYUZO grid screen for one C2 key, then calls SetSelectTable on KZYUZO1 with C2 and
 * C1.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 受遺者の画面（KZYUZO の表の、キー C2 の受遺者の行を表組で入力する）
	/// </summary>
	public class Table_KZYUZO : FormMDIBaseTable
	{
		public Table_KZYUZO(DataManager D, int C1_, int C2_) : base(D, "KZYUZO", "KZYUZO", "C2", C2_)
		{
			SetSelectTable("KZYUZO1", "C2", string.Empty, "C1");
		}
	}
}
