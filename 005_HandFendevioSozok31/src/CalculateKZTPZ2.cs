/*
 * Binds the shared calculation to form KZTPZ21, with one row for every KZYUZO1 row.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 税理士法第33条の2第2項に規定する添付書面（受遺者・受贈者）（KZTPZ21）の計算（CalculateKZTP）。
	/// </summary>
	public class CalculateKZTPZ2 : CalculateKZTP
	{
		public CalculateKZTPZ2() : base("KZTPZ21", "KZYUZO1", "")
		{
		}
	}
}
