using System;

// 枠組み（Lambda）、相続税（Sozok31）とマイナンバーログ（MahoujinLog）の全部から見えるよう、共通の上位の名前空間に置く
namespace Hand.Fendevio
{
	/// <summary>
	/// フレームワークの処理で起きた例外
	/// </summary>
	public class LambdaException : Exception
	{
		public LambdaException()
		{
		}

		public LambdaException(string message_) : base(message_)
		{
		}

		public LambdaException(string message_, Exception innerException_) : base(message_, innerException_)
		{
		}
	}
}
