/*
 * Holds shared helpers: field-name and text handling, encoding checks, DPI scaling of form sizes,
 * decimal rounding at a power of ten, and conversion between dates and Japanese era names. The
 * rounding methods all scale by Pow10. The era methods share the GengoNames and GengoStarts
 * tables, where the index is the era code minus one.
 */
using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 共通の小さな処理
	/// </summary>
	public static partial class Utility {
		/// <summary>
		/// 項目名の列名の部分（最後の "_" の後）。"HHZ010_D_2_C11" なら "C11"
		/// </summary>
		public static string GetColumnName(string fieldName_) {
			// With no "_" the index is -1, so the whole name comes back.
			return fieldName_.Substring(fieldName_.LastIndexOf('_') + 1);
		}

		/// <summary>
		/// メニュー・ラベルに出すとき "&amp;" がアクセスキーにならないよう二重にする
		/// </summary>
		public static string EscapeMnemonic(string text_) {
			return (text_ == null) ? string.Empty : text_.Replace("&", "&&");
		}

		/// <summary>
		/// 名前の前後に付けた注意の印（※）を取る
		/// </summary>
		public static string RemoveAttentionString(string name_) {
			return (name_ == null) ? string.Empty : name_.Trim('※');
		}

		/// <summary>
		/// 文字列がその文字コードで表せるか（変換して戻して同じか）。表せればそのバイト列を返す
		/// </summary>
		public static bool IsConvertEncoding(string text_, string encodingName_, out byte[] bytes_) {
			// Exception fallbacks make an unmappable character throw instead of becoming a
			// replacement character.
			Encoding encoding = Encoding.GetEncoding(encodingName_, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
			try {
				bytes_ = encoding.GetBytes(text_);
				// The round trip also rejects text that encodes without error but decodes to
				// something else.
				return encoding.GetString(bytes_) == text_;
			} catch (EncoderFallbackException) {
				bytes_ = null;
				return false;
			}
		}

		/// <summary>
		/// 96dpi で決めた最小の大きさを画面の dpi に合わせてフォームに付ける
		/// </summary>
		public static void FormMinimumSizeChange(Form form_, Size size_) {
			using (Graphics g = form_.CreateGraphics()) {
				// At 144 dpi a width of 400 becomes 600, and the scaled value is truncated to int.
				form_.MinimumSize = new Size((int)(size_.Width * g.DpiX / 96f), (int)(size_.Height * g.DpiY / 96f));
			}
		}

		/// <summary>
		/// 96dpi で決めた大きさを画面の dpi に合わせてフォームに付ける
		/// </summary>
		public static void FormSizeChange(Form form_, Size size_) {
			using (Graphics g = form_.CreateGraphics()) {
				form_.Size = new Size((int)(size_.Width * g.DpiX / 96f), (int)(size_.Height * g.DpiY / 96f));
			}
		}
	

		#region 計算用（端数処理・和暦）
		/// <summary>
		/// 10 の digits_ 乗の位より下を切り捨てる（0 に近い方へ）。
		/// digits_ が 3 なら 1,000 円未満切捨て、0 なら整数、-10 なら小数第 10 位まで残す
		/// </summary>
		public static decimal RoundDown(decimal value_, int digits_) {
			decimal unit = Pow10(digits_);
			// Digits 3 on 12,345 give a unit of 1,000 and a quotient of 12.345. That truncates to
			// 12, so the result is 12,000; -12,345 gives -12,000.
			return decimal.Truncate(value_ / unit) * unit;
		}

		/// <summary>
		/// 10 の digits_ 乗の位より下を切り上げる（0 から遠い方へ）
		/// </summary>
		public static decimal RoundUp(decimal value_, int digits_) {
			decimal unit = Pow10(digits_);
			decimal q = value_ / unit;
			decimal t = decimal.Truncate(q);
			// An exact multiple is kept; otherwise one unit is added away from zero. With digits
			// 3, 12,001 gives 13,000 and -12,001 gives -13,000.
			return (t == q ? t : t + Math.Sign(value_)) * unit;
		}

		/// <summary>
		/// 10 の digits_ 乗の位で四捨五入する（0.5 は 0 から遠い方へ）
		/// </summary>
		public static decimal Round(decimal value_, int digits_) {
			decimal unit = Pow10(digits_);
			// With digits 3, 2,500 gives 3,000 and 1,499 gives 1,000.
			return Math.Round(value_ / unit, MidpointRounding.AwayFromZero) * unit;
		}

		/// <summary>
		/// 負の値を 0 にする
		/// </summary>
		public static decimal NegativeToZero(decimal value_) {
			return value_ < decimal.Zero ? decimal.Zero : value_;
		}

		/// <summary>
		/// 負の値を 0 にする（年数などの整数）
		/// </summary>
		public static int NegativeToZero(int value_) {
			return value_ < 0 ? 0 : value_;
		}

		/// <summary>
		/// いちばん小さい値
		/// </summary>
		public static decimal Smallest(params decimal[] values_) {
			// values_[0] fails on an empty array with IndexOutOfRangeException.
			decimal ret = values_[0];
			foreach (decimal v in values_) {
				if (v < ret) ret = v;
			}
			return ret;
		}

		/// <summary>
		/// いちばん大きい値
		/// </summary>
		public static decimal Biggest(params decimal[] values_) {
			decimal ret = values_[0];
			foreach (decimal v in values_) {
				if (v > ret) ret = v;
			}
			return ret;
		}

		/// <summary>
		/// 割り算（割る数が 0 なら 0）
		/// </summary>
		public static decimal CalcDivision(decimal value_, decimal divisor_) {
			return divisor_ == decimal.Zero ? decimal.Zero : value_ / divisor_;
		}

		private static decimal Pow10(int digits_) {
			decimal unit = 1m;
			// Negative digits divide instead, so -2 gives 0.01. The result stays exact only within
			// decimal's range of about 28 digits; beyond that it overflows or becomes zero.
			for (int i = 0; i < Math.Abs(digits_); i++) {
				unit = digits_ > 0 ? unit * 10m : unit / 10m;
			}
			return unit;
		}

		// 年号コード 1～5 の名前と元年の西暦、始まりの日
		private static readonly string[] GengoNames = { "明治", "大正", "昭和", "平成", "令和" };
		private static readonly DateTime[] GengoStarts = {
			new DateTime(1868, 1, 25), new DateTime(1912, 7, 30), new DateTime(1926, 12, 25),
			new DateTime(1989, 1, 8), new DateTime(2019, 5, 1) };

		/// <summary>
		/// 年号の名前から年号コード（明治 1 … 令和 5）。知らない名前や空なら 0
		/// </summary>
		public static int GengoNo(string gengo_) {
			// Names are trimmed first. An unknown name gives index -1 and so code 0, while "平成" is
			// index 3 and so code 4.
			int i = Array.IndexOf(GengoNames, (gengo_ ?? string.Empty).Trim());
			return i + 1;
		}

		/// <summary>
		/// 年号コードから年号の名前。範囲外なら空
		/// </summary>
		public static string GengoString(int gengoNo_) {
			return (gengoNo_ >= 1 && gengoNo_ <= GengoNames.Length) ? GengoNames[gengoNo_ - 1] : string.Empty;
		}

		/// <summary>
		/// 和暦（年号コード・年・月・日）から日付。日付にならなければ DateTime.MinValue
		/// </summary>
		public static DateTime WarekiToDateTime(int gengoNo_, int year_, int month_, int day_) {
			if (gengoNo_ < 1 || gengoNo_ > GengoNames.Length || year_ < 1) return DateTime.MinValue;
			// Era year 1 is the era's first calendar year, so year n adds n - 1 to the start year.
			int seireki = GengoStarts[gengoNo_ - 1].Year + year_ - 1;
			// DaysInMonth rejects impossible days, such as day 30 in month 2.
			if (month_ < 1 || month_ > 12 || day_ < 1 || day_ > DateTime.DaysInMonth(seireki, month_)) return DateTime.MinValue;
			return new DateTime(seireki, month_, day_);
		}

		/// <summary>
		/// 和暦（年号の名前と、年・月・日の文字列）から日付。日付にならなければ DateTime.MinValue
		/// </summary>
		public static DateTime WarekiToDateTimeConvert(string gengo_, string year_, string month_, string day_) {
			int y, m, d;
			if (!int.TryParse(year_, out y) || !int.TryParse(month_, out m) || !int.TryParse(day_, out d)) return DateTime.MinValue;
			return WarekiToDateTime(GengoNo(gengo_), y, m, d);
		}

		/// <summary>
		/// 日付を和暦にして list_ に入れ直す：[0] 年号の名前、[1] 年
		/// </summary>
		public static void DateTimeToWareki(DateTime date_, System.Collections.Generic.List<string> list_) {
			list_.Clear();
			// Searches from the newest era back and takes the first one whose start day is not
			// after the date. The era year counts from 1 in the start year.
			for (int i = GengoStarts.Length - 1; i >= 0; i--) {
				if (date_ >= GengoStarts[i]) {
					list_.Add(GengoNames[i]);
					list_.Add((date_.Year - GengoStarts[i].Year + 1).ToString());
					return;
				}
			}
			// A date before the first era gives an empty name and year 0.
			list_.Add(string.Empty);
			list_.Add("0");
		}
		#endregion
	}
}
