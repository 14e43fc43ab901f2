namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// 製品の種類（旧名前空間）。値は FendevioCommon2.ProductType の同じ製品と同じ
	/// </summary>
	public enum ProductType {
		None = 0,
		HOJIN = 1,
		UCHIWAKE = 2,
		SHOTOKU = 3,
		SHOHI = 4,
		HOTEI = 5,
		GENKA = 6,
		SOZOKU = 7,
	}
}
