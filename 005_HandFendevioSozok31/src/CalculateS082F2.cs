namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２表の付表２（S082F21）の計算：株式等の納税猶予の適用者は KSOZK11.C40=0、会社は S082A01 の登録（CalculateS082Fuhyo）。
	/// </summary>
	public class CalculateS082F2 : CalculateS082Fuhyo
	{
		public CalculateS082F2() : base("S082F2", "S082F21", "S082A01", "C40")
		{
		}
	}
}
