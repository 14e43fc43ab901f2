/*
 * A list of draw classes whose Add hides the List one so that it returns the new item's index,
 * which is Count minus one after appending.
 */
using System.Collections.Generic;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 印刷クラスの描画クラスの並び。Add は加えた位置を返す
	/// </summary>
	public class DrawClassCollection : List<DrawClass>
	{
		public new int Add(DrawClass drawClass_)
		{
			base.Add(drawClass_);
			return Count - 1;
		}
	}
}
