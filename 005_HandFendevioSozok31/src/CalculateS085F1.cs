/*
 * Recomputes the S085F11 detail table, which holds one row per pair of heir key C11 and
 * corporation key C21. Calculate first runs ClearUserMeisai to bring the rows in line with KSOZK11
 * and the S085A01 registrations. It then passes each row's key pair to RowCalculate in VIEWIDX
 * order. RowCalculate sets the attribute flags and C501 from the C23 selection, reading C501 from
 * the S083/S085 tables when X_SHINKOKUKUBUN is 確定 and from their S…S counterparts otherwise, and
 * then derives C503 to C505 from the row's own values. An exception inside one row's RowCalculate
 * is caught there, so the loop moves on to the next row.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S085F1計算
	/// </summary>
	public class CalculateS085F1 : ICalculate
	{
		public CalculateS085F1()
		{
		}

		#region プロパティ

		public string FormName
		{
			get
			{
				return "S085F1";
			}
		}

		#endregion

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DataRow[] rows = null;

			try
			{
				this.ClearUserMeisai(D);
				// Rows are recomputed in VIEWIDX order after ClearUserMeisai has dropped rows for
				// heirs no longer listed, added the rows of registered corporations and refreshed
				// the key columns, so C11 and C21 read here are the refreshed values.
				rows = (D.T as DB).S085F11.Select(string.Empty, "VIEWIDX");
				for (int i = 0; i < rows.Length; i++)
				{
					this.RowCalculate(D, eventArgs_, (int)rows[i]["C11"], (int)rows[i]["C21"]);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Recomputes the one S085F11 row found by heir key Key1_ and corporation key Key2_.
		/// Nothing is written when either that row or the heir's KSOZK11 row is missing.
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, int Key1_, int Key2_)
		{
			DB.S085F11Row row = null;
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S083001Row rowS083001 = null;
			DB.S083S01Row rowS083S = null;
			DB.S085001Row rowS085001 = null;
			DB.S085S01Row rowS085S = null;
			DB.S085S02Row rowS085S2 = null;
			DB.S085003Row rowS085003 = null;
			try
			{
				row = CalculateCommon.IsS085F11Row(D, Key1_, Key2_);
				rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, Key1_);
				if (row != null && rowKSOZK11 != null)
				{
					// A C23 of exactly 2 sets every listed attribute to 2 and enters the C501
					// calculation. Any other value sets them to 1 and falls into the clearing
					// branch below.
					if (row.C23 == 2)
					{
						row.A_C301 = 2;
						row.A_C302 = 2;
						row.A_C303 = 2;
						row.A_C304 = 2;
						row.A_C305 = 2;
						row.A_C306 = 2;
						row.A_C307 = 2;
						row.A_C308 = 2;
						row.A_C401 = 2;
						row.A_C411 = 2;
						row.A_C412 = 2;
						row.A_C413 = 2;
						row.A_C414 = 2;
						row.A_C421 = 2;
						row.A_C502 = 2;
					}
					else
					{
						row.A_C301 = 1;
						row.A_C302 = 1;
						row.A_C303 = 1;
						row.A_C304 = 1;
						row.A_C305 = 1;
						row.A_C306 = 1;
						row.A_C307 = 1;
						row.A_C308 = 1;
						row.A_C401 = 1;
						row.A_C411 = 1;
						row.A_C412 = 1;
						row.A_C413 = 1;
						row.A_C414 = 1;
						row.A_C421 = 1;
						row.A_C502 = 1;
					}
					if (row.C23 == 2)
					{
						// An A_C501 of 3 leaves C501 as it stands; any other value is replaced by
						// 4 and C501 is recalculated. A C201 of zero forces C501 to zero.
						if (row.A_C501 != 3)
						{
							row.A_C501 = 4;
							if (row.C201 == 0)
							{
								row.C501 = 0;
							}
							else
							{
								if (D["X_SHINKOKUKUBUN"].S == "確定")
								{
									rowS083001 = CalculateCommon.IsS083001Row(D, Key1_);
									rowS085001 = CalculateCommon.IsS085001Row(D, Key1_);
									// The proportional case needs the heir's F11 flag and
									// S083001.C151 greater than C152. A missing S083001 row counts
									// as not greater.
									if (rowKSOZK11.F11 == true && (rowS083001 != null ? rowS083001.C151 > rowS083001.C152 : false))
									{
										if (rowS085001 != null ? rowS085001.F1 : false)
										{
											rowS085003 = CalculateCommon.IsS085003Row(D, row.C21);
											// C501 is S085003.C101 scaled by C152/C151. For
											// example, C101 of 1,200,000 with C152 of 1 and C151
											// of 3 gives 400,000 before Utility.RoundDown with 2.
											// A zero C151 or a missing S085003 row gives 0.
											row.C501 = rowS083001.C151 != 0 ? rowS085003 != null && rowS083001 != null ? Utility.RoundDown((rowS085003.C101 * rowS083001.C152) / rowS083001.C151, 2) : 0 : 0;
										}
										else
										{
											row.C501 = rowS083001 != null ? rowS083001.C340 : 0;
										}
									}
									else
									{
										if (rowS085001 != null ? rowS085001.F1 : false)
										{
											rowS085003 = CalculateCommon.IsS085003Row(D, row.C21);
											row.C501 = rowS085003 != null ? rowS085003.C101 : 0;
										}
										else
										{
											row.C501 = rowS085001 != null ? rowS085001.C350 : 0;
										}
									}
								}
								else
								{
									// Makes the same choice as the 確定 branch, but reads from the
									// S083S01, S085S01 and S085S02 tables.
									rowS083S = CalculateCommon.IsS083S01Row(D, Key1_);
									rowS085S = CalculateCommon.IsS085S01Row(D, Key1_);
									if (rowKSOZK11.F11 == true && (rowS083S != null ? rowS083S.C151 > rowS083S.C152 : false))
									{
										if (rowS085S != null ? rowS085S.F1 : false)
										{
											rowS085S2 = CalculateCommon.IsS085S02Row(D, row.C21);
											row.C501 = rowS083S.C151 != 0 ? rowS085S2 != null ? Utility.RoundDown((rowS085S2.C101 * rowS083S.C152) / rowS083S.C151, 2) : 0 : 0;
										}
										else
										{
											row.C501 = rowS083S != null ? rowS083S.C340 : 0;
										}
									}
									else
									{
										if (rowS085S != null ? rowS085S.F1 : false)
										{
											rowS085S2 = CalculateCommon.IsS085S02Row(D, row.C21);
											row.C501 = rowS085S2 != null ? rowS085S2.C101 : 0;
										}
										else
										{
											row.C501 = rowS085S != null ? rowS085S.C350 : 0;
										}
									}
								}
							}
						}
					}
					else
					{
						// Any C23 other than 2 zeroes C501 and blanks every input column from C301
						// to C502, so these rows feed only zeros into C503 to C505.
						row.A_C501 = 1;
						row.C501 = 0;
						row.C301 = string.Empty;
						row.C302 = 0;
						row.C303 = 0;
						row.C304 = 0;
						row.C305 = string.Empty;
						row.C306 = 0;
						row.C307 = 0;
						row.C308 = 0;
						row.C401 = 0;
						row.C411 = string.Empty;
						row.C412 = 0;
						row.C413 = 0;
						row.C414 = 0;
						row.C421 = 0;
						row.C502 = 0;
					}

					// C503 is C421 less C502, floored at zero by Utility.NegativeToZero.
					row.C503 = Utility.NegativeToZero(row.C421 - row.C502);
					// C504 shares C421 by C201/(C201+C401). C505 takes all of C501 when C503 is at
					// least C504, and C501*C503/C504 otherwise. For example, C421 of 900, C201 of
					// 600 and C401 of 300 give C504 = 600. With C502 of 200, C503 is 700 and C505
					// equals C501. With C502 of 500, C503 is 400 and a C501 of 300 becomes 200.
					row.C504 = ((row.C201 + row.C401) != 0) ? Utility.RoundDown(row.C421 * row.C201 / (row.C201 + row.C401), 0) : 0;
					row.C505 = row.C503 >= row.C504 ? row.C501 : (row.C504 != 0 ? Utility.RoundDown(row.C501 * row.C503 / row.C504, 0) : 0);
				}
			}
			catch
			{
			}
		}

		#region 計算

		/// <summary>
		/// Brings S085F11 in line with the heirs and registrations before any row is recomputed.
		/// </summary>
		private void ClearUserMeisai(DataManager D)
		{
			DataRow[] rows = null;
			string filter1 = string.Empty;
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S085A01Row rowS085A01 = null;
			DB.S085F11Row row = null;
			try
			{
				// Builds a filter such as C11<>3 AND C11<>7 from every KSOZK11 row with C49=0 and
				// hands it to CalculateDefault.DeleteInitDBRows.
				foreach (DataRow item in (D.T as DB).KSOZK11.Select("C49=0", "C1"))
				{
					rowKSOZK11 = item as DB.KSOZK11Row;
					filter1 += filter1 == string.Empty ? "C11<>" + rowKSOZK11.C2.ToString() : " AND C11<>" + rowKSOZK11.C2.ToString();
				}

				CalculateDefault.DeleteInitDBRows(D, "S085F11", filter1);

				// 登録から消えた医療法人の行は削除し、認定医療法人の登録（S085A01）の相続人と医療法人の組で、まだ行の無いものの行を足す（第８の２表の付表と同じ）
				CalculateS082Fuhyo.RemoveUnregisteredRows((D.T as DB).S085F11, (D.T as DB).S085A01);
				CalculateS082Fuhyo.AddRegisteredRows((D.T as DB).S085F11, (D.T as DB).S085A01.Select("C11<>0 AND C21<>0", "C11,C20"));

				foreach (DataRow item in (D.T as DB).S085F11.Select(string.Empty, "C10,C20"))
				{
					row = item as DB.S085F11Row;
					rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, row.C11);
					// The detail row is looked up by C21, and its values overwrite C20 to C52 (rows
					// whose C21 is no longer registered were deleted above).
					rowS085A01 = CalculateCommon.IsS085A01Row(D, row.C21);

					// A row with no matching heir gets zero keys and a blank name instead of being
					// removed here.
					if (rowKSOZK11 != null)
					{
						row.C10 = rowKSOZK11.C1;
						row.C11 = rowKSOZK11.C2;
						row.C12 = rowKSOZK11.C11;
					}
					else
					{
						row.C10 = 0;
						row.C11 = 0;
						row.C12 = string.Empty;
					}
					if (rowS085A01 != null)
					{
						row.C20 = rowS085A01.C20;
						row.C21 = rowS085A01.C21;
						row.C22 = rowS085A01.C22;
						row.C51 = rowS085A01.C51;
						row.C52 = rowS085A01.C52;
					}
					else
					{
						row.C20 = 0;
						row.C21 = 0;
						row.C22 = string.Empty;
						row.C51 = string.Empty;
						row.C52 = string.Empty;
					}
				}
				// Sorting comes last, after the C10 and C20 of every row have been rewritten.
				CalculateS082Fuhyo.SortRows((D.T as DB).S085F11);

			}
			catch
			{
			}
		}
		#endregion
	}
}
