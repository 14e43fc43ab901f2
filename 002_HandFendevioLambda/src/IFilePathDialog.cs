namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// データファイルを選ぶ画面（開く・前年度データの読込など）。OK で閉じたとき選んだファイルを返す
	/// </summary>
	public interface IFilePathDialog {
		/// <summary>選んだデータファイル</summary>
		string IsFilePath { get; }
	}
}
