namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// int の配列の拡張メソッド（印刷クラスの頁数の配列から最大を取る）
	/// </summary>
	public static class IntArrayExtension
	{
		/// <summary>
		/// いちばん大きい値。値が無ければ 0
		/// </summary>
		public static int Biggest(this int[] values_)
		{
			return SozokuUtility.Biggest(values_);
		}
	}
}
