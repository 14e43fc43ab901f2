using System.Globalization;

namespace Hand.Fendevio.MahoujinLog
{
	/// <summary>
	/// ログ共通
	/// </summary>
	public static class MahoujinLogCommon
	{
		/// <summary>
		/// ログの日時を書くカルチャ（MahoujinLogControl が西暦のカレンダーで設定します）
		/// </summary>
		public static CultureInfo camelCultureInfo = CultureInfo.InvariantCulture;

		/// <summary>
		/// ログの１項目に入れてはいけない文字（改行、タブ、複数行を結合する区切り文字 U+FFDC）を取り除きます
		/// </summary>
		public static string RemoveAttentionString(string value_)
		{
			if (value_ == null)
			{
				return string.Empty;
			}
			return value_.Replace("\r", "").Replace("\n", "").Replace("\t", "").Replace("\uFFDC", "");
		}
	}
}
