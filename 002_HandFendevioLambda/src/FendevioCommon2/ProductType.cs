namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 製品の種類
	/// </summary>
	public enum ProductType {
		無し = 0,
		法人税,
		原価計算,
		相続税申告支援,
		SOZOK,
		ACE,
		Uchiwake,
		Hojin,
		Shohi,
		Shotoku,
		Sozoku,
		Hotei,
	}
}
