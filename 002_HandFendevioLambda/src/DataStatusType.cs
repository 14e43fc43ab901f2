namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// データの状態（項目 X_STATUS に名前で保存する）。ステータス変更で選ぶ
	/// </summary>
	public enum DataStatusType
	{
		/// <summary>未着手（修正申告データを作ったとき）</summary>
		OPEN,
		/// <summary>作業中（前年度データを読み込んだとき）</summary>
		Working,
		データ入力中,
		確認中,
		完了,
	}
}
