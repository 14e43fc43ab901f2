/*
 * Derives the dependent columns of KSOZK11 rows and their A_ settings. Calculate passes each row
 * whose C1 is not 0, in VIEWIDX order, to RowCalculate. RowCalculate reads the row, DataManager
 * items and the S010S01 row for the same C2. Midway it commits the edit and calls
 * RowCalculate_Change, which counts C91 over the whole table. AddTempu then makes sure KZDIRS1,
 * KZTPS11 and KZTPS21 each hold a row for that C2.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// ＣａｌｃｕｌａｔｅＫＳＯＺＫ１ の概要の説明です。
	/// </summary>
	public class CalculateKSOZK1 : ICalculate
	{
		/// <summary>
		/// Calculate clears this and RowCalculate sets it true whenever it changes C43, so after
		/// Calculate it tells whether any row's C43 changed; RowCalculate alone never clears it.
		/// </summary>
		private bool camelCloseKoseiForm;
		public bool IsCloseKoseiForm
		{
			set { camelCloseKoseiForm = value; }
			get { return camelCloseKoseiForm; }
		}

		public string FormName
		{
			get{return "KSOZK1";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				camelCloseKoseiForm = false;

				foreach(DB.KSOZK11Row KSOZK11Row_ in ((DB)D.T).KSOZK11.Select("C1<>0", "VIEWIDX"))
				{
					RowCalculate(D, eventArgs_, KSOZK11Row_);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}


		/// <summary>
		/// Null rows and rows with C2 of 1 are left untouched. A column guarded by a check that its
		/// A_ column is not 3 keeps its current value when that A_ column is 3.
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.KSOZK11Row KSOZK11Row_)
		{
			try
			{
				if (KSOZK11Row_ == null) return;
				if (KSOZK11Row_.C2 == 1) return; 

				object o = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する'");
				int iCOUNT = ((o is System.DBNull) ? 0 : ((int)o));

				DB.S010S01Row S010S01Row_ = CalculateCommon.IsS010S01Row(D, KSOZK11Row_.C2);

				KSOZK11Row_.BeginEdit();

				// C1001 of 0 forces "利用不可"; otherwise, unless A_C91 is 3, a KKIHON_T_1_1_9 item of
				// 1 gives "利用する" and any other value gives "利用しない".
				if (KSOZK11Row_.C1001 == 0)
				{
					KSOZK11Row_.A_C91 = 1;
					KSOZK11Row_.C91 = "利用不可";
				}
				else if (KSOZK11Row_.A_C91 != 3)
				{
					KSOZK11Row_.A_C91 = 4;
					KSOZK11Row_.C91 = (D["KKIHON_T_1_1_9"].I == 1) ? "利用する" : "利用しない";
				}

				if (KSOZK11Row_.C91 == "利用する")
				{
					KSOZK11Row_.A_C90 = 2;
				}
				else
				{
					KSOZK11Row_.A_C90 = 1;
					KSOZK11Row_.C90 = String.Empty;
				}

				KSOZK11Row_.C7  = Utility.GengoNo(KSOZK11Row_.C12);

				KSOZK11Row_.C25 = CalculateCommon.IsNenrei(D, KSOZK11Row_.C12, KSOZK11Row_.C13, KSOZK11Row_.C14, KSOZK11Row_.C15);
				// The edit is ended so the values set so far are committed before
				// RowCalculate_Change counts C91 across the table, then reopened for the remaining
				// columns.
				KSOZK11Row_.EndEdit();
				this.RowCalculate_Change(D, eventArgs_, KSOZK11Row_);
				KSOZK11Row_.BeginEdit();

				// A C34 of 0 resets C30 and C31 to 0, which also makes F1 false below.
				if (KSOZK11Row_.C34 == 0)
				{
					KSOZK11Row_.A_C30 = 1;
					KSOZK11Row_.C30 = 0;
				}
				else
				{
					KSOZK11Row_.A_C30 = 2;
				}

				if (KSOZK11Row_.C34 == 0)
				{
					KSOZK11Row_.A_C31 = 1;
					KSOZK11Row_.C31 = 0;
				}
				else
				{
					KSOZK11Row_.A_C31 = 2;
				}

				if (KSOZK11Row_.A_C32 != 3) KSOZK11Row_.C32 = KSOZK11Row_.C30;

				if (KSOZK11Row_.A_C33 != 3) KSOZK11Row_.C33 = KSOZK11Row_.C31;


				// C50 is zeroed only when A_C50 moves from 2 to 5, on the first pass after C36
				// turns non-zero; later passes keep its value. C54 follows the same rule.
				if (KSOZK11Row_.C36 == 0)
				{
					KSOZK11Row_.A_C50 = 2;
				}
				else
				{
					if (KSOZK11Row_.A_C50 == 2) KSOZK11Row_.C50 = 0;
					KSOZK11Row_.A_C50 = 5;
				}

				if (KSOZK11Row_.C36 == 0)
				{
					KSOZK11Row_.A_C54 = 2;
				}
				else
				{
					if (KSOZK11Row_.A_C54 == 2) KSOZK11Row_.C54 = 0;
					KSOZK11Row_.A_C54 = 5;
				}

				// With X_SHINKOKUKUBUN "確定", C43 becomes "作成しない" without setting the flag;
				// otherwise the S010S01 amounts decide, and a change sets the flag.
				if (D["X_SHINKOKUKUBUN"].S == "確定")
				{
					if (KSOZK11Row_.A_C43 != 3) KSOZK11Row_.C43 = "作成しない";
				}
				else if (KSOZK11Row_.A_C43 != 3)
				{
					if (S010S01Row_ != null)
					{
						// && binds tighter than ||, so this is true when C2701 < 0, or C2702 < 0,
						// or all of C2106 < 0, C2511 < 0, C2701 <= 0 and C2702 <= 0; e.g. C2701 0,
						// C2702 0, C2106 -1, C2511 -1 gives "作成する", but C2511 of 0 instead gives
						// "作成しない".
						if (S010S01Row_.C2701 < 0m || S010S01Row_.C2702 < 0m ||
							(S010S01Row_.C2106 < 0m && S010S01Row_.C2511 < 0m) &&
							(S010S01Row_.C2701 <= 0m && S010S01Row_.C2702 <= 0m))
						{
							if (KSOZK11Row_.C43 != "作成する") camelCloseKoseiForm = true; 
							KSOZK11Row_.C43 = "作成する";
						}
						else
						{
							if (KSOZK11Row_.C43 != "作成しない") camelCloseKoseiForm = true; 
							KSOZK11Row_.C43 = "作成しない";
						}
					}
					else
					{
						if (KSOZK11Row_.C43 != "作成しない") camelCloseKoseiForm = true; 
						KSOZK11Row_.C43 = "作成しない";
					}
				}

				if (D["KKIHON_T_1_1_3"].I == 1)
				{
					if (KSOZK11Row_.A_C44 != 3) KSOZK11Row_.C44 = "作成する";
				}
				else if (KSOZK11Row_.A_C44 != 3)
				{
					KSOZK11Row_.C44 = "作成しない";
				}

//この「Ｆ１～Ｆ４」のブール変数は、帳票での「不可視プロパティ」に使用される。
//定数値ではプロパティの"Visible値"を変更できないので、ブール変数を使用する。
				KSOZK11Row_.F1 = ((KSOZK11Row_.C30 * KSOZK11Row_.C31 == 0))?(false):(true);
				// F1 is false when C30 or C31 is 0; F2 is false only when that holds and C34 is
				// not 0, so a C34 of 0 leaves F2 true even though C30 and C31 were just zeroed.
				KSOZK11Row_.F2 = ((KSOZK11Row_.C30 * KSOZK11Row_.C31 == 0) && (KSOZK11Row_.C34 != 0))?(false):(true);
				// With C35 not 1, F3 is false; with C35 of 1 it is false only when C32 or C33 is 0
				// and C34 is not 0. F4 mirrors F1 for C32 and C33.
				KSOZK11Row_.F3 = ((KSOZK11Row_.C32 * KSOZK11Row_.C33 == 0 || KSOZK11Row_.C35 != 1)
								&& (KSOZK11Row_.C34 != 0 || KSOZK11Row_.C35 != 1))?(false):(true);
				KSOZK11Row_.F4 = ((KSOZK11Row_.C32 * KSOZK11Row_.C33 == 0))?(false):(true);

				// F11 is true when at least two of these seven columns are 0, and F12 when at
				// least one is.
				KSOZK11Row_.F11 = this.IsNozeiyuyoCyoseiFlg(new Byte[7]{
									KSOZK11Row_.C39,
									KSOZK11Row_.C40,
									KSOZK11Row_.C47,
									KSOZK11Row_.C49,
									KSOZK11Row_.C51,
									KSOZK11Row_.C52,
									KSOZK11Row_.C53},
									2);
				KSOZK11Row_.F12 = this.IsNozeiyuyoCyoseiFlg(new Byte[7]{
									KSOZK11Row_.C39,
									KSOZK11Row_.C40,
									KSOZK11Row_.C47,
									KSOZK11Row_.C49,
									KSOZK11Row_.C51,
									KSOZK11Row_.C52,
									KSOZK11Row_.C53},
									1);

				// C1001 of 0 fills C1002 with "被相続人" unless A_C1002 is 3, copies C11 into C1003
				// and sets the A_ columns of C1005 to C1008 and C1011 to 2; other values clear
				// these and set C1011 to 1.
				Boolean IsHiSoZokuSya = ((KSOZK11Row_.C1001 == 0))?true:false;

				if (IsHiSoZokuSya)
				{
					if (KSOZK11Row_.A_C1002 != 3)
					{
						KSOZK11Row_.A_C1002 = 4;
						KSOZK11Row_.C1002 = "被相続人";
					}
				}
				else
				{
					KSOZK11Row_.A_C1002 = 1;
					KSOZK11Row_.C1002 = String.Empty;
				}

				if (IsHiSoZokuSya)
				{
					KSOZK11Row_.C1003 = KSOZK11Row_.C11;
				}
				else
				{
					KSOZK11Row_.C1003 = String.Empty;
				}

				if (IsHiSoZokuSya)
				{
					KSOZK11Row_.A_C1005 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1005 = 1;
					KSOZK11Row_.C1005 = String.Empty;
				}

				if (IsHiSoZokuSya)
				{
					KSOZK11Row_.A_C1006 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1006 = 1;
					KSOZK11Row_.C1006 = 0;
				}

				if (IsHiSoZokuSya)
				{
					KSOZK11Row_.A_C1007 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1007 = 1;
					KSOZK11Row_.C1007 = 0;
				}

				if (IsHiSoZokuSya)
				{
					KSOZK11Row_.A_C1008 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1008 = 1;
					KSOZK11Row_.C1008 = 0;
				}

				if (IsHiSoZokuSya)
				{
					KSOZK11Row_.A_C1011 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1011 = 5;
					KSOZK11Row_.C1011 = 1;
				}

				// Rows with C1001 not 0 now have C1011 of 1, so C1012 to C1021 are kept only for
				// rows with C1001 of 0 and a stored C1011 of 0.
				Boolean IsVisible = ((KSOZK11Row_.C1011 == 0))?true:false;

				if (IsVisible)
				{
					KSOZK11Row_.A_C1012 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1012 = 1;
					KSOZK11Row_.C1012 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1013 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1013 = 1;
					KSOZK11Row_.C1013 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1014 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1014 = 1;
					KSOZK11Row_.C1014 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1015 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1015 = 1;
					KSOZK11Row_.C1015 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1016 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1016 = 1;
					KSOZK11Row_.C1016 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1017 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1017 = 1;
					KSOZK11Row_.C1017 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1018 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1018 = 1;
					KSOZK11Row_.C1018 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1019 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1019 = 1;
					KSOZK11Row_.C1019 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1020 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1020 = 1;
					KSOZK11Row_.C1020 = String.Empty;
				}

				if (IsVisible)
				{
					KSOZK11Row_.A_C1021 = 2;
				}
				else
				{
					KSOZK11Row_.A_C1021 = 1;
					KSOZK11Row_.C1021 = String.Empty;
				}

				KSOZK11Row_.EndEdit();

				AddTempu(D, KSOZK11Row_);
			}
			catch(Exception E)
			{
				throw E;
			}
		}

		/// <summary>
		/// Sets A_C92 to 2 when any KSOZK11 row has C91 "利用する", and otherwise sets it to 1 and
		/// empties C92. D.InvokeEvent is switched off meanwhile and restored in finally, also on a
		/// null row or an exception.
		/// </summary>
		public void RowCalculate_Change(DataManager D, EventArgs eventArgs_, DB.KSOZK11Row KSOZK11Row_)
		{
			bool SaveValue = D.InvokeEvent;
			try
			{
				if (KSOZK11Row_ == null) return;
				D.InvokeEvent = false;

				object o = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C91='利用する'");
				int iCOUNT = ((o is System.DBNull) ? 0 : ((int)o));

				bool b = (iCOUNT > 0) ? true : false;


				KSOZK11Row_.BeginEdit();

				if (b)
				{
					KSOZK11Row_.A_C92 = 2;
				}
				else
				{
					KSOZK11Row_.A_C92 = 1;
					KSOZK11Row_.C92 = String.Empty;
				}

				KSOZK11Row_.EndEdit();
			}
			finally
			{
				D.InvokeEvent = SaveValue;
			}
		}

		/// <summary>
		/// Counts zeros in order and returns true once the count reaches Sum_; {1,0,0,...} with
		/// Sum_ 2 returns true at the third entry. An empty array returns false.
		/// </summary>
		private Boolean IsNozeiyuyoCyoseiFlg(Byte[] Target_, Int32 Sum_)
		{
			Int32 i = 0;

			foreach (var j in Target_)
			{
				if (j == 0) i = i + 1;
				if (i >= Sum_) return true;
			}
			return false;

		}

		/// <summary>
		/// ＤＢインスタンスのレコードを作成する
		/// </summary>
		/// <param name="D"></param>
		/// <param name="KSOZK11Row_"></param>
		private void	AddTempu(DataManager D, DB.KSOZK11Row KSOZK11Row_)
		{
			// Each of the three tables gets a row, copying C1 and C2, only when CalculateCommon
			// finds none for this C2.
			try
			{
				if (CalculateCommon.IsKZDIRS1Row(D, KSOZK11Row_.C2) == null)
				{
					object o = ((DB)D.T).KZDIRS1.Compute("MAX(VIEWIDX)", String.Empty);
					DB.KZDIRS1Row KZDIRS1Row_ = ((DB)D.T).KZDIRS1.NewKZDIRS1Row();
					// MAX over an empty table is DBNull, so the first row gets VIEWIDX 1;
					// otherwise it is the largest plus one, e.g. 4 gives 5.
					KZDIRS1Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);
					KZDIRS1Row_.C1 = KSOZK11Row_.C1;
					KZDIRS1Row_.C2 = KSOZK11Row_.C2;
					((DB)D.T).KZDIRS1.AddKZDIRS1Row(KZDIRS1Row_);
				}

				if (CalculateCommon.IsKZTPS11Row(D, KSOZK11Row_.C2) == null)
				{
					object o = ((DB)D.T).KZTPS11.Compute("MAX(VIEWIDX)", String.Empty);
					DB.KZTPS11Row KZTPS11Row_ = ((DB)D.T).KZTPS11.NewKZTPS11Row();
					KZTPS11Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);
					KZTPS11Row_.C1 = KSOZK11Row_.C1;
					KZTPS11Row_.C2 = KSOZK11Row_.C2;
					((DB)D.T).KZTPS11.AddKZTPS11Row(KZTPS11Row_);
				}

				if (CalculateCommon.IsKZTPS21Row(D, KSOZK11Row_.C2) == null)
				{
					object o = ((DB)D.T).KZTPS21.Compute("MAX(VIEWIDX)", String.Empty);
					DB.KZTPS21Row KZTPS21Row_ = ((DB)D.T).KZTPS21.NewKZTPS21Row();
					KZTPS21Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);
					KZTPS21Row_.C1 = KSOZK11Row_.C1;
					KZTPS21Row_.C2 = KSOZK11Row_.C2;
					((DB)D.T).KZTPS21.AddKZTPS21Row(KZTPS21Row_);
				}
			}
			catch(Exception E)
			{
				throw E;
			}
		}
	}
}
