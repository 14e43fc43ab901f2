namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２表の付表１（S082F11）の計算：株式等の納税猶予の適用者は KSOZK11.C40=0、会社は S082A01 の登録（CalculateS082Fuhyo）。
	/// </summary>
	public class CalculateS082F1 : CalculateS082Fuhyo
	{
		public CalculateS082F1() : base("S082F1", "S082F11", "S082A01", "C40")
		{
		}
	}
}
