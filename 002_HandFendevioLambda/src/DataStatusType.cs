namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// データのステータス。名前（ToString）を項目 X_STATUS に入れる
	/// </summary>
	public enum DataStatusType {
		/// <summary>新規作成したデータ</summary>
		データ入力中,
		/// <summary>前年度データから変換したデータ</summary>
		Working,
		/// <summary>修正申告データ作成で作ったデータ</summary>
		OPEN,
	}
}
