/*
 * Computes the first-table figures of the return from the heir rows in KSOZK11 and from per-heir
 * values on other sheets, each looked up by the heir's C2. Calculate always runs
 * Calculate_Kakutei, which resets stale S010001 rows through ClearUserMeisai, fills one S010001
 * row per heir by position and writes the six column sums to the S01000_T_1_1_* items. When
 * X_SHINKOKUKUBUN is not "確定", Calculate then runs Calculate_Syusei, which prunes S010S01 through
 * DeleteUserMeisai and rebuilds one row per heir plus a total row for C1=0. Both paths apply the
 * same C101–C106 formulas.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 申告書　第一表の計算
    /// </summary>
    public class CalculateS01000 : ICalculate
    {
        #region インスタンス変数

        /// <summary>
        /// Snapshot of the S010001 rows with nonzero C1, taken by ClearUserMeisai before it resets
        /// rows; being static, it is shared by every instance and replaced on each call.
        /// </summary>
        public static StrS010001[] ListS010001;

        #endregion

        #region プロパティ

        /// <summary>
        /// ICalcuateのプロパティ
        /// 対応する画面ID
        /// </summary>
        public string FormName
        {
            // Same prefix as the S01000_T_1_1_* total items written by Calculate_Kakutei.
            get { return "S01000"; }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// 申告書　第一表の計算実行
        /// </summary>
        /// <param name="eventArgs_">イベント引数(未使用)</param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                // Any other value, including an empty one, takes the second branch, which runs the
                // same Kakutei calculation first and then the Syusei one.
                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    // 申告確定時の計算
                    Calculate_Kakutei(D);
                }
                else
                {
                    // 修正可能な再計算
                    Calculate_Kakutei(D);
                    Calculate_Syusei(D);
                }
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }
        #endregion

        #region インスタンスメソッド 


        /// <summary>
        /// 申告確定時の計算
        /// </summary>
        /// <param name="D"></param>
        private void Calculate_Kakutei(DataManager D)
        {
            //小数点
            const int SHOUSUU2 = 3;
            try
            {
                DB DT30 = D.T as DB;

                // 課税標準額等の計算
                object maxC1 = DT30.KSOZK11.Compute("MAX(C1)", null);
                // MAX over an empty KSOZK11 yields DBNull, hence the C1>0 fallback. Example: if
                // the highest heir C1 is 3, the filter becomes C1>3, so S010001 rows numbered past
                // the last heir, plus C1=0 rows, get reset.
                string whereC1 = maxC1 is System.DBNull ? "C1>0" : "C1>" + maxC1.ToString();
                ClearUserMeisai(D, whereC1);

                DB.KSOZK11Row R;
                DB.S010001Row S;

                //   合計レコード計算対象の定義
                decimal GOUKEI_Y_101 = 0;
                decimal GOUKEI_Y_102 = 0;
                decimal GOUKEI_Y_103 = 0;
                decimal GOUKEI_Y_104 = 0;
                decimal GOUKEI_Y_105 = 0;
                decimal GOUKEI_Y_106 = 0;


                // C1<>0 skips the C1=0 row, and ordering by C1 fixes which S010001 row each heir
                // lands in.
                DataRow[] rows = DT30.KSOZK11.Select("C1<>0", "C1");
                for (int i = 0; i < rows.Length; i++)
                {
                    R = rows[i] as DB.KSOZK11Row;

                    // Rows are addressed by position, not by C1: heirs with C1 of 1, 2 and 5 go to
                    // VIEWIDX 1, 2 and 3, and any missing row is created.
                    S = IsS010001Row(D, i + 1);

                    S.BeginEdit();
                    //---
                    S.C1 = R.C1;
                    S.C2 = R.C2;
                    S.C3 = R.C11;

                    // F1 is true only when the heir's C39 is 0.
                    S.F1 = R.C39 == 0 ? true : false;
                    // Each sheet is looked up by the heir's C2, and a missing row counts as 0. The
                    // lookup runs twice, once for the null test and once for the value.
                    S.C101 = CalculateCommon.IsS110001Row(D, R.C2) == null ? 0 : CalculateCommon.IsS110001Row(D, R.C2).C13;
                    S.C102 = CalculateCommon.IsS112002Row(D, R.C2) == null ? 0 : CalculateCommon.IsS112002Row(D, R.C2).C11;
                    S.C103 = CalculateCommon.IsS130003Row(D, R.C2) == null ? 0 : CalculateCommon.IsS130003Row(D, R.C2).C19;
                    // Example: C101=100, C102=20 and C103=150 give -30, which is stored as 0.
                    S.C104 = Utility.NegativeToZero((S.C101 + S.C102 - S.C103));        //第1表の98「前年の0以下過積み分」はマイナスにしてはいけないため
                    S.C105 = CalculateCommon.IsS140002Row(D, R.C2) == null ? 0 : CalculateCommon.IsS140002Row(D, R.C2).C11;
                    // C106 is built from the clamped C104, not from the raw difference; SHOUSUU2
                    // is the digit argument passed to RoundDown.
                    S.C106 = Utility.RoundDown((S.C104 + S.C105), SHOUSUU2);//第1表の99
                    S.EndEdit();

                    // 合計レコード計算の合計を求める

                    GOUKEI_Y_101 += S.C101;
                    GOUKEI_Y_102 += S.C102;
                    GOUKEI_Y_103 += S.C103;
                    GOUKEI_Y_104 += S.C104;
                    GOUKEI_Y_105 += S.C105;
                    GOUKEI_Y_106 += S.C106;

                }


                //合計レコードへ代入
                //---
                D["S01000_T_1_1_1"].C = GOUKEI_Y_101;
                D["S01000_T_1_1_2"].C = GOUKEI_Y_102;
                D["S01000_T_1_1_3"].C = GOUKEI_Y_103;
                D["S01000_T_1_1_4"].C = GOUKEI_Y_104;
                D["S01000_T_1_1_5"].C = GOUKEI_Y_105;
                D["S01000_T_1_1_6"].C = GOUKEI_Y_106;


            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// ユーザーが入力したレコードの削除
        /// </summary>
        /// <param name="D"></param>
        /// <param name="Where_"></param>
        private void ClearUserMeisai(DataManager D, string Where_)
        {
            // Resetting first means the array holds only rows seen in this call.
            ListS010001 = null;
            try
            {
                DB DT30 = D.T as DB;

                // ユーザが入力したレコードを保存しておく
                foreach (DataRow R in DT30.S010001.Select("C1<>0"))
                {
                    // The array grows by one element per saved row.
                    if (ListS010001 == null)
                    {
                        ListS010001 = new StrS010001[1];
                    }
                    else
                    {
                        // The receiver is evaluated before the argument, so the old array is
                        // copied into the new, one-longer array that the assignment has just
                        // stored in ListS010001. Example: with two rows already saved, a length-3
                        // array receives them and index 2 is filled next.
                        ListS010001.CopyTo(ListS010001 = new StrS010001[ListS010001.Length + 1], 0);
                    }
                    // StrS010001 is a struct, so assigning through the array index writes into the
                    // element itself.
                    ListS010001[ListS010001.Length - 1].C1 = ((DB.S010001Row)R).C1;
                    ListS010001[ListS010001.Length - 1].C2 = ((DB.S010001Row)R).C2;
                    ListS010001[ListS010001.Length - 1].A_C204 = ((DB.S010001Row)R).A_C204;
                    ListS010001[ListS010001.Length - 1].C204 = ((DB.S010001Row)R).C204;
                    ListS010001[ListS010001.Length - 1].A_C205 = ((DB.S010001Row)R).A_C205;
                    ListS010001[ListS010001.Length - 1].C205 = ((DB.S010001Row)R).C205;
                }
                // Rows matching the caller's filter, or with C1=0, are blanked rather than
                // deleted, so they keep their VIEWIDX and can be found again by IsS010001Row.
                foreach (DataRow R in DT30.S010001.Select(Where_ + " OR C1=0"))
                {
                    DB.S010001Row Row = (DB.S010001Row)R;
                    Row.BeginEdit();
                    Row.C1 =0;
                    Row.C2 = 0;
                    Row.C3 = string.Empty;
                    Row.C101 = 0;
                    Row.C102 = 0;
                    Row.C103 = 0;
                    Row.C104 = 0;
                    Row.C105 = 0;
                    Row.C106 = 0;
                    // The A_ flags reset to 1 while their values reset to 0; every other numeric
                    // column goes to 0, C3 to empty and F1 to false.
                    Row.A_C204 = 1;
                    Row.C204 = 0;
                    Row.A_C205 = 1;
                    Row.C205 = 0;
                    Row.C206 = 0;
                    Row.C211 = 0;
                    Row.C301 = 0;
                    Row.C302 = 0;
                    Row.C303 = 0;
                    Row.C304 = 0;
                    Row.C305 = 0;
                    Row.C306 = 0;
                    Row.C311 = 0;
                    Row.C401 = 0;
                    Row.C501 = 0;
                    Row.C502 = 0;
                    Row.C511 = 0;
                    Row.C611 = 0;
                    Row.C701 = 0;
                    Row.C702 = 0;
                    Row.F1 = false;
                    Row.EndEdit();
                }
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// 指定したVIEWIDXのレコードを取得（無ければ追加）
        /// </summary>
        /// <param name="D"></param>
        /// <param name="VIEWIDX_"></param>
        /// <returns></returns>
        private DB.S010001Row IsS010001Row(DataManager D, int VIEWIDX_)
        {
            DB.S010001Row R = null;
            DataRow[] rows = null;
            try
            {
                DB DT30 = D.T as DB;

                // When several rows share the VIEWIDX, the first one selected is used.
                rows = DT30.S010001.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (rows.Length == 0)
                {
                    // The new row is added to the table at once, so later selects in the same pass
                    // find it.
                    R = DT30.S010001.NewS010001Row();
                    R.VIEWIDX = VIEWIDX_;
                    DT30.S010001.AddS010001Row(R);
                }
                else
                {
                    R = rows[0] as DB.S010001Row;
                }
            }
            catch
            {
            }
            return R;
        }

        /// <summary>
        /// 申告書　第一表　修正申告時の変更前を求める
        /// </summary>
        /// <param name="D"></param>
        private void Calculate_Syusei(DataManager D)
        {
            object max = null;
            string Where_ = string.Empty;

            //   合計レコード計算対象の定義
            decimal GOUKEI_Y_101 = 0;
            decimal GOUKEI_Y_102 = 0;
            decimal GOUKEI_Y_103 = 0;
            decimal GOUKEI_Y_104 = 0;
            decimal GOUKEI_Y_105 = 0;
            decimal GOUKEI_Y_106 = 0;

            DB.KSOZK11Row R;
            DB.S010S01Row S;

            DataRow[] rows = null;
            try
            {
                DB DT30 = D.T as DB;

                // ユーザが入力したレコードを削除
                DeleteUserMeisai(D);

                // With no filter the C1=0 row is included. Descending order places it after every
                // row with a positive C1, so its totals already hold those rows' sums when it is
                // reached.
                foreach (DataRow R2 in DT30.KSOZK11.Select(string.Empty, "C1 DESC"))
                {
                    R = R2 as DB.KSOZK11Row;

                    // S010S01 rows are matched by C2, not by position as S010001 rows are.
                    S = CalculateCommon.IsS010S01Row(D, R.C2);
                    if (S == null)
                    {
                        S = DT30.S010S01.NewS010S01Row();
                        max = DT30.S010S01.Compute("MAX(VIEWIDX)", null);
                        // A new row takes the next VIEWIDX after the current maximum, or 1 when
                        // the table is empty; with a maximum of 4 the row gets 5.
                        S.VIEWIDX = max is System.DBNull ? 1 : (int)max + 1;
                        DT30.S010S01.AddS010S01Row(S);
                    }
                    S.BeginEdit();
                    //---
                    S.C1 = R.C1;
                    S.C2 = R.C2;
                    // The C1=0 row is labelled as the total instead of taking the name in C11.
                    S.C3 = (R.C1 == 0) ? "合　　計" : R.C11;
                    S.F1 = R.C39 == 0 ? true : false;
                    if (R.C1 == 0)
                    {
                        //合計レコードへ代入
                        S.C101 = GOUKEI_Y_101;
                        S.C102 = GOUKEI_Y_102;
                        S.C103 = GOUKEI_Y_103;
                        // The summed C104 is clamped and the summed C106 rounded again, the same
                        // rules applied to each heir row.
                        S.C104 = Utility.NegativeToZero(GOUKEI_Y_104);
                        S.C105 = GOUKEI_Y_105;
                        S.C106 = Utility.RoundDown(GOUKEI_Y_106, 3);
                        S.EndEdit();
                    }
                    else
                    {
                        S.C101 = CalculateCommon.IsS110001Row(D, R.C2) == null ? 0 : CalculateCommon.IsS110001Row(D, R.C2).C13;
                        S.C102 = CalculateCommon.IsS112002Row(D, R.C2) == null ? 0 : CalculateCommon.IsS112002Row(D, R.C2).C11;
                        S.C103 = CalculateCommon.IsS130003Row(D, R.C2) == null ? 0 : CalculateCommon.IsS130003Row(D, R.C2).C19;
                        S.C104 = Utility.NegativeToZero(S.C101 + S.C102 - S.C103);      //第1表の98前年度の0以下過積み分はマイナスにしてはいけないため
                        S.C105 = CalculateCommon.IsS140002Row(D, R.C2) == null ? 0 : CalculateCommon.IsS140002Row(D, R.C2).C11;
                        S.C106 = Utility.RoundDown((S.C104 + S.C105), 3);
                        // EndEdit is called here for heir rows. The total row's edit is closed
                        // in its own branch.
                        S.EndEdit();
                        // 合計レコード計算の合計を求める
                        GOUKEI_Y_101 += S.C101;
                        GOUKEI_Y_102 += S.C102;
                        GOUKEI_Y_103 += S.C103;
                        GOUKEI_Y_104 += S.C104;
                        GOUKEI_Y_105 += S.C105;
                        GOUKEI_Y_106 += S.C106;
                    }
                }
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// ユーザーが入力したレコードの削除
        /// </summary>
        /// <param name="D"></param>
        private void DeleteUserMeisai(DataManager D)
        {
            // The filter starts as C1<>0, so every appended term takes the AND form, giving for
            // example C1<>0 AND C2<>1 AND C2<>2.
            string W_ = "C1<>0";
            DB.KSOZK11Row R;
            DataRow[] rowsKSOZK11;
            try
            {
                // Only heir rows contribute C2 values, so the filter matches S010S01 rows with
                // nonzero C1 whose C2 belongs to no current heir.
                rowsKSOZK11 = (D.T as DB).KSOZK11.Select("C1<>0");
                foreach (DataRow R2 in rowsKSOZK11)
                {
                    R = R2 as DB.KSOZK11Row;
                    W_ += W_ == string.Empty ? "C2<>" + R.C2.ToString() : " AND C2<>" + R.C2.ToString();
                }
                CalculateDefault.DeleteInitDBRows(D, "S010S01", W_);
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// Holds the part of an S010001 row that ClearUserMeisai saves: C1, C2 and the C204 and
        /// C205 values with their A_ flags.
        /// </summary>
        public struct StrS010001
        {
            public int C1;
            public int C2;
            public byte A_C204;
            public decimal C204;
            public byte A_C205;
            public decimal C205;
        }

        #endregion
    }
}
