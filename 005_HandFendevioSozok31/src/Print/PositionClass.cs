/*
 * Holds a text alignment that defaults to Near.
 */
using System.Drawing;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 出力レコードの文字の配置
	/// </summary>
	public class PositionClass
	{
		public StringAlignment Alignment = StringAlignment.Near;
	}
}
