namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// FormConvert の処理の種類。値はヘルプの名前（"FormConvert" + 値）にも使う
	/// </summary>
	public enum ConvertType : int
	{
		/// <summary>前年度データの読込</summary>
		変換 = 0,
		/// <summary>修正申告データ作成</summary>
		修正 = 3,
	}
}
