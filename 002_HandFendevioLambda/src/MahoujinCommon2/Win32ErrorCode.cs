namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// ファイルを開いたときの Windows のエラー（読み取り専用になった理由）。値は Win32 のエラー番号
	/// </summary>
	public enum Win32ErrorCode {
		Success = 0,
	}
}
