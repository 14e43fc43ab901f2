namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 製品の種類。値は旧名前空間の MahoujinCommon2.ProductType と同じ製品で同じ数にしてあり、
	/// 型を変換すれば旧名の製品になる。同じ製品の別名は同じ値
	/// </summary>
	public enum ProductType {
		無し = 0,
		Hojin = 1,
		法人税 = Hojin,
		Uchiwake = 2,
		Shotoku = 3,
		Shohi = 4,
		Hotei = 5,
		原価計算 = 6,
		Sozoku = 7,
		SOZOK = Sozoku,
		相続税申告支援 = Sozoku,
		ACE = 8,
	}
}
