/*
 * Renumbers the MUL0102 detail rows for each writer. Calculate visits the MUL0101 rows in C1 order
 * and passes each C2 to RowCalculate, which rewrites C5 as 1, 2, 3 in the existing C5-then-VIEWIDX
 * order.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// MUL010（記入者ごとの申請書、MUL0101 が記入者の行、MUL0102 がその明細行）の計算。
	/// 明細行は記入者（C2）と行番号（C5）で印刷される（４行目以降は続きの用紙）ので、
	/// 記入者ごとに明細行の C5 を 1,2,3… に振り直す。印刷も C2・C5 を空行判定から外しており、
	/// 両方とも計算で入る欄である。金額欄は入力値で、他の表から計算で求める欄はコードからは見つからない。
	/// </summary>
	public class CalculateMUL010 : ICalculate
	{
		public string FormName
		{
			get{return "MUL010";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				foreach (DB.MUL0101Row MUL0101Row_ in ((DB)D.T).MUL0101.Select(String.Empty, "C1"))
				{
					RowCalculate(D, eventArgs_, Convert.ToInt32(MUL0101Row_.C2));
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		/// <summary>
		/// 記入者 Key_ の明細行の行番号を振り直す
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, int Key_)
		{
			int iC5 = 1;
			try
			{
				// Gaps and duplicates are closed, so C5 values 1, 3, 3 become 1, 2, 3; rows that
				// already hold the right number are not written.
				foreach (DB.MUL0102Row MUL0102Row_ in ((DB)D.T).MUL0102.Select("C2=" + Key_.ToString(), "C5,VIEWIDX"))
				{
					if (MUL0102Row_.C5 != iC5) MUL0102Row_.C5 = iC5;
					iC5++;
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
