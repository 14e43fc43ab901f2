/*
 * Rebuilds and totals the S088 rows, one per KSOZK11 heir flagged F12. S088001 is used when
 * X_SHINKOKUKUBUN is 確定, and S088S01 for any other value. Calculate runs the matching
 * ClearUserMeisai method before the matching RowCalculate method. The clear step snapshots the
 * columns users enter, keyed by heir C2, empties the table, recreates the rows from KSOZK11 and
 * restores the snapshot, so RowCalculate finds one row per flagged heir. RowCalculate copies C101
 * to C107 from other forms' rows for that heir and sums them into C111. The S088S01 path also
 * totals C1101 to C1107 and writes the per-line differences.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{

	/// <summary>
	/// S08800計算
	/// </summary>
	public class CalculateS08800 : ICalculate
	{
		public CalculateS08800()
		{
		}

		#region プロパティ

		public string FormName
		{
			get
			{
				return "S08800";
			}
		}

		#endregion

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// Only the exact string 確定 selects the S088001 path; any other value selects
				// S088S01.
				if (D["X_SHINKOKUKUBUN"].S == "確定")
				{
					this.ClearUserMeisai_Kakutei(D);
					RowCalculate_Kakutei(D, eventArgs_);
				}
				else
				{
					ClearUserMeisai_Syusei(D);
					RowCalculate_Syusei(D, eventArgs_);
				}
			}
			catch (Exception e)
			{
				throw e;
			}
		}

		/// <summary>
		/// Fills each S088001 row in C1 order. When the heir's F11 is set, every line comes from
		/// that heir's S083001 row. Otherwise each line comes from its own form's row for the heir.
		/// A missing source row gives 0.
		/// </summary>
		public void RowCalculate_Kakutei(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S080002Row rowS080002 = null;
			DB.S082001Row rowS082001 = null;
			DB.S082201Row rowS082201 = null;
			DB.S083001Row rowS083001 = null;
			DB.S085001Row rowS085001 = null;
			try
			{
				foreach (DataRow item in (D.T as DB).S088001.Select(string.Empty, "C1"))
				{
					DB.S088001Row row = item as DB.S088001Row;
					rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, row.C2);
					rowS080002 = CalculateCommon.IsS080002Row(D, rowKSOZK11.C2);
					rowS082001 = CalculateCommon.IsS082001Row(D, rowKSOZK11.C2);
					rowS082201 = CalculateCommon.IsS082201Row(D, rowKSOZK11.C2);
					rowS083001 = CalculateCommon.IsS083001Row(D, rowKSOZK11.C2);
					rowS085001 = CalculateCommon.IsS085001Row(D, rowKSOZK11.C2);

					row.C101 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C301, 2) : 0 : rowS080002 != null ? Utility.RoundDown(rowS080002.C301, 2) : 0;
					row.C102 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C321, 2) : 0 : rowS082001 != null ? Utility.RoundDown(rowS082001.C351, 2) : 0;
					row.C105 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C311, 2) : 0 : rowS082201 != null ? Utility.RoundDown(rowS082201.C351, 2) : 0;
					// Without F11, C103 comes from the single value S08400_T_1_1_341, and only for
					// the heir whose C2 equals S08400_T_1_1_11. Other heirs get 0.
					row.C103 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C331, 2) : 0 : rowKSOZK11.C2 == D["S08400_T_1_1_11"].I ? Utility.RoundDown(D["S08400_T_1_1_341"].C, 2) : 0;
					row.C104 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C341, 2) : 0 : rowS085001 != null ? Utility.RoundDown(rowS085001.C351, 2) : 0;
					if (rowKSOZK11.F11)
					{
						row.A_C106 = 1;
						row.C106 = rowS083001 != null ? Utility.RoundDown(rowS083001.C361, 2) : 0;
						row.A_C107 = 1;
						row.C107 = rowS083001 != null ? Utility.RoundDown(rowS083001.C371, 2) : 0;
					}
					else
					{
						// For a non-F11 heir, a C52 of 0 passes the C106 restored by
						// ClearUserMeisai_Kakutei through Utility.RoundDown with 2 and leaves
						// A_C106 at 2. Any other C52 zeroes C106 with A_C106 at 1. C53 drives C107
						// the same way.
						if (rowKSOZK11.C52 == 0)
						{
							row.A_C106 = 1;
							row.C106 = Utility.RoundDown(row.C106, 2);
							row.A_C106 = 2;
						}
						else
						{
							row.A_C106 = 1;
							row.C106 = 0;
						}
						if (rowKSOZK11.C53 == 0)
						{
							row.A_C107 = 1;
							row.C107 = Utility.RoundDown(row.C107, 2);
							row.A_C107 = 2;
						}
						else
						{
							row.A_C107 = 1;
							row.C107 = 0;
						}
					}
					// C111 is summed only after C106 and C107 are settled, so it includes their
					// rounded or zeroed values.
					row.C111 = row.C101 + row.C102 + row.C103 + row.C104 + row.C105 + row.C106 + row.C107;
				}
			}
			catch (Exception e) { throw e; }
		}

		/// <summary>
		/// Uses the same sourcing as RowCalculate_Kakutei, but reads from the S…S01 tables matched
		/// on the row's own C2.
		/// </summary>
		public void RowCalculate_Syusei(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S083S01Row rowS083001 = null;
			DB.S080S01Row rowS080S = null;
			DB.S082S01Row rowS082S = null;
			DB.S0822S1Row rowS0822 = null;
			DB.S085S01Row rowS085S = null;
			try
			{
				foreach (DataRow item in (D.T as DB).S088S01.Select(string.Empty, "C1"))
				{
					DB.S088S01Row row = item as DB.S088S01Row;
					rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, row.C2);
					rowS083001 = CalculateCommon.IsS083S01Row(D, row.C2);
					rowS080S = CalculateCommon.IsS080S01Row(D, row.C2);
					rowS082S = CalculateCommon.IsS082S01Row(D, row.C2);
					rowS0822 = CalculateCommon.IsS0822S1Row(D, row.C2);
					rowS085S = CalculateCommon.IsS085S01Row(D, row.C2);

					row.C101 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C301, 2) : 0 : rowS080S != null ? Utility.RoundDown(rowS080S.C301, 2) : 0;
					row.C102 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C321, 2) : 0 : rowS082S != null ? Utility.RoundDown(rowS082S.C351, 2) : 0;
					row.C105 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C311, 2) : 0 : rowS0822 != null ? Utility.RoundDown(rowS0822.C351, 2) : 0;
					// The single-heir value here is S084S0_T_1_1_341, compared against the row's
					// C2 through S084S0_T_1_1_11.
					row.C103 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C331, 2) : 0 : row.C2 == D["S084S0_T_1_1_11"].I ? Utility.RoundDown(D["S084S0_T_1_1_341"].C, 2) : 0;
					row.C104 = rowKSOZK11.F11 ? rowS083001 != null ? Utility.RoundDown(rowS083001.C341, 2) : 0 : rowS085S != null ? Utility.RoundDown(rowS085S.C351, 2) : 0;
					if (rowKSOZK11.F11)
					{
						row.A_C106 = 1;
						row.C106 = rowS083001 != null ? Utility.RoundDown(rowS083001.C361, 2) : 0;
						row.A_C107 = 1;
						row.C107 = rowS083001 != null ? Utility.RoundDown(rowS083001.C371, 2) : 0;
					}
					else
					{
						if (rowKSOZK11.C52 == 0)
						{
							row.A_C106 = 1;
							row.C106 = Utility.RoundDown(row.C106, 2);
							row.A_C106 = 2;
						}
						else
						{
							row.A_C106 = 1;
							row.C106 = 0;
						}
						if (rowKSOZK11.C53 == 0)
						{
							row.A_C107 = 1;
							row.C107 = Utility.RoundDown(row.C107, 2);
							row.A_C107 = 2;
						}
						else
						{
							row.A_C107 = 1;
							row.C107 = 0;
						}
					}

					row.C111 = row.C101 + row.C102 + row.C103 + row.C104 + row.C105 + row.C106 + row.C107;
					// C1101 to C1107 are not computed here. They hold whatever
					// ClearUserMeisai_Syusei restored, and C1111 totals them.
					row.C1111 = row.C1101 + row.C1102 + row.C1103 + row.C1104 + row.C1105 + row.C1106 + row.C1107;
					// Each C21xx is the current line minus its C11xx counterpart. For example,
					// C101 of 500 and C1101 of 300 give a C2101 of 200. C2111 equals the sum of
					// the seven differences.
					row.C2101 = row.C101 - row.C1101;
					row.C2102 = row.C102 - row.C1102;
					row.C2105 = row.C105 - row.C1105;
					row.C2103 = row.C103 - row.C1103;
					row.C2104 = row.C104 - row.C1104;
					row.C2106 = row.C106 - row.C1106;
					row.C2107 = row.C107 - row.C1107;
					row.C2111 = row.C111 - row.C1111;

				}
			}
			catch (Exception e) { throw e; }
		}

		#region 計算

		/// <summary>
		/// Rows are replaced rather than updated, so heirs no longer flagged F12 drop out and newly
		/// flagged ones appear. The rows are numbered VIEWIDX 1, 2, … in KSOZK11 C1 order.
		/// </summary>
		private void ClearUserMeisai_Kakutei(DataManager D)
		{
			string filter1 = string.Empty;
			int intViewIdx = 1;
			DB.S088001Row row = null;
			Dictionary<int, Struct_S08800> keyValues = new Dictionary<int, Struct_S08800>();
			Struct_S08800 structS08800 = new Struct_S08800();

			try
			{

				// The snapshot is keyed on C2. A second old row with the same C2 makes
				// Dictionary.Add throw, and the catch then ends the method before Clear runs,
				// leaving the old rows in place.
				foreach (DataRow item in (D.T as DB).S088001.Select(string.Empty, "C1"))
				{
					row = (DB.S088001Row)item;
					// Struct_S08800 is a value type, so each Add stores a copy and one variable
					// can be reused across iterations.
					structS08800.C106 = row.C106;
					structS08800.C107 = row.C107;
					keyValues.Add(row.C2, structS08800); // C2
				}

				((DB)D.T).S088001.Clear();

				foreach (DataRow item in (D.T as DB).KSOZK11.Select("F12=true", "C1"))
				{
					row = ((DB)D.T).S088001.NewS088001Row();
					row.VIEWIDX = intViewIdx++;
					row.C1 = ((DB.KSOZK11Row)item).C1;
					row.C2 = ((DB.KSOZK11Row)item).C2;
					row.C3 = ((DB.KSOZK11Row)item).C11;

					// Heirs without a snapshot keep the new row's defaults for C106 and C107.
					if (keyValues.TryGetValue(((DB.KSOZK11Row)item).C2, out structS08800))
					{
						row.C106 = structS08800.C106;
						row.C107 = structS08800.C107;
					}
					((DB)D.T).S088001.AddS088001Row(row);
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Performs the same rebuild as ClearUserMeisai_Kakutei for S088S01, and also carries over
		/// C1101 to C1107, which RowCalculate_Syusei reads but never computes.
		/// </summary>
		private void ClearUserMeisai_Syusei(DataManager D)
		{
			string filter1 = string.Empty;
			int intViewIdx = 1;
			DB.S088S01Row row = null;
			Dictionary<int, Struct_S088S0> keyValues = new Dictionary<int, Struct_S088S0>();
			Struct_S088S0 structS088S0 = new Struct_S088S0();

			try
			{
				foreach (DataRow item in (D.T as DB).S088S01.Select(string.Empty, "C1"))
				{
					row = (DB.S088S01Row)item;
					structS088S0.C106 = row.C106;
					structS088S0.C107 = row.C107;
					structS088S0.C1101 = row.C1101;
					structS088S0.C1102 = row.C1102;
					structS088S0.C1103 = row.C1103;
					structS088S0.C1104 = row.C1104;
					structS088S0.C1105 = row.C1105;
					structS088S0.C1106 = row.C1106;
					structS088S0.C1107 = row.C1107;

					keyValues.Add(row.C2, structS088S0); // C2
				}

				((DB)D.T).S088S01.Clear();

				foreach (DataRow item in (D.T as DB).KSOZK11.Select("F12=true", "C1"))
				{
					row = ((DB)D.T).S088S01.NewS088S01Row();
					row.VIEWIDX = intViewIdx++;
					row.C1 = ((DB.KSOZK11Row)item).C1;
					row.C2 = ((DB.KSOZK11Row)item).C2;
					row.C3 = ((DB.KSOZK11Row)item).C11;

					if (keyValues.TryGetValue(((DB.KSOZK11Row)item).C2, out structS088S0))
					{
						row.C106 = structS088S0.C106;
						row.C107 = structS088S0.C107;
						row.C1101 = structS088S0.C1101;
						row.C1102 = structS088S0.C1102;
						row.C1103 = structS088S0.C1103;
						row.C1104 = structS088S0.C1104;
						row.C1105 = structS088S0.C1105;
						row.C1106 = structS088S0.C1106;
						row.C1107 = structS088S0.C1107;
					}
					((DB)D.T).S088S01.AddS088S01Row(row);
				}
			}
			catch
			{
			}
		}
		#endregion

		#region::構造体

		/// <summary>
		/// Holds the S088001 entry columns carried across the rebuild.
		/// </summary>
		struct Struct_S08800
		{
			public decimal C106;
			public decimal C107;
		}
		#endregion

		#region::構造体

		/// <summary>
		/// Holds the S088S01 entry and C11xx columns carried across the rebuild.
		/// </summary>
		struct Struct_S088S0
		{
			public decimal C106;
			public decimal C107;
			public decimal C1101;
			public decimal C1102;
			public decimal C1103;
			public decimal C1104;
			public decimal C1105;
			public decimal C1106;
			public decimal C1107;
		}
		#endregion
	}
}
