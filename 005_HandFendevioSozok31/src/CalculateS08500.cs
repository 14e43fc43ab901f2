/*
 * Fills a set of linked DataTables from the KSOZK11 rows and then recalculates them, choosing one
 * of two families of tables from the X_SHINKOKUKUBUN value. Calculate first calls MakeDefult,
 * which removes header rows whose C11 no longer matches a KSOZK11 row with C49=0. It then creates
 * or resets a header row per remaining C11, its S085002 slots, and its detail rows copied from
 * S085A01. Each header is then recalculated in C10 order by RowCalculate_Kakutei (S085001/S085003)
 * or RowCalculate_Syusei (S085S01/S085S02). Both write shared S085002 slot rows keyed by the
 * header's C1. Most private helpers end silently on any exception, so rows changed before a
 * failure keep those changes.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ICalculate implementation for the form named S08500; it keeps no fields, so all state lives
	/// in the DataManager's DB tables.
	/// </summary>
	public class CalculateS08500 : ICalculate
	{


		#region ICalculate メンバ
		/// <summary>
		/// Rebuilds the default rows, then recalculates every header row of the chosen family
		/// sorted by C10, passing each row's C11 as the lookup key. MakeDefult must run first,
		/// because it creates the headers and detail rows that the per-row methods read.
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			// True only when the field is exactly the literal 確定; any other value, including
			// empty, takes the S085S01 path.
			bool Kakutei = D["X_SHINKOKUKUBUN"].S == "確定";
			try
			{
				MakeDefult(D, Kakutei);
				if(Kakutei)
				{
					// An empty filter selects every header row; the C10 sort fixes the order in
					// which headers, and through them the S085002 slots, are written.
					DataRow[] Rows = (D.T as DB).S085001.Select(string.Empty, "C10");
					for(int i = 0; i < Rows.Length; ++i)
						RowCalculate_Kakutei(D, eventArgs_, (int)Rows[i]["C11"]);
				}
				else
				{
					DataRow[] Rows = (D.T as DB).S085S01.Select(string.Empty, "C10");
					for(int i = 0; i < Rows.Length; ++i)
						RowCalculate_Syusei(D, eventArgs_, (int)Rows[i]["C11"]);
				}
			}
			catch(Exception ex)
			{
				throw ex;
			}
		}

		public string FormName
		{
			get{return "S08500";}
		}
		#endregion

		/// <summary>
		/// Recalculates one S085001 header, found by Key_, along with its S085002 slots and S085003
		/// details. The chain runs C101 to C104, C111, C121, C122, C131, slot taxes, C201, C311 to
		/// C341, detail shares, then C349 to C362. Each value feeds a later one, so the order of
		/// the steps matters. If no header matches Key_, nothing is written.
		/// </summary>
		public void RowCalculate_Kakutei(DataManager D,EventArgs eventArgs_, int Key_)
		{

			Object Temp_ = null;
			bool BeShout = false;
			DataRow[] Rows = null;
			decimal T = 0;
			decimal SZ_11_Goukei = 0;
			int L = 0;
			DB.S085001Row Row_S085001 = null;
			DB.S085002Row Row_S085002 = null;
			DB.S085003Row Row_S085003 = null;
			DB.KSOZK11Row Row_KSOZK11 = null;
			DB.KSOZK11Row Row_KSOZK11_S = null;
			DB.S010001Row Row_S010001 = null;
			DB.S030001Row Row_S030001 = null;
			DB.S085F11Row Row_S085F11 = null;

			try
			{
				// COUNT yields 0 rather than DBNull on an empty match, so BeShout is true exactly
				// when at least one KSOZK11 row has C39=0; for example, two such rows give true
				// and none give false.
				Temp_ = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
				BeShout = Temp_ is DBNull?false: (int)Temp_ < 1?false:true;

				Row_S085001 = CalculateCommon.IsS085001Row(D, Key_);
				if(Row_S085001 != null)
				{
					Row_KSOZK11 = CalculateCommon.IsKSOZK11Row(D, Row_S085001.C11);
					Row_S010001 = CalculateCommon.IsS010001Row(D, Row_S085001.C11);
					Row_S030001 = CalculateCommon.IsS030001Row(D, Row_S085001.C11);

					// C101 is the sum of C201 over the S085F11 rows for this C11, or 0 when there
					// are none. An A_C101 of 3 keeps the stored C101 untouched.
					Temp_ = (D.T as DB).S085F11.Compute("SUM(C201)", "C11=" + Row_S085001.C11.ToString());
					if(Row_S085001.A_C101 != 3)
						Row_S085001.C101 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					// C103 comes from S030001 when BeShout is set and from S010001 otherwise; a
					// missing source row contributes 0.
					Row_S085001.C102 = Row_S010001 != null?Row_S010001.C103:decimal.Zero;
					Row_S085001.C103 = BeShout?
						(Row_S030001 != null?Row_S030001.C101 + Row_S030001.C102:decimal.Zero)
						:(Row_S010001 != null?Row_S010001.C101 + Row_S010001.C102:decimal.Zero);
					// NegativeToZero clips at zero, so C104 is C101 + C102 - C103 but never below
					// 0; C111 then removes C104 from C101.
					Row_S085001.C104 = Utility.NegativeToZero(Row_S085001.C101 + Row_S085001.C102 - Row_S085001.C103);
					Row_S085001.C111 = Utility.NegativeToZero(Utility.RoundDown(Row_S085001.C101 - Row_S085001.C104, 3));

					if(BeShout)
					{
						// C121 sums C106 over the rows of every other C2, which excludes this
						// header's own C11 value.
						Temp_ = (D.T as DB).S030001.Compute("SUM(C106)", "C2<>" + Row_S085001.C11.ToString());
						Row_S085001.C121 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					}
					else
					{
						Temp_ = (D.T as DB).S010001.Compute("SUM(C106)", "C2<>" + Row_S085001.C11.ToString());
						Row_S085001.C121 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					}
					// The setting is scaled by 10000, so a stored 30 becomes 300000 before it is
					// subtracted from C111 + C121 in C131.
					Row_S085001.C122 = D["S02000_T_1_2_4"].C * 10000;
					Row_S085001.C131 = Utility.NegativeToZero(Row_S085001.C111 + Row_S085001.C121 - Row_S085001.C122);

					// These are the KSOZK11 rows with nonzero C1 and F2 set, in C1 order; each
					// gets its own numbered S085002 slot.
					Rows = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");
					if(Rows.Length == 0)
					{
						// With no matching KSOZK11 rows, slot 1 takes the whole C131 and only its
						// C113 and C114 are written.
						Row_S085002 = IsS085002Row(D, Row_S085001.C1, 1);
						Row_S085002.C113 = Row_S085001.C131;
						Row_S085002.C114 = SozokCommonCls.基となる税額一般(Row_S085002.C113, D["X_SOZOKUDAYyy"].I);
						T = Row_S085002.C114;
					}
					else
					{
						for(int i = 0; i < Rows.Length; ++i)
						{
							Row_KSOZK11_S = Rows[i] as DB.KSOZK11Row;
							// Slot i+1 is fetched or created by IsS085002Row, so a fifth
							// qualifying row reuses or adds the slot with C5=5.
							Row_S085002 = IsS085002Row(D, Row_S085001.C1, i + 1);
							Row_S085002.C102 = Row_KSOZK11_S.C2;
							Row_S085002.C101 = Row_KSOZK11_S.C1;
							Row_S085002.C103 = Row_KSOZK11_S.C11;
							Row_S085002.C5 = i + 1;
							Row_S085002.C111 = Row_KSOZK11_S.C30;
							Row_S085002.C112 = Row_KSOZK11_S.C31;
							// The share is C131 * C30 / C31, taken from the KSOZK11 row. For
							// example, C131=900000 with 1/3 gives 300000 before RoundDown. A zero
							// C31 gives a 0 share instead of a division.
							Row_S085002.C113 = (decimal)Row_S085002.C112 == decimal.Zero
								?decimal.Zero
								:Utility.RoundDown(Row_S085001.C131 * (decimal)Row_S085002.C111 / (decimal)Row_S085002.C112, 3);
							// The tax per slot comes from 基となる税額一般 using the slot amount and
							// X_SOZOKUDAYyy; T sums these across all slots to form C201.
							Row_S085002.C114 = SozokCommonCls.基となる税額一般(Row_S085002.C113, D["X_SOZOKUDAYyy"].I);
							T += Row_S085002.C114;
						}
					}
					Row_S085001.C201 = Utility.RoundDown(T, 2);
	
					// As in the amended path, a missing Row_S010001 gives 0 here.
					Row_S085001.C301 = Row_S010001 != null?Row_S010001.C311 + Row_S010001.C501 - Row_S010001.C301:decimal.Zero;
					// C311 apportions C201 by C111 / (C111 + C121). For example, C201=900000,
					// C111=2000000 and C121=1000000 give 600000 before RoundDown. A zero
					// denominator yields 0.
					Row_S085001.C311 = Row_S085001.C111 + Row_S085001.C121  == decimal.Zero
						?decimal.Zero
						:Utility.RoundDown(Row_S085001.C201 * Row_S085001.C111 / (Row_S085001.C111 + Row_S085001.C121), 0);
					// When the KSOZK11 row's C36 is 0, C312 adds 20% of C311, so 600000 gives
					// 120000 before RoundDown; otherwise it adds nothing.
					Row_S085001.C312 = Row_KSOZK11.C36 == 0
						?Utility.RoundDown(Row_S085001.C311 * 0.2M, 0)
						:decimal.Zero;
					Row_S085001.C313 = Utility.NegativeToZero(Row_S085001.C311 + Row_S085001.C312 - (Row_S010001 != null?Row_S010001.C301:decimal.Zero));
					Row_S085001.C331 = Utility.NegativeToZero(Row_S010001 != null?Row_S010001.C205 + Row_S010001.C206 + Row_S010001.C211 - Row_S010001.C301:decimal.Zero);
					// C332 and C341 split C313 into a part covered by C301 + C313 - C331 and the
					// remainder, each clipped at zero.
					Row_S085001.C332 = Utility.NegativeToZero(Row_S085001.C301 + Row_S085001.C313 - Row_S085001.C331);
					Row_S085001.C341 = Utility.NegativeToZero(Row_S085001.C313 - Row_S085001.C332);

					// The details belong to this header's C1 and C11, sorted by C20; each takes
					// C341 * its S085F11 C201 / C101.
					foreach (DataRow Row in (D.T as DB).S085003.Select("C1=" + Row_S085001.C1.ToString() + " AND C11=" + Row_S085001.C11.ToString(), "C20"))
					{
						Row_S085003 = Row as DB.S085003Row;
						Row_S085F11 = CalculateCommon.IsS085F11Row(D, Row_S085003.C11, Row_S085003.C21);
						// A zero header C101 gives every detail 0, and a detail whose S085F11 row
						// is missing also gets 0.
						Row_S085003.C101 = Row_S085001.C101 == decimal.Zero
							?decimal.Zero
							:Utility.RoundDown(Row_S085001.C341 * (Row_S085F11 != null?Row_S085F11.C201:decimal.Zero) / Row_S085001.C101, 2);
						if(Row_S085003.C101 != decimal.Zero)
							++L;
						SZ_11_Goukei += Row_S085003.C101;
					}
					// F1 is set when at least two details received a nonzero amount; L counts
					// them.
					Row_S085001.F1 = (L < 2)?false:true;
					if(!Row_S085001.F1)
					{
						// Without F1, C349 takes C23 from the S085F11 row with the smallest C20
						// for this C11, or 0 when there is none.
						Temp_ = (D.T as DB).S085F11.Compute("MIN(C20)", "C11=" + Row_S085001.C11.ToString());
						if(Temp_ is DBNull)
							Row_S085001.C349 = 0;
						else
						{
							Row_S085F11 = CalculateCommon.IsS085F11Row(D, Row_S085001.C11, (int)Temp_, 0);
							Row_S085001.C349 = Row_S085F11 != null?(decimal)Row_S085F11.C23:decimal.Zero;
						}
					}
					else
						Row_S085001.C349 = 0;

					// An A_ flag of 3 keeps the stored value; otherwise the flag is set to 4 and
					// the value recomputed.
					if(Row_S085001.A_C350 != 3)
					{
						Row_S085001.A_C350 = 4;
						if(Row_S085001.F1)
						{
							// With F1 set, C350 sums C101 over every S085003 row for this C1;
							// without it, C350 is C341 rounded.
							Temp_ = (D.T as DB).S085003.Compute("SUM(C101)", "C1=" + Row_S085001.C1.ToString());
							Row_S085001.C350 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
						}
						else
							Row_S085001.C350 = Utility.RoundDown(Row_S085001.C341, 2);
					}
					if(Row_S085001.A_C351 != 3)
					{
						Row_S085001.A_C351 = 4;
						if(Row_S085001.F1)
						{
							// C351 and C361 split that total by detail C23 of 0 and 1. Without F1,
							// the whole C350 goes to C351 when C349 is 0, to C361 when C349 is 1,
							// and to neither otherwise.
							Temp_ = (D.T as DB).S085003.Compute("SUM(C101)", "C1=" + Row_S085001.C1.ToString() + " AND C23=0");
							Row_S085001.C351 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
						}
						else
							Row_S085001.C351 = Row_S085001.C349 == decimal.Zero?Row_S085001.C350:decimal.Zero;
					}
					if(Row_S085001.A_C361 != 3)
					{
						Row_S085001.A_C361 = 4;
						if(Row_S085001.F1)
						{
							Temp_ = (D.T as DB).S085003.Compute("SUM(C101)", "C1=" + Row_S085001.C1.ToString() + " AND C23=1");
							Row_S085001.C361 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
						}
						else
							Row_S085001.C361 = Row_S085001.C349 == decimal.One?Row_S085001.C350:decimal.Zero;
					}
					if(Row_S085001.A_C362 != 3)
					{
						Row_S085001.A_C362 = 4;
						// C362 is the sum of C505 over the S085F11 rows for this C11, or 0 when
						// there is none.
						Temp_ = (D.T as DB).S085F11.Compute("SUM(C505)", "C11=" + Row_S085001.C11.ToString());
						Row_S085001.C362 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Recalculates one S085S01 header and its S085S02 details, following the same chain as
		/// RowCalculate_Kakutei with these differences. C121 ignores rows with C1=0. A user value
		/// can cap C341 and each detail C101. F1 also accepts one nonzero detail when two C1101
		/// values exist. Each C2xxx field ends up holding the current value minus its C1xxx
		/// counterpart.
		/// </summary>
		public void RowCalculate_Syusei(DataManager D,EventArgs eventArgs_, int Key_)
		{

			Object Temp_ = null;
			bool BeShout = false;
			DataRow[] Rows = null;
			decimal T = 0;
			decimal SZ_11_Goukei = 0;
			decimal Goukei_0 = 0;
			decimal Goukei_1 = 0;
			int L = 0;
			int M = 0;
			DB.S085S01Row Row_S085S01 = null;
			DB.KSOZK11Row Row_KSOZK11 = null;
			DB.KSOZK11Row Row_KSOZK11_S = null;
			DB.S010S01Row Row_S010S01 = null;
			DB.S030S01Row Row_S030S01 = null;
			DB.S085002Row Row_S085002 = null;
			DB.S085S02Row Row_S085S02 = null;
			DB.S085F11Row Row_S085F11 = null;

			try
			{
				Temp_ = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
				BeShout = Temp_ is DBNull?false: (int)Temp_ < 1?false:true;
				Row_S085S01 = CalculateCommon.IsS085S01Row(D, Key_);
				if(Row_S085S01 != null)
				{
					Row_KSOZK11 = CalculateCommon.IsKSOZK11Row(D, Row_S085S01.C11);
					Row_S010S01 = CalculateCommon.IsS010S01Row(D, Row_S085S01.C11);
					Row_S030S01 = CalculateCommon.IsS030S01Row(D, Row_S085S01.C11);

					Temp_ = (D.T as DB).S085F11.Compute("SUM(C201)", "C11=" + Row_S085S01.C11.ToString());
					if(Row_S085S01.A_C101 != 3)
						Row_S085S01.C101 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					Row_S085S01.C102 = Row_S010S01 != null?Row_S010S01.C103:decimal.Zero;
					Row_S085S01.C103 = BeShout?
						(Row_S030S01 != null?Row_S030S01.C101 + Row_S030S01.C102:decimal.Zero)
						:(Row_S010S01 != null?Row_S010S01.C101 + Row_S010S01.C102:decimal.Zero);
					Row_S085S01.C104 = Utility.NegativeToZero(Row_S085S01.C101 + Row_S085S01.C102 - Row_S085S01.C103);
					Row_S085S01.C111 = Utility.NegativeToZero(Utility.RoundDown(Row_S085S01.C101 - Row_S085S01.C104, 3));

					if(BeShout)
					{
						// The added C1<>0 condition drops rows with C1=0 from the C121 sum, which
						// the S085001 path does not do.
						Temp_ = (D.T as DB).S030S01.Compute("SUM(C106)", "C2<>" + Row_S085S01.C11.ToString() + " AND C1<>0");
						Row_S085S01.C121 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					}
					else
					{
						Temp_ = (D.T as DB).S010S01.Compute("SUM(C106)", "C2<>" + Row_S085S01.C11.ToString() + " AND C1<>0");
						Row_S085S01.C121 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					}
					Row_S085S01.C122 = D["S02000_T_1_2_4"].C * 10000;
					Row_S085S01.C131 = Utility.NegativeToZero(Row_S085S01.C111 + Row_S085S01.C121 - Row_S085S01.C122);

					Rows = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");
					if(Rows.Length == 0)
					{
						Row_S085002 = IsS085002Row(D, Row_S085S01.C1, 1);
						Row_S085002.C113 = Row_S085S01.C131;
						Row_S085002.C114 = SozokCommonCls.基となる税額一般(Row_S085002.C113, D["X_SOZOKUDAYyy"].I);
						T = Row_S085002.C114;
					}
					else
					{
						for(int i = 0; i < Rows.Length; ++i)
						{
							Row_KSOZK11_S = Rows[i] as DB.KSOZK11Row;
							Row_S085002 = IsS085002Row(D, Row_S085S01.C1, i + 1);
							Row_S085002.C102 = Row_KSOZK11_S.C2;
							Row_S085002.C101 = Row_KSOZK11_S.C1;
							Row_S085002.C103 = Row_KSOZK11_S.C11;
							Row_S085002.C5 = i + 1;
							Row_S085002.C111 = Row_KSOZK11_S.C30;
							Row_S085002.C112 = Row_KSOZK11_S.C31;
							Row_S085002.C113 = (decimal)Row_S085002.C112 == decimal.Zero
								?decimal.Zero
								:Utility.RoundDown(Row_S085S01.C131 * (decimal)Row_S085002.C111 / (decimal)Row_S085002.C112, 3);
							Row_S085002.C114 = SozokCommonCls.基となる税額一般(Row_S085002.C113, D["X_SOZOKUDAYyy"].I);
							T += Row_S085002.C114;
						}
					}
					Row_S085S01.C201 = Utility.RoundDown(T, 2);
	
					Row_S085S01.C301 = Row_S010S01 != null?Row_S010S01.C311 + Row_S010S01.C501 - Row_S010S01.C301:decimal.Zero;
					Row_S085S01.C311 = Row_S085S01.C111 + Row_S085S01.C121  == decimal.Zero
						?decimal.Zero
						:Utility.RoundDown(Row_S085S01.C201 * Row_S085S01.C111 / (Row_S085S01.C111 + Row_S085S01.C121), 0);
					Row_S085S01.C312 = Row_KSOZK11.C36 == 0
						?Utility.RoundDown(Row_S085S01.C311 * 0.2M, 0)
						:decimal.Zero;
					Row_S085S01.C313 = Utility.NegativeToZero(Row_S085S01.C311 + Row_S085S01.C312 - (Row_S010S01 != null?Row_S010S01.C301:decimal.Zero));
					// C331 is 0 when no S010S01 row exists; otherwise it is the clipped S010S01
					// difference.
					Row_S085S01.C331 = Row_S010S01 != null?Utility.NegativeToZero(Row_S010S01.C205 + Row_S010S01.C206 + Row_S010S01.C211 - Row_S010S01.C301):decimal.Zero;
					Row_S085S01.C332 = Utility.NegativeToZero(Row_S085S01.C301 + Row_S085S01.C313 - Row_S085S01.C331);
					// When not held by an A_C341 of 3, C341 is capped at C1341. For example, a
					// computed 500000 with C1341=400000 stores 400000.
					if(Row_S085S01.A_C341 != 3)
						Row_S085S01.C341 = Utility.NegativeToZero(Row_S085S01.C313 - Row_S085S01.C332) > Row_S085S01.C1341
							?Row_S085S01.C1341
							:Utility.NegativeToZero(Row_S085S01.C313 - Row_S085S01.C332);

					foreach (DataRow Row in (D.T as DB).S085S02.Select("C1=" + Row_S085S01.C1.ToString() + " AND C11=" + Row_S085S01.C11.ToString(), "C20"))
					{
						Row_S085S02 = Row as DB.S085S02Row;
						Row_S085F11 = CalculateCommon.IsS085F11Row(D, Row_S085S02.C11, Row_S085S02.C21);
						if(Row_S085S02.A_C101 != 3)
						{
							// The detail share is C341 * S085F11 C201 / header C101 rounded. It is
							// 0 when the S085F11 row is missing or the header C101 is 0.
							Temp_ = Row_S085F11 != null
								?(Row_S085S01.C101 == decimal.Zero
								?decimal.Zero
								:Utility.RoundDown(Row_S085S01.C341 * Row_S085F11.C201 / Row_S085S01.C101, 2))
								:decimal.Zero;
							// A share above C1101 is replaced by C1101 rounded, so C101 never
							// exceeds C1101 here; for example, a share of 250000 with C1101=200000
							// stores 200000.
							Row_S085S02.C101 = (decimal)Temp_ > Row_S085S02.C1101
								?Utility.RoundDown(Row_S085S02.C1101, 2)
								:(decimal)Temp_;
						}
						// C2101 is recomputed even when A_C101 is 3, so it always reflects the
						// current C101.
						Row_S085S02.C2101 = Row_S085S02.C101 - Row_S085S02.C1101;

						if(Row_S085S02.C101 != decimal.Zero)
							++L;
						if(Row_S085S02.C1101 != decimal.Zero)
							++M;
						// Goukei_0 and Goukei_1 collect detail C101 by C23, and SZ_11_Goukei
						// collects all of them; these totals become C351, C361 and C350 when F1 is
						// set.
						if(Row_S085S02.C23 == 0)
							Goukei_0 += Row_S085S02.C101;
						if(Row_S085S02.C23 == 1)
							Goukei_1 += Row_S085S02.C101;
						SZ_11_Goukei += Row_S085S02.C101;
					}
					// F1 is true when L is at least 2, or when L is 1 and M is at least 2. For
					// example, L=1 with M=2 gives true, L=1 with M=1 gives false, and L=0 always
					// gives false.
					Row_S085S01.F1 = L < 2
						?(L < 1 || M < 2
						?false
						:true)
						:true;
					if(!Row_S085S01.F1)
					{
						Temp_ = (D.T as DB).S085F11.Compute("MIN(C20)", "C11=" + Row_S085S01.C11.ToString());
						if(Temp_ is DBNull)
							Row_S085S01.C349 = decimal.Zero;
						else
						{
							Row_S085F11 = CalculateCommon.IsS085F11Row(D, Row_S085S01.C11, (int)Temp_, 0);
							Row_S085S01.C349 = Row_S085F11 != null?(decimal)Row_S085F11.C23:decimal.Zero;
						}
					}
					else
						Row_S085S01.C349 = decimal.Zero;


					if(Row_S085S01.A_C350 != 3)
					{
						Row_S085S01.A_C350 = 4;
						Row_S085S01.C350 = Row_S085S01.F1
							?(SZ_11_Goukei)
							:Utility.RoundDown(Row_S085S01.C341, 2);
					}
					if(Row_S085S01.A_C351 != 3)
					{
						Row_S085S01.A_C351 = 4;
						Row_S085S01.C351 = Row_S085S01.F1
							?Goukei_0
							:Row_S085S01.C349 == decimal.Zero
								?Row_S085S01.C350
								:decimal.Zero;
					}
					if(Row_S085S01.A_C361 != 3)
					{
						Row_S085S01.A_C361 = 4;
						Row_S085S01.C361 = Row_S085S01.F1
							?Goukei_1
							:Row_S085S01.C349 == decimal.One
								?Row_S085S01.C350
								:decimal.Zero;
					}
					if(Row_S085S01.A_C362 != 3)
					{
						Row_S085S01.A_C362 = 4;
						Temp_ = (D.T as DB).S085F11.Compute("SUM(C505)", "C11=" + Row_S085S01.C11.ToString());
						Row_S085S01.C362 = Temp_ is DBNull?decimal.Zero:(decimal)Temp_;
					}

					// Each C2xxx field stores the current value minus its C1xxx value. For
					// example, C101=1000 with C1101=800 gives C2101=200.
					Row_S085S01.C2101 = Row_S085S01.C101 - Row_S085S01.C1101;
					Row_S085S01.C2102 = Row_S085S01.C102 - Row_S085S01.C1102;
					Row_S085S01.C2103 = Row_S085S01.C103 - Row_S085S01.C1103;
					Row_S085S01.C2104 = Row_S085S01.C104 - Row_S085S01.C1104;
					Row_S085S01.C2111 = Row_S085S01.C111 - Row_S085S01.C1111;
					Row_S085S01.C2121 = Row_S085S01.C121 - Row_S085S01.C1121;
					Row_S085S01.C2122 = Row_S085S01.C122 - Row_S085S01.C1122;
					Row_S085S01.C2131 = Row_S085S01.C131 - Row_S085S01.C1131;
					Row_S085S01.C2301 = Row_S085S01.C301 - Row_S085S01.C1301;
					Row_S085S01.C2311 = Row_S085S01.C311 - Row_S085S01.C1311;
					Row_S085S01.C2312 = Row_S085S01.C312 - Row_S085S01.C1312;
					Row_S085S01.C2313 = Row_S085S01.C313 - Row_S085S01.C1313;
					Row_S085S01.C2331 = Row_S085S01.C331 - Row_S085S01.C1331;
					Row_S085S01.C2332 = Row_S085S01.C332 - Row_S085S01.C1332;
					Row_S085S01.C2341 = Row_S085S01.C341 - Row_S085S01.C1341;
					Row_S085S01.C2350 = Row_S085S01.C350 - Row_S085S01.C1350;
					Row_S085S01.C2351 = Row_S085S01.C351 - Row_S085S01.C1351;
					Row_S085S01.C2361 = Row_S085S01.C361 - Row_S085S01.C1361;
					Row_S085S01.C2362 = Row_S085S01.C362 - Row_S085S01.C1362;
				}
			}
			catch
			{}
		}

		/// <summary>
		/// First drops stale headers through ClearUserMeisai. Then, for each KSOZK11 row with
		/// nonzero C1 and C49=0, in C1 order, it finds or creates the header whose C11 equals that
		/// row's C2 and copies its C1, C2 and C11. It also sets the C23 and C24 flags and rebuilds
		/// the header's detail rows.
		/// </summary>
		private void MakeDefult(DataManager D, bool Kakutei_)
		{
			object Temp_ = null;
			string KsozkQuery = string.Empty;
			DB.KSOZK11Row Row_Ksozk = null;
			DB.S085001Row Row_S085001 = null;
			DB.S085S01Row Row_S085S01 = null;

			try
			{
				ClearUserMeisai(D, Kakutei_);

				foreach(DataRow Row in (D.T as DB).KSOZK11.Select("C1<>0 AND C49=0", "C1"))
				{
					Row_Ksozk = Row as DB.KSOZK11Row;
					KsozkQuery += KsozkQuery == string.Empty
						?"C11<>" + Row_Ksozk.C2.ToString()
						:" AND C11<>" + Row_Ksozk.C2.ToString();

					if(Kakutei_)
					{
						// 基礎部分
						Row_S085001 = CalculateCommon.IsS085001Row(D, Row_Ksozk.C2);
						if(Row_S085001 == null)
						{
							// A new header receives VIEWIDX and C1 one above the current maximums,
							// or 1 for an empty table. For example, a largest C1 of 4 gives 5.
							// MakeDefult_S085002 then creates its slots.
							Row_S085001 = (D.T as DB).S085001.NewS085001Row();
							Temp_ = (D.T as DB).S085001.Compute("MAX(VIEWIDX)", null);
							Row_S085001.VIEWIDX = Temp_ is DBNull?1:(int)Temp_ + 1;
							Temp_ = (D.T as DB).S085001.Compute("MAX(C1)", null);
							Row_S085001.C1 = Temp_ is DBNull?1:(int)Temp_ + 1;
							(D.T as DB).S085001.AddS085001Row(Row_S085001);
							MakeDefult_S085002(D, Row_S085001.C1);
						}
						else
							MeisaiClear(D, Row_S085001.C1);
                        Row_S085001.C10 = Row_Ksozk.C1;
						Row_S085001.C11 = Row_Ksozk.C2;
						Row_S085001.C12 = Row_Ksozk.C11;

						// C23 becomes 1 when any S085A01 row for this C11 has C23=0; C24 becomes 1
						// when any has C23 of 1 or 2.
						Temp_ = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + Row_Ksozk.C2.ToString() + " AND C23=0");
						Row_S085001.C23 = Temp_ is DBNull?0:(int)Temp_ < 1?0:1;
						Temp_ = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + Row_Ksozk.C2.ToString() + " AND (C23=1 OR C23=2)");
						Row_S085001.C24 = Temp_ is DBNull?0:(int)Temp_ < 1?0:1;

						// 明細作成
						MakeDefult_S085003(D, Row_S085001.C1, Row_S085001.C11);
					}
					else
					{
						// 基礎部分
						Row_S085S01 = CalculateCommon.IsS085S01Row(D, Row_Ksozk.C2);
						if(Row_S085S01 == null)
						{
							Row_S085S01 = (D.T as DB).S085S01.NewS085S01Row();
							Temp_ = (D.T as DB).S085S01.Compute("MAX(VIEWIDX)", null);
							Row_S085S01.VIEWIDX = Temp_ is DBNull?1:(int)Temp_ + 1;
							Temp_ = (D.T as DB).S085S01.Compute("MAX(C1)", null);
							Row_S085S01.C1 = Temp_ is DBNull?1:(int)Temp_ + 1;
							(D.T as DB).S085S01.AddS085S01Row(Row_S085S01);
							MakeDefult_S085002(D, Row_S085S01.C1);
						}
						else
							MeisaiClear(D, Row_S085S01.C1);
                        Row_S085S01.C10 = Row_Ksozk.C1;
						Row_S085S01.C11 = Row_Ksozk.C2;
						Row_S085S01.C12 = Row_Ksozk.C11;

						Temp_ = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + Row_Ksozk.C2.ToString() + " AND C23=0");
						Row_S085S01.C23 = Temp_ is DBNull?0:(int)Temp_ < 1?0:1;
						Temp_ = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + Row_Ksozk.C2.ToString() + " AND (C23=1 OR C23=2)");
						Row_S085S01.C24 = Temp_ is DBNull?0:(int)Temp_ < 1?0:1;

						// 明細作成
						MakeDefult_S085S02(D, Row_S085S01.C1, Row_S085S01.C11);
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Builds a filter "C11&lt;&gt;a AND C11&lt;&gt;b ..." from the C2 values of the KSOZK11
		/// rows with C49=0. It then removes every header matching that filter, together with the
		/// S085002 slots and the detail rows that share the header's C1. With no such KSOZK11 rows
		/// the filter stays empty, which selects and removes every header of the chosen family.
		/// </summary>
		private void ClearUserMeisai(DataManager D, bool Kakutei_)
		{
			string Query = string.Empty;
			DataRow[] RowsS0850002 = null;
			DB.KSOZK11Row Row_Ksozk = null;
			DB.S085001Row Row_S085001 = null;
			DB.S085S01Row Row_S085S01 = null;

			try
			{
				foreach(DataRow Row in (D.T as DB).KSOZK11.Select("C49=0", "C1"))
				{
					Row_Ksozk = Row as DB.KSOZK11Row;
					Query += Query == string.Empty
						?"C11<>" + Row_Ksozk.C2.ToString()
						:" AND C11<>" + Row_Ksozk.C2.ToString();
				}
				if(Kakutei_)
					foreach (DataRow Row in (D.T as DB).S085001.Select(Query, "C10"))
					{
						Row_S085001 = Row as DB.S085001Row;
						RowsS0850002 = (D.T as DB).S085002.Select("C1=" + Row_S085001.C1.ToString());
						// The selected rows are collected first and then removed, so the table is
						// not being enumerated while it changes.
						for(int i = 0; i < RowsS0850002.Length; ++i)
							(D.T as DB).S085002.Rows.Remove(RowsS0850002[i]);
						RowsS0850002 = (D.T as DB).S085003.Select("C1=" + Row_S085001.C1.ToString());
						for(int i = 0; i < RowsS0850002.Length; ++i)
							(D.T as DB).S085003.Rows.Remove(RowsS0850002[i]);
						(D.T as DB).S085001.RemoveS085001Row(Row_S085001);
					}
				else
					foreach (DataRow Row in (D.T as DB).S085S01.Select(Query, "C10"))
					{
						Row_S085S01 = Row as DB.S085S01Row;
						RowsS0850002 = (D.T as DB).S085002.Select("C1=" + Row_S085S01.C1.ToString());
						for(int i = 0; i < RowsS0850002.Length; ++i)
							(D.T as DB).S085002.Rows.Remove(RowsS0850002[i]);
						RowsS0850002 = (D.T as DB).S085S02.Select("C1=" + Row_S085S01.C1.ToString());
						for(int i = 0; i < RowsS0850002.Length; ++i)
							(D.T as DB).S085S02.Rows.Remove(RowsS0850002[i]);
						(D.T as DB).S085S01.RemoveS085S01Row(Row_S085S01);
					}
			}
			catch
			{}
		}
		
		/// <summary>
		/// For a C1 with no S085002 rows, adds fifteen slots numbered C5 1 to 15. Because
		/// MAX(VIEWIDX) is recomputed each time, every slot gets the next VIEWIDX. If slots already
		/// exist, they are only zeroed through MeisaiClear.
		/// </summary>
		private void MakeDefult_S085002(DataManager D, int C1_)
		{
			object Temp_ = null;
			DB.S085002Row Row = null;

			try
			{
				Temp_ = (D.T as DB).S085002.Compute("COUNT(VIEWIDX)", "C1=" + C1_.ToString());
				if(Temp_ is DBNull || (int)Temp_ == 0)
				{
					for(int i = 0; i < 15; ++i)
					{
						Row = (D.T as DB).S085002.NewS085002Row();
						Temp_ = (D.T as DB).S085002.Compute("MAX(VIEWIDX)", null);
						Row.VIEWIDX = Temp_ is DBNull?1:(int)Temp_ + 1;
						Row.C1 = C1_;
						Row.C5 = i + 1;
						(D.T as DB).S085002.AddS085002Row(Row);
					}
				}
				else
					MeisaiClear(D, C1_);
			}
			catch
			{}
		}

		/// <summary>
		/// Calls DeleteInitDBRows on S085003 for this C1, then copies the S085A01 rows for C11 as
		/// new detail rows. The copy happens only when there are at least two S085A01 rows: a count
		/// of 0 or 1 makes the test nonzero and returns early.
		/// </summary>
		private void MakeDefult_S085003(DataManager D, int C1_, int C11_)
		{
			object Temp_ = null;
			DB.S085A01Row Row_S085A01 = null;
			DB.S085003Row Row = null;

			try
			{
				// 初期データ(C1_で)削除
				CalculateDefault.DeleteInitDBRows(D, "S085003", "C1=" + C1_);
					
				Temp_ = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + C11_);
				if((Temp_ is DBNull ? 1 : (int)Temp_ >= 2 ? 0 : 1) != 0)
					return;

				foreach (DataRow Row1 in (D.T as DB).S085A01.Select("C11=" + C11_, string.Empty))
				{
					Row_S085A01 = Row1 as DB.S085A01Row;
					Row = (D.T as DB).S085003.NewS085003Row();
					Temp_ = (D.T as DB).S085003.Compute("MAX(VIEWIDX)", null);
					Row.VIEWIDX = Temp_ is DBNull?1:(int)Temp_ + 1;
					Row.C1 = C1_;
					Row.C10 = Row_S085A01.C10;
					Row.C11 = Row_S085A01.C11;
					Row.C12 = Row_S085A01.C12;
					Row.C20 = Row_S085A01.C20;
					Row.C21 = Row_S085A01.C21;
					Row.C22 = Row_S085A01.C22;
					Row.C23 = Row_S085A01.C23;
					(D.T as DB).S085003.AddS085003Row(Row);
				}
			}
			catch
			{}
		}
		
		/// <summary>
		/// Snapshot of one S085S02 row's user-held values, kept while ItemClear's DeleteInitDBRows
		/// call runs on that C1 and matched again by C21 afterward.
		/// </summary>
		private struct StrS085S02
		{
			public int C21;
			public decimal C101;
			public byte A_C101;
			public decimal C1101;
		}

		/// <summary>
		/// Appends one snapshot per S085S02 row of C1, in C20 order, growing the array by one each
		/// time. In the CopyTo call the old array is the receiver, and the argument assigns the
		/// new, larger array. The old elements therefore land at the start of the new array, and
		/// the last slot is then filled. The list stays null when the C1 has no rows.
		/// </summary>
		private void ItemClear(DataManager D, int C1_, ref StrS085S02[] ListStrS085S02_)
		{
			DB.S085S02Row Row_S085S02 = null;

			try
			{
				foreach (DataRow Row in (D.T as DB).S085S02.Select("C1=" + C1_.ToString(), "C20"))
				{
					Row_S085S02 = Row as DB.S085S02Row;
					if(ListStrS085S02_ == null)
						ListStrS085S02_ = new StrS085S02[1];
					else
						ListStrS085S02_.CopyTo(ListStrS085S02_ = new StrS085S02[ListStrS085S02_.Length + 1], 0);
					ListStrS085S02_[ListStrS085S02_.Length - 1]
						= new StrS085S02();
					ListStrS085S02_[ListStrS085S02_.Length - 1].C21 = Row_S085S02.C21;
					ListStrS085S02_[ListStrS085S02_.Length - 1].A_C101 = Row_S085S02.A_C101;
					ListStrS085S02_[ListStrS085S02_.Length - 1].C101 = Row_S085S02.C101;
					ListStrS085S02_[ListStrS085S02_.Length - 1].C1101 = Row_S085S02.C1101;
				}
				CalculateDefault.DeleteInitDBRows(D, "S085S02", "C1=" + C1_.ToString());

			}
			catch
			{}
		}

		/// <summary>
		/// Returns the first snapshot whose C21 equals C21_. With no match, or with a null list
		/// (the foreach throws and the catch ends it), the default struct comes back with C21 of 0.
		/// </summary>
		private StrS085S02 SearchS085S02(int C21_, StrS085S02[] ListStrS085S02_)
		{
			StrS085S02 ReturnValue = new StrS085S02();

			try
			{
				foreach (StrS085S02 Row in ListStrS085S02_)
					if(Row.C21 == C21_)
					{
						ReturnValue = Row;
						break;
					}
			}
			catch
			{}

			return ReturnValue;
		}

		/// <summary>
		/// Rebuilds the S085S02 details for one header from S085A01, under the same
		/// at-least-two-rows rule as MakeDefult_S085003. Each new row whose C21 matches a saved
		/// snapshot gets back its A_C101, C101 and C1101, and A_C1101 ends as 2.
		/// </summary>
		private void MakeDefult_S085S02(DataManager D, int C1_, int C11_)
		{
			object Temp_ = null;
			StrS085S02[] ListS085S02 = null;
			StrS085S02 StructS085S02 = new StrS085S02();
			DB.S085A01Row Row_S085A01 = null;
			DB.S085S02Row Row = null;

			try
			{
				ItemClear(D, C1_, ref ListS085S02);

				Temp_ = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + C11_);
				if((Temp_ is DBNull ? 1 : (int)Temp_ >= 2 ? 0 : 1) != 0)
					return;
				
				foreach (DataRow Row1 in (D.T as DB).S085A01.Select("C11=" + C11_, string.Empty))
				{
					Row_S085A01 = Row1 as DB.S085A01Row;
					Row = (D.T as DB).S085S02.NewS085S02Row();
					Temp_ = (D.T as DB).S085S02.Compute("MAX(VIEWIDX)", null);
					Row.VIEWIDX = Temp_ is DBNull?1:(int)Temp_ + 1;
					Row.C1 = C1_;
					Row.C10 = Row_S085A01.C10;
					Row.C11 = Row_S085A01.C11;
					Row.C12 = Row_S085A01.C12;
					Row.C20 = Row_S085A01.C20;
					Row.C21 = Row_S085A01.C21;
					Row.C22 = Row_S085A01.C22;
					Row.C23 = Row_S085A01.C23;
					(D.T as DB).S085S02.AddS085S02Row(Row);

					StructS085S02 = SearchS085S02(Row.C21, ListS085S02);
					// A zero C21 means no snapshot was found, so rows whose own C21 is 0 never get
					// values restored.
					if(StructS085S02.C21 != 0)
					{
						Row.A_C101 = StructS085S02.A_C101;
						Row.C101 = StructS085S02.C101;
						Row.A_C1101 = 1;
						Row.C1101 = StructS085S02.C1101;
						Row.A_C1101 = 2;
					}
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Zeroes the value fields of every S085002 slot for C1, and sets C103 to an empty string,
		/// while keeping the rows and their C5 numbers.
		/// </summary>
		private void MeisaiClear(DataManager D, int C1_)
		{
			DataRow[] Rows = null;
            DB.S085002Row Row_S085002;

			try
			{
				foreach (var Row in Rows = (D.T as DB).S085002.Select("C1=" + C1_.ToString(), string.Empty))
				{
					Row_S085002 = Row as DB.S085002Row;
					Row_S085002.C101 = 0;
					Row_S085002.C102 = 0;
					Row_S085002.C103 = string.Empty;
					Row_S085002.C111 = 0;
					Row_S085002.C112 = 0;
					Row_S085002.C113 = decimal.Zero;
					Row_S085002.C114 = decimal.Zero;
				}
			}
			catch
			{}
		}

		/// <summary>
		/// Returns the S085002 slot for C1 and C5, creating it with the next VIEWIDX when absent.
		/// It gives null only if an exception occurs, since the catch leaves ReturnValue unset.
		/// </summary>
		private DB.S085002Row IsS085002Row(DataManager D, int C1_, int C5_)
		{
			object Temp_ = null;
			DB.S085002Row ReturnValue = null;
			DataRow[] Rows = null;

			try
			{
				Rows = (D.T as DB).S085002.Select("C1=" + C1_.ToString() + " AND C5=" + C5_.ToString());
				if(Rows.Length == 0)
				{
					ReturnValue = (D.T as DB).S085002.NewS085002Row();
					Temp_ = (D.T as DB).S085002.Compute("MAX(VIEWIDX)", null);
					ReturnValue.VIEWIDX = Temp_ is DBNull?1:(int)Temp_ + 1;
					ReturnValue.C1 = C1_;
					ReturnValue.C5 = C5_;
					(D.T as DB).S085002.AddS085002Row(ReturnValue);
				}
				else
					ReturnValue = Rows[0] as DB.S085002Row;
			}
			catch
			{}
			return ReturnValue;
		}
	}
}
