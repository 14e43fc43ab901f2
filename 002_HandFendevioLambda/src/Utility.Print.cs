/*
 * Shortens text with a middle ellipsis and truncates decimals to whole numbers.
 */
using System;

namespace Hand.Fendevio.Lambda {
	public static partial class Utility {
		/// <summary>
		/// 長い文字列（フォルダのパスなど）を maxLength_ 文字に縮める：先頭と末尾を残し、間を「...」にする
		/// </summary>
		public static string GetEllipsisString(string value_, int maxLength_) {
			if (value_ == null) return string.Empty;
			// A limit under 5 leaves the value whole.
			if (value_.Length <= maxLength_ || maxLength_ < 5) return value_;
			int tail = (maxLength_ - 3) / 2;
			int head = maxLength_ - 3 - tail;
			// A limit of 10 on a 14-character value keeps a head of 4 and a tail of 3, so
			// "ABCDEFGHIJKLMN" becomes "ABCD...LMN".
			return value_.Substring(0, head) + "..." + value_.Substring(value_.Length - tail);
		}

		/// <summary>
		/// 整数部（小数部を切り捨てる。負の数は 0 の側へ）
		/// </summary>
		public static decimal Integer(decimal value_) {
			return decimal.Truncate(value_);
		}
	}
}
