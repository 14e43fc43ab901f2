/*
 * Splits an underscore-separated field name once, in the constructor, into the tag name, the data
 * kind, element 1, element 3 and the table column. It keeps the raw name for ToString and for the
 * implicit conversion to string, so an instance can be passed wherever a string is expected.
 */
namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// フィールド名「タグ名_種類_要素１_…」を要素に分けて持つクラス。
	/// 表の列は「S01000_D_1_C104」（タグ名 S01000 の表 S010001 の列 C104、要素３ は列番号 104）、
	/// DataManager の項目は「S05000_T_1_2_4」（要素１=1、要素３=4）の形をとる。
	/// </summary>
	public class FieldNameClass
	{
		private string name;

		public FieldNameClass(string name_)
		{
			name = name_;
			// Split always returns at least one part, so parts[0] exists even when the name has no
			// underscore.
			string[] parts = name_.Split('_');
			タグ名 = parts[0];
			// Only a second part of exactly "D" makes a table field; a name without a second part
			// counts as a computed field.
			_データ種類 = (parts.Length > 1 && parts[1] == "D") ? DataKind.Table : DataKind.計算フィールド;
			要素１ = parts.Length > 2 ? parts[2] : string.Empty;
			if (_データ種類 == DataKind.Table)
			{
				// Everything from the fourth part onward is rejoined, so a column name that holds
				// underscores stays whole; for example, S01000_D_1_C104 gives C104.
				Column = parts.Length > 3 ? string.Join("_", parts, 3, parts.Length - 3) : string.Empty;
				// TrimStart removes every leading C, so C104 gives 104.
				要素３ = Column.TrimStart('C');
			}
			else
			{
				Column = string.Empty;
				// For non-table fields, element 3 is the fifth part and parts[3] is skipped, so
				// S05000_T_1_2_4 gives 4.
				要素３ = parts.Length > 4 ? parts[4] : string.Empty;
			}
		}

		public string タグ名 { get; private set; }

		public DataKind _データ種類 { get; private set; }

		public string 要素１ { get; private set; }

		public string 要素３ { get; private set; }

		/// <summary>
		/// 表の列名（表の項目のみ）
		/// </summary>
		public string Column { get; private set; }

		public override string ToString()
		{
			return name;
		}

		public static implicit operator string(FieldNameClass fieldName_)
		{
			return fieldName_.name;
		}
	}
}
