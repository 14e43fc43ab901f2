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
		上げる,
		下げる,
		Delete,
	}
}
