namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２表の付表３（S082F31）の計算：株式等の納税猶予の適用者は KSOZK11.C40=0、会社は S082A01 の登録（CalculateS082Fuhyo）。
	/// </summary>
	public class CalculateS082F3 : CalculateS082Fuhyo
	{
		public CalculateS082F3() : base("S082F3", "S082F31", "S082A01", "C40")
		{
		}
	}
}
