namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 開いているメニュー。マイナンバーの処理が、データの見出し（HEADER）から来たか、
	/// マイナンバーの入力（YourNumber）・汎用（HANYO）から来たかで動きを変える
	/// </summary>
	public enum menuType {
		HEADER,
		HANYO,
		YourNumber,
	}

	/// <summary>
	/// マイナンバーのデータを作る目的。UPDATA：クラウドに上げる、REMOTE：クラウドから受ける
	/// </summary>
	public enum modeType {
		UPDATA,
		REMOTE,
	}
}
