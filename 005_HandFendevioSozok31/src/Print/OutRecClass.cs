using System.Data;
using System.Drawing;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 1項目1レコード分の出力内容。DrawClass が作り、派生クラスの判定メソッドが書き換えてから描画される。
	/// </summary>
	public class OutRecClass
	{
		public OutRecClass(FieldNameClass fieldName_, RectangleF range_)
		{
			FieldName = fieldName_;
			Range = range_;
		}

		public FieldNameClass FieldName { get; private set; }

		/// <summary>
		/// 印字文字列（[0] を印字する）
		/// </summary>
		public string[] Text = new string[] { string.Empty };

		public bool IsPrint = true;

		/// <summary>
		/// 値が負のとき true（Text には「1,234-」の形で入る）
		/// </summary>
		public bool IsMinus;

		public JyokenClass Jyoken = new JyokenClass();

		/// <summary>
		/// 印字位置（mm）
		/// </summary>
		public RectangleF Range;

		public DrawCode Code = DrawCode.文字列;

		/// <summary>
		/// 横の伸縮率
		/// </summary>
		public float Stretch = 1f;

		public PositionClass Position = new PositionClass();

		/// <summary>
		/// 表の項目のとき、そのレコードの行（無ければ null）
		/// </summary>
		public DataRow Row;
	}
}
