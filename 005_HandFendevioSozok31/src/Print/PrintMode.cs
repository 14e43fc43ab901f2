namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// プリンタの用紙の使い方
	/// </summary>
	public enum PrintMode
	{
		/// <summary>A4 縦</summary>
		NORMAL,
		/// <summary>B4（封筒に入れる遺産分割協議書）</summary>
		ZOKUGARA_B,
	}
}
