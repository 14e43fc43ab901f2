/*
 * Binds the shared CalculateCRZ logic to CRZ310 and its CRZ3101 table.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 債務控除の入力チェック（CRZ310）（CRZ3101）の計算（CalculateCRZ）。
	/// </summary>
	public class CalculateCRZ310 : CalculateCRZ
	{
		public CalculateCRZ310() : base("CRZ310")
		{
		}
	}
}
