/*
 * Binds the shared calculation to form KZTPS11, with one row per KSOZK11 person with C1<>0.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 税理士法第33条の2第1項に規定する添付書面（相続人）（KZTPS11）の計算（CalculateKZTP）。
	/// </summary>
	public class CalculateKZTPS1 : CalculateKZTP
	{
		public CalculateKZTPS1() : base("KZTPS11", "KSOZK11", "C1<>0")
		{
		}
	}
}
