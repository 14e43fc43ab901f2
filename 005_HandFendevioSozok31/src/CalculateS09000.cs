/*
 * Computes S09000: a limit of 5,000,000 for each KSOZK11 row with F1 set, the per-heir totals of
 * S090001.C17, and the split of that limit among heirs. Calculate first blanks detail rows whose
 * heir is gone and refreshes the heir columns of every S090001 row. It then rebuilds S090002 with
 * one row per distinct heir C18 and allocates the limit in C10-descending order. IsS090002Row
 * supplies each summary row by VIEWIDX.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S09000計算
	/// </summary>
	public class CalculateS09000 : ICalculate
	{
		public CalculateS09000()
		{
		}

		#region プロパティ

		public string FormName
		{
			get
			{
				return "S09000";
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
			DB.S090001Row row2 = null;
			DB.S090002Row row3 = null;

			try
			{
				this.ClearUserMeisai(D);

				//被相続人数・（被相続人数×５，０００，０００円）
				objData = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "F1=true");
				D["S09000_T_1_1_1"].I = objData is System.DBNull ? 0 : (int)objData;
				// For example, 3 rows with F1 give T_1_1_1 = 3 and T_1_1_2 = 15,000,000.
				D["S09000_T_1_1_2"].D = (double)(D["S09000_T_1_1_1"].I * 5000000);

				foreach (DataRow item in (D.T as DB).S090001.Select(string.Empty, "VIEWIDX"))
				{
					row2 = item as DB.S090001Row;
					row1 = CalculateCommon.IsKSOZK11Row(D, row2.C19);
					if (row1 != null)
					{
						row2.C18 = row1.C1;
						row2.C19 = row1.C2;
						row2.C20 = row1.C11;
					}
					else
					{
						row2.C18 = 0;
						row2.C19 = 0;
						row2.C20 = string.Empty;
					}
					row2.C21 = Utility.GengoNo(row2.C22);
				}

				(D.T as DB).S090002.Rows.Clear();
				// The distinct C18 list is taken after the loop above has refreshed C18, so
				// removed heirs are already zeroed and skipped.
				rows = (D.T as DB).S090001.DefaultView.ToTable(true, "C18").Select("C18<>0", "C18");
				for (int j = 0; j < rows.Length; j++)
				{
					row1 = CalculateCommon.IsKSOZK11Row(D, (int)rows[j]["C18"], 0);
					if (row1 != null)
					{
						row3 = IsS090002Row(D, intViewIdx);
						row3.C10 = row1.C1;
						row3.C11 = row1.C2;
						row3.C12 = row1.C11;
						row3.F1 = row1.F3;

						objData = (D.T as DB).S090001.Compute("SUM(C17)", "C19=" + row1.C2.ToString());

						row3.C13 = objData is System.DBNull ? 0 : (decimal)objData;
						if (row3.F1 == true)
						{
							dcmT_2_1_2_Total += row3.C13;
						}
						intViewIdx++;
					}
				}

				D["S09000_T_2_1_1"].C = dcmT_2_1_2_Total;

				// The F1 heir with the smallest C10 takes the remainder; sorting by C10 descending
				// puts that heir last.
				objData = (D.T as DB).S090002.Compute("MIN(C10)", "F1=true");
				intTempC18 = objData is System.DBNull ? 0 : (int)objData;

				rows = (D.T as DB).S090002.Select("C10<>0", "C10 DESC");
				for (int j = 0; j < rows.Length; j++)
				{
					row3 = rows[j] as DB.S090002Row;

					if (row3.F1 == true)
					{
						// When the limit is below the total, each other F1 heir gets
						// Round(limit×C13/total, 0), and the last one takes the limit minus their
						// sum, so the shares add up exactly. For example, with a limit of
						// 10,000,000 and C13 of 6,000,000, 5,000,000 and 4,000,000 for C10 of 1, 2
						// and 3, C10 3 gets 2,666,667, C10 2 gets 3,333,333 and C10 1 gets
						// 4,000,000.
						if (D["S09000_T_1_1_2"].C < D["S09000_T_2_1_1"].C)
						{
							if ((int)rows[j]["C10"] == intTempC18)
							{
								row3.C14 = D["S09000_T_1_1_2"].C - dcmT_2_1_17_Total;
							}
							else
							{
								row3.C14 = D["S09000_T_2_1_1"].C == 0 ? 0 : Utility.Round((D["S09000_T_1_1_2"].C * row3.C13) / D["S09000_T_2_1_1"].C, 0);
								dcmT_2_1_17_Total += row3.C14;
							}
						}
						else
						{
							// When the limit is not below the total, each F1 heir keeps its full
							// C13 and C15 comes out as 0.
							row3.C14 = row3.C13;
						}
					}
					else
					{
						row3.C14 = 0;
					}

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
				D["S09000_T_2_2_1"].C = dcmT_2_2_17_Total;
				D["S09000_T_2_3_1"].C = dcmT_2_3_17_Total;
			}
			catch (Exception e) { throw e; }
		}

		#region 計算

		/// <summary>
		/// Clears the heir columns of S090001 rows whose nonzero C19 matches no KSOZK11 row with
		/// C1&lt;&gt;0. It also resets every S090002 row with C10&lt;&gt;0 to zeros, with F1 set to
		/// true.
		/// </summary>
		private void ClearUserMeisai(DataManager D)
		{
			string filter1 = string.Empty;
			DB.KSOZK11Row rowKSOZK11 = null;
			DataRow[] rows = null;
			try
			{

				foreach (DataRow item in (D.T as DB).KSOZK11.Select("C1<>0"))
				{
					rowKSOZK11 = item as DB.KSOZK11Row;
					filter1 += filter1 == string.Empty ? "C19<>" + rowKSOZK11.C2.ToString() : " AND C19<>" + rowKSOZK11.C2.ToString();
				}

				filter1 += filter1 != string.Empty ? " AND C19<>0" : "C19<>0";
				foreach (DataRow item in (D.T as DB).S090001.Select(filter1))
				{
					DB.S090001Row row1 = item as DB.S090001Row;

					row1.C18 = (int)0;
					row1.C19 = (int)0;
					row1.C20 = string.Empty;
				}

				foreach (DataRow item in (D.T as DB).S090002.Select("C10<>0"))
				{
					DB.S090002Row row = item as DB.S090002Row;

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
		/// Returns the first S090002 row with the given VIEWIDX, or adds and returns a new row when
		/// none exists.
		/// </summary>
		private DB.S090002Row IsS090002Row(DataManager D, int VIEWIDX_)
		{
			DataRow[] rows = null;
			DB.S090002Row row = null;
			try
			{
				rows = (D.T as DB).S090002.Select("VIEWIDX=" + VIEWIDX_.ToString());
				if (rows.Length > 0)
				{
					row = rows[0] as DB.S090002Row;
				}
				else
				{
					row = (D.T as DB).S090002.NewS090002Row();
					row.VIEWIDX = VIEWIDX_;
					((D.T as DB).S090002).AddS090002Row(row);
				}
			}
			catch { }
			return row;
		}
		#endregion

	}
}
