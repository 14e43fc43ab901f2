namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 項目の種類（フィールド名の２番目の要素：D は表の列、それ以外は DataManager の項目）
	/// </summary>
	public enum DataKind
	{
		計算フィールド,
		Table,
	}

	/// <summary>
	/// 出力レコードの描画方法
	/// </summary>
	public enum DrawCode
	{
		文字列,
		COMPLETEAREA,
		バイナリ,
	}

	/// <summary>
	/// 印刷ターゲット（ビット）：1 は提出用（カラー可）、2 は控用
	/// </summary>
	public enum Targets
	{
		OFFICIAL = 1,
		CONTROL = 2,
	}
}
