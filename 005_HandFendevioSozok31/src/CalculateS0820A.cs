/*
 * Drops rows of heirs who no longer apply for the share tax deferral, refreshes the number and
 * name of the rest, and then renumbers C20 through CalculateCommon.S082A01_RENO. Rows are read in
 * C20 order, and each heir's code in C11 is looked up in KSOZK11.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２表の付表（株式等の納税猶予の対象となる会社）（S082A01）の計算。
	/// 各行は相続人（C11=内部コード）ごとの会社の登録で、S08200 が C10～C12・C20～C22 を読む。
	/// 相続人欄を KSOZK11 から引き直し、株式等の納税猶予の適用者（KSOZK11.C40=0）でなくなった相続人の行を削除して、
	/// C20（番号）を振り直す。計算で求める金額欄はこの表にはない。
	/// </summary>
	public class CalculateS0820A : ICalculate
	{
		public string FormName
		{
			get
			{
				return "S0820A";
			}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S082A01Row row = null;
			try
			{
				// Select returns an array of rows, so removing a row from the table inside the
				// loop does not disturb the loop.
				foreach (DataRow item in (D.T as DB).S082A01.Select(string.Empty, "C20"))
				{
					row = item as DB.S082A01Row;
					rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, row.C11);
					// A row is dropped when its heir code matches no KSOZK11 row or when that
					// heir's C40 is anything but 0. For example, a C40 of 1 removes every company
					// row of that heir.
					if (rowKSOZK11 == null || rowKSOZK11.C40 != 0)
					{
						(D.T as DB).S082A01.Rows.Remove(row);
						continue;
					}
					row.BeginEdit();
					row.C10 = rowKSOZK11.C1;
					row.C12 = rowKSOZK11.C11;
					row.EndEdit();
				}
				// Renumbering runs last, after the removals, so the surviving rows get numbers
				// with no gaps.
				CalculateCommon.S082A01_RENO(D);
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
