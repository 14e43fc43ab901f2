namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// データファイルの形式
	/// </summary>
	public enum DBType {
		dbXML,
		Access,
		SQLite,
	}

	/// <summary>
	/// いま行っている操作（読込の経路など）
	/// </summary>
	public enum FendevioOperationType {
		なし,
		最近開いたデータ一覧から開く,
	}

	/// <summary>
	/// 開いたフォルダに保存するときの確認
	/// </summary>
	public enum CurrentDirecotryConfirmType {
		None,
		確認なし,
	}

}
