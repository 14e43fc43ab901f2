using System;
using System.Text;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// フレームワークの例外
	/// </summary>
	public class LambdaException : Exception {
		public LambdaException() : base() {
		}

		public LambdaException(string message_) : base(message_) {
		}

		public LambdaException(string message_, Exception innerException_) : base(message_, innerException_) {
		}

		/// <summary>
		/// メッセージの詳細欄に出す文字列（この例外と内側の例外を順に、種類・内容・場所）
		/// </summary>
		public string GetExceptionDetailString() {
			StringBuilder sb = new StringBuilder();
			for (Exception ex = this; ex != null; ex = ex.InnerException) {
				sb.AppendLine(ex.GetType().FullName + " : " + ex.Message);
				if (ex.StackTrace != null) sb.AppendLine(ex.StackTrace);
			}
			return sb.ToString();
		}
	}
}
