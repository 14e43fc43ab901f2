/*
 * Keeps the medical corporation table S085A01 in step with KSOZK11. Rows are read in C20 order,
 * and heirs whose C49 is nonzero or who are missing have their rows removed. The rest get C10 and
 * C12 refreshed, and then CalculateCommon.S085A01_RENO renumbers the rows.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の４表の付表（医療法人持分の納税猶予の対象となる医療法人）（S085A01）の計算。
	/// 各行は相続人（C11=内部コード）ごとの医療法人の登録で、S08500・S085F1 が C10～C12・C20～C22 を読む。
	/// 相続人欄を KSOZK11 から引き直し、医療法人持分の納税猶予の適用者（KSOZK11.C49=0）でなくなった相続人の行を削除して、
	/// C20（番号）を振り直す。計算で求める金額欄はこの表にはない。
	/// </summary>
	public class CalculateS0850A : ICalculate
	{
		public string FormName
		{
			get
			{
				return "S0850A";
			}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S085A01Row row = null;
			try
			{
				// Select gives a fixed array, so removing rows inside the loop is allowed.
				foreach (DataRow item in (D.T as DB).S085A01.Select(string.Empty, "C20"))
				{
					row = item as DB.S085A01Row;
					rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, row.C11);
					// For example, a heir whose C49 changes from 0 to 1 loses all of their medical
					// corporation rows on the next run.
					if (rowKSOZK11 == null || rowKSOZK11.C49 != 0)
					{
						(D.T as DB).S085A01.Rows.Remove(row);
						continue;
					}
					row.BeginEdit();
					row.C10 = rowKSOZK11.C1;
					row.C12 = rowKSOZK11.C11;
					row.EndEdit();
				}
				// Renumbering runs after all removals so the numbers stay consecutive.
				CalculateCommon.S085A01_RENO(D);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
