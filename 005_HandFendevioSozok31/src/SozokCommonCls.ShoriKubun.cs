namespace Hand.Fendevio.Sozok31
{
	public partial class SozokCommonCls
	{
		/// <summary>
		/// 欄の処理区分（明細の A_ 列に入る値）。
		/// 表示だけの欄は 1、入力する欄は 2、利用者が計算値を上書きした欄は 3（計算はこの欄を書き換えない）
		/// </summary>
		public enum ShoriKubun : int
		{
			Hyoji = 1,
			Nyuryoku = 2,
			Calc = 3
		}
	}
}
