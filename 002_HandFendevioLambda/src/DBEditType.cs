/*
 * Lists the kinds of edit applied to detail rows or columns, with two aliases for moves.
 */
namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 明細の行（列）の編集の種類
	/// </summary>
	public enum DBEditType
	{
		コピー,
		貼付け,
		挿入,
		削除,
		上へ移動,
		下へ移動,
		/// <summary>上へ移動と同じ（製品の行の編集はこの名前で受ける）</summary>
		上げる = 上へ移動,
		/// <summary>下へ移動と同じ</summary>
		下げる = 下へ移動,
		Delete,
	}
}
