namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 出力レコードの印字条件
	/// </summary>
	public class JyokenClass
	{
		/// <summary>
		/// 帳票定義が項目に付ける個別判定の名前（"HANTEI"、"PATTERN1"、"個人番号" …）。
		/// 定義の無い項目は空文字。
		/// </summary>
		public string 個別判定要素 = string.Empty;

		/// <summary>
		/// 項目の行にデータの実体（DataRow）が無いとき true
		/// </summary>
		public bool 実体なし;
	}
}
