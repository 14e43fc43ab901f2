/*
 * Walks the HEIGYO1 rows in VIEWIDX order and passes each to RowCalculate, whose body is empty, so
 * running it changes no value.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 営業権の評価明細書 HEIGYO（HEIGYO1）の計算。
	/// 評価明細書の一覧（HTOTIK1 の C3=4）に並ぶ明細。標準企業者報酬額の率と額は SozokCommonCls.企業者報酬計算要素１・２ にある。
	/// 評価の計算に使う欄がどの列に当たるかがコードから決められないため、この計算は何も書き換えない
	/// （明細の値は入力値のまま財産リストで使われる）。
	/// </summary>
	public class CalculateHEIGYO : ICalculate
	{
		public string FormName
		{
			get{return "HEIGYO";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// Select returns the rows as an array sorted by VIEWIDX, so the loop does not
				// break if the table changes inside it.
				foreach (DB.HEIGYO1Row Row_ in ((DB)D.T).HEIGYO1.Select(String.Empty, "VIEWIDX"))
				{
					RowCalculate(D, eventArgs_, Row_);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		/// <summary>
		/// 明細１行の計算（CalculateMain.ExecuteHyoka と行の変更から呼ばれる）
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.HEIGYO1Row Row_)
		{
		}
	}
}
