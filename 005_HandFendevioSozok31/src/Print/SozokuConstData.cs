/*
 * Column-name constants for the inheritance-tax print tables, so print code can name columns such
 * as VIEWIDX or C12 without repeating string literals. Each constant's value is exactly its own
 * name.
 */
namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 相続税の印刷で使う定数
	/// </summary>
	public static class SozokuConstData
	{
		/// <summary>
		/// 表の列名
		/// </summary>
		public static class Column
		{
			public const string VIEWIDX = "VIEWIDX";
			public const string C1 = "C1";
			public const string C2 = "C2";
			public const string C3 = "C3";
			public const string C4 = "C4";
			public const string C5 = "C5";
			public const string C9 = "C9";
			public const string C10 = "C10";
			public const string C11 = "C11";
			public const string C12 = "C12";
			public const string C13 = "C13";
			public const string C14 = "C14";
			public const string C17 = "C17";
			public const string C31 = "C31";
		}
	}
}
