namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第１０表（退職手当金などの明細書）の計算。第９表（CalculateS09000）と同じ計算を
	/// S100001（受取金額 C19、受取人 C20～C22、元号 C23 は日付 C24 から）・S100002 と S10000_* の欄で行う：
	/// 非課税限度額（500万円×法定相続人の数）を受取人ごとに按分し、課税金額を求める。
	/// </summary>
	public class CalculateS10000 : CalculateS09000
	{
		public CalculateS10000() : base("S10000", 19)
		{
		}
	}
}
