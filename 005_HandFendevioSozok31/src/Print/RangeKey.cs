/*
 * An immutable pair of a column expression and an integer value, which the print class turns into
 * a filter such as "C2=3".
 */
namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 範囲印刷の1件を選ぶ条件：列（「C2=」のように比較を含む）と値。
	/// 印刷クラスの SetSelectedItems に渡す。
	/// </summary>
	public class RangeKey
	{
		public RangeKey(string columnName_, int value_)
		{
			ColumnName = columnName_;
			Value = value_;
		}

		public string ColumnName { get; private set; }

		public int Value { get; private set; }
	}
}
