/*
 * Binds the shared calculation to form KZTPZ11, with one row for every KZYUZO1 row.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 税理士法第33条の2第1項に規定する添付書面（受遺者・受贈者）（KZTPZ11）の計算（CalculateKZTP）。
	/// </summary>
	public class CalculateKZTPZ1 : CalculateKZTP
	{
		public CalculateKZTPZ1() : base("KZTPZ11", "KZYUZO1", "")
		{
		}
	}
}
