/*
 * Reuses the Table_HKIHON screen unchanged, passing the DataManager straight to its constructor.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 基本情報（修正申告）：確定申告の基本情報（Table_HKIHON）と同じ画面・同じセル（申告区分は修正を出す）
	/// </summary>
	public class Table_HKIHON_1 : Table_HKIHON
	{
		public Table_HKIHON_1(DataManager D) : base(D)
		{
		}
	}
}
