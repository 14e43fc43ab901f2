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
		/// 名前に付けた注意の印（※）を取ります（枠組みの Utility.RemoveAttentionString と同じ）
		/// </summary>
		public static string RemoveAttentionString(string value_)
		{
			return Hand.Fendevio.Lambda.Utility.RemoveAttentionString(value_);
		}
	}
}
