namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２の２表の付表２（S082221）の計算：特例株式等の納税猶予の適用者は KSOZK11.C51=0、会社は S0822A1 の登録（CalculateS082Fuhyo）。
	/// </summary>
	public class CalculateS08222 : CalculateS082Fuhyo
	{
		public CalculateS08222() : base("S08222", "S082221", "S0822A1", "C51")
		{
		}
	}
}
