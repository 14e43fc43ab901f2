/*
 * Binds the shared calculation to form KZTPS21, with one row per KSOZK11 person with C1<>0.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 税理士法第33条の2第2項に規定する添付書面（相続人）（KZTPS21）の計算（CalculateKZTP）。
	/// </summary>
	public class CalculateKZTPS2 : CalculateKZTP
	{
		public CalculateKZTPS2() : base("KZTPS21", "KSOZK11", "C1<>0")
		{
		}
	}
}
