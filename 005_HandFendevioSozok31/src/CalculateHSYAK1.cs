/*
 * Walks the HSYAK11 rows in VIEWIDX order and passes each to RowCalculate, whose body is empty, so
 * running it changes no value.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 評価明細書 HSYAK1（HSYAK11）の計算。
	/// 評価明細書の一覧（HTOTIK1 の C3=2）に並ぶ明細。
	/// 評価の計算に使う欄がどの列に当たるかがコードから決められないため、この計算は何も書き換えない
	/// （明細の値は入力値のまま財産リストで使われる）。
	/// </summary>
	public class CalculateHSYAK1 : ICalculate
	{
		public string FormName
		{
			get{return "HSYAK1";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// Select returns the rows as an array sorted by VIEWIDX, so the loop does not
				// break if the table changes inside it.
				foreach (DB.HSYAK11Row Row_ in ((DB)D.T).HSYAK11.Select(String.Empty, "VIEWIDX"))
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
		public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.HSYAK11Row Row_)
		{
		}
	}
}
