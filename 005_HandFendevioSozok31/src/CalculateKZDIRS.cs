/*
 * Keeps KZDIRS1 in step with KSOZK11 and fills it. Calculate first runs ClearMakeUserMeisai, which
 * adds a KZDIRS1 row for each KSOZK11 row with C1 not 0 that lacks one. It also removes KZDIRS1
 * rows whose C2 matches none of those rows. It then runs RowCalculate per remaining row, copying
 * DataManager items and KSOZK11 columns into it; columns whose A_ column is 3 are not overwritten.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ＣａｌｃｕｌａｔｅＫＺＤＩＲＳ の概要の説明です。
	/// </summary>
	public class CalculateKZDIRS : ICalculate
	{
		public string FormName
		{
			get{return "KZDIRS1";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			
			try
			{
				this.ClearMakeUserMeisai(D);

				foreach(DB.KZDIRS1Row KZDIRS1Row_ in ((DB)D.T).KZDIRS1.Select(String.Empty))
				{
					RowCalculate(D, eventArgs_, KZDIRS1Row_.C2);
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
			DB.KZDIRS1Row KZDIRS1Row_;
			string sWhere = String.Empty;

			try
			{
				dr = ((DB)D.T).KSOZK11.Select("C1<>0", "C1");
				foreach (DB.KSOZK11Row KSOZK11Row_ in dr)
				{
					KZDIRS1Row_ = CalculateCommon.IsKZDIRS1Row(D, KSOZK11Row_.C2);
					if (KZDIRS1Row_  == null)
					{
						KZDIRS1Row_ = ((DB)D.T).KZDIRS1.NewKZDIRS1Row();

						o = ((DB)D.T).KZDIRS1.Compute("MAX(VIEWIDX)", String.Empty);
						KZDIRS1Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);

						KZDIRS1Row_.C1 = KSOZK11Row_.C1;
						KZDIRS1Row_.C2 = KSOZK11Row_.C2;
						KZDIRS1Row_.C3 = KSOZK11Row_.C11;

						((DB)D.T).KZDIRS1.AddKZDIRS1Row(KZDIRS1Row_);
					}
					// The filter collects every KSOZK11 C2, e.g. 3 and 5 give "C2<>3 AND C2<>5",
					// and the rows it matches are removed. With no qualifying KSOZK11 rows the
					// filter stays empty, Select returns every row, and all KZDIRS1 rows are
					// removed.
					sWhere += ((sWhere == String.Empty) 
						? "C2<>" + KSOZK11Row_.C2.ToString() : " AND C2<>" + KSOZK11Row_.C2.ToString());

				}


				// Select returns an array, so removing rows from the table inside the loop does
				// not disturb it.
				dr = ((DB)D.T).KZDIRS1.Select(sWhere);
				for (int i = 0; i < dr.Length; i++)
				{
					((DB)D.T).KZDIRS1.Rows.Remove(dr[i]);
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
				DB.KZDIRS1Row KZDIRS1Row_ = CalculateCommon.IsKZDIRS1Row(D, C2_);
				DB.KSOZK11Row KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, C2_, false);

				// Nothing is written when either row is missing for this C2.
				if(KZDIRS1Row_ == null || KSOZK11Row_ == null) return;

				KZDIRS1Row_.C1 = KSOZK11Row_.C1;
				KZDIRS1Row_.C3 = KSOZK11Row_.C11;

				if (KZDIRS1Row_.A_C11 != 3) KZDIRS1Row_.C11 = D["X_TEISYUTSUDAYyy"].I;
				KZDIRS1Row_.C9 = D["X_TEISYUTSUDAYera"].S;
				// C10 is 0 when C11 is 0 and 5 otherwise, using C11 after the possible overwrite
				// above.
				KZDIRS1Row_.C10 = (KZDIRS1Row_.C11 == 0) ? ((Byte)0) : ((Byte)5);
				if (KZDIRS1Row_.A_C12 != 3) KZDIRS1Row_.C12 = D["X_TEISYUTSUDAYmm"].I;
				if (KZDIRS1Row_.A_C13 != 3) KZDIRS1Row_.C13 = D["X_TEISYUTSUDAYdd"].I;

				if (KZDIRS1Row_.A_C14 != 3) KZDIRS1Row_.C14 = D["X_ZEIMUSHOzeimushoNM"].S + "税務署長";
				// X_ZEIRISHIKBN of 0 takes X_ZEIRISHINM and any other value takes
				// X_ZEIRISHIJIMUSYONM; C27 below picks between the two number items the same way.
				if (KZDIRS1Row_.A_C15 != 3) KZDIRS1Row_.C15 = (D["X_ZEIRISHIKBN"].I == 0)
					? D["X_ZEIRISHINM"].S : D["X_ZEIRISHIJIMUSYONM"].S;

				if (KZDIRS1Row_.A_C16 != 3) KZDIRS1Row_.C16 = D["X_ZEIRISHIJIMUSYONM"].S;
				if (KZDIRS1Row_.A_C17 != 3) KZDIRS1Row_.C17 = D["X_ZEIRISHIADR1"].S + D["X_ZEIRISHIADR2"].S;
				if (KZDIRS1Row_.A_C18 != 3) KZDIRS1Row_.C18 = D["X_ZEIRISHITELtel1"].S;
				if (KZDIRS1Row_.A_C19 != 3) KZDIRS1Row_.C19 = D["X_ZEIRISHITELtel2"].S;
				if (KZDIRS1Row_.A_C20 != 3) KZDIRS1Row_.C20 = D["X_ZEIRISHITELtel3"].S;

				if (KZDIRS1Row_.A_C25 != 3) KZDIRS1Row_.C25 = D["X_ZEIRISHISYOZOKU"].S;
				if (KZDIRS1Row_.A_C26 != 3) KZDIRS1Row_.C26 = D["X_ZEIRISHISHIBU"].S;
				if (KZDIRS1Row_.A_C27 != 3) KZDIRS1Row_.C27 = (D["X_ZEIRISHIKBN"].I == 0)
					? D["X_ZEIRISHINumber"].S : D["X_ZEIRISHIHOJINNumber"].S;

				KZDIRS1Row_.C29 = Utility.GengoNo(KZDIRS1Row_.C8);

				if (KZDIRS1Row_.A_C33 != 3) KZDIRS1Row_.C33 = KSOZK11Row_.C11;

				if (KZDIRS1Row_.A_C34 != 3) KZDIRS1Row_.C34 = KSOZK11Row_.C18 + KSOZK11Row_.C19;
				if (KZDIRS1Row_.A_C35 != 3) KZDIRS1Row_.C35 = KSOZK11Row_.C20;
				if (KZDIRS1Row_.A_C36 != 3) KZDIRS1Row_.C36 = KSOZK11Row_.C21;
				if (KZDIRS1Row_.A_C37 != 3) KZDIRS1Row_.C37 = KSOZK11Row_.C22;

				KZDIRS1Row_.C102 = Utility.GengoNo(KZDIRS1Row_.C111);
				KZDIRS1Row_.C122 = Utility.GengoNo(KZDIRS1Row_.C112);
				KZDIRS1Row_.C126 = Utility.GengoNo(KZDIRS1Row_.C113);
				KZDIRS1Row_.C142 = Utility.GengoNo(KZDIRS1Row_.C114);
				KZDIRS1Row_.C146 = Utility.GengoNo(KZDIRS1Row_.C115);
				KZDIRS1Row_.C162 = Utility.GengoNo(KZDIRS1Row_.C116);
				KZDIRS1Row_.C166 = Utility.GengoNo(KZDIRS1Row_.C117);

				if (KZDIRS1Row_.A_C180 != 3) KZDIRS1Row_.C180 = "　　相　　　続";
				// Built as era, year, "年", month, "月", day, "日相続開始" from the X_SOZOKUDAY items,
				// with no padding.
				if (KZDIRS1Row_.A_C190 != 3) KZDIRS1Row_.C190 = D["X_SOZOKUDAYera"].S + D["X_SOZOKUDAYyy"].S + "年" + D["X_SOZOKUDAYmm"].S + "月" + D["X_SOZOKUDAYdd"].S + "日相続開始";
			}
			catch(Exception E)
			{
				throw E;
			}
		}

	}
}
