using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 共通の小さな処理
	/// </summary>
	public static class Utility {
		/// <summary>
		/// 項目名の列名の部分（最後の "_" の後）。"HHZ010_D_2_C11" なら "C11"
		/// </summary>
		public static string GetColumnName(string fieldName_) {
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
			Encoding encoding = Encoding.GetEncoding(encodingName_, EncoderFallback.ExceptionFallback, DecoderFallback.ExceptionFallback);
			try {
				bytes_ = encoding.GetBytes(text_);
				return encoding.GetString(bytes_) == text_;
			} catch (EncoderFallbackException) {
				bytes_ = null;
				return false;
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
	}
}
