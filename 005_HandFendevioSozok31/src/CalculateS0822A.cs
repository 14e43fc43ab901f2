/*
 * Does the same as the S0820A calculation, but for the special share deferral table S0822A1, with
 * KSOZK11.C51 as the applicant test. Rows are read in C20 order, refreshed from the heir's KSOZK11
 * row or removed, and then renumbered through CalculateCommon.S0822A1_RENO.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２の２表の付表（特例株式等の納税猶予の対象となる会社）（S0822A1）の計算。
	/// 各行は相続人（C11=内部コード）ごとの会社の登録で、S08220 が C10～C12・C20～C22 を読む。
	/// 相続人欄を KSOZK11 から引き直し、特例株式等の納税猶予の適用者（KSOZK11.C51=0）でなくなった相続人の行を削除して、
	/// C20（番号）を振り直す。計算で求める金額欄はこの表にはない。
	/// </summary>
	public class CalculateS0822A : ICalculate
	{
		public string FormName
		{
			get
			{
				return "S0822A";
			}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S0822A1Row row = null;
			try
			{
				// The rows are taken as a Select array first, so the removal at the next step is
				// allowed while the loop runs.
				foreach (DataRow item in (D.T as DB).S0822A1.Select(string.Empty, "C20"))
				{
					row = item as DB.S0822A1Row;
					rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, row.C11);
					// A row is removed both when no heir is found and when C51 is nonzero. Only
					// heirs with C51 equal to 0 keep their company rows.
					if (rowKSOZK11 == null || rowKSOZK11.C51 != 0)
					{
						(D.T as DB).S0822A1.Rows.Remove(row);
						continue;
					}
					row.BeginEdit();
					row.C10 = rowKSOZK11.C1;
					row.C12 = rowKSOZK11.C11;
					row.EndEdit();
				}
				// Renumbering runs after all removals, so the numbers in C20 stay consecutive.
				CalculateCommon.S0822A1_RENO(D);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
