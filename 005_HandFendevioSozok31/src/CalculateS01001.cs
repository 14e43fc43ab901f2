/*
 * Computes the S01001 per-organization figures on a DataManager, taking the Calculate_Kakutei path
 * when X_SHINKOKUKUBUN is 確定 and Calculate_Syusei otherwise. Each path walks the S010001 or
 * S010S01 rows with nonzero C1 in ascending C1, looks up related rows by the row's C2 code, fills
 * derived columns and adds them into running totals. C204 holds a share of C106 over a total and
 * C205 splits an amount by that share. When KKIHON_T_1_1_5 is 0, truncated shares are collected in
 * a list with a remainder starting at 1.0, then a second pass rounds some up and recomputes
 * dependent columns and totals. Values flagged 3 in A_C204 or A_C205 are kept instead of computed
 * ones.
 */
using System;
using System.Data;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 組織別センター用計算クラス - CalculateS01001
    /// </summary>
    public class CalculateS01001 : ICalculate
    {
        /// <summary>
        /// 按分割合の書式
        /// </summary>
        private string camelAnbunFormat = "";

        #region ICalculate メンバ

        /// <summary>
        /// 簡便帳票フォーム名の取得プロパティ
        /// </summary>
        public string FormName
        {
            get { return("S01001"); }
        }

        /// <summary>
        /// 計算メソッド
        /// </summary>
        /// <param name="D">
        /// </param>
        /// <param name="eventArgs_">
        /// </param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
        	// Set before either path runs because CalcAnbunWariai and CalcAnbunUwagakiSyusei
        	// format the finer ratio with it to get YukoSuMinus1; it is read from the DataManager,
        	// so it is refreshed on every call.
        	this.camelAnbunFormat = SozokCommonCls.AnbunWariaiStringFormat(D);

			try
			{
				// Only the exact string 確定 selects the Kakutei path; every other value goes to
				// Calculate_Syusei.
				if(D["X_SHINKOKUKUBUN"].S == "確定")
				{
					Calculate_Kakutei(D);
				}
				else
				{
					Calculate_Syusei(D);
				}
			}
			catch (Exception Ex_)
			{
			    throw Ex_;
			}			

        }

        #endregion

		//--------------------------------------------------------------
		// 確定計算
		//--------------------------------------------------------------
		/// <summary>
		/// 確定計算メソッド
		/// </summary>
		/// <param name="D"></param>
		private void Calculate_Kakutei(DataManager D)
		{
			//桁数
			object obj;

			//テーブル行
			System.Data.DataRow[] dtr;

			//按分割合用リスト
			List<SozokCommonCls.AnbunLst> LstAnbun = new List<SozokCommonCls.AnbunLst>();

			//テーブル
			DB.KSOZK11Row drKSOZK11Row;
			DB.S010001Row drS010001Row;
			DB.S030001Row drS030001Row;
			DB.S040001Row drS040001Row;
			DB.S083001Row drS083001Row;
			DB.S085001Row drS085001Row;
			DB.S088001Row drS088001Row;

			//按分割合検索用
			CalculateS01000.StrS010001 strS010001;
			strS010001 = new CalculateS01000.StrS010001();

		    //按分割合上書きチェック用
		    bool IsShogo204 = false;

			//対象件数
			int TaishoKensu = 0;

			//本来の按分計算に使用する変数
			decimal C201SUM = 0.0M;
			decimal C202SUM = 0.0M;
			decimal C203SUM = 0.0M;
			decimal C204SUM = 0.0M;
			decimal C205SUM = 0.0M;
			decimal C206SUM = 0.0M;
			decimal C207SUM = 0.0M;
			decimal C208SUM = 0.0M;
			decimal C209SUM = 0.0M;
			decimal C210SUM = 0.0M;
			decimal C211SUM = 0.0M;
			decimal C212SUM = 0.0M;
			decimal C213SUM = 0.0M;
			decimal C214SUM = 0.0M;
			decimal C215SUM = 0.0M;
			decimal C216SUM = 0.0M;
			decimal C217SUM = 0.0M;
			decimal C218SUM = 0.0M;

			//按分割合計算に使う余り
			decimal Amari = 1.0M;

			try
			{
				// Header fields are copied from S02000 before the row loop; S01000_T_1_2_3 must be
				// set first because every row's C205 is computed from it. S02000_T_1_2_4 is scaled
				// by 10000 on the way in, so 1.5 becomes 15000.
				D["S01000_T_1_2_1"].I = D["S02000_T_1_2_3"].I;
				D["S01000_T_1_2_2"].C = D["S02000_T_1_2_4"].C * 10000;
				D["S01000_T_1_2_3"].C = D["S02000_T_2_1_1"].C;

				// Counts KSOZK11 rows whose C39 is 0; a DBNull result is treated as 0. Any nonzero
				// count sends every matched row down the branch that zeroes C204 and C205 and also
				// skips the later rounding pass.
				obj = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
				if (!(obj is DBNull))
				{
					TaishoKensu = (int)obj;
				}
				else
				{
					TaishoKensu = 0;
				}

                // Reads the static CalculateS01000.ListS010001, which must already be filled
                // elsewhere; true when any entry has A_C204 = 3. The flag decides both how C205 is
                // derived and whether the total ratio is a sum or fixed at 1.0.
                IsShogo204 = this.UwagakiC204();

                // Rows with C1 = 0 are left out and the rest are visited in ascending C1. A row
                // with no matching KSOZK11 row gets no computed values and adds nothing to the
                // totals.
                foreach (DataRow dr in ((DB)D.T).S010001.Select("C1<>0", "C1"))
				{
					drS010001Row = dr as DB.S010001Row;
					drKSOZK11Row = CalculateCommon.IsKSOZK11Row(D, drS010001Row.C2);

					drS030001Row = CalculateCommon.IsS030001Row(D, drS010001Row.C2);
					drS040001Row = CalculateCommon.IsS040001Row(D, drS010001Row.C2);
					drS083001Row = CalculateCommon.IsS083001Row(D, drS010001Row.C2);
					drS085001Row = CalculateCommon.IsS085001Row(D, drS010001Row.C2);
					drS088001Row = CalculateCommon.IsS088001Row(D, drS010001Row.C2);

					if (drKSOZK11Row != null)
					{
						// Finds the ListS010001 entry for this organization's code; its A_C204 and
						// A_C205 decide whether the stored C204 and C205 replace the computed
						// ones.
						strS010001 = SearchS010001(drKSOZK11Row.C2);
						//退職組織の場合
						if (TaishoKensu != 0)
						{
							//上書きフラグ
							if (strS010001.A_C204 != 3)
							{
								// With a nonzero count, C204 and C205 become 0 with flag 4 unless
								// the entry carries flag 3, in which case its stored value is
								// copied with flag 3.
								drS010001Row.A_C204 = 4;
								drS010001Row.C204 = 0;
							}
							else
							{
								drS010001Row.A_C204 = 3;
								drS010001Row.C204 = strS010001.C204;
							}

							//上書きフラグ
							if (strS010001.A_C205 != 3)
							{
								drS010001Row.A_C205 = 4;
								drS010001Row.C205 = 0;
							}
							else
							{
								drS010001Row.A_C205 = 3;
								drS010001Row.C205 = strS010001.C205;
							}
						}
						//対象組織の場合
						else
						{
						    //期首按分割合計算部
						    decimal TempAnbunWariai;
						    if (D["KKIHON_T_1_1_5"].I == 1)
						    {
						        // With KKIHON_T_1_1_5 = 1 the ratio is the row's C106 over
						        // S01000_T_1_1_6 passed to RoundDown with -10, or 0 when the
						        // divisor is 0; no list entry is made, so these rows never reach
						        // the rounding pass.
						        TempAnbunWariai = (D["S01000_T_1_1_6"].C == 0) ? 0 : Utility.RoundDown(drS010001Row.C106 / D["S01000_T_1_1_6"].C, -10);
						    }
						    else
						    {
								// Otherwise CalcAnbunWariai returns the truncated ratio, records
								// the row in LstAnbun and lowers Amari by that ratio, so after the
								// loop Amari is 1.0 minus the sum of all truncated ratios.
								TempAnbunWariai = this.CalcAnbunWariai(ref LstAnbun, ref Amari, D, drKSOZK11Row, drS010001Row);
						    }
							
							//上書きフラグ
							if (strS010001.A_C204 != 3)
							{
								// Same flag rule for the share: flag 4 with the computed ratio, or
								// flag 3 with the stored C204.
								drS010001Row.A_C204 = 4;
								drS010001Row.C204 = TempAnbunWariai;
							}
							else
							{
								drS010001Row.A_C204 = 3;
								drS010001Row.C204 = strS010001.C204;
							}
							                            
                            //期首按分計算部
                            decimal TempAnbun;
						    // With KKIHON_T_1_1_5 = 1 and no override anywhere, the amount
						    // multiplies S01000_T_1_2_3 by C106 before dividing by S01000_T_1_1_6,
						    // so truncation of the ratio does not reach the amount; in every other
						    // case it is built from the final C204, which may be an override.
						    if (D["KKIHON_T_1_1_5"].I == 1 && IsShogo204 == false)
						    {
						        TempAnbun = (D["S01000_T_1_1_6"].C == 0) ? 0 : Utility.RoundDown(D["S01000_T_1_2_3"].C * drS010001Row.C106 / D["S01000_T_1_1_6"].C, 0);
						    }
						    else
						    {
						        TempAnbun = Utility.RoundDown(D["S01000_T_1_2_3"].C * drS010001Row.C204, 0);
						    }
                            
						    //上書きフラグ
							if (strS010001.A_C205 != 3)
							{
								drS010001Row.A_C205 = 4;
								drS010001Row.C205 = TempAnbun;
							}
							else
							{
								drS010001Row.A_C205 = 3;
								drS010001Row.C205 = strS010001.C205;
							}
						}

						// C206 and C211 come from the matching S030001 and S040001 rows and are 0
						// when no such row exists.
						drS010001Row.C206 = drS030001Row == null ? 0 : drS030001Row.C207;
						drS010001Row.C211 = drS040001Row == null ? 0 : drS040001Row.C15;

						// C301 to C306 are sums over detail tables filtered by C11 equal to the
						// row's code; C302 is the S05000 pair only for organizations whose KSOZK11
						// C27 is 0.
						drS010001Row.C301 = SozokCommonCls.IsCompute
						    (D, "S040002", "SUM(C51)",
						     "C11=" + drS010001Row.C2);
						drS010001Row.C302 = (drKSOZK11Row.C27 == 0) ?
							D["S05000_T_1_5_1"].C + D["S05000_T_2_5_1"].C : 0;
						drS010001Row.C303 = IsS060001Sum(D, drS010001Row.C2) +
							SozokCommonCls.IsCompute(D, "S060002", "SUM(C102)",
						                         	 "C11=" + drS010001Row.C2);
						drS010001Row.C304 = IsS060003Sum(D, drS010001Row.C2) +
							IsS060004Sum(D, drS010001Row.C2) +
							SozokCommonCls.IsCompute(D, "S060005", "SUM(C102)",
						                        	 "C11=" + drS010001Row.C2);
						drS010001Row.C305 = SozokCommonCls.IsCompute(D, "S070001", "SUM(C15)",
						                                             "C11=" + drS010001Row.C2) +
							SozokCommonCls.IsCompute(D, "S070002", "SUM(C15)",
						                         	 "C11=" + drS010001Row.C2);
						drS010001Row.C306 = SozokCommonCls.IsCompute(D, "S080001", "SUM(C26)",
						                                             "C11=" + drS010001Row.C2);

						drS010001Row.C311 = drS010001Row.C301 + drS010001Row.C302 +
							drS010001Row.C303 + drS010001Row.C304 +
							drS010001Row.C305 + drS010001Row.C306;

						// C401 is C205 + C206 + C211 minus C311 passed to NegativeToZero; for
						// example 1000 + 200 + 0 - 1500 hands -300 to that call.
						drS010001Row.C401 = Utility.NegativeToZero(drS010001Row.C205 + drS010001Row.C206 +
							drS010001Row.C211 - drS010001Row.C311);

						// C501 sums S112002.C12 over rows whose C2 matches this code, rounded down
						// with 2.
						drS010001Row.C501 = Utility.RoundDown(SozokCommonCls.IsCompute(D, "S112002", "SUM(C12)",
						                                                 "C2=" + drS010001Row.C2), 2);

						// C502 is drawn from S083001 or S085001, chosen by KSOZK11.F11, only when
						// C401 exceeds C501; otherwise it is 0.
						if (drS010001Row.C401 <= drS010001Row.C501)
						{
							drS010001Row.C502 = 0;
						}
						else
						{
							drS010001Row.C502 = (drKSOZK11Row.F11) ?
								(drS083001Row == null ? 0 : drS083001Row.C342 + drS083001Row.C343) :
								(drS085001Row == null ? 0 : drS085001Row.C361 + drS085001Row.C362);
						}

						// When C401 exceeds C501 the difference less C502 is rounded and passed to
						// NegativeToZero; otherwise the raw difference is kept and can be
						// negative. Example: C401 = 100 and C501 = 150 give C511 = -50, which
						// makes C702 nonzero below.
						drS010001Row.C511 = (drS010001Row.C401 > drS010001Row.C501) ?
							Utility.NegativeToZero(Utility.RoundDown(drS010001Row.C401 - drS010001Row.C501 - drS010001Row.C502, 2)) :
							drS010001Row.C401 - drS010001Row.C501;

						drS010001Row.C611 = drS088001Row == null ? 0 : drS088001Row.C111;

						drS010001Row.C701 = Utility.NegativeToZero(drS010001Row.C511 - drS010001Row.C611);
						// C702 only gets a value when C511 is negative: its absolute value less
						// the S112002 row's C13, or less 0 without such a row; with C511 = -50 and
						// C13 = 20 the argument to NegativeToZero is 30.
						drS010001Row.C702 = (drS010001Row.C511 < 0) ?
							Utility.NegativeToZero(Math.Abs(drS010001Row.C511) - (CalculateCommon.IsS112002Row(D, drS010001Row.C2) == null ? 0 : CalculateCommon.IsS112002Row(D, drS010001Row.C2).C13)) :
							0;

						//（１）～（１３）の総計
						C201SUM += drS010001Row.C204;
						C202SUM += drS010001Row.C205;
						C203SUM += drS010001Row.C206;
						C204SUM += drS010001Row.C211;
						C205SUM += drS010001Row.C301;
						C206SUM += drS010001Row.C302;
						C207SUM += drS010001Row.C303;
						C208SUM += drS010001Row.C304;
						C209SUM += drS010001Row.C305;
						C210SUM += drS010001Row.C306;
						C211SUM += drS010001Row.C311;
						C212SUM += drS010001Row.C401;
						C213SUM += drS010001Row.C501;
						C214SUM += drS010001Row.C502;
						C215SUM += drS010001Row.C511;
						C216SUM += drS010001Row.C611;
						C217SUM += drS010001Row.C701;
						C218SUM += drS010001Row.C702;
					}
				}

				//対象組織の場合
				//按分割合の端数調整を行って按分し直す
				if(TaishoKensu == 0 )
				{
				    // The second pass runs only when no KSOZK11 row has C39 = 0 and KKIHON_T_1_1_5
				    // is 0, the only case in which LstAnbun was filled.
				    if (D["KKIHON_T_1_1_5"].I == 0)
				    {
						// These seven totals are reset because Anbun_Kakutei rewrites C204, C205,
						// C401, C502, C511, C701 and C702 on the rows and adds them up again; the
						// other totals stay valid since their columns are not changed.
						C201SUM = 0.0M;
						C202SUM = 0.0M;
						C212SUM = 0.0M;
						C215SUM = 0.0M;
						C217SUM = 0.0M;
						C218SUM = 0.0M;
						C214SUM = 0.0M;
						// Argument order maps C201SUM to C204, C202SUM to C205, C212SUM to C401,
						// C215SUM to C511, C217SUM to C701, C218SUM to C702 and C214SUM to C502
						// inside Anbun_Kakutei.
						Anbun_Kakutei(D, LstAnbun , Amari, ref C201SUM, ref C202SUM, ref C212SUM, ref C215SUM, ref C217SUM, ref C218SUM, ref C214SUM);
					}
				}

				// The total ratio is the summed C204 unless KKIHON_T_1_1_5 is nonzero, no list
				// entry is overridden and the C39 count is 0; only then is exactly 1.0 written.
				D["S01000_T_1_2_4"].C = ((D["KKIHON_T_1_1_5"].I == 0) | (IsShogo204) | (TaishoKensu > 0)) ? C201SUM : 1.0M;
				// The remaining totals go to the S01000 fields in the order they were accumulated.
				D["S01000_T_1_2_5"].C = C202SUM;
				D["S01000_T_1_2_6"].C = C203SUM;
				D["S01000_T_1_2_11"].C = C204SUM;
				D["S01000_T_1_3_1"].C = C205SUM;
				D["S01000_T_1_3_2"].C = C206SUM;
				D["S01000_T_1_3_3"].C = C207SUM;
				D["S01000_T_1_3_4"].C = C208SUM;
				D["S01000_T_1_3_5"].C = C209SUM;
				D["S01000_T_1_3_6"].C = C210SUM;
				D["S01000_T_1_3_11"].C = C211SUM;
				D["S01000_T_1_4_1"].C = C212SUM;
				D["S01000_T_1_5_1"].C = C213SUM;
				D["S01000_T_1_5_2"].C = C214SUM;
				D["S01000_T_1_5_11"].C = C215SUM;
				D["S01000_T_1_6_11"].C = C216SUM;
				D["S01000_T_1_7_1"].C = C217SUM;
				D["S01000_T_1_7_2"].C = C218SUM;

			}
			catch (Exception Ex_)
			{
				throw Ex_ ;
			}
		}

		//--------------------------------------------------------------
		// 確定按分関係
		//--------------------------------------------------------------
		/// <summary>
		/// 按分割合を計算するメソッド
		/// </summary>
		/// <param name="AnbunList_"></param>
		/// <param name="Amari_"></param>
		/// <param name="D"></param>
		/// <param name="KSOZK11Row_"></param>
		/// <param name="S010001Row_"></param>
		/// <returns></returns>
		private decimal CalcAnbunWariai(ref List<SozokCommonCls.AnbunLst> AnbunList_, ref decimal Amari_, DataManager D, DB.KSOZK11Row KSOZK11Row_, DB.S010001Row S010001Row_)
		{
			// Builds one list entry per row: AnbunWariai is the ratio passed to RoundDown with
			// -KKIHON_T_1_1_2, AnbunWariai1 the same with one step more, which Anbun_Kakutei later
			// rounds up.
			SozokCommonCls.AnbunLst Str;
			Str = new SozokCommonCls.AnbunLst();

			Str.KSOZK11Row_ = KSOZK11Row_;

			Str.No_ = KSOZK11Row_.C1;
			Str.Code_ = KSOZK11Row_.C2;
			// When SozokuUtility.IsZeroHantei is true for C106 and S01000_T_1_1_6, both ratios are
			// built from 0 rather than from the quotient.
			if (SozokuUtility.IsZeroHantei(S010001Row_.C106, D["S01000_T_1_1_6"].C))
			{
				Str.AnbunWariai = Utility.RoundDown(0, D["KKIHON_T_1_1_2"].I * -1);
				Str.AnbunWariai1 = Utility.RoundDown(0,( D["KKIHON_T_1_1_2"].I + 1)* -1);

			}
			else
			{
				Str.AnbunWariai = Utility.RoundDown((S010001Row_.C106 / D["S01000_T_1_1_6"].C), D["KKIHON_T_1_1_2"].I* -1);
				Str.AnbunWariai1 = Utility.RoundDown((S010001Row_.C106 / D["S01000_T_1_1_6"].C), (D["KKIHON_T_1_1_2"].I + 1)* -1);
			}

			// YukoSuMinus1 scales AnbunWariai1 by 10 to the power KKIHON_T_1_1_2 + 1, rounds it,
			// formats it with camelAnbunFormat and converts the single character at index
			// KKIHON_T_1_1_2 to an integer.
			Str.YukoSuMinus1 = Convert.ToInt32(Utility.Round(Str.AnbunWariai1*(decimal)Math.Pow(10, D["KKIHON_T_1_1_2"].I + 1),0).ToString(this.camelAnbunFormat).Substring(D["KKIHON_T_1_1_2"].I,1));

			// Amari_ is passed by ref, so the caller's remainder falls by each ratio; three rows
			// at 0.33 leave it at 0.01.
			Amari_ = Amari_ - Str.AnbunWariai;
			AnbunList_.Add(Str);
			return(Str.AnbunWariai);
		}

		/// <summary>
		/// 按分計算ロジック
		/// 按分割合から端数調整を行った後に按分する
		/// </summary>
		/// <param name="D"></param>
		/// <param name="AList_"></param>
		/// <param name="Amari_"></param>
		/// <param name="C204SUM_"></param>
		/// <param name="C205SUM_"></param>
		/// <param name="C401SUM_"></param>
		/// <param name="C511SUM_"></param>
		/// <param name="C701SUM_"></param>
		/// <param name="C702SUM_"></param>
		/// <param name="C502SUM_"></param>
		private void Anbun_Kakutei(DataManager D, List<SozokCommonCls.AnbunLst> AList_ , decimal Amari_,
		 ref decimal C204SUM_, ref decimal C205SUM_, ref decimal C401SUM_,
		 ref decimal C511SUM_, ref decimal C701SUM_, ref decimal C702SUM_,
		 ref decimal C502SUM_)
		{
			ListComparer ListComp = new ListComparer();

			DB.S010001Row drS010001Row;
			DB.S083001Row drS083001Row;
			DB.S085001Row drS085001Row;
			
			decimal AnbunWariai ;

			try
			{
				// Sorted with ListComparer before adjusting, so that comparer's order decides
				// which rows receive a rounded-up share.
				AList_.Sort(ListComp);
				for (int i = 0 ; i < AList_.Count ; i++)
				{
					drS010001Row = CalculateCommon.IsS010001Row(D, AList_[i].Code_);
					
					drS083001Row = CalculateCommon.IsS083001Row(D, AList_[i].Code_);
					drS085001Row = CalculateCommon.IsS085001Row(D, AList_[i].Code_);
					//按分端数調整を行う場合
					if(Amari_ != 0)
					{
						// While Amari_ is nonzero, each entry's finer ratio is rounded up and
						// Amari_ falls by the increase; once it is exactly 0 the rest keep the
						// truncated ratio. Example: three entries at 0.33 leave Amari_ at 0.01; if
						// the first rounds up to 0.34, Amari_ becomes 0 and the others stay 0.33,
						// summing to 1.00.
						AnbunWariai = Utility.RoundUp(AList_[i].AnbunWariai1,
					                                   D["KKIHON_T_1_1_2"].I * -1);
						//按分割合それぞれの上書きチェック
						if(drS010001Row.A_C204 != 3)
						{
							drS010001Row.C204 = AnbunWariai;
						}

						// Amari_ is reduced even when the row's C204 is an override and keeps its
						// stored value.
						Amari_ = Amari_ - (AnbunWariai - AList_[i].AnbunWariai);

						//支給額按分
						if(drS010001Row.A_C205 != 3)
						{
							// C205 is recomputed from the row's final C204, so an overridden C204
							// still drives the amount unless C205 is itself overridden.
							drS010001Row.C205 = Utility.RoundDown(D["S01000_T_1_2_3"].C * drS010001Row.C204, 0);
						}
					}
					//按分端数調整を行わない場合
					else
					{
						AnbunWariai = AList_[i].AnbunWariai;

						//按分割合それぞれの上書きチェック
						if(drS010001Row.A_C204 != 3)
						{
							drS010001Row.C204 = AnbunWariai;
						}
						//支給額按分
						if(drS010001Row.A_C205 != 3)
						{
							drS010001Row.C205 = Utility.RoundDown(D["S01000_T_1_2_3"].C * drS010001Row.C204, 0);
						}
					}

					// C401 to C702 are recomputed with the same rules as in Calculate_Kakutei
					// because C205 may have changed; C206, C211, C311, C501 and C611 are reused
					// from the first pass.
					drS010001Row.C401 = Utility.NegativeToZero(drS010001Row.C205 + drS010001Row.C206 + drS010001Row.C211 - drS010001Row.C311);
					if (drS010001Row.C401 <= drS010001Row.C501)
					{
						drS010001Row.C502 = 0;
					}
					else
					{
						drS010001Row.C502 = (AList_[i].KSOZK11Row_.F11) ?
							(drS083001Row == null ? 0 : drS083001Row.C342 + drS083001Row.C343) :
							(drS085001Row == null ? 0 : drS085001Row.C361 + drS085001Row.C362);
					}

					drS010001Row.C511 = (drS010001Row.C401 > drS010001Row.C501) ?
						Utility.NegativeToZero(Utility.RoundDown(drS010001Row.C401 - drS010001Row.C501 - drS010001Row.C502, 2)) :
						drS010001Row.C401 - drS010001Row.C501;

					drS010001Row.C701 = Utility.NegativeToZero(drS010001Row.C511 - drS010001Row.C611);
					drS010001Row.C702 = (drS010001Row.C511 < 0) ?
						Utility.NegativeToZero(Math.Abs(drS010001Row.C511) - (CalculateCommon.IsS112002Row(D, drS010001Row.C2) == null ? 0 : CalculateCommon.IsS112002Row(D, drS010001Row.C2).C13)) :
						0;

					//（１）～（１３）の総計
					C204SUM_ += drS010001Row.C204;
					C205SUM_ += drS010001Row.C205;
					C401SUM_ += drS010001Row.C401;
					C502SUM_ += drS010001Row.C502;
					C511SUM_ += drS010001Row.C511;
					C701SUM_ += drS010001Row.C701;
					C702SUM_ += drS010001Row.C702;
				}
			}
			catch{}
		}

		/// <summary>
		/// S060001の合計（C101－C103）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="C2_"></param>
		/// <returns></returns>
		private decimal IsS060001Sum(DataManager D, int C2_)
		{
			// Adds C101 minus C103 over every S060001 row whose C11 equals the code; no rows gives
			// 0, and an exception returns whatever was summed so far.
			decimal s = 0.0M;

			try
			{
				foreach (DB.S060001Row dr in ((DB)D.T).S060001.Select("C11=" + C2_))
				{
					s += dr.C101 - dr.C103;
				}
			}
			catch{}
			return(s);
		}

		/// <summary>
		/// S060003の合計（C101－C103）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="C2_"></param>
		/// <returns></returns>
		private decimal IsS060003Sum(DataManager D, int C2_)
		{
			decimal s = 0.0M;

			try
			{
				// Same sum over S060003; it feeds C304 together with S060004 and S060005.
				foreach (DB.S060003Row dr in ((DB)D.T).S060003.Select("C11=" + C2_))
				{
					s += dr.C101 - dr.C103;
				}
			}
			catch{}
			return(s);
		}

		//--------------------------------------------------------------
		// 修正計算
		//--------------------------------------------------------------
		/// <summary>
		/// 修正計算メソッド
		/// </summary>
		/// <param name="D"></param>
		private void Calculate_Syusei(DataManager D)
		{
			//カウンタ
			object camelObj;

			//テーブル行
			System.Data.DataRow[] camelDataRow;

			//テーブル
			DB.KSOZK11Row drKSOZK11Row;

			DB.S010S01Row drS010S01Row;
			DB.S010S01Row drS010S01RowTotal;

			DB.S030S01Row drS030S01Row;
			DB.S088S01Row drS088S01Row;
			DB.S112002Row drS112002Row;

			//按分割合用リスト
			List<SozokCommonCls.AnbunLst> LstAnbun = new List<SozokCommonCls.AnbunLst>();
			bool C204Uwagaki = false;

			//対象件数
			bool C39FLG = false;
			decimal Amari = 1.0M;				//按分割合計算に使う余り

			// 計算に使用する変数
			//S01001用
			decimal C1201SUM = 0.0M;
			decimal C1202SUM = 0.0M;
			decimal C1203SUM = 0.0M;
			decimal C1204SUM = 0.0M;
			decimal C1205SUM = 0.0M;
			decimal C1206SUM = 0.0M;
			decimal C1211SUM = 0.0M;
			decimal C1301SUM = 0.0M;
			decimal C1302SUM = 0.0M;
			decimal C1303SUM = 0.0M;
			decimal C1304SUM = 0.0M;
			decimal C1305SUM = 0.0M;
			decimal C1306SUM = 0.0M;
			decimal C1311SUM = 0.0M;
			decimal C1401SUM = 0.0M;
			decimal C1501SUM = 0.0M;
			decimal C1502SUM = 0.0M;
			decimal C1511SUM = 0.0M;
			decimal C1611SUM = 0.0M;
			decimal C1701SUM = 0.0M;
			decimal C1702SUM = 0.0M;

			//本来の按分計算に使用する変数
			decimal C201SUM = 0.0M;
			decimal C202SUM = 0.0M;
			decimal C203SUM = 0.0M;
			decimal C204SUM = 0.0M;
			decimal C205SUM = 0.0M;
			decimal C206SUM = 0.0M;
			decimal C207SUM = 0.0M;
			decimal C208SUM = 0.0M;
			decimal C209SUM = 0.0M;
			decimal C210SUM = 0.0M;
			decimal C211SUM = 0.0M;
			decimal C212SUM = 0.0M;
			decimal C213SUM = 0.0M;
			decimal C214SUM = 0.0M;
			decimal C215SUM = 0.0M;
			decimal C216SUM = 0.0M;
			decimal C217SUM = 0.0M;
			decimal C218SUM = 0.0M;

			decimal C1101SUM = 0.0M;
			decimal C1102SUM = 0.0M;
			decimal C1103SUM = 0.0M;
			decimal C1104SUM = 0.0M;
			decimal C1105SUM = 0.0M;
			decimal C1106SUM = 0.0M;

			decimal TempA = 0.0M;

			try
			{
				camelObj = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
				// True when at least one KSOZK11 row has C39 = 0; in Anbun_Syusei1 it forces the
				// computed share and amount of every row to 0.
				C39FLG = !(camelObj is DBNull) && (int)camelObj != 0;

				// The row returned without a code serves as the totals row: its C106 is the
				// denominator for every share, its C1201 to C1203 are copied into each detail row,
				// and at the end it receives all sums.
				drS010S01RowTotal = CalculateCommon.IsS010S01Row(D);
				camelDataRow = ((DB)D.T).S010S01.Select("C1<>0", "C1");
				// Must run before the loop: it finds any row with A_C204 = 3 and, when
				// KKIHON_T_1_1_5 is 0, fills LstAnbun and lowers Amari, all of which Anbun_Syusei1
				// needs.
				C204Uwagaki = this.CalcAnbunUwagakiSyusei(D, camelDataRow, drS010S01RowTotal.C106, ref LstAnbun, ref Amari);

				for (int i = 0 ; i < camelDataRow.Length ; i ++)
				{
					drS010S01Row = camelDataRow[i] as DB.S010S01Row;

					drKSOZK11Row = CalculateCommon.IsKSOZK11Row(D, drS010S01Row.C2);

					drS030S01Row = CalculateCommon.IsS030S01Row(D, drS010S01Row.C2);
					CalculateCommon.IsS080S01Row(D, drS010S01Row.C2);
					CalculateCommon.IsS082S01Row(D, drS010S01Row.C2);
					CalculateCommon.IsS083S01Row(D, drS010S01Row.C2);
					CalculateCommon.IsS085S01Row(D, drS010S01Row.C2);
					drS112002Row = CalculateCommon.IsS112002Row(D, drS010S01Row.C2);
					CalculateCommon.IsS0822S1Row(D, drS010S01Row.C2);
					drS088S01Row = CalculateCommon.IsS088S01Row(D, drS010S01Row.C2);

					// Every detail row gets the same S02000 values; C203 is the base that
					// Anbun_Syusei1 multiplies by the share, and C202 is scaled by 10000 as in the
					// 確定 path.
					drS010S01Row.C201 = D["S02000_T_1_2_3"].I;
					drS010S01Row.C202 = D["S02000_T_1_2_4"].C * 10000;
					drS010S01Row.C203 = D["S02000_T_2_1_1"].C;
					drS010S01Row.C206 = drS030S01Row == null ? 0 : drS030S01Row.C207;
					drS010S01Row.C211 = CalculateCommon.IsS040001Row(D, drS010S01Row.C2) == null ? 0 : CalculateCommon.IsS040001Row(D, drS010S01Row.C2).C15;

					drS010S01Row.C301 = SozokCommonCls.IsCompute(D, "S040002", "SUM(C51)", "C11=" + drS010S01Row.C2);
					drS010S01Row.C302 = (drKSOZK11Row.C27 == 0) ?
						D["S05000_T_1_5_1"].C + D["S05000_T_2_5_1"].C : 0;
					drS010S01Row.C303 = IsS060001Sum(D, drS010S01Row.C2) + SozokCommonCls.IsCompute(D, "S060002", "SUM(C102)", "C11=" + drS010S01Row.C2);
					drS010S01Row.C304 = IsS060003Sum(D, drS010S01Row.C2) + IsS060004Sum(D, drS010S01Row.C2) + SozokCommonCls.IsCompute(D, "S060005", "SUM(C102)", "C11=" + drS010S01Row.C2);
					drS010S01Row.C305 = SozokCommonCls.IsCompute(D, "S070001", "SUM(C15)", "C11=" + drS010S01Row.C2) + SozokCommonCls.IsCompute(D, "S070002", "SUM(C15)", "C11=" + drS010S01Row.C2);
					drS010S01Row.C306 = SozokCommonCls.IsCompute(D, "S080001", "SUM(C26)", "C11=" + drS010S01Row.C2);

					drS010S01Row.C311 = drS010S01Row.C301 + drS010S01Row.C302 + drS010S01Row.C303 + drS010S01Row.C304 + drS010S01Row.C305 + drS010S01Row.C306;

					// C501 comes from the single S112002 row found for the code, not a SUM as in
					// the 確定 path, and is 0 when none exists.
					drS010S01Row.C501 = (drS112002Row == null) ? 0 : Utility.RoundDown(drS112002Row.C12, 2);

					drS010S01Row.C611 = drS088S01Row == null ? 0 : drS088S01Row.C111;

					// C1101, C1102, C1103 and C1105 are not written, only flagged 2; C1104 is
					// C1101 + C1102 - C1103 through NegativeToZero and C1106 is C1104 + C1105
					// rounded down with 3.
					drS010S01Row.A_C1101 = 2;
					drS010S01Row.A_C1102 = 2;
					drS010S01Row.A_C1103 = 2;
					drS010S01Row.C1104 = Utility.NegativeToZero(drS010S01Row.C1101 + drS010S01Row.C1102 - drS010S01Row.C1103);
					drS010S01Row.A_C1105 = 2;
					drS010S01Row.C1106 = Utility.RoundDown(drS010S01Row.C1104 + drS010S01Row.C1105, 3);

					// C1201 to C1203 are copied from the totals row with flag 1, so each row
					// starts from the totals row's values.
					drS010S01Row.A_C1201 = 1;
					drS010S01Row.C1201 = drS010S01RowTotal.C1201;
					drS010S01Row.A_C1202 = 1;
					drS010S01Row.C1202 = drS010S01RowTotal.C1202;
					drS010S01Row.A_C1203 = 1;
					drS010S01Row.C1203 = drS010S01RowTotal.C1203;
					drS010S01Row.A_C1205 = 2;

					drS010S01Row.A_C1206 = 2;
					drS010S01Row.A_C1211 = 2;
					drS010S01Row.A_C1301 = 2;
					drS010S01Row.A_C1302 = 2;
					drS010S01Row.A_C1303 = 2;
					drS010S01Row.A_C1304 = 2;
					drS010S01Row.A_C1305 = 2;
					drS010S01Row.A_C1306 = 2;
					// The 13xx, 14xx, 15xx and 17xx columns repeat the C311, C401, C511 and C701
					// formulas on their own stored inputs.
					drS010S01Row.C1311 = drS010S01Row.C1301 + drS010S01Row.C1302 +
						drS010S01Row.C1303 + drS010S01Row.C1304 +
						drS010S01Row.C1305 + drS010S01Row.C1306;

					drS010S01Row.C1401 = Utility.NegativeToZero(drS010S01Row.C1205 + drS010S01Row.C1206 +
						drS010S01Row.C1211 - drS010S01Row.C1311);

					drS010S01Row.A_C1501 = 2;

					drS010S01Row.A_C1502 = 2;
					drS010S01Row.C1511 = (drS010S01Row.C1401 > drS010S01Row.C1501) ?
						Utility.NegativeToZero(Utility.RoundDown(drS010S01Row.C1401 - drS010S01Row.C1501 - drS010S01Row.C1502, 2)) :
						drS010S01Row.C1401 - drS010S01Row.C1501;

					drS010S01Row.A_C1611 = 2;

					drS010S01Row.C1701 = Utility.NegativeToZero(drS010S01Row.C1511 - drS010S01Row.C1611);
					drS010S01Row.A_C1702 = 2;

					//差額
					drS010S01Row.C2101 = drS010S01Row.C101 - drS010S01Row.C1101;
					drS010S01Row.C2102 = drS010S01Row.C102 - drS010S01Row.C1102;
					drS010S01Row.C2103 = drS010S01Row.C103 - drS010S01Row.C1103;
					drS010S01Row.C2104 = drS010S01Row.C104 - drS010S01Row.C1104;
					drS010S01Row.C2105 = drS010S01Row.C105 - drS010S01Row.C1105;
					drS010S01Row.C2106 = drS010S01Row.C106 - drS010S01Row.C1106;
					drS010S01Row.C2201 = drS010S01Row.C201 - drS010S01Row.C1201;
					drS010S01Row.C2202 = drS010S01Row.C202 - drS010S01Row.C1202;
					drS010S01Row.C2203 = drS010S01Row.C203 - drS010S01Row.C1203;
					drS010S01Row.C2206 = drS010S01Row.C206 - drS010S01Row.C1206;
					drS010S01Row.C2211 = drS010S01Row.C211 - drS010S01Row.C1211;
					drS010S01Row.C2301 = drS010S01Row.C301 - drS010S01Row.C1301;
					drS010S01Row.C2302 = drS010S01Row.C302 - drS010S01Row.C1302;
					drS010S01Row.C2303 = drS010S01Row.C303 - drS010S01Row.C1303;
					drS010S01Row.C2304 = drS010S01Row.C304 - drS010S01Row.C1304;
					drS010S01Row.C2305 = drS010S01Row.C305 - drS010S01Row.C1305;
					drS010S01Row.C2306 = drS010S01Row.C306 - drS010S01Row.C1306;
					drS010S01Row.C2311 = drS010S01Row.C311 - drS010S01Row.C1311;
					drS010S01Row.C2501 = drS010S01Row.C501 - drS010S01Row.C1501;
					drS010S01Row.C2611 = drS010S01Row.C611 - drS010S01Row.C1611;

					//（１～１３）の総計
					C203SUM += drS010S01Row.C206;
					C204SUM += drS010S01Row.C211;
					C205SUM += drS010S01Row.C301;
					C206SUM += drS010S01Row.C302;
					C207SUM += drS010S01Row.C303;
					C208SUM += drS010S01Row.C304;
					C209SUM += drS010S01Row.C305;
					C210SUM += drS010S01Row.C306;
					C211SUM += drS010S01Row.C311;
					C213SUM += drS010S01Row.C501;
					C216SUM += drS010S01Row.C611;
					C1101SUM += drS010S01Row.C1101;
					C1102SUM += drS010S01Row.C1102;
					C1103SUM += drS010S01Row.C1103;
					C1104SUM += drS010S01Row.C1104;
					C1105SUM += drS010S01Row.C1105;
					C1106SUM += drS010S01Row.C1106;
					C1201SUM += drS010S01Row.C1201;
					C1202SUM += drS010S01Row.C1202;
					C1203SUM += drS010S01Row.C1203;
					C1204SUM += drS010S01Row.C1204;
					C1205SUM += drS010S01Row.C1205;
					C1206SUM += drS010S01Row.C1206;
					C1211SUM += drS010S01Row.C1211;
					C1301SUM += drS010S01Row.C1301;
					C1302SUM += drS010S01Row.C1302;
					C1303SUM += drS010S01Row.C1303;
					C1304SUM += drS010S01Row.C1304;
					C1305SUM += drS010S01Row.C1305;
					C1306SUM += drS010S01Row.C1306;
					C1311SUM += drS010S01Row.C1311;
					C1401SUM += drS010S01Row.C1401;
					C1501SUM += drS010S01Row.C1501;
					C1502SUM += drS010S01Row.C1502;
					C1511SUM += drS010S01Row.C1511;
					C1611SUM += drS010S01Row.C1611;
					C1701SUM += drS010S01Row.C1701;
					C1702SUM += drS010S01Row.C1702;
				}

				// TempA receives the sum of the per-row C2702 values, which is later written to
				// the totals row.
				this.Anbun_Syusei1(D, LstAnbun, camelDataRow, C204Uwagaki , C39FLG, Amari, drS010S01RowTotal.C106,
				     ref C201SUM, ref C202SUM, ref C212SUM, ref C215SUM,
				     ref C217SUM, ref C218SUM, ref TempA, ref C214SUM
					);

				// Totals row flags: 2 for C1201 to C1204, 1 for every other field listed.
				drS010S01RowTotal.A_C204 = 1;
				drS010S01RowTotal.A_C205 = 1;
				drS010S01RowTotal.A_C1101 = 1;
				drS010S01RowTotal.A_C1102 = 1;
				drS010S01RowTotal.A_C1103 = 1;
				drS010S01RowTotal.A_C1105 = 1;
				drS010S01RowTotal.A_C1201 = 2;
				drS010S01RowTotal.A_C1202 = 2;
				drS010S01RowTotal.A_C1203 = 2;
				drS010S01RowTotal.A_C1204 = 2;
				drS010S01RowTotal.A_C1205 = 1;
				drS010S01RowTotal.A_C1206 = 1;
				drS010S01RowTotal.A_C1211 = 1;
				drS010S01RowTotal.A_C1301 = 1;
				drS010S01RowTotal.A_C1302 = 1;
				drS010S01RowTotal.A_C1303 = 1;
				drS010S01RowTotal.A_C1304 = 1;
				drS010S01RowTotal.A_C1305 = 1;
				drS010S01RowTotal.A_C1306 = 1;
				drS010S01RowTotal.A_C1501 = 1;
				drS010S01RowTotal.A_C1502 = 1;
				drS010S01RowTotal.A_C1611 = 1;
				drS010S01RowTotal.A_C1702 = 1;

				// The totals row repeats the header values; its ratio then follows the 確定 rule:
				// summed C204 unless KKIHON_T_1_1_5 is nonzero with no override and no C39 = 0
				// row, in which case 1.0.
				drS010S01RowTotal.C201 = D["S02000_T_1_2_3"].I;
				drS010S01RowTotal.C202 = D["S02000_T_1_2_4"].C * 10000;
				drS010S01RowTotal.C203 = D["S02000_T_2_1_1"].C;

				//按分割合
				drS010S01RowTotal.C204 =
					((D["KKIHON_T_1_1_5"].I == 0) | (C204Uwagaki) | (C39FLG)) ?
					C201SUM : 1.0M;

				//按分総額を入力
				drS010S01RowTotal.C205 = C202SUM;
				drS010S01RowTotal.C206 = C203SUM;
				drS010S01RowTotal.C211 = C204SUM;
				drS010S01RowTotal.C301 = C205SUM;
				drS010S01RowTotal.C302 = C206SUM;
				drS010S01RowTotal.C303 = C207SUM;
				drS010S01RowTotal.C304 = C208SUM;
				drS010S01RowTotal.C305 = C209SUM;
				drS010S01RowTotal.C306 = C210SUM;
				drS010S01RowTotal.C311 = C211SUM;
				drS010S01RowTotal.C401 = C212SUM;
				drS010S01RowTotal.C501 = C213SUM;
				drS010S01RowTotal.C502 = C214SUM;
				drS010S01RowTotal.C511 = C215SUM;
				drS010S01RowTotal.C611 = C216SUM;
				drS010S01RowTotal.C701 = C217SUM;
				drS010S01RowTotal.C702 = C218SUM;
				drS010S01RowTotal.C1101 = C1101SUM;
				drS010S01RowTotal.C1102 = C1102SUM;
				drS010S01RowTotal.C1103 = C1103SUM;
				drS010S01RowTotal.C1104 = C1104SUM;
				drS010S01RowTotal.C1105 = C1105SUM;
				drS010S01RowTotal.C1106 = C1106SUM;
				drS010S01RowTotal.C1205 = C1205SUM;
				drS010S01RowTotal.C1206 = C1206SUM;
				drS010S01RowTotal.C1211 = C1211SUM;
				drS010S01RowTotal.C1301 = C1301SUM;
				drS010S01RowTotal.C1302 = C1302SUM;
				drS010S01RowTotal.C1303 = C1303SUM;
				drS010S01RowTotal.C1304 = C1304SUM;
				drS010S01RowTotal.C1305 = C1305SUM;
				drS010S01RowTotal.C1306 = C1306SUM;
				drS010S01RowTotal.C1311 = C1311SUM;
				drS010S01RowTotal.C1401 = C1401SUM;
				drS010S01RowTotal.C1501 = C1501SUM;
				drS010S01RowTotal.C1502 = C1502SUM;
				drS010S01RowTotal.C1511 = C1511SUM;
				drS010S01RowTotal.C1611 = C1611SUM;
				drS010S01RowTotal.C1701 = C1701SUM;
				drS010S01RowTotal.C1702 = C1702SUM;
				//差額
				drS010S01RowTotal.C2101 = drS010S01RowTotal.C101 - drS010S01RowTotal.C1101;
				drS010S01RowTotal.C2102 = drS010S01RowTotal.C102 - drS010S01RowTotal.C1102;
				drS010S01RowTotal.C2103 = drS010S01RowTotal.C103 - drS010S01RowTotal.C1103;
				drS010S01RowTotal.C2104 = drS010S01RowTotal.C104 - drS010S01RowTotal.C1104;
				drS010S01RowTotal.C2105 = drS010S01RowTotal.C105 - drS010S01RowTotal.C1105;
				drS010S01RowTotal.C2106 = drS010S01RowTotal.C106 - drS010S01RowTotal.C1106;
				drS010S01RowTotal.C2201 = drS010S01RowTotal.C201 - drS010S01RowTotal.C1201;
				drS010S01RowTotal.C2202 = drS010S01RowTotal.C202 - drS010S01RowTotal.C1202;
				drS010S01RowTotal.C2203 = drS010S01RowTotal.C203 - drS010S01RowTotal.C1203;
				drS010S01RowTotal.C2204 = drS010S01RowTotal.C204 - drS010S01RowTotal.C1204;
				drS010S01RowTotal.C2205 = drS010S01RowTotal.C205 - drS010S01RowTotal.C1205;
				drS010S01RowTotal.C2206 = drS010S01RowTotal.C206 - drS010S01RowTotal.C1206;
				drS010S01RowTotal.C2211 = drS010S01RowTotal.C211 - drS010S01RowTotal.C1211;
				drS010S01RowTotal.C2301 = drS010S01RowTotal.C301 - drS010S01RowTotal.C1301;
				drS010S01RowTotal.C2302 = drS010S01RowTotal.C302 - drS010S01RowTotal.C1302;
				drS010S01RowTotal.C2303 = drS010S01RowTotal.C303 - drS010S01RowTotal.C1303;
				drS010S01RowTotal.C2304 = drS010S01RowTotal.C304 - drS010S01RowTotal.C1304;
				drS010S01RowTotal.C2305 = drS010S01RowTotal.C305 - drS010S01RowTotal.C1305;
				drS010S01RowTotal.C2306 = drS010S01RowTotal.C306 - drS010S01RowTotal.C1306;
				drS010S01RowTotal.C2311 = drS010S01RowTotal.C311 - drS010S01RowTotal.C1311;
				drS010S01RowTotal.C2401 = drS010S01RowTotal.C401 - drS010S01RowTotal.C1401;
				drS010S01RowTotal.C2501 = drS010S01RowTotal.C501 - drS010S01RowTotal.C1501;
				drS010S01RowTotal.C2502 = drS010S01RowTotal.C502 - drS010S01RowTotal.C1502;
				drS010S01RowTotal.C2511 = drS010S01RowTotal.C511 - drS010S01RowTotal.C1511;
				drS010S01RowTotal.C2611 = drS010S01RowTotal.C611 - drS010S01RowTotal.C1611;
				drS010S01RowTotal.C2701 = drS010S01RowTotal.C701 - drS010S01RowTotal.C1701;
				// C2702 is the sum of per-row values, each rounded when C1702 is at least C702,
				// not C1702 minus C702 taken on the totals row.
				drS010S01RowTotal.C2702 = TempA;


			}
			catch (Exception Ex_)
			{
				throw Ex_ ;
			}
		}

		/// <summary>
		/// S060004の合計（C101－C103）
		/// </summary>
		/// <param name="D"></param>
		/// <param name="C2_"></param>
		/// <returns></returns>
		private decimal IsS060004Sum(DataManager D, int C2_)
		{
			decimal s = 0.0M;

			try
			{
				// Same sum over S060004 rows with C11 equal to the code.
				foreach (DB.S060004Row dr in ((DB)D.T).S060004.Select("C11=" + C2_))
				{
					s += dr.C101 - dr.C103;
				}
			}
			catch{}
			return(s);
		}

		//--------------------------------------------------------------
		// 修正按分関係
		//--------------------------------------------------------------

		/// <summary>
		/// 按分割合合計チェック
		/// </summary>
		/// <param name="D"></param>
		/// <param name="TargetRows_"></param>
		/// <param name="C106_"></param>
		/// <param name="LstAnbun_"></param>
		/// <param name="Amari_"></param>
		/// <returns></returns>
		private bool CalcAnbunUwagakiSyusei(DataManager D, System.Data.DataRow[] TargetRows_, decimal C106_, ref List<SozokCommonCls.AnbunLst> LstAnbun_, ref decimal Amari_)
		{
			bool retBool = false;

			SozokCommonCls.AnbunLst Str;

			DB.S010S01Row drS010S01Row;
			DB.KSOZK11Row drKSOZK11Row;
			
			try
			{
				for(int j = 0 ; j < TargetRows_.Length ; j++)
				{
					drS010S01Row = TargetRows_[j] as DB.S010S01Row;
					drKSOZK11Row = CalculateCommon.IsKSOZK11Row(D, drS010S01Row.C2);

					// retBool turns true at the first row with A_C204 = 3 and stays true for the
					// rest.
					if (retBool == false && drS010S01Row.A_C204 == 3)
					{
						retBool = true;
					}
					// List entries are built only when KKIHON_T_1_1_5 is 0; otherwise the list
					// stays empty and Amari_ unchanged.
					if(D["KKIHON_T_1_1_5"].I == 0)
					{
						Str = new SozokCommonCls.AnbunLst();

						Str.KSOZK11Row_ = drKSOZK11Row;

						Str.No_ = drS010S01Row.C1;
						Str.Code_ = drS010S01Row.C2;
						// A zero product covers a zero row C106 or a zero total C106, so neither
						// is divided; both ratios then come from 0.
						if (drS010S01Row.C106 * C106_ == 0)
						{
							Str.AnbunWariai = Utility.RoundDown(0, D["KKIHON_T_1_1_2"].I* -1);
							Str.AnbunWariai1 = Utility.RoundDown(0,( D["KKIHON_T_1_1_2"].I + 1) * -1);
                        }
                        else
                        {
							Str.AnbunWariai = Utility.RoundDown((drS010S01Row.C106 / C106_),D["KKIHON_T_1_1_2"].I * -1);
							Str.AnbunWariai1 = Utility.RoundDown((drS010S01Row.C106 / C106_), (D["KKIHON_T_1_1_2"].I + 1) * -1);
						}
                        Str.YukoSuMinus1 = Convert.ToInt32(Utility.Round(Str.AnbunWariai1*(decimal)Math.Pow(10, D["KKIHON_T_1_1_2"].I + 1), 0).ToString(this.camelAnbunFormat).Substring(D["KKIHON_T_1_1_2"].I, 1));

						// The caller's remainder falls by each truncated ratio, as in
						// CalcAnbunWariai.
						Amari_ = Amari_ - Str.AnbunWariai;

						LstAnbun_.Add(Str);
					}
				}
			}
			catch{}
			// An exception ends the scan and returns the flag found so far, with the list possibly
			// partly filled.
			return(retBool);
		}

		/// <summary>
		/// 按分計算ロジック
		/// 按分割合から端数調整を行った後に按分する
		/// </summary>
		/// <param name="D"></param>
		/// <param name="AList_"></param>
		/// <param name="TargetRows_"></param>
		/// <param name="C204Uwagaki_"></param>
		/// <param name="IsC39_"></param>
		/// <param name="Amari_"></param>
		/// <param name="C106SUM_"></param>
		/// <param name="C204SUM_"></param>
		/// <param name="C205SUM_"></param>
		/// <param name="C401SUM_"></param>
		/// <param name="C511SUM_"></param>
		/// <param name="C701SUM_"></param>
		/// <param name="C702SUM_"></param>
		/// <param name="C2702SUM_"></param>
		/// <param name="C502SUM_"></param>
		private void Anbun_Syusei1(DataManager D, List<SozokCommonCls.AnbunLst> AList_, System.Data.DataRow[] TargetRows_ , bool C204Uwagaki_ ,bool IsC39_,
		    decimal Amari_, decimal C106SUM_,
		    ref decimal C204SUM_, ref decimal C205SUM_,
            ref decimal C401SUM_, ref decimal C511SUM_, ref decimal C701SUM_,
		    ref decimal C702SUM_, ref decimal C2702SUM_, ref decimal C502SUM_)
		{
			ListComparer ListComp = new ListComparer();

			DB.KSOZK11Row ksozk11RowObj = null;

			DB.S010S01Row S010S01RowObj;
			DB.S112002Row S112002RowObj;
			DB.S083S01Row S083S01RowObj;
			DB.S085S01Row S085S01RowObj;

			decimal Tmp204 ;
			decimal Tmp205 ;

			try
			{
				//自らが按分割合を持たない統制の場合
				if(D["KKIHON_T_1_1_5"].I == 0)
				{
					// Sorted with ListComparer so the rounding adjustment reaches rows in that
					// comparer's order.
					AList_.Sort(ListComp);
					for (int i = 0 ; i < AList_.Count ; i++)
					{
						// Entries with No_ 0 are skipped, leaving that row's values out of the
						// sums.
						if(AList_[i].No_ == 0)
						{
							continue ;
						}
						else
						{
							S010S01RowObj = CalculateCommon.IsS010S01Row(D, AList_[i].Code_);
							S112002RowObj = CalculateCommon.IsS112002Row(D, S010S01RowObj.C2);

							S083S01RowObj = CalculateCommon.IsS083S01Row(D, S010S01RowObj.C2);
							S085S01RowObj = CalculateCommon.IsS085S01Row(D, S010S01RowObj.C2);
							//退職者がある組織をのぞく
							if(IsC39_)
							{
								// With any C39 = 0 row in KSOZK11, every non-overridden C204 and
								// C205 becomes 0.
								Tmp204 =  0;
								Tmp205 =  0;
							}
							else
							{
								if(Amari_ != 0)
								{
									// Same remainder rule as Anbun_Kakutei: round the finer ratio
									// up while Amari_ is nonzero and lower Amari_ by the increase.
									Tmp204 = Utility.RoundUp(AList_[i].AnbunWariai1,
									                         D["KKIHON_T_1_1_2"].I * -1);
									Amari_ -= (Tmp204 - AList_[i].AnbunWariai);
								}
								else
								{
									Tmp204 = AList_[i].AnbunWariai;
								}
								// The amount is the row's C203 times its override C204 when A_C204
								// is 3, otherwise times the adjusted share, rounded down with 0.
								Tmp205 = Utility.RoundDown(S010S01RowObj.C203 * ( S010S01RowObj.A_C204 != 3 ? Tmp204 : S010S01RowObj.C204 ), 0);
							}

							if (S010S01RowObj.A_C204 != 3)
							{
								S010S01RowObj.C204 = Tmp204;
							}

							if (S010S01RowObj.A_C205 != 3)
							{
								S010S01RowObj.C205 = Tmp205;
							}

							// C401 to C702 follow the 確定 formulas, using the S083S01 and S085S01
							// rows for C502 and the S112002 row for C702.
							S010S01RowObj.C401 = Utility.NegativeToZero(S010S01RowObj.C205 + S010S01RowObj.C206 + S010S01RowObj.C211 - S010S01RowObj.C311);
							if (S010S01RowObj.C401 <= S010S01RowObj.C501)
							{
								S010S01RowObj.C502 = 0;
							}
							else
							{
								S010S01RowObj.C502 = (AList_[i].KSOZK11Row_.F11) ?
									(S083S01RowObj == null ? 0 : S083S01RowObj.C342 + S083S01RowObj.C343) :
									(S085S01RowObj == null ? 0 : S085S01RowObj.C361 + S085S01RowObj.C362);
							}

							S010S01RowObj.C511 = (S010S01RowObj.C401 > S010S01RowObj.C501) ? Utility.NegativeToZero(Utility.RoundDown(S010S01RowObj.C401 - S010S01RowObj.C501 - S010S01RowObj.C502, 2)) : S010S01RowObj.C401 - S010S01RowObj.C501;

							S010S01RowObj.C701 = Utility.NegativeToZero(S010S01RowObj.C511 - S010S01RowObj.C611);
							S010S01RowObj.C702 = (S010S01RowObj.C511 < 0) ? Utility.NegativeToZero(Math.Abs(S010S01RowObj.C511) - (S112002RowObj != null ? S112002RowObj.C13 : 0)) : 0;

							//２０４按分・２０５按分の補正
							S010S01RowObj.C2204 = S010S01RowObj.C204 - S010S01RowObj.C1204;
							S010S01RowObj.C2205 = S010S01RowObj.C205 - S010S01RowObj.C1205;

							//２０（１～１１）
							S010S01RowObj.C2401 = S010S01RowObj.C401 - S010S01RowObj.C1401;
							S010S01RowObj.C2502 = S010S01RowObj.C502 - S010S01RowObj.C1502;
							S010S01RowObj.C2511 = S010S01RowObj.C511 - S010S01RowObj.C1511;
							S010S01RowObj.C2701 = S010S01RowObj.C701 - S010S01RowObj.C1701;
							// C2702 subtracts the other way, C1702 minus C702, and rounds down
							// with 2 only when not negative: C1702 = 40 and C702 = 25 give
							// RoundDown(15, 2), while 25 and 40 give -15 unchanged.
							S010S01RowObj.C2702 = S010S01RowObj.C1702 >= S010S01RowObj.C702 ? Utility.RoundDown(S010S01RowObj.C1702 - S010S01RowObj.C702, 2) : S010S01RowObj.C1702 - S010S01RowObj.C702;

							//（１）～（１３）の総計
							C204SUM_ += S010S01RowObj.C204;
							C205SUM_ += S010S01RowObj.C205;
							C401SUM_ += S010S01RowObj.C401;
							C502SUM_ += S010S01RowObj.C502;
							C511SUM_ += S010S01RowObj.C511;
							C701SUM_ += S010S01RowObj.C701;
							C702SUM_ += S010S01RowObj.C702;
							C2702SUM_+=S010S01RowObj.C2702;
						}
					}
				}
				//按分割合が統制の定義にある場合
				else
				{
					// When KKIHON_T_1_1_5 is not 0, every target row is processed in C1 order
					// without the list and without remainder adjustment.
					for (int i = 0 ; i < TargetRows_.Length ; i ++)
					{
						S010S01RowObj = TargetRows_[i] as DB.S010S01Row;

						ksozk11RowObj = CalculateCommon.IsKSOZK11Row(D, S010S01RowObj.C2);
						S112002RowObj = CalculateCommon.IsS112002Row(D, S010S01RowObj.C2);

						S083S01RowObj = CalculateCommon.IsS083S01Row(D, S010S01RowObj.C2);
						S085S01RowObj = CalculateCommon.IsS085S01Row(D, S010S01RowObj.C2);
						//退職者がある組織をのぞく
						if(IsC39_)
						{
							Tmp204 =  0;
							Tmp205 =  0;
						}
						else
						{
							// The share is C106 over the totals row's C106 passed to RoundDown
							// with -10, or 0 when either is 0.
							Tmp204 = C106SUM_ == 0 ? 0 : S010S01RowObj.C106 == 0 ? 0 : Utility.RoundDown(S010S01RowObj.C106 / C106SUM_, -10);

							//按分割合を上書きしない場合
							if (!C204Uwagaki_)
							{
							    // Without any override the amount multiplies C203 by C106 before
							    // dividing by the total C106; with an override anywhere it uses
							    // the row's effective share instead. Example: C203 = 1000, C106 =
							    // 1 and a total of 3 pass 1000 / 3 to RoundDown.
							    Tmp205 = (C106SUM_ == 0) ? 0 : Utility.RoundDown(S010S01RowObj.C203 * S010S01RowObj.C106 / C106SUM_, 0);
							}
							else
							{
								Tmp205 = Utility.RoundDown(S010S01RowObj.C203 * ( S010S01RowObj.A_C204 != 3 ? Tmp204 : S010S01RowObj.C204 ), 0);
							}
						}

						//上書きチェック按分割合
						if (S010S01RowObj.A_C204 != 3)
						{
							S010S01RowObj.C204 = Tmp204;
						}
						//上書きチェック支給額
						if(S010S01RowObj.A_C205 != 3)
						{
							S010S01RowObj.C205 = Tmp205;
						}
						S010S01RowObj.C401 = Utility.NegativeToZero(S010S01RowObj.C205 + S010S01RowObj.C206 +
							S010S01RowObj.C211 - S010S01RowObj.C311);
						if (S010S01RowObj.C401 <= S010S01RowObj.C501)
						{
							S010S01RowObj.C502 = 0;
						}
						else
						{
							// The KSOZK11 row is looked up per row here, whereas the list branch
							// reads the row stored in the list entry.
							S010S01RowObj.C502 = (ksozk11RowObj.F11) ?
								(S083S01RowObj == null ? 0 : S083S01RowObj.C342 + S083S01RowObj.C343) :
								(S085S01RowObj == null ? 0 : S085S01RowObj.C361 + S085S01RowObj.C362);
						}

						S010S01RowObj.C511 = (S010S01RowObj.C401 > S010S01RowObj.C501) ?
							Utility.NegativeToZero(Utility.RoundDown(S010S01RowObj.C401 -
							                                 	     S010S01RowObj.C501 -
							                                 	     S010S01RowObj.C502, 2)) :
							S010S01RowObj.C401 - S010S01RowObj.C501;

						S010S01RowObj.C701 = Utility.NegativeToZero(S010S01RowObj.C511 - S010S01RowObj.C611);

						S010S01RowObj.C702 = (S010S01RowObj.C511 < 0) ?
							Utility.NegativeToZero(Math.Abs(S010S01RowObj.C511) - (S112002RowObj != null ? S112002RowObj.C13 : 0)) :
							0;

						//２０４按分・２０５按分の補正
						S010S01RowObj.C2204 = S010S01RowObj.C204 - S010S01RowObj.C1204;
						S010S01RowObj.C2205 = S010S01RowObj.C205 - S010S01RowObj.C1205;

						//２０（１～１１）
						S010S01RowObj.C2401 = S010S01RowObj.C401 - S010S01RowObj.C1401;
						S010S01RowObj.C2502 = S010S01RowObj.C502 - S010S01RowObj.C1502;
						S010S01RowObj.C2511 = S010S01RowObj.C511 - S010S01RowObj.C1511;
						S010S01RowObj.C2701 = S010S01RowObj.C701 - S010S01RowObj.C1701;
						S010S01RowObj.C2702 = S010S01RowObj.C1702 >= S010S01RowObj.C702 ?
							Utility.RoundDown(S010S01RowObj.C1702 - S010S01RowObj.C702, 2) : S010S01RowObj.C1702 - S010S01RowObj.C702;
                        
						//（１）～（１３）の総計
						C204SUM_ += S010S01RowObj.C204;
						C205SUM_ += S010S01RowObj.C205;
						C401SUM_ += S010S01RowObj.C401;
						C502SUM_ += S010S01RowObj.C502;
						C511SUM_ += S010S01RowObj.C511;
						C701SUM_ += S010S01RowObj.C701;
						C702SUM_ += S010S01RowObj.C702;
						C2702SUM_+= S010S01RowObj.C2702;
					}
				}
			}
			catch{}
		}

		/// <summary>
		/// 按分検索メソッド
		/// </summary>
		/// <param name="C2_"></param>
		/// <returns></returns>
		private CalculateS01000.StrS010001 SearchS010001(int C2_)
		{
			CalculateS01000.StrS010001 strS010001;
			strS010001 = new CalculateS01000.StrS010001();
			// The fallback carries C1, C2, C204 and C205 set to 0 and is returned when no entry
			// has the code or when enumerating throws, as on a null ListS010001.
			strS010001.C1 = 0;
			strS010001.C2 = 0;
			strS010001.C204 = 0;
			strS010001.C205 = 0;

			try
			{
				foreach (CalculateS01000.StrS010001 temp in CalculateS01000.ListS010001)
				{
					// The first entry with a matching C2 wins; later duplicates are ignored.
					if (temp.C2 == C2_)
					{
						strS010001 = temp;
						break;
					}
				}
			}
			catch {}
			
			return(strS010001);
		}

		/// <summary>
		/// 按分割合上書きチェック
		/// </summary>
		/// <returns></returns>
		private bool UwagakiC204()
		{
			// Returns true as soon as any entry has A_C204 = 3; a null list and a list without
			// such an entry both give false.
			if (CalculateS01000.ListS010001 != null)
			{
				foreach (CalculateS01000.StrS010001 temp in CalculateS01000.ListS010001)
				{
					if (temp.A_C204 == 3)
					{
						return(true);
					}
				}
			}
			else
			{
				return(false);
			}
			return(false);
		}
    }
}
