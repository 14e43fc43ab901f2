/*
 * Keeps KZDIRZ1 in step with KZYUZO1 and fills it, using the same scheme as KZDIRS1 but driven by
 * every KZYUZO1 row rather than KSOZK11 rows with C1 not 0. ClearMakeUserMeisai adds missing
 * KZDIRZ1 rows and removes those whose C2 matches no KZYUZO1 row. RowCalculate then fills each row
 * from its KZYUZO1 row and the DataManager's X_ZEIRISHI items, leaving columns whose A_ column is
 * 3.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ＣａｌｃｕｌａｔｅＫＺＤＩＲＺ の概要の説明です。
	/// </summary>
	public class CalculateKZDIRZ : ICalculate
	{
		public string FormName
		{
			get{return "KZDIRZ1";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				this.ClearMakeUserMeisai(D);

				foreach(DB.KZDIRZ1Row KZDIRZ1Row_ in ((DB)D.T).KZDIRZ1.Select(String.Empty))
				{
					RowCalculate(D, eventArgs_, KZDIRZ1Row_.C2);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		private void ClearMakeUserMeisai(DataManager D)
		{
			Object o = null;
			DataRow[] dr;
			DB.KZDIRZ1Row KZDIRZ1Row_;
			string sWhere = String.Empty;

			try
			{
				// All KZYUZO1 rows count here, in C1 order, with no C1 filter.
				dr = ((DB)D.T).KZYUZO1.Select(String.Empty, "C1");
				foreach (DB.KZYUZO1Row KZYUZO1Row_ in dr)
				{
					KZDIRZ1Row_ = CalculateCommon.IsKZDIRZ1Row(D, KZYUZO1Row_.C2);
					if (KZDIRZ1Row_  == null)
					{
						KZDIRZ1Row_ = ((DB)D.T).KZDIRZ1.NewKZDIRZ1Row();

						o = ((DB)D.T).KZDIRZ1.Compute("MAX(VIEWIDX)", String.Empty);
						KZDIRZ1Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);

						KZDIRZ1Row_.C1 = KZYUZO1Row_.C1;
						KZDIRZ1Row_.C2 = KZYUZO1Row_.C2;
						KZDIRZ1Row_.C3 = KZYUZO1Row_.C11;

						((DB)D.T).KZDIRZ1.AddKZDIRZ1Row(KZDIRZ1Row_);
					}
					// With no KZYUZO1 rows the filter stays empty and every KZDIRZ1 row is
					// removed; otherwise rows with a C2 outside the list go, e.g. any C2 other
					// than 2 or 7 for "C2<>2 AND C2<>7".
					sWhere += ((sWhere == String.Empty) 
						? "C2<>" + KZYUZO1Row_.C2.ToString() : " AND C2<>" + KZYUZO1Row_.C2.ToString());
				}


				dr = ((DB)D.T).KZDIRZ1.Select(sWhere);
				for (int i = 0; i < dr.Length; i++)
				{
					((DB)D.T).KZDIRZ1.Rows.Remove(dr[i]);
				}
			}
			catch (Exception E)
			{
				throw E;
			}

		}


		public void RowCalculate(DataManager D, EventArgs eventArgs_, int C2_)
		{

			try
			{
				DB.KZDIRZ1Row KZDIRZ1Row_ = CalculateCommon.IsKZDIRZ1Row(D, C2_);
				DB.KZYUZO1Row KZYUZO1Row_ = CalculateCommon.IsKZYUZO1Row(D, C2_);

				if(KZDIRZ1Row_ == null || KZYUZO1Row_ == null) return;

				KZDIRZ1Row_.C1 = KZYUZO1Row_.C1;
				// C3 is set from the source's C11 when the row is created and is overwritten here
				// from C17 on each pass.
				KZDIRZ1Row_.C3 = KZYUZO1Row_.C17;

				// The date parts come from the KZYUZO1 row: C11 from C13, C9 from C12, C12 from
				// C14 and C13 from C15; C10 is 0 when C11 is 0, else 5.
				if (KZDIRZ1Row_.A_C11 != 3) KZDIRZ1Row_.C11 = KZYUZO1Row_.C13;
				KZDIRZ1Row_.C9 = KZYUZO1Row_.C12;
				KZDIRZ1Row_.C10 = (KZDIRZ1Row_.C11 == 0) ? ((Byte)0) : ((Byte)5);
				if (KZDIRZ1Row_.A_C12 != 3) KZDIRZ1Row_.C12 = KZYUZO1Row_.C14;
				if (KZDIRZ1Row_.A_C13 != 3) KZDIRZ1Row_.C13 = KZYUZO1Row_.C15;

				// The office name comes from the KZYUZO1 row's C11 instead of a DataManager item.
				if (KZDIRZ1Row_.A_C14 != 3) KZDIRZ1Row_.C14 = KZYUZO1Row_.C11 + "税務署長";
				if (KZDIRZ1Row_.A_C15 != 3) KZDIRZ1Row_.C15 = (D["X_ZEIRISHIKBN"].I == 0)
							? D["X_ZEIRISHINM"].S : D["X_ZEIRISHIJIMUSYONM"].S;
				if (KZDIRZ1Row_.A_C16 != 3) KZDIRZ1Row_.C16 = D["X_ZEIRISHIJIMUSYONM"].S;
				if (KZDIRZ1Row_.A_C17 != 3) KZDIRZ1Row_.C17 = D["X_ZEIRISHIADR1"].S + D["X_ZEIRISHIADR2"].S;
				if (KZDIRZ1Row_.A_C18 != 3) KZDIRZ1Row_.C18 = D["X_ZEIRISHITELtel1"].S;
				if (KZDIRZ1Row_.A_C19 != 3) KZDIRZ1Row_.C19 = D["X_ZEIRISHITELtel2"].S;
				if (KZDIRZ1Row_.A_C20 != 3) KZDIRZ1Row_.C20 = D["X_ZEIRISHITELtel3"].S;

				if (KZDIRZ1Row_.A_C25 != 3) KZDIRZ1Row_.C25 = D["X_ZEIRISHISYOZOKU"].S;
				if (KZDIRZ1Row_.A_C26 != 3) KZDIRZ1Row_.C26 = D["X_ZEIRISHISHIBU"].S;
				if (KZDIRZ1Row_.A_C27 != 3) KZDIRZ1Row_.C27 = (D["X_ZEIRISHIKBN"].I == 0)
							? D["X_ZEIRISHINumber"].S : D["X_ZEIRISHIHOJINNumber"].S;

				KZDIRZ1Row_.C29 = Utility.GengoNo(KZDIRZ1Row_.C8);

				if (KZDIRZ1Row_.A_C33 != 3) KZDIRZ1Row_.C33 = KZYUZO1Row_.C17;

				if (KZDIRZ1Row_.A_C34 != 3) KZDIRZ1Row_.C34 = KZYUZO1Row_.C24 + KZYUZO1Row_.C25;
				if (KZDIRZ1Row_.A_C35 != 3) KZDIRZ1Row_.C35 = KZYUZO1Row_.C26;
				if (KZDIRZ1Row_.A_C36 != 3) KZDIRZ1Row_.C36 = KZYUZO1Row_.C27;
				if (KZDIRZ1Row_.A_C37 != 3) KZDIRZ1Row_.C37 = KZYUZO1Row_.C28;

				KZDIRZ1Row_.C102 = Utility.GengoNo(KZDIRZ1Row_.C111);
				KZDIRZ1Row_.C122 = Utility.GengoNo(KZDIRZ1Row_.C112);
				KZDIRZ1Row_.C126 = Utility.GengoNo(KZDIRZ1Row_.C113);
				KZDIRZ1Row_.C142 = Utility.GengoNo(KZDIRZ1Row_.C114);
				KZDIRZ1Row_.C146 = Utility.GengoNo(KZDIRZ1Row_.C115);
				KZDIRZ1Row_.C162 = Utility.GengoNo(KZDIRZ1Row_.C116);
				KZDIRZ1Row_.C166 = Utility.GengoNo(KZDIRZ1Row_.C117);

				if (KZDIRZ1Row_.A_C180 != 3) KZDIRZ1Row_.C180 = "　　贈　　　与";
				// Prefixed with Utility.GengoString(5) and the KZYUZO1 row's C10, and followed by
				// "年分".
				if (KZDIRZ1Row_.A_C190 != 3) KZDIRZ1Row_.C190 = Utility.GengoString(5) + KZYUZO1Row_.C10 + "年分";
			}
			catch(Exception E)
			{
				throw E;
			}
		}
	}
}
