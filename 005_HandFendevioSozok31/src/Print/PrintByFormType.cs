namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 印刷の種類
	/// </summary>
	public enum PrintByFormType
	{
		/// <summary>プレビュー・個別印刷</summary>
		通常,
		白紙印刷,
		/// <summary>OCR 用紙への印刷</summary>
		OCR,
		/// <summary>別案</summary>
		Betuan,
		/// <summary>相続税の借地権違い</summary>
		BySozokuShakuChigai,
	}
}
