/*
 * Works out the tax-free part of retirement allowances. First it clears recipients who are no
 * longer heirs and refreshes each detail row of S100001 from KSOZK11. It then rebuilds S100002
 * with one row per recipient number, holding the received total. The tax-free limit is split in
 * proportion to what each recipient received, and the taxable remainder follows from that. The
 * three totals are written into the S10000_T_2_* fields.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第１０表（退職手当金などの明細書）の計算。第９表（CalculateS09000）と同じ計算を
	/// S100001（受取金額 C19、受取人 C20～C22）・S100002 と S10000_* の欄で行う：
	/// 非課税限度額（500万円×法定相続人の数）を受取人ごとに按分し、課税金額を求める。
	/// </summary>
	public class CalculateS10000 : ICalculate
	{
		public CalculateS10000()
		{
		}

		#region プロパティ

		public string FormName
		{
			get
			{
				return "S10000";
			}
		}

		#endregion

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			object objData = null;
			decimal dcmT_2_1_2_Total = 0;
			decimal dcmT_2_1_17_Total = 0;
			decimal dcmT_2_2_17_Total = 0;
			decimal dcmT_2_3_17_Total = 0;

			string strFilter1 = string.Empty;
			int intViewIdx = 1;
			int intTempC18 = 0;
			DataRow[] rows = null;
			DB.KSOZK11Row row1 = null;
			DB.S100001Row row2 = null;
			DB.S100002Row row3 = null;

			try
			{
				// Must run first: it clears links to removed heirs before the refresh below reads
				// C21.
				this.ClearUserMeisai(D);

				//法定相続人の数・（法定相続人の数×５，０００，０００円）
				objData = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "F1=true");
				D["S10000_T_1_1_1"].I = objData is System.DBNull ? 0 : (int)objData;
				D["S10000_T_1_1_2"].D = (double)(D["S10000_T_1_1_1"].I * 5000000);

				foreach (DataRow item in (D.T as DB).S100001.Select(string.Empty, "VIEWIDX"))
				{
					row2 = item as DB.S100001Row;
					// C21 holds the recipient's internal code. A code that matches no heir clears
					// all three recipient fields.
					row1 = CalculateCommon.IsKSOZK11Row(D, row2.C21);
					if (row1 != null)
					{
						row2.C20 = row1.C1;
						row2.C21 = row1.C2;
						row2.C22 = row1.C11;
					}
					else
					{
						row2.C20 = 0;
						row2.C21 = 0;
						row2.C22 = string.Empty;
					}
					row2.C23 = Utility.GengoNo(row2.C24);
				}

				(D.T as DB).S100002.Rows.Clear();
				// Takes the distinct recipient numbers, leaving out 0, in ascending order, so each
				// recipient gets exactly one summary row.
				rows = (D.T as DB).S100001.DefaultView.ToTable(true, "C20").Select("C20<>0", "C20");
				for (int j = 0; j < rows.Length; j++)
				{
					row1 = CalculateCommon.IsKSOZK11Row(D, (int)rows[j]["C20"], 0);
					if (row1 != null)
					{
						row3 = IsS100002Row(D, intViewIdx);
						row3.C10 = row1.C1;
						row3.C11 = row1.C2;
						row3.C12 = row1.C11;
						row3.F1 = row1.F3;

						// The received amounts are summed by the heir's internal code in C21, not
						// by number.
						objData = (D.T as DB).S100001.Compute("SUM(C19)", "C21=" + row1.C2.ToString());

						row3.C13 = objData is System.DBNull ? 0 : (decimal)objData;
						if (row3.F1 == true)
						{
							// Only recipients with F1 true add to the total that is used as the
							// divisor for the split.
							dcmT_2_1_2_Total += row3.C13;
						}
						intViewIdx++;
					}
				}

				D["S10000_T_2_1_1"].C = dcmT_2_1_2_Total;

				// The smallest number among F1 rows marks the recipient who absorbs any rounding
				// remainder.
				objData = (D.T as DB).S100002.Compute("MIN(C10)", "F1=true");
				intTempC18 = objData is System.DBNull ? 0 : (int)objData;

				// The descending order makes sure the smallest number is handled last, after
				// dcmT_2_1_17_Total holds all other shares.
				rows = (D.T as DB).S100002.Select("C10<>0", "C10 DESC");
				for (int j = 0; j < rows.Length; j++)
				{
					row3 = rows[j] as DB.S100002Row;

					if (row3.F1 == true)
					{
						// The split applies only when the total received is above the limit. When
						// the two are equal, each recipient keeps the full amount as tax-free.
						if (D["S10000_T_1_1_2"].C < D["S10000_T_2_1_1"].C)
						{
							if ((int)rows[j]["C10"] == intTempC18)
							{
								// Example: limit 10,000,000, with no.1 receiving 6,000,000, no.2
								// 6,000,000 and no.3 8,000,000 (total 20,000,000). No.3 gets
								// 4,000,000 and no.2 gets 3,000,000, so no.1 gets 10,000,000 −
								// 7,000,000 = 3,000,000.
								row3.C14 = D["S10000_T_1_1_2"].C - dcmT_2_1_17_Total;
							}
							else
							{
								// The proportional share is rounded by Utility.Round to 0 decimal
								// places, and a zero total gives 0 instead of dividing.
								row3.C14 = D["S10000_T_2_1_1"].C == 0 ? 0 : Utility.Round((D["S10000_T_1_1_2"].C * row3.C13) / D["S10000_T_2_1_1"].C, 0);
								dcmT_2_1_17_Total += row3.C14;
							}
						}
						else
						{
							row3.C14 = row3.C13;
						}
					}
					else
					{
						row3.C14 = 0;
					}

					// The taxable amount is whatever is left after the tax-free share. Rows with
					// F1 false become fully taxable.
					row3.C15 = row3.C13 - row3.C14;

					if (row3.F1 == true)
					{
						dcmT_2_2_17_Total += row3.C14;
					}
					if (row3.F1 == true)
					{
						dcmT_2_3_17_Total += row3.C15;
					}
				}
				D["S10000_T_2_2_1"].C = dcmT_2_2_17_Total;
				D["S10000_T_2_3_1"].C = dcmT_2_3_17_Total;
			}
			catch (Exception e) { throw e; }
		}

		#region 計算

		private void ClearUserMeisai(DataManager D)
		{
			// The filter excludes every current heir code and 0. For example, heirs 2 and 5 give
			// "C21<>2 AND C21<>5 AND C21<>0", which selects the detail rows linked to removed
			// heirs.
			string filter1 = string.Empty;
			DB.KSOZK11Row rowKSOZK11 = null;
			DataRow[] rows = null;
			try
			{

				foreach (DataRow item in (D.T as DB).KSOZK11.Select("C1<>0"))
				{
					rowKSOZK11 = item as DB.KSOZK11Row;
					filter1 += filter1 == string.Empty ? "C21<>" + rowKSOZK11.C2.ToString() : " AND C21<>" + rowKSOZK11.C2.ToString();
				}

				filter1 += filter1 != string.Empty ? " AND C21<>0" : "C21<>0";
				foreach (DataRow item in (D.T as DB).S100001.Select(filter1))
				{
					DB.S100001Row row1 = item as DB.S100001Row;

					row1.C20 = (int)0;
					row1.C21 = (int)0;
					row1.C22 = string.Empty;
				}

				// Every summary row with a nonzero number is reset to zero amounts, with F1 set
				// back to true.
				foreach (DataRow item in (D.T as DB).S100002.Select("C10<>0"))
				{
					DB.S100002Row row = item as DB.S100002Row;

					row.C10 = (int)0;
					row.C11 = (int)0;
					row.C12 = string.Empty;
					row.C13 = (decimal)0;
					row.C14 = (decimal)0;
					row.C15 = (decimal)0;
					row.F1 = true;
				}
			}
			catch
			{
			}
		}
		/// <summary>
		/// VIEWIDX_の明細行を取得し、なければ追加する
		/// </summary>
		private DB.S100002Row IsS100002Row(DataManager D, int VIEWIDX_)
		{
			DataRow[] rows = null;
			DB.S100002Row row = null;
			try
			{
				// Returns the first row with this VIEWIDX, or adds a new empty row that has only
				// VIEWIDX set.
				rows = (D.T as DB).S100002.Select("VIEWIDX=" + VIEWIDX_.ToString());
				if (rows.Length > 0)
				{
					row = rows[0] as DB.S100002Row;
				}
				else
				{
					row = (D.T as DB).S100002.NewS100002Row();
					row.VIEWIDX = VIEWIDX_;
					((D.T as DB).S100002).AddS100002Row(row);
				}
			}
			catch { }
			return row;
		}
		#endregion

	}
}
