/*
 * Bits that choose which pages to output; each value is a distinct power of two, so several can be
 * OR-ed into one value.
 */
namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 見出しの行（C1）に立てる、どの頁を出力するかのビット
	/// </summary>
	public enum FLG
	{
		Page1Out = 2,
		Page2Out = 4,
		Page3Out = 8,
	}
}
