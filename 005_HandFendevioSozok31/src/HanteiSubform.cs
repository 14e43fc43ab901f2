namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 入力画面を閉じる判定（FormMain.Hantei_FormClose）の、名前で呼ぶ閉じ方
	/// </summary>
	public static class HanteiSubform
	{
		/// <summary>Hantei_FormClose の番号</summary>
		public enum CloseType
		{
			/// <summary>相続人の構成が変わったとき、相続人ごとの個人属性入力（TEZ000）を閉じる</summary>
			TOKU = 47,
		}
	}
}
