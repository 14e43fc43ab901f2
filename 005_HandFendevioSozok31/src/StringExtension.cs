namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 文字列の拡張メソッド
	/// </summary>
	public static class StringExtension
	{
		/// <summary>
		/// 半角の空白を全角の空白にする（類似業種名など、画面・帳票に全角で出す名前）
		/// </summary>
		public static string SpaceConvert(this string str_)
		{
			return str_ == null ? null : str_.Replace(" ", "　");
		}
	}
}
