/*
 * Computes the S03001 form by deriving, for each heir row, an apportioning ratio (C202) from C106
 * against a total, a taxable value (C203) from that ratio, a share of acquired property (C206)
 * from C205, and their sum (C207), then writing column totals back into the DataManager. When
 * X_SHINKOKUKUBUN is 確定 only the S030001 rows are computed; otherwise the S030S01 correction rows
 * and the S080S01 rows are computed too. Ratios are truncated to KKIHON_T_1_1_2 digits, and the
 * Anbun_ methods then hand out the shortfall from 1 one unit at a time, except when KKIHON_T_1_1_5
 * is 1. Entries flagged 3 in A_C202 or A_C203 keep their stored value instead of the computed one.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

using Hand.Fendevio;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Holds no state besides camelAnbunFormat, which Calculate refreshes on each call; all results
    /// are written into the DataManager's named items and its typed DB tables.
    /// </summary>
    public class CalculateS03001 : ICalculate
    {
        /// <summary>
        /// Number format from SozokCommonCls.AnbunWariaiStringFormat, used to turn a ratio scaled
        /// to an integer into text so that one digit can be picked out for YukoSuMinus1.
        /// </summary>
        private string camelAnbunFormat;

        /// <summary>
        /// 帳票名
        /// </summary>
        public string FormName
        {
            get
            {
                return "S03001";
            }
        }

        /// <summary>
        /// 計算式の実装
        /// </summary>
        /// <param name="D"></param>
        public void Calculate(DataManager D, System.EventArgs eventArgs_)
        {
            // Must be set before either computation runs, because the ratio lists built in
            // CalcAnbunWariai and Calculate_Syusei1 are formatted with it.
            camelAnbunFormat = SozokCommonCls.AnbunWariaiStringFormat(D);

            try
            {
                // Any value other than 確定, empty included, runs the 確定 computation on S030001 and
                // then the correction pass on S030S01 and S080S01.
                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    Calculate_Kakutei(D);
                }
                else
                {
                    Calculate_Kakutei(D);
                    Calculate_Syusei1(D);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        #region 確定値計算

        /// <summary>
        /// Sub Calculate_Kakutei
        ///'計算式のみ実装
        /// </summary>
        /// <param name="D"></param>
        private void Calculate_Kakutei(DataManager D)
        {
            // Stored entry from CalculateS03000.ListS030001 matching the current row's C2; its
            // A_C202 and A_C203 decide whether stored or computed values are kept.
            CalculateS03000.StrS030001 s03000;
            s03000 = new CalculateS03000.StrS030001();
            DataRow[] r3 = null;

            List<SozokCommonCls.AnbunLst> AnbunList = new List<SozokCommonCls.AnbunLst>();
            bool uwagakiC202 = false;
            // Amari is the part of 1 not yet covered by the truncated ratios; CalcAnbunWariai
            // subtracts each row's ratio, and Anbun_Kakutei spends what is left.
            decimal Amari = 1;
            decimal x202 = 0, x203 = 0;
            decimal SUMC202 = 0, SUMC203 = 0, SUMC205 = 0, SUMC206 = 0, SUMC207 = 0;

            try
            {
                //取得財産分
                D["S03000_T_1_2_1"].C = D["S02000_T_2_1_2"].C;
                D["S03000_T_2_1_1"].C = D["S02000_T_2_1_1"].C;
                D["S03000_T_2_1_2"].C = D["S02000_T_2_1_2"].C;

                //取得財産 - 課税価格の基礎に算入した相続財産の価格 （3）
                D["S03000_T_1_2_4"].C = D["S03000_T_2_1_1"].C - D["S03000_T_2_1_2"].C;

                //C202の上書きがあるかどうか
                uwagakiC202 = UwagakiC202();


                //S03000_T_2_1
                r3 = ((DB)D.T).S030001.Select("C1<>0", "C1");

                //行ごとに計算する
                foreach (DB.S030001Row R3 in r3)
                {
                    //S030001検索
                    s03000 = SearchS030001(R3.C2);

                    //'正味遺産額がゼロの時
                    if (D["KKIHON_T_1_1_5"].I == 1)
                    {
                        // With KKIHON_T_1_1_5 equal to 1 the ratio is C106 over S03000_T_1_1_6
                        // directly, cut with a digit argument of -10 and with no remainder
                        // handling; a zero total gives 0 instead of dividing.
                        x202 = (D["S03000_T_1_1_6"].C == 0 ? 0 : Utility.RoundDown(R3.C106 / D["S03000_T_1_1_6"].C, -10));
                    }
                    else
                    {
                        //正味遺産額がゼロでない時はC106の按分割合
                        x202 = CalcAnbunWariai(ref AnbunList, ref Amari, D, R3);
                    }

                    //[確定] 他の相続人等が行った認定の有無（C202）
                    if (s03000.A_C202 != 3)
                    {
                        // In the list-based case x202 is 0 here, since CalcAnbunWariai always
                        // returns 0; Anbun_Kakutei writes the real ratio later for rows not
                        // flagged 3. 4 is the flag this code writes for a computed C202.
                        R3.A_C202 = 4;
                        R3.C202 = x202;
                    }
                    else
                    {
                        R3.A_C202 = 3;
                        // A stored entry flagged 3 keeps its saved C202, and the row keeps flag 3
                        // so that Anbun_Kakutei leaves C202 alone.
                        R3.C202 = s03000.C202;
                    }

                    //正味遺産額がゼロの時はC106の割合
                    if (D["KKIHON_T_1_1_5"].I == 1 && !uwagakiC202)
                    {
                        // Example: S03000_T_1_2_1 of 9,000,000, C106 of 1 and S03000_T_1_1_6 of 3
                        // give 3,000,000. If any stored C202 exists, C203 follows C202 instead; in
                        // the list-based case C202 is still 0, so C203 is provisional until
                        // Anbun_Kakutei.
                        x203 = (D["S03000_T_1_1_6"].C == 0 ? 0 : Utility.RoundDown(D["S03000_T_1_2_1"].C * R3.C106 / D["S03000_T_1_1_6"].C, 0));
                    }
                    else
                    {
                        //C202の按分割合
                        x203 = Utility.RoundDown(D["S03000_T_1_2_1"].C * R3.C202, 0);
                    }

                    //[確定] 課税価格（C203）
                    R3.A_C203 = s03000.A_C203;
                    // The copy of the stored A_C203 just above is replaced in both branches below,
                    // so the flag ends as either 3 or 4.
                    if (s03000.A_C203 != 3)
                    {
                        R3.A_C203 = 4;
                        R3.C203 = x203;
                    }
                    else
                    {
                        R3.A_C203 = 3;
                        R3.C203 = s03000.C203;
                    }

                    //被相続人から相続若しくは遺贈により取得した財産の価額（C205）
                    R3.C205 = CalculateCommon.IsS120001Row(D, R3.C2) != null ? CalculateCommon.IsS120001Row(D, R3.C2).C23 : 0;

                    //取得財産（C206）
                    R3.C206 = (SozokuUtility.IsZeroHantei(R3.C205, D["S03000_T_1_2_5"].C) ? 0 : Utility.RoundDown(D["S03000_T_1_2_4"].C * R3.C205 / D["S03000_T_1_2_5"].C, 0));

                    //適用税額（C207）
                    R3.C207 = R3.C203 + R3.C206;

                    // The C206 written above divides by S03000_T_1_2_5 as it stood before this
                    // call; Anbun_Kakutei recomputes it after the C205 total below has been
                    // stored.
                    SUMC205 += R3.C205;
                }
                //相続税の総額に算入される遺産額に加算される暦年課税分の贈与税額の控除額の計算の明細書
                D["S03000_T_1_2_5"].C = SUMC205;



                // Finishes the rows by distributing what is left of Amari, recomputing C203, C206
                // and C207, and returning the column totals through the ref sums; SUMC205 goes by
                // value because it is already final.
                Anbun_Kakutei(D, AnbunList, r3, Amari, ref SUMC202, ref SUMC203, ref SUMC206, ref SUMC207, SUMC205);


                // The total ratio is the sum of C202 when ratios come from the list or some C202
                // is stored; in the direct ten-digit case it is fixed at 1, whatever the truncated
                // ratios add up to. The | is a non-short-circuit OR with the same result as ||.
                D["S03000_T_1_2_2"].C = (D["KKIHON_T_1_1_5"].I == 0 | uwagakiC202 ? SUMC202 : 1);
                D["S03000_T_1_2_3"].C = SUMC203;
                D["S03000_T_1_2_6"].C = SUMC206;
                D["S03000_T_1_2_7"].C = SUMC207;

            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 正味遺産額がゼロでない時のC202
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        private decimal CalcAnbunWariai(ref List<SozokCommonCls.AnbunLst> AnbunList_, ref decimal Amari_, DataManager D, DB.S030001Row S030001Row_)
        {
            // Builds one AnbunLst entry for the row and lowers the caller's Amari by its truncated
            // ratio; the ratio reaches the row only through AnbunList in Anbun_Kakutei. An
            // exception before the Add is swallowed and leaves the row out of both the list and
            // Amari.
            try
            {

                //'按分用リスト（No，Code，割合）作成
                SozokCommonCls.AnbunLst anbunList;
                anbunList = new SozokCommonCls.AnbunLst();
                anbunList.No_ = S030001Row_.C1;
                anbunList.Code_ = S030001Row_.C2;

                //'0割
                if (SozokuUtility.IsZeroHantei(S030001Row_.C106, D["S03000_T_1_1_6"].C))
                {
                    // A zero C106 or total, as judged by SozokuUtility.IsZeroHantei, gives ratios
                    // of 0 and avoids a division by zero.
                    anbunList.AnbunWariai = Utility.RoundDown(0, D["KKIHON_T_1_1_2"].I * -1);
                    anbunList.AnbunWariai1 = Utility.RoundDown(0, (D["KKIHON_T_1_1_2"].I + 1) * -1);
                }
                else
                {
                    // AnbunWariai is the ratio cut to KKIHON_T_1_1_2 digits. Example, taking a
                    // digit argument of -2 to keep two decimals: C106 of 1 and S03000_T_1_1_6 of 3
                    // give 0.33, and AnbunWariai1 keeps one more digit, 0.333.
                    anbunList.AnbunWariai = Utility.RoundDown(S030001Row_.C106 / D["S03000_T_1_1_6"].C, D["KKIHON_T_1_1_2"].I * -1);
                    // Anbun_Kakutei rounds AnbunWariai1 up when the row receives part of the
                    // remainder. YukoSuMinus1 below takes its extra last digit, which is the
                    // character at index KKIHON_T_1_1_2 of AnbunWariai1 × 10^(digits+1) as an
                    // integer formatted with camelAnbunFormat.
                    anbunList.AnbunWariai1 = Utility.RoundDown(S030001Row_.C106 / D["S03000_T_1_1_6"].C, (D["KKIHON_T_1_1_2"].I + 1) * -1);
                }

                //割合の末尾桁を取得する為に、桁数+1で計算
                anbunList.YukoSuMinus1 = Convert.ToInt32(Utility.Round(anbunList.AnbunWariai1 * (decimal)Math.Pow(10, D["KKIHON_T_1_1_2"].I + 1), 0).ToString(camelAnbunFormat).Substring(D["KKIHON_T_1_1_2"].I, 1));

                //'余りを求める
                Amari_ -= anbunList.AnbunWariai;

                //'按分リストに追加
                AnbunList_.Add(anbunList);
            }
            catch
            {
            }

            // Always 0; the caller stores this as a provisional C202.
            return 0;

        }

        /// <summary>
        /// 確定値の按文計算
        /// </summary>
        /// <param name="D"></param>
        /// <param name="AList_"></param>
        /// <param name="rows_"></param>
        /// <param name="Amari_"></param>
        /// <param name="C202SUM_"></param>
        /// <param name="C203SUM_"></param>
        /// <param name="C206SUM_"></param>
        /// <param name="C207SUM_"></param>
        /// <param name="C205SUM_"></param>
        private void Anbun_Kakutei(DataManager D, List<SozokCommonCls.AnbunLst> AList_, System.Data.DataRow[] rows_, decimal Amari_, ref decimal C202SUM_, ref decimal C203SUM_, ref decimal C206SUM_, ref decimal C207SUM_, decimal C205SUM_)
        {
            // Second phase of the 確定 computation. In the list case, rows are visited in
            // ListComparer order, and while Amari_ is non-zero each takes its ratio rounded up
            // from AnbunWariai1, giving back the shortfall from 1. In the direct case the C202 and
            // C203 from the row loop stand, and only C206 and C207 are redone.
            ListComparer ListC = new ListComparer();
            DB.S030001Row r3 = null;
            CalculateS03000.StrS030001 s03000;
            s03000 = new CalculateS03000.StrS030001();
            decimal Anbun;

            //'按分値を取得する
            try
            {
                //'正味遺産額がゼロでない場合
                if (D["KKIHON_T_1_1_5"].I == 0)
                {
                    //'按分用リストの並べ替え
                    AList_.Sort(ListC);


                    //S03000の行ごとに計算する
                    for (int j = 0; j < AList_.Count; j++)
                    {
                        //S03000_T_2_1.C1から行検索
                        r3 = CalculateCommon.IsS030001Row(D, AList_[j].Code_);



                        //S030001検索
                        s03000 = SearchS030001(r3.C2);

                        // Example with 2 digits and three rows of 0.333: each AnbunWariai is 0.33
                        // and Amari_ is 0.01. The first row rounds 0.333 up to 0.34 and Amari_
                        // drops to 0, so the other two keep 0.33 and the total is 1.00. A row
                        // whose extra digit is 0 rounds up to its own AnbunWariai and consumes
                        // nothing.
                        if (Amari_ != 0)
                        {
                            Anbun = Utility.RoundUp(AList_[j].AnbunWariai1, D["KKIHON_T_1_1_2"].I * -1);

                            //'確定の場合のみ上書き
                            if (r3.A_C202 != 3)
                            {
                                r3.C202 = Anbun;
                            }

                            // The remainder is reduced even when the row keeps a stored C202, so
                            // such a row still takes its turn in the distribution.
                            Amari_ -= (Anbun - AList_[j].AnbunWariai);
                        }
                        else
                        {
                            Anbun = AList_[j].AnbunWariai;

                            //'確定の場合のみ上書き
                            if (r3.A_C202 != 3)
                            {
                                r3.C202 = Anbun;
                            }
                        }

                        //'確定の場合のみ上書き
                        if (s03000.A_C203 != 3)
                        {
                            // C203 is recomputed from the now-final C202, replacing the
                            // provisional value from the row loop.
                            r3.A_C203 = 4;
                            //'課税価格の再計算
                            r3.C203 = Utility.RoundDown(D["S03000_T_1_2_1"].C * r3.C202, 0);
                        }
                        else
                        {
                            r3.A_C203 = 3;
                            r3.C203 = s03000.C203;
                        }

                        //'取得財産の計算
                        r3.C206 = (SozokuUtility.IsZeroHantei(r3.C205, D["S03000_T_1_2_5"].C) ? 0 : Utility.RoundDown(D["S03000_T_1_2_4"].C * r3.C205 / D["S03000_T_1_2_5"].C, 0));

                        //'適用税額の計算
                        r3.C207 = r3.C203 + r3.C206;

                        // C206 was recomputed just above with S03000_T_1_2_5 now holding the C205
                        // total. Only rows that have an AnbunList entry are counted in these sums.
                        C202SUM_ += r3.C202;
                        C203SUM_ += r3.C203;
                        C206SUM_ += r3.C206;
                        C207SUM_ += r3.C207;
                    }
                }
                else
                {
                    //'正味遺産額がゼロの場合

                    //S03000の行ごとに計算する
                    for (int j = 0; j < rows_.Length; j++)
                    {
                        // With KKIHON_T_1_1_5 not 0, rows are taken in their selected order, C202
                        // and C203 are left as the row loop set them, and C206 is spread by the
                        // C205SUM_ passed in.
                        r3 = rows_[j] as DB.S030001Row;

                        //'取得財産の計算
                        r3.C206 = (SozokuUtility.IsZeroHantei(r3.C205, C205SUM_) ? 0 : Utility.RoundDown(D["S03000_T_1_2_4"].C * r3.C205 / C205SUM_, 0));

                        //'適用税額の計算
                        r3.C207 = r3.C203 + r3.C206;


                        C202SUM_ += r3.C202;
                        C203SUM_ += r3.C203;
                        C206SUM_ += r3.C206;
                        C207SUM_ += r3.C207;

                    }
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
        #endregion

        #region 修正値1計算

        /// <summary>
        /// Function Calculate_Syusei1
        /// '計算式のみ実装
        /// </summary>
        /// <param name="D"></param>
        /// <returns></returns>
        private void Calculate_Syusei1(DataManager D)
        {
            // Correction pass over S030S01. It builds the ratio list and notes any row with C202
            // flagged 3, fills each row's fixed and difference columns, apportions in
            // Anbun_Syusei1, writes the totals row, and then derives the S080S01 rows. The S080S01
            // step reads C203, C206 and C207, so it must stay after Anbun_Syusei1 and the totals.
            DataRow[] ar = null;
            DB.S010S01Row S010S01Row_ = null;
            DB.S030S01Row S030S01Row_e = null;
            DB.S040001Row S040001Row_s = null;
            List<SozokCommonCls.AnbunLst> AnbunList = new List<SozokCommonCls.AnbunLst>();
            SozokCommonCls.AnbunLst anbunList;
            bool uwagakiC202 = false;

            decimal Amari = 1;

            decimal SUMC202 = 0, SUMC203 = 0, SUMC205 = 0, SUMC206 = 0;

            decimal SUMC1101 = 0, SUMC1102 = 0, SUMC1103 = 0, SUMC1104 = 0, SUMC1105 = 0, SUMC1106 = 0;
            decimal SUMC1202 = 0, SUMC1203 = 0, SUMC1204 = 0, SUMC1205 = 0, SUMC1206 = 0;

            decimal wC15, wC207;

            try
            {
                // Row returned by IsS030S01Row without a code. It supplies C1201, C1204 and C106
                // to the per-row work and receives the column totals; the variable is reused later
                // for per-code lookups in the S080S01 loop.
                S030S01Row_e = CalculateCommon.IsS030S01Row(D);

                //S03000_T_2_1
                ar = ((DB)D.T).S030S01.Select("C1<>0", "C1");
                // Unlike the 確定 pass, the stored-C202 check here reads the S030S01 rows' own
                // A_C202 rather than CalculateS03000.ListS030001.
                foreach (DB.S030S01Row R3 in ar)
                {
                    //'C202確定項あり
                    if (uwagakiC202 == false && R3.A_C202 == 3)
                    {
                        //'修正ボタンを押す前に、確定モードの上書きがあるかどうか
                        uwagakiC202 = true;
                    }

                    //'正味遺産額がゼロでない時
                    if (D["KKIHON_T_1_1_5"].I == 0)
                    {
                        // Builds entries the same way as CalcAnbunWariai, except that the zero
                        // test is C106 × S03000_T_1_1_6 == 0, which also keeps a zero total from
                        // being divided by, and exceptions reach the outer catch and are rethrown.
                        anbunList = new SozokCommonCls.AnbunLst();
                        anbunList.No_ = R3.C1;
                        anbunList.Code_ = R3.C2;

                        //'0割判定
                        if (R3.C106 * D["S03000_T_1_1_6"].C == 0)
                        {
                            anbunList.AnbunWariai = Utility.RoundDown(0, D["KKIHON_T_1_1_2"].I * -1);
                            //'割合の切り上げ用
                            anbunList.AnbunWariai1 = Utility.RoundDown(0, (D["KKIHON_T_1_1_2"].I + 1) * -1);

                        }
                        else
                        {
                            anbunList.AnbunWariai = Utility.RoundDown(R3.C106 / D["S03000_T_1_1_6"].C, D["KKIHON_T_1_1_2"].I * -1);
                            //'割合の切り上げ用
                            anbunList.AnbunWariai1 = Utility.RoundDown(R3.C106 / D["S03000_T_1_1_6"].C, (D["KKIHON_T_1_1_2"].I + 1) * -1);
                        }

                        //割合の末尾桁を取得する為に、桁数+1で計算
                        anbunList.YukoSuMinus1 = Convert.ToInt32(Utility.Round(anbunList.AnbunWariai1 * (decimal)Math.Pow(10, D["KKIHON_T_1_1_2"].I + 1), 0).ToString(camelAnbunFormat).Substring(D["KKIHON_T_1_1_2"].I, 1));

                        //'余りを求める
                        Amari -= anbunList.AnbunWariai;

                        //'按分リストに追加
                        AnbunList.Add(anbunList);
                    }
                }


                //S030S01._T_2_1
                ar = ((DB)D.T).S030S01.Select("C1<>0", "C1");

                // Fills per-row values that do not depend on apportioning and accumulates the
                // column sums; C202, C203, C206 and C207 are left to Anbun_Syusei1.
                foreach (DB.S030S01Row R3 in ar)
                {
                    //取得財産分
                    R3.C201 = D["S02000_T_2_1_2"].C;
                    //被相続人死亡の時における相続税法の規定により課税価格に算入されるべきものであった財産の価額（1）
                    R3.C204 = D["S02000_T_2_1_1"].C - D["S02000_T_2_1_2"].C;
                    //被相続人から相続又は遺贈により取得した財産の価額（C205）
                    R3.C205 = (CalculateCommon.IsS120001Row(D, R3.C2) != null ? CalculateCommon.IsS120001Row(D, R3.C2).C23 : 0);

                    //[修正] 譲渡不可能と認められる価格（C1101）
                    R3.A_C1101 = 2;

                    //[修正] 他の相続人の認定（C1102）
                    R3.A_C1102 = 2;

                    //[修正] 更正により減らされることとなる税額（C1103）
                    R3.A_C1103 = 2;

                    //課税価格の基礎に算入される被相続人からの暦年課税に係る生前贈与加算の価額（4）（C1104）
                    R3.C1104 = Utility.NegativeToZero(R3.C1101 + R3.C1102 - R3.C1103);

                    //[修正] 債務控除額（C1105）
                    R3.A_C1105 = 2;

                    //課税価格の基礎に算入される被相続人からの相続時精算課税に係る贈与財産の価額（5）（C1106）
                    R3.C1106 = Utility.RoundDown(R3.C1104 + R3.C1105, 3);


                    //修正 相続時精算課税適用財産の価額（C1201）
                    R3.A_C1201 = 1;
                    // Each row takes C1201 and C1204 from the totals row, which this loop requires
                    // to be non-null; those two columns of the totals row are not overwritten
                    // further down.
                    R3.C1201 = S030S01Row_e.C1201;

                    //修正 他の相続人の認定
                    R3.A_C1202 = 2;

                    //修正 更正により減らされることとなる税額
                    R3.A_C1203 = 2;

                    //修正 被相続人に係る相続時精算課税適用者の控除額（C1204）
                    R3.A_C1204 = 1;
                    R3.C1204 = S030S01Row_e.C1204;

                    //修正 被相続人に係る他の相続時精算課税適用者（C1205）
                    R3.A_C1205 = 2;

                    //[修正] 相続時精算課税に係る贈与税額（控除前）（C1206）
                    R3.A_C1206 = 2;

                    //修正（C1207）
                    R3.C1207 = R3.C1203 + R3.C1206;

                    //'取得財産分
                    //修正 再差引後（C2101）
                    R3.C2101 = R3.C101 - R3.C1101;

                    //'修正 再差引後（2102）
                    R3.C2102 = R3.C102 - R3.C1102;

                    //修正 再差引後（C2103）
                    R3.C2103 = R3.C103 - R3.C1103;

                    //被相続人死亡の時における相続税法の規定により課税価格に算入されるべき財産の価格から控除される税額［及び登録免許税額及び不動産取得税額］（4）（C2104）
                    R3.C2104 = R3.C104 - R3.C1104;

                    //債務控除額（C2105）
                    R3.C2105 = R3.C105 - R3.C1105;

                    //暦年課税に係る贈与税額控除額
                    R3.C2106 = R3.C106 - R3.C1106;

                    //相続時精算課税適用財産の価額（C2201）
                    R3.C2201 = R3.C201 - R3.C1201;

                    //被相続人に係る相続時精算課税適用者の控除額（C2204）
                    R3.C2204 = R3.C204 - R3.C1204;

                    //被相続人に係る他の相続時精算課税適用者の料の控除額（C2205）
                    R3.C2205 = R3.C205 - R3.C1205;

                    // SUMC205 becomes the divisor for every row's C206 in Anbun_Syusei1, so it
                    // must include all rows before that call.
                    SUMC205 += R3.C205;

                    //の合計
                    SUMC1101 += R3.C1101;
                    SUMC1102 += R3.C1102;
                    SUMC1103 += R3.C1103;
                    SUMC1104 += R3.C1104;
                    SUMC1105 += R3.C1105;
                    SUMC1106 += R3.C1106;

                    //の合計
                    SUMC1202 += R3.C1202;
                    SUMC1203 += R3.C1203;
                    SUMC1204 += R3.C1204;
                    SUMC1205 += R3.C1205;
                    SUMC1206 += R3.C1206;
                }

                // The totals row's C106 is passed as the divisor for the direct-ratio case, with 0
                // when there is no totals row.
                Anbun_Syusei1(D, ar, AnbunList, uwagakiC202, Amari, S030S01Row_e == null ? 0 : S030S01Row_e.C106, ref SUMC202, ref SUMC203, SUMC205, ref SUMC206);


                // Totals are written only when the row exists. C1201, C1202 and C1204 keep their
                // values, and C202 follows the same sum-or-1 rule as S03000_T_1_2_2.
                if (S030S01Row_e != null)
                {
                    //修正（C202）
                    S030S01Row_e.A_C202 = 1;

                    //修正（C203）
                    S030S01Row_e.A_C203 = 1;

                    //譲渡不可能と認められる価格（C1101）
                    S030S01Row_e.A_C1101 = 1;

                    //他の相続人の認定（C1102）
                    S030S01Row_e.A_C1102 = 1;

                    //更正により減らされることとなる税額（C1103）
                    S030S01Row_e.A_C1103 = 1;

                    //[債務控除額]（C1105）
                    S030S01Row_e.A_C1105 = 1;

                    //相続時精算課税適用財産の価額（C1201）
                    S030S01Row_e.A_C1201 = 2;

                    //他の相続人の認定（C1202）
                    S030S01Row_e.A_C1202 = 2;

                    //更正により減らされることとなる税額（C1203）
                    S030S01Row_e.A_C1203 = 1;

                    //被相続人に係る相続時精算課税適用者の控除額（C1204）
                    S030S01Row_e.A_C1204 = 2;

                    //被相続人に係る他の相続時精算課税適用者（C1205）
                    S030S01Row_e.A_C1205 = 1;

                    //相続時精算課税に係る贈与税額（控除前）（C1206）
                    S030S01Row_e.A_C1206 = 1;

                    //合計情報
                    //修正（C202）
                    S030S01Row_e.C202 = (D["KKIHON_T_1_1_5"].I == 0 | uwagakiC202 ? SUMC202 : 1);

                    //修正（C203）
                    S030S01Row_e.C203 = SUMC203;

                    //被相続人から相続若しくは遺贈により取得した財産の価額
                    S030S01Row_e.C205 = SUMC205;

                    //課税価格に算入される暦年課税分の贈与税額及び相続時精算課税に係る贈与税額（６）（C206）
                    S030S01Row_e.C206 = SUMC206;

                    //C1101
                    S030S01Row_e.C1101 = SUMC1101;

                    //C1102
                    S030S01Row_e.C1102 = SUMC1102;

                    //C1103
                    S030S01Row_e.C1103 = SUMC1103;

                    //C1104
                    S030S01Row_e.C1104 = SUMC1104;

                    //C1105
                    S030S01Row_e.C1105 = SUMC1105;

                    //C1106
                    S030S01Row_e.C1106 = SUMC1106;

                    //C1203
                    S030S01Row_e.C1203 = SUMC1203;

                    //C1205
                    S030S01Row_e.C1205 = SUMC1205;

                    //C1206
                    S030S01Row_e.C1206 = SUMC1206;

                    //取得財産分
                    S030S01Row_e.C201 = D["S02000_T_2_1_2"].C;
                    S030S01Row_e.C204 = D["S02000_T_2_1_1"].C - D["S02000_T_2_1_2"].C;

                    //相続税額及び贈与税額（７）（C207）
                    S030S01Row_e.C207 = S030S01Row_e.C203 + S030S01Row_e.C206;

                    //修正（C1207）
                    S030S01Row_e.C1207 = S030S01Row_e.C1203 + S030S01Row_e.C1206;

                    //再差引後
                    S030S01Row_e.C2101 = S030S01Row_e.C101 - S030S01Row_e.C1101;
                    // Each C2xxx of the totals row is the base column less its correction column,
                    // computed after the totals above so that it uses the new sums.
                    S030S01Row_e.C2102 = S030S01Row_e.C102 - S030S01Row_e.C1102;
                    S030S01Row_e.C2103 = S030S01Row_e.C103 - S030S01Row_e.C1103;
                    S030S01Row_e.C2104 = S030S01Row_e.C104 - S030S01Row_e.C1104;
                    S030S01Row_e.C2105 = S030S01Row_e.C105 - S030S01Row_e.C1105;
                    S030S01Row_e.C2106 = S030S01Row_e.C106 - S030S01Row_e.C1106;
                    S030S01Row_e.C2201 = S030S01Row_e.C201 - S030S01Row_e.C1201;
                    S030S01Row_e.C2202 = S030S01Row_e.C202 - S030S01Row_e.C1202;
                    S030S01Row_e.C2203 = S030S01Row_e.C203 - S030S01Row_e.C1203;
                    S030S01Row_e.C2204 = S030S01Row_e.C204 - S030S01Row_e.C1204;
                    S030S01Row_e.C2205 = S030S01Row_e.C205 - S030S01Row_e.C1205;
                    S030S01Row_e.C2206 = S030S01Row_e.C206 - S030S01Row_e.C1206;
                    S030S01Row_e.C2207 = S030S01Row_e.C207 - S030S01Row_e.C1207;
                }

                // Runs over every S080S01 row, with no C1 filter, once the S030S01 values are
                // final. Related S010S01, S030S01 and S040001 rows are looked up by C2, and a
                // missing one contributes 0.
                ar = ((DB)D.T).S080S01.Select(string.Empty, "C1");
                foreach (DB.S080S01Row R8 in ar)
                {
                    S010S01Row_ = CalculateCommon.IsS010S01Row(D, R8.C2);
                    S030S01Row_e = CalculateCommon.IsS030S01Row(D, R8.C2);
                    S040001Row_s = CalculateCommon.IsS040001Row(D, R8.C2);

                    wC15 = S040001Row_s != null ? S040001Row_s.C15 : 0;
                    wC207 = S030S01Row_e != null ? S030S01Row_e.C207 : 0;

                    R8.C101 = S030S01Row_e != null ? S030S01Row_e.C206 : 0;
                    // C15 of S040001 is split in proportion to C206 and C203, whose sum is C207.
                    // Example: C15 of 1,000, C206 of 300, C203 of 700 and C207 of 1,000 give C102
                    // of 300 and C203 of 700. A zero C207 gives 0 for both.
                    R8.C102 = Utility.RoundDown((wC207 == 0 ? 0 : wC15 * R8.C101 / wC207), 0);

                    // C201 is C311 plus C501 of the S010S01 row; C204 below is what remains of it
                    // after C202 and C203, floored at zero.
                    R8.C201 = S010S01Row_ != null ? S010S01Row_.C311 + S010S01Row_.C501 : 0;
                    R8.C202 = S030S01Row_e != null ? S030S01Row_e.C203 : 0;
                    R8.C203 = Utility.RoundDown((wC207 == 0 ? 0 : wC15 * R8.C202 / wC207), 0);

                    R8.C204 = Utility.NegativeToZero(R8.C201 - R8.C202 - R8.C203);

                    // Unless flagged 3, C301 is the non-negative C101 + C102 − C204, capped at
                    // C1301 and cut with a digit argument of 2. Example: C101 of 500, C102 of 100
                    // and C204 of 200 give 400, and with C1301 of 300 the result is 300.
                    if (R8.A_C301 != 3)
                        R8.C301 = Utility.RoundDown(Utility.NegativeToZero(R8.C101 + R8.C102 - R8.C204) > R8.C1301 ? R8.C1301 : Utility.NegativeToZero(R8.C101 + R8.C102 - R8.C204), 2);

                    // C1204 mirrors C204 on the correction side, using C1201 to C1203.
                    R8.C1204 = Utility.NegativeToZero(R8.C1201 - R8.C1202 - R8.C1203);

                    // Each C2xxx column is the base value less its correction value, as in
                    // S030S01.
                    R8.C2101 = R8.C101 - R8.C1101;
                    R8.C2102 = R8.C102 - R8.C1102;

                    R8.C2201 = R8.C201 - R8.C1201;
                    R8.C2202 = R8.C202 - R8.C1202;
                    R8.C2203 = R8.C203 - R8.C1203;
                    R8.C2204 = R8.C204 - R8.C1204;
                    R8.C2301 = R8.C301 - R8.C1301;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        // 按文
        private void Anbun_Syusei1(DataManager D, DataRow[] TargetRows_, List<SozokCommonCls.AnbunLst> AList_, bool C202Uwagaki_, decimal Amari_, decimal SUMC106_, ref decimal SUMC202_, ref decimal SUMC203_, decimal SUMC205_, ref decimal SUMC206_)
        {
            // Same two-phase apportioning as Anbun_Kakutei, but on S030S01 rows, with C203 based
            // on each row's own C201 and each row's own flags checked. It also refreshes the
            // differences that depend on the apportioned values. Exceptions are swallowed, so
            // after a failure the sums cover only the rows already handled.
            ListComparer ListC = new ListComparer();
            DB.S030S01Row S030S01Row;
            decimal Anbun;
            decimal Kazeihoka;

            //'按分値を取得する
            try
            {
                //'正味遺産額がゼロでない場合
                if (D["KKIHON_T_1_1_5"].I == 0)
                {

                    //'按分用リストの並べ替え
                    AList_.Sort(ListC);

                    //S03000の行ごとに計算する
                    for (int j = 0; j < AList_.Count; j++)
                    {
                        //S03000_T_2_1.C1から行検索
                        S030S01Row = CalculateCommon.IsS030S01Row(D, AList_[j].Code_);

                        // While Amari_ is non-zero, each row in ListComparer order takes
                        // AnbunWariai1 rounded up, and Amari_ loses the added unit; see the
                        // example in Anbun_Kakutei.
                        if (Amari_ != 0)
                        {
                            Anbun = Utility.RoundUp(AList_[j].AnbunWariai1, D["KKIHON_T_1_1_2"].I * -1);
                            Amari_ -= (Anbun - AList_[j].AnbunWariai);
                        }
                        else
                        {
                            Anbun = AList_[j].AnbunWariai;
                        }

                        //'C202を譲渡不可能以外では算出する
                        S030S01Row.BeginEdit();

                        //'他の相続人等が行った認定の有無（C202）
                        if (S030S01Row.A_C202 != 3)
                        {
                            S030S01Row.C202 = Anbun;
                        }

                        //'課税価格（C203）
                        if (S030S01Row.A_C203 != 3)
                        {
                            S030S01Row.C203 = Utility.RoundDown(S030S01Row.C201 * S030S01Row.C202, 0);
                        }

                        // C202 and C203 are written inside one DataRow edit that EndEdit commits;
                        // C206 below uses SUMC205_, which the caller completed before this call.
                        S030S01Row.EndEdit();

                        //取得財産（C206）の計算
                        S030S01Row.C206 = (SUMC205_ == 0 ? 0 : Utility.RoundDown(S030S01Row.C204 * S030S01Row.C205 / SUMC205_, 0));

                        //'適用税額（C207）
                        S030S01Row.C207 = S030S01Row.C203 + S030S01Row.C206;

                        //'逆引き用
                        S030S01Row.C2202 = S030S01Row.C202 - S030S01Row.C1202;
                        S030S01Row.C2203 = S030S01Row.C203 - S030S01Row.C1203; //'差引税額
                        S030S01Row.C2206 = S030S01Row.C206 - S030S01Row.C1206; //'取得財産の価額
                        S030S01Row.C2207 = S030S01Row.C207 - S030S01Row.C1207;

                        // In this branch only rows reached through AnbunList are summed.
                        SUMC202_ += S030S01Row.C202;
                        SUMC203_ += S030S01Row.C203;
                        SUMC206_ += S030S01Row.C206;
                    }
                }
                else
                {
                    //S03000の行ごとに計算する
                    for (int j = 0; j < TargetRows_.Length; j++)
                    {
                        //切り上げ修正のため、１行ごとに計算する
                        S030S01Row = (DB.S030S01Row)TargetRows_[j];

                        //'他の相続人等が行った認定の有無（C202）
                        if (S030S01Row.A_C202 != 3)
                        {
                            // With KKIHON_T_1_1_5 not 0, the ratio is C106 over the totals row's
                            // C106, cut with a digit argument of -10, and no remainder is
                            // distributed.
                            S030S01Row.C202 = (SUMC106_ == 0 ? 0 : Utility.RoundDown(S030S01Row.C106 / SUMC106_, -10));
                        }

                        // When no row had C202 flagged 3, C203 is C201 × C106 / SUMC106_; for
                        // example, C201 of 9,000,000 and C106 of 1 out of 3 give 3,000,000. With
                        // any flagged row, C203 follows the row's C202 instead.
                        if (C202Uwagaki_ == false)
                        {
                            Kazeihoka = (SUMC106_ == 0 ? 0 : Utility.RoundDown(S030S01Row.C201 * S030S01Row.C106 / SUMC106_, 0));
                        }
                        else
                        {
                            Kazeihoka = Utility.RoundDown(S030S01Row.C201 * S030S01Row.C202, 0);
                        }
                        if (S030S01Row.A_C203 != 3)
                        {
                            S030S01Row.C203 = Kazeihoka;
                        }

                        //'取得財産（C206）
                        S030S01Row.C206 = 0 == SUMC205_ ? 0 : Utility.RoundDown(S030S01Row.C204 * S030S01Row.C205 / SUMC205_, 0);

                        //'適用税額（C207）
                        S030S01Row.C207 = S030S01Row.C203 + S030S01Row.C206;

                        //'逆引き用
                        S030S01Row.C2202 = S030S01Row.C202 - S030S01Row.C1202;

                        //'逆引き用  
                        S030S01Row.C2203 = S030S01Row.C203 - S030S01Row.C1203; //'差引税額

                        //'逆引き用
                        S030S01Row.C2206 = S030S01Row.C206 - S030S01Row.C1206; //'取得財産の価額

                        //'逆引き用
                        S030S01Row.C2207 = S030S01Row.C207 - S030S01Row.C1207;

                        SUMC202_ += S030S01Row.C202;
                        SUMC203_ += S030S01Row.C203;
                        SUMC206_ += S030S01Row.C206;
                    }
                }


            }
            catch
            {
            }
        }

        #endregion


        #region その他のメソッド

        /// <summary>
        /// C2が一致するS030001の値を検索する
        /// </summary>
        /// <param name="C2_"></param>
        /// <returns></returns>
        private CalculateS03000.StrS030001 SearchS030001(int C2_)
        {

            // Default result for no match, with C1, C2, C202 and C203 set to 0.
            CalculateS03000.StrS030001 s030001;
            s030001 = new CalculateS03000.StrS030001();
            s030001.C1 = 0; s030001.C2 = 0; s030001.C202 = 0; s030001.C203 = 0;

            try
            {
                // Linear search in which the first entry with an equal C2 wins. A null list throws
                // in the foreach, and the catch then returns the default.
                foreach (CalculateS03000.StrS030001 s in CalculateS03000.ListS030001)
                {
                    if (s.C2 == C2_)
                    {
                        s030001 = s;
                        break;
                    }
                }
            }
            catch
            {
            }

            return s030001;
        }

        /// <summary>
        /// C202の上書きがあるかどうか
        /// </summary>
        /// <returns></returns>
        private bool UwagakiC202()
        {
            // 各相続人等が行った認定の有無確定項があるかどうか
            if (CalculateS03000.ListS030001 != null)
            {
                foreach (CalculateS03000.StrS030001 list in CalculateS03000.ListS030001)
                {
                    if (list.A_C202 == 3)
                    {
                        return true;
                    }
                }
            }

            // True as soon as any stored entry has A_C202 equal to 3; a null or empty list gives
            // false.
            return false;
        }
        #endregion
    }
}
