/*
 * Plain flag holders that the input screen fills in to show which row, column, cell and page
 * actions are available. A new instance has every flag false and every number zero.
 */
namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 入力画面の行・列の編集でいまできること（メニューの有効・無効に使う）。new したままなら全て不可
	/// </summary>
	public class RowEditState {
		/// <summary>明細行の上にいる（行の編集ができる表）</summary>
		public bool IsLength { get; set; }
		/// <summary>横に並ぶ明細（列の編集）の上にいる</summary>
		public bool IsSide { get; set; }
		/// <summary>
		/// Insert, delete, copy and paste, like the move flags below, apply to the row or column
		/// the cursor is on.
		/// </summary>
		public bool IsInsert { get; set; }
		public bool IsDelete { get; set; }
		public bool IsCopy { get; set; }
		public bool IsPaste { get; set; }
		/// <summary>上（左）へ移動できる</summary>
		public bool IsTop { get; set; }
		/// <summary>下（右）へ移動できる</summary>
		public bool IsBottom { get; set; }
	}

	/// <summary>
	/// セルの切り取り・コピー・貼り付けでいまできること
	/// </summary>
	public class CellEditState {
		public bool IsCut { get; set; }
		public bool IsCopy { get; set; }
		public bool IsPaste { get; set; }
	}

	/// <summary>
	/// 明細のページ送りの状態。IsPageChange が false ならページ変更ツールバーを隠す
	/// </summary>
	public class PageState {
		public bool IsPageChange { get; set; }
		/// <summary>1ページの明細の件数</summary>
		public int MaxMeisaiCount { get; set; }
		public int CurrentPage { get; set; }
		public int MaxPage { get; set; }
	}
}
