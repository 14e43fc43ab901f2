namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２の２表の付表１（S082211）の計算：特例株式等の納税猶予の適用者は KSOZK11.C51=0、会社は S0822A1 の登録（CalculateS082Fuhyo）。
	/// </summary>
	public class CalculateS08221 : CalculateS082Fuhyo
	{
		public CalculateS08221() : base("S08221", "S082211", "S0822A1", "C51")
		{
		}
	}
}
