namespace Hand.Fendevio.MahoujinCommon2
{
	/// <summary>
	/// フォルダチェックの結果
	/// </summary>
	public enum FileSystemError
	{
		/// <summary>エラーなし</summary>
		None,
		/// <summary>フォルダが指定されていない</summary>
		PathEmpty,
		/// <summary>フォルダが存在しない</summary>
		NotFound,
		/// <summary>書き込みの権限がない</summary>
		AccessDenied,
		/// <summary>その他の入出力エラー</summary>
		IOError,
	}
}
