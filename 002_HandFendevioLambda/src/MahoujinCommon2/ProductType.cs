namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// 製品の種類（設定ファイル・版の表示で使う）
	/// </summary>
	public enum ProductType {
		None = 0,
		HOJIN,
		UCHIWAKE,
		SHOTOKU,
		SHOHI,
		HOTEI,
		GENKA,
		SOZOKU,
	}
}
