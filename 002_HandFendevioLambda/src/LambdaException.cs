using System;

namespace Hand.Fendevio.MahoujinCommon2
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
