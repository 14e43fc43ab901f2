/*
 * Binds the shared CalculateCRZ logic to CRZ160 and its CRZ1601 table.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 債務控除の明細（CRZ160）（CRZ1601）の計算（CalculateCRZ）。
	/// </summary>
	public class CalculateCRZ160 : CalculateCRZ
	{
		public CalculateCRZ160() : base("CRZ160")
		{
		}
	}
}
