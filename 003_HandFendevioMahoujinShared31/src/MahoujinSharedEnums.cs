namespace Hand.Fendevio.MahoujinShared31
{
	/// <summary>
	/// 申告区分（X_SHINKOKUKBNkubunCD の値）
	/// </summary>
	public enum ShinkokuType
	{
		/// <summary>確定（決算）申告</summary>
		Kessan = 1,
	}

	/// <summary>
	/// 外形標準課税の源泉・一時（C06520_T_3_1_1 の値。0 は未選択）
	/// </summary>
	public enum gensenIchiji
	{
		Yes = 2,
	}

	/// <summary>
	/// 事業区分（CKYOTU_T_10_1_1 の値）
	/// </summary>
	public enum JiyujigyoKubun
	{
		Kubun0 = 0,
		Kubun1 = 1,
		Kubun2 = 2,
	}

	/// <summary>
	/// 法人の区分（CKYOTU_T_3_1_2 の値）
	/// </summary>
	public enum ShogakkoKobetsu
	{
		Kigyo = 1,
		Kigyo1 = 2,
		Shoudan = 3,
	}

	/// <summary>
	/// 被災の区分（KOC211_T_1_1_4 の値）
	/// </summary>
	public enum Shotokuhijyoussya
	{
		Hisai = 1,
	}
}
