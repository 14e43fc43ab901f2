namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 項目の種類（フィールド名の２番目の要素：D は表の列、それ以外は DataManager の項目）。
	/// 表の列は帳票により Table・データ部・DB項目・フィールド・F と呼ばれる。
	/// 固定文字列・括弧・置換は帳票定義の文字の項目で、データからは作られない。
	/// </summary>
	public enum DataKind
	{
		計算フィールド = 0,
		Table = 1,
		データ部 = 1,
		DB項目 = 1,
		フィールド = 1,
		F = 1,
		固定文字列 = 2,
		括弧 = 3,
		置換 = 4,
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
