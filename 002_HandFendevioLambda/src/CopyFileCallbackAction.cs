using System;
using System.IO;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// コピーの途中で呼ばれるコールバックの戻り値
	/// </summary>
	public enum CopyFileCallbackAction {
		/// <summary>続ける</summary>
		Continue,
		/// <summary>やめて、書きかけのコピー先を消す</summary>
		Cancel,
		/// <summary>やめる（書きかけのコピー先は残す）</summary>
		Stop,
		/// <summary>続けるが、以後コールバックを呼ばない</summary>
		Quiet,
	}

	/// <summary>
	/// コピーの指定
	/// </summary>
	[Flags]
	public enum CopyFileOptions {
		None = 0,
		/// <summary>コピー先があれば失敗にする</summary>
		FailIfDestinationExists = 1,
	}

	/// <summary>
	/// コピーの進み具合を受け取るコールバック
	/// </summary>
	public delegate CopyFileCallbackAction CopyFileCallback(FileInfo source_, FileInfo destination_, object state_, long totalFileSize_, long totalBytesTransferred_);
}
