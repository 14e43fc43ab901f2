/*
 * Computes the third-schedule taxable values for each heir and their totals, for final and amended
 * returns. Calculate always runs the final-return pass over S030001 and, for any other return
 * kind, also the amended pass over S030S01. The final pass first snapshots the user-entered
 * C202/C203 into the static ListS030001 and blanks the rows of departed heirs. It then fills each
 * heir's row with SetKakaku and sums C101 to C106 into S03000_T_1_1_1 to 6. SetKakaku reads
 * whatever the other schedules hold at that moment.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 申告書　第３表（農業相続人がいる場合）の課税価格の計算。
    /// 第１表の S01000 と同じ欄構成で、取得財産の価額だけは特例農地等を農業投資価格で評価した額
    /// （第１１表の③ － 第１２表の通常価額と農業投資価格の差額）を使う。
    /// 税額の按分（C201～）は S03001 が行い、そのために利用者が上書きした C202・C203（と A_ 属性）を ListS030001 に残す。
    /// </summary>
    public class CalculateS03000 : ICalculate
    {
        #region インスタンス変数

        /// <summary>直前の計算時に S030001 にあった各人の上書き値（S03001 が読む）</summary>
        public static StrS030001[] ListS030001;

        #endregion

        public string FormName
        {
            get { return "S03000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                // The final pass runs for amended returns too, so S030001 and the S03000 totals
                // are refreshed in both cases.
                Calculate_Kakutei(D);
                if (D["X_SHINKOKUKUBUN"].S != "確定")
                {
                    Calculate_Syusei(D);
                }
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// 確定申告の第３表（S030001）と合計欄 S03000_T_1_1_1～6
        /// </summary>
        private void Calculate_Kakutei(DataManager D)
        {
            decimal GOUKEI_Y_101 = 0, GOUKEI_Y_102 = 0, GOUKEI_Y_103 = 0, GOUKEI_Y_104 = 0, GOUKEI_Y_105 = 0, GOUKEI_Y_106 = 0;
            DB.S030001Row S;
            object objMax = null;
            try
            {
                // Runs before the loop, so the snapshot holds the values from before this run and
                // departed heirs are blanked before the rows are refilled.
                SaveUserMeisai(D);
                foreach (DB.KSOZK11Row R in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    S = CalculateCommon.IsS030001Row(D, R.C2);
                    if (S == null)
                    {
                        S = (D.T as DB).S030001.NewS030001Row();
                        // A new row takes the next VIEWIDX after the current maximum, or 1 when
                        // the table is empty, so a maximum of 4 gives 5.
                        objMax = (D.T as DB).S030001.Compute("MAX(VIEWIDX)", null);
                        S.VIEWIDX = objMax is DBNull ? 1 : (int)objMax + 1;
                        (D.T as DB).S030001.AddS030001Row(S);
                    }
                    S.BeginEdit();
                    S.C1 = R.C1;
                    S.C2 = R.C2;
                    S.C3 = R.C11;
                    // SetKakaku writes C101 to C106 inside this edit, and the sums below read
                    // those fresh values.
                    SetKakaku(D, R.C2, S);
                    S.EndEdit();

                    GOUKEI_Y_101 += S.C101;
                    GOUKEI_Y_102 += S.C102;
                    GOUKEI_Y_103 += S.C103;
                    GOUKEI_Y_104 += S.C104;
                    GOUKEI_Y_105 += S.C105;
                    GOUKEI_Y_106 += S.C106;
                }
                D["S03000_T_1_1_1"].C = GOUKEI_Y_101;
                D["S03000_T_1_1_2"].C = GOUKEI_Y_102;
                D["S03000_T_1_1_3"].C = GOUKEI_Y_103;
                D["S03000_T_1_1_4"].C = GOUKEI_Y_104;
                D["S03000_T_1_1_5"].C = GOUKEI_Y_105;
                D["S03000_T_1_1_6"].C = GOUKEI_Y_106;
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// 修正申告の第３表（S030S01、合計は C1=0 の行）
        /// </summary>
        private void Calculate_Syusei(DataManager D)
        {
            decimal GOUKEI_Y_101 = 0, GOUKEI_Y_102 = 0, GOUKEI_Y_103 = 0, GOUKEI_Y_104 = 0, GOUKEI_Y_105 = 0, GOUKEI_Y_106 = 0;
            DB.S030S01Row S;
            try
            {
                foreach (DB.KSOZK11Row R in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    S = CalculateCommon.IsS030S01Row(D, R.C2);
                    // Amended-return rows are never created here; an heir without one is skipped
                    // and adds nothing to the totals.
                    if (S == null)
                    {
                        continue;
                    }
                    S.BeginEdit();
                    SetKakaku(D, R.C2, S);
                    S.EndEdit();
                    GOUKEI_Y_101 += S.C101;
                    GOUKEI_Y_102 += S.C102;
                    GOUKEI_Y_103 += S.C103;
                    GOUKEI_Y_104 += S.C104;
                    GOUKEI_Y_105 += S.C105;
                    GOUKEI_Y_106 += S.C106;
                }
                // The keyless lookup fetches the total row, which receives the per-heir sums; C104
                // is floored at zero and C106 is cut below 1,000 yen again.
                S = CalculateCommon.IsS030S01Row(D);
                if (S != null)
                {
                    S.BeginEdit();
                    S.C101 = GOUKEI_Y_101;
                    S.C102 = GOUKEI_Y_102;
                    S.C103 = GOUKEI_Y_103;
                    S.C104 = Utility.NegativeToZero(GOUKEI_Y_104);
                    S.C105 = GOUKEI_Y_105;
                    S.C106 = Utility.RoundDown(GOUKEI_Y_106, 3);
                    S.EndEdit();
                }
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// 各人の①～⑥を求める。①は特例農地等を農業投資価格で評価した取得財産の価額。
        /// 例：第１１表③ 80,000,000、通常価額と農業投資価格の差 30,000,000 なら① 50,000,000。
        /// </summary>
        private void SetKakaku(DataManager D, int C2_, DataRow Row_)
        {
            // Any lookup may return null, and a missing row counts as zero.
            DB.S110001Row S110001Row = CalculateCommon.IsS110001Row(D, C2_);
            DB.S120001Row S120001Row = CalculateCommon.IsS120001Row(D, C2_);
            DB.S112002Row S112002Row = CalculateCommon.IsS112002Row(D, C2_);
            DB.S130003Row S130003Row = CalculateCommon.IsS130003Row(D, C2_);
            DB.S140002Row S140002Row = CalculateCommon.IsS140002Row(D, C2_);
            // C101 is S110001 C13 minus S120001 C23; it can go negative when only the S120001 row
            // exists, and C104 then floors the result.
            decimal C101 = (S110001Row == null ? 0 : S110001Row.C13) - (S120001Row == null ? 0 : S120001Row.C23);
            decimal C102 = S112002Row == null ? 0 : S112002Row.C11;
            decimal C103 = S130003Row == null ? 0 : S130003Row.C19;
            // 第１表と同じく純資産価額はマイナスにしない
            decimal C104 = Utility.NegativeToZero(C101 + C102 - C103);
            decimal C105 = S140002Row == null ? 0 : S140002Row.C11;

            // Row_ is an untyped DataRow, so the same method fills both S030001 and S030S01 rows.
            Row_["C101"] = C101;
            Row_["C102"] = C102;
            Row_["C103"] = C103;
            Row_["C104"] = C104;
            // C106 is C104 + C105 cut below 1,000 yen, so 12,345,678 + 1,000,000 = 13,345,678
            // gives 13,345,000.
            Row_["C105"] = C105;
            // 課税価格は1,000円未満切捨て
            Row_["C106"] = Utility.RoundDown(C104 + C105, 3);
        }

        /// <summary>
        /// 利用者が上書きした C202・C203（と A_ 属性）を相続人の内部コードごとに保存し、相続人がいなくなった行を初期化する
        /// </summary>
        private void SaveUserMeisai(DataManager D)
        {
            string sCondition = string.Empty;
            // The snapshot is rebuilt from scratch on each run; with no S030001 rows where C1<>0
            // it stays null, so readers must handle null.
            ListS030001 = null;
            try
            {
                foreach (DataRow R in (D.T as DB).S030001.Select("C1<>0"))
                {
                    if (ListS030001 == null)
                    {
                        ListS030001 = new StrS030001[1];
                    }
                    else
                    {
                        // Grows the array by one per row: CopyTo puts the old elements into a new
                        // array one element longer, and the new last slot is filled below.
                        ListS030001.CopyTo(ListS030001 = new StrS030001[ListS030001.Length + 1], 0);
                    }
                    ListS030001[ListS030001.Length - 1].C1 = ((DB.S030001Row)R).C1;
                    ListS030001[ListS030001.Length - 1].C2 = ((DB.S030001Row)R).C2;
                    ListS030001[ListS030001.Length - 1].A_C202 = ((DB.S030001Row)R).A_C202;
                    ListS030001[ListS030001.Length - 1].C202 = ((DB.S030001Row)R).C202;
                    ListS030001[ListS030001.Length - 1].A_C203 = ((DB.S030001Row)R).A_C203;
                    ListS030001[ListS030001.Length - 1].C203 = ((DB.S030001Row)R).C203;
                }
                foreach (DB.KSOZK11Row R in (D.T as DB).KSOZK11.Select("C1<>0"))
                {
                    // Each term starts with AND because it follows C1<>0, as in C1<>0 AND C2<>3
                    // AND C2<>7; with no heirs, every row with C1<>0 is blanked.
                    sCondition += " AND C2<>" + R.C2.ToString();
                }
                foreach (DataRow R in (D.T as DB).S030001.Select("C1<>0" + sCondition))
                {
                    DB.S030001Row Row = (DB.S030001Row)R;
                    // Blanked rows keep their C202/C203 values; only the identity columns and C101
                    // to C106 are reset.
                    Row.BeginEdit();
                    Row.C1 = 0;
                    Row.C2 = 0;
                    Row.C3 = string.Empty;
                    Row.C101 = 0;
                    Row.C102 = 0;
                    Row.C103 = 0;
                    Row.C104 = 0;
                    Row.C105 = 0;
                    Row.C106 = 0;
                    Row.EndEdit();
                }
            }
            catch (Exception err_)
            {
                throw err_;
            }
        }

        /// <summary>
        /// Holds one heir's snapshot, keyed by C1 and C2, with the two overridable amounts and
        /// their A_ attributes.
        /// </summary>
        public struct StrS030001
        {
            public int C1;
            public int C2;
            public byte A_C202;
            public decimal C202;
            public byte A_C203;
            public decimal C203;
        }
    }
}
