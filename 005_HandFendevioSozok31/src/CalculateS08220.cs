/*
 * Fills the S08220 calculation tables from KSOZK11 and other sheets held in the DataManager,
 * choosing one of two paths by whether D["X_SHINKOKUKUBUN"].S equals "確定". On that path,
 * MakeDefult_Kakutei prepares S082201 rows and RowCalculate_Kakutei fills each one, along with its
 * S082202 and S082203 child rows. On the other path, MakeDefult_Syusei and RowCalculate_Syusei do
 * the same with S0822S1 and S0822S2, and also store current-minus-C1xxx differences. Both prepare
 * steps first call ClearUserMeisai, so any summary row whose C11 no longer matches a KSOZK11 row
 * with C51=0 is removed with its children before calculation. Child rows are linked to their
 * summary row through C1.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateS08220 : ICalculate
	{
        /// <summary>
        /// Holds one S0822S2 detail's values, keyed by C21, so they survive the delete-and-rebuild
        /// of S0822S2 in RowCalculate_Syusei.
        /// </summary>
        private struct StrS0822S2
        {
            /// <summary>
            /// Key for matching a saved detail; the default value 0 is what SearchS0822S2 returns
            /// when nothing matched.
            /// </summary>
            public int C21;
            public decimal C101;
            public byte A_C101; //0.数値 1.修正 2.訂正　3.固定
            /// <summary>
            /// Saved C1101 of the detail; Set_S0822S2Row copies it back and uses it as the cap for
            /// the recomputed C101.
            /// </summary>
            public decimal C1101;
        }

        public string FormName
        {
            get { return "S08220"; }
        }

        /// <summary>
        /// Prepares rows first and then calculates each summary row, ordered by C10 and keyed by
        /// its C11 value.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DataRow[] drs = null;
            try
            {
                // Only the exact string "確定" takes this path; every other value, including an
                // empty one, takes the S0822S1 path.
                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    // The flag passed here is always true inside this branch, so ClearUserMeisai
                    // works on S082201.
                    MakeDefult_Kakutei(D, D["X_SHINKOKUKUBUN"].S == "確定" ? true : false);
                    // Select runs after MakeDefult_Kakutei, so rows it just added are included and
                    // rows ClearUserMeisai removed are not.
                    drs = (D.T as DB).S082201.Select(string.Empty, "C10");
                    for (int iCntX = 0; iCntX < drs.Length; iCntX++)
                    {
                        // The C11 value is cast straight to int, so each selected row needs a
                        // non-null integer there or the cast throws.
                        RowCalculate_Kakutei(D, eventArgs_, (int)drs[iCntX]["C11"]);
                    }
                }
                else
                {
                    // The flag passed here is always false inside this branch, so ClearUserMeisai
                    // works on S0822S1.
                    MakeDefult_Syusei(D, D["X_SHINKOKUKUBUN"].S == "確定" ? true : false);
                    drs = (D.T as DB).S0822S1.Select(string.Empty, "C10");
                    for (int iCntX = 0; iCntX < drs.Length; iCntX++)
                    {
                        RowCalculate_Syusei(D, eventArgs_, (int)drs[iCntX]["C11"]);
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Recomputes one S082201 row identified by Key_ and rebuilds its S082203 detail rows; it
        /// returns without changes when the KSOZK11, S082201 or S010001 lookup gives null.
        /// </summary>
        public void RowCalculate_Kakutei(DataManager D, EventArgs eventArgs_, int Key_)
        {
            object objCompute;
            bool blnC39;
            int iC101 = 0;
            decimal cSUMC34 = 0;
            decimal cSUMC101 = 0;
            DataRow[] drsList;
            DB.KSOZK11Row KSOZK11Row;
            DB.KSOZK11Row KSOZK11Row1;
            DB.S0822A1Row S0822A1Row;
            DB.S010001Row S010001Row;
            DB.S082201Row S082201Row;
            DB.S082202Row S082202Row;
            DB.S030001Row S030001Row;

            try
            {
                //表引き
                KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, Key_);
                S010001Row = CalculateCommon.IsS010001Row(D, Key_);
                S082201Row = CalculateCommon.IsS082201Row(D, Key_);
                S030001Row = CalculateCommon.IsS030001Row(D, Key_);

                // S030001Row may still be null; the C103 assignment below falls back to 0 in that
                // case.
                if (KSOZK11Row == null || S082201Row == null || S010001Row == null)
                    return;

                //39条特例は有るか？
                objCompute = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
                blnC39 = objCompute is DBNull ? false : ((int)objCompute == 0 ? false : true);

                //①～⑰
                S082201Row.C10 = KSOZK11Row.C1;
                S082201Row.C12 = KSOZK11Row.C11;
                // A_C101 equal to 3 keeps the stored C101; any other value replaces it with the
                // C206 total from IsC101.
                if (S082201Row.A_C101 != 3) S082201Row.C101 = IsC101(D, S082201Row.C11);
                S082201Row.C102 = S010001Row.C103;
                if (blnC39)
                {
                    S082201Row.C103 = S030001Row != null ? S030001Row.C101 + S030001Row.C102 : 0;
                }
                else
                {
                    S082201Row.C103 = S010001Row != null ? S010001Row.C101 + S010001Row.C102 : 0;
                }
                // For example C101=1000, C102=300 and C103=500 give 800 before NegativeToZero, and
                // C111 then starts from 1000-800=200.
                S082201Row.C104 = Utility.NegativeToZero(S082201Row.C101 + S082201Row.C102 - S082201Row.C103);
                S082201Row.C111 = Utility.NegativeToZero(Utility.RoundDown(S082201Row.C101 - S082201Row.C104, 3));
                S082201Row.C121 = IsC121(D, S082201Row.C11, blnC39, true);
                // The value read from S02000_T_1_2_4 is multiplied by 10000 before it is
                // subtracted in C131.
                S082201Row.C122 = D["S02000_T_1_2_4"].C * 10000;
                S082201Row.C131 = Utility.NegativeToZero(S082201Row.C111 + S082201Row.C121 - S082201Row.C122);

                // Only KSOZK11 rows with non-zero C1 and F2 true share C131; their order by C1
                // sets the S082202 C5 numbers 1, 2, 3 and so on.
                drsList = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");

                // With no sharing rows, the whole C131 goes into the C5=1 S082202 row, and the
                // identity fields zeroed by MakeDefult_Kakutei stay zero.
                if (drsList.Length == 0)
                {
                    S082202Row = IsS082202Row(D, S082201Row.C1, 1);
                    S082202Row.C113 = S082201Row.C131;
                    S082202Row.C114 = SozokCommonCls.基となる税額一般(S082202Row.C113, D["X_SOZOKUDAYyy"].I);
                    cSUMC34 = S082202Row.C114;
                }
                else
                {
                    for (int iCntC5 = 0; iCntC5 < drsList.Length; iCntC5++)
                    {
                        KSOZK11Row1 = drsList[iCntC5] as DB.KSOZK11Row;
                        // IsS082202Row reuses the rows made in MakeDefult_Kakutei and adds new
                        // ones when there are more sharing rows than existing C5 numbers.
                        S082202Row = IsS082202Row(D, S082201Row.C1, iCntC5 + 1);
                        S082202Row.C102 = KSOZK11Row1.C2;
                        S082202Row.C101 = KSOZK11Row1.C1;
                        S082202Row.C103 = KSOZK11Row1.C11;                                                                           //C30 継続取得者か否か C31 案分総人数
                        S082202Row.C5 = iCntC5 + 1;
                        S082202Row.C111= KSOZK11Row1.C30;
                        S082202Row.C112 = KSOZK11Row1.C31;
                        // C131 is split by C30 over C31; for example C131=9000, C111=1 and C112=3
                        // give 3000 before RoundDown, and a C112 of zero gives 0 instead of a
                        // division error.
                        S082202Row.C113 = S082202Row.C112 == 0 ? 0 : Utility.RoundDown(S082201Row.C131 * S082202Row.C111 / S082202Row.C112, 3);
                        S082202Row.C114 = SozokCommonCls.基となる税額一般(S082202Row.C113, D["X_SOZOKUDAYyy"].I);
                        // cSUMC34 adds up the C114 of every sharing row and becomes C201 after the
                        // loop.
                        cSUMC34 += S082202Row.C114;
                    }
                }

                //18
                S082201Row.C201 = Utility.RoundDown(cSUMC34, 2);
                S082201Row.C301 = S010001Row.C311 + S010001Row.C501 - S010001Row.C301;
                // C201 is shared by C111 out of C111 plus C121; for example C201=600, C111=200 and
                // C121=100 give 400, and a zero denominator gives 0.
                S082201Row.C311 = S082201Row.C111 + S082201Row.C121 == 0 ? 0 : Utility.RoundDown(S082201Row.C201 * S082201Row.C111 / (S082201Row.C111 + S082201Row.C121), 0);
                // KSOZK11Row cannot be null here because of the earlier return, so only C36
                // decides; C36=0 adds 20 percent, for example 80 on a C311 of 400.
                S082201Row.C312 = KSOZK11Row != null ? KSOZK11Row.C36 == 0 ? Utility.RoundDown(S082201Row.C311 * 0.2M, 0) : 0 : 0;
                S082201Row.C313 = Utility.NegativeToZero(S082201Row.C311 + S082201Row.C312 - S010001Row.C301);
                S082201Row.C331 = Utility.NegativeToZero(S010001Row.C205 + S010001Row.C206 + S010001Row.C211 - S010001Row.C301);
                S082201Row.C332 = Utility.NegativeToZero(S082201Row.C301 + S082201Row.C313 - S082201Row.C331);

                S082201Row.C341 = Utility.NegativeToZero(S082201Row.C313 - S082201Row.C332);
                // Existing S082203 rows for this C1 are deleted before they are rebuilt below, so
                // a rerun does not duplicate them.
                CalculateDefault.DeleteInitDBRows(D, "S082203", "C1=" + S082201Row.C1);

                // Detail rows are built only when S0822A1 has at least two rows whose C11 equals
                // this person's C2; they are taken in C20 order.
                objCompute = (D.T as DB).S0822A1.Compute("COUNT(VIEWIDX)", "C11=" + KSOZK11Row.C2);
                if (!(objCompute is System.DBNull) && (int)objCompute >= 2)
                {
                    foreach (DataRow dr in (D.T as DB).S0822A1.Select("C11=" + KSOZK11Row.C2, "C20"))
                    {
                        S0822A1Row = dr as DB.S0822A1Row;
                        // Each call adds its rounded share to cSUMC101 and returns true when that
                        // share is non-zero, and iC101 counts those true returns.
                        if (Set_S082203Row(D, S082201Row.C1, S0822A1Row, ref cSUMC101, S082201Row.C341, S082201Row.C101))
                            iC101++;
                    }
                }

                // With two or more non-zero details, C351 is the sum of their rounded shares;
                // otherwise it is C341 rounded by RoundDown. A_C351 equal to 3 leaves C351 alone
                // in both cases.
                if (iC101 >= 2)
                {
                    //固定？
                    if (S082201Row.A_C351 != 3) S082201Row.C351 = cSUMC101;
                }
                else
                {
                    //固定？
                    if (S082201Row.A_C351 != 3) S082201Row.C351 = Utility.RoundDown(S082201Row.C341, 2);
                }
            }
            catch (Exception ex) { throw ex; }
        }

        /// <summary>
        /// Mirrors RowCalculate_Kakutei over S0822S1, S010S01 and S030S01, adds a cap on C341 and
        /// keeps earlier S0822S2 values, then stores each difference column.
        /// </summary>
        public void RowCalculate_Syusei(DataManager D, EventArgs eventArgs_, int Key_)
        {
            object objCompute;
            bool blnC39;
            bool IsC101 = false;
            bool IsC1101 = false;
            int iC101 = 0;
            int iC1101 = 0;
            decimal cSUMC34 = 0;
            decimal cSUMC101 = 0;
            StrS0822S2[] ListStrS0822S2=null;
            DataRow[] drsList;
            DB.KSOZK11Row KSOZK11Row;
            DB.KSOZK11Row KSOZK11Row1;
            DB.S0822A1Row S0822A1Row;
            DB.S010S01Row S010S01Row;
            DB.S030S01Row S030S01Row;
            DB.S0822S1Row S0822S1Row;
            DB.S082202Row S082202Row;

            try
            {
                //表引き
                S0822S1Row = CalculateCommon.IsS0822S1Row(D, Key_);
                KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, Key_);
                S010S01Row = CalculateCommon.IsS010S01Row(D, Key_);
                S030S01Row = CalculateCommon.IsS030S01Row(D, Key_);

                if (KSOZK11Row == null || S0822S1Row == null || S010S01Row == null)
                    return;

                //39条特例は有るか？
                objCompute = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
                blnC39 = objCompute is DBNull ? false : ((int)objCompute == 0 ? false : true);

                //①～⑰
                S0822S1Row.C10 = KSOZK11Row.C1;
                S0822S1Row.C12 = KSOZK11Row.C11;
                if (S0822S1Row.A_C101 != 3) S0822S1Row.C101 = this.IsC101(D, S0822S1Row.C11);
                S0822S1Row.C102 = S010S01Row.C103;

                if (blnC39)
                {
                    S0822S1Row.C103 = S030S01Row != null ? S030S01Row.C101 + S030S01Row.C102 : 0;
                }
                else
                {
                    S0822S1Row.C103 = S010S01Row != null ? S010S01Row.C101 + S010S01Row.C102 : 0;
                }
                S0822S1Row.C104 = Utility.NegativeToZero(S0822S1Row.C101 + S0822S1Row.C102 - S0822S1Row.C103);
                S0822S1Row.C111 = Utility.NegativeToZero(Utility.RoundDown(S0822S1Row.C101 - S0822S1Row.C104, 3));
                // The false flag makes IsC121 read S030S01 or S010S01 and skip rows whose C1 is 0.
                S0822S1Row.C121 = IsC121(D, S0822S1Row.C11, blnC39,false);
                S0822S1Row.C122 = D["S02000_T_1_2_4"].C * 10000;
                S0822S1Row.C131 = Utility.NegativeToZero(S0822S1Row.C111 + S0822S1Row.C121 - S0822S1Row.C122);

                drsList = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");

                if (drsList.Length == 0)
                {
                    S082202Row = IsS082202Row(D, S0822S1Row.C1, 1);
                    S082202Row.C113 = S0822S1Row.C131;
                    S082202Row.C114 = SozokCommonCls.基となる税額一般(S082202Row.C113, D["X_SOZOKUDAYyy"].I);
                    cSUMC34 = S082202Row.C114;
                }
                else
                {
                    for (int iCntC5 = 0; iCntC5 < drsList.Length; iCntC5++)
                    {
                        KSOZK11Row1 = drsList[iCntC5] as DB.KSOZK11Row;
                        S082202Row = IsS082202Row(D, S0822S1Row.C1, iCntC5 + 1);
                        S082202Row.C102 = KSOZK11Row1.C2;
                        S082202Row.C101 = KSOZK11Row1.C1;
                        S082202Row.C103 = KSOZK11Row1.C11;
                        //C30 継続取得者か否か C31 案分総人数
                        S082202Row.C5 = iCntC5 + 1;
                        S082202Row.C111 = KSOZK11Row1.C30;
                        S082202Row.C112 = KSOZK11Row1.C31;
                        S082202Row.C113 = S082202Row.C112 == 0 ? 0 : Utility.RoundDown(S0822S1Row.C131 * S082202Row.C111 / S082202Row.C112, 3);
                        S082202Row.C114 = SozokCommonCls.基となる税額一般(S082202Row.C113, D["X_SOZOKUDAYyy"].I);
                        cSUMC34 += S082202Row.C114;
                    }
                }

                //18
                S0822S1Row.C201 = Utility.RoundDown(cSUMC34, 2);
                S0822S1Row.C301 = S010S01Row.C311 + S010S01Row.C501 - S010S01Row.C301;
                S0822S1Row.C311 = S0822S1Row.C111 + S0822S1Row.C121 == 0 ? 0 : Utility.RoundDown(S0822S1Row.C201 * S0822S1Row.C111 / (S0822S1Row.C111 + S0822S1Row.C121), 0);
                S0822S1Row.C312 = KSOZK11Row.C36 == 0 ? Utility.RoundDown(S0822S1Row.C311 * 0.2M, 0) : 0;
                S0822S1Row.C313 = Utility.NegativeToZero(S0822S1Row.C311 + S0822S1Row.C312 - S010S01Row.C301);
                S0822S1Row.C331 = Utility.NegativeToZero(S010S01Row.C205 + S010S01Row.C206 + S010S01Row.C211 - S010S01Row.C301);
                S0822S1Row.C332 = Utility.NegativeToZero(S0822S1Row.C301 + S0822S1Row.C313 - S0822S1Row.C331);
                //固定?
                if (S0822S1Row.A_C341 != 3) 
                    S0822S1Row.C341 = Utility.NegativeToZero(S0822S1Row.C313 - S0822S1Row.C332) > S0822S1Row.C1341 ? S0822S1Row.C1341 : Utility.NegativeToZero(S0822S1Row.C313 - S0822S1Row.C332);
                
                //**S0822S2 明細で有るから消してしまえ**
                ItemClear(D, S0822S1Row.C1,ref ListStrS0822S2);

                // ItemClear has just saved the old S0822S2 rows of this C1 into ListStrS0822S2 and
                // deleted them, so the rows built below replace them instead of adding to them.
                objCompute = (D.T as DB).S0822A1.Compute("COUNT(VIEWIDX)", "C11=" + KSOZK11Row.C2);
                if (!(objCompute is System.DBNull) && (int)objCompute >= 2)
                {
                    drsList = (D.T as DB).S0822A1.Select("C11=" + KSOZK11Row.C2, "C20");
                    for (int i = 0; i < drsList.Length; i++)
                    {
                        IsC101 = false;
                        IsC1101 = false;
                        S0822A1Row = drsList[i] as DB.S0822A1Row;
                        // Both flags are reset for each S0822A1 row, so iC101 and iC1101 count the
                        // details with non-zero C101 and with non-zero C1101.
                        Set_S0822S2Row(D, S0822S1Row.C1, S0822S1Row.C101, S0822S1Row.C341,
                            S0822A1Row, ListStrS0822S2, ref cSUMC101, ref IsC101, ref IsC1101);
                        if (IsC101)
                            iC101++;

                        if (IsC1101)
                            iC1101++;
                    }
                }

                if (S0822S1Row.A_C351 != 3)
                {
                    // The sum is used when two or more details have non-zero C101, or one does and
                    // two or more have non-zero C1101; for example iC101=1 and iC1101=2 uses
                    // cSUMC101.
                    if (iC101 >= 2 || (iC101 >= 1 && iC1101 >= 2))
                    {
                        S0822S1Row.C351 = cSUMC101;
                    }
                    else
                    {
                        S0822S1Row.C351 = Utility.RoundDown(S0822S1Row.C341, 2);
                    }
                }

                // Each C2xxx column is the current value minus its C1xxx counterpart; for example
                // C2341 = C341 - C1341. These run after C351 is settled, so C2351 sees the new
                // value.
                S0822S1Row.C2101 = S0822S1Row.C101 - S0822S1Row.C1101;
                S0822S1Row.C2102 = S0822S1Row.C102 - S0822S1Row.C1102;
                S0822S1Row.C2103 = S0822S1Row.C103 - S0822S1Row.C1103;
                S0822S1Row.C2104 = S0822S1Row.C104 - S0822S1Row.C1104;
                S0822S1Row.C2111 = S0822S1Row.C111 - S0822S1Row.C1111;
                S0822S1Row.C2121 = S0822S1Row.C121 - S0822S1Row.C1121;
                S0822S1Row.C2122 = S0822S1Row.C122 - S0822S1Row.C1122;
                S0822S1Row.C2131 = S0822S1Row.C131 - S0822S1Row.C1131;
                S0822S1Row.C2301 = S0822S1Row.C301 - S0822S1Row.C1301;
                S0822S1Row.C2311 = S0822S1Row.C311 - S0822S1Row.C1311;
                S0822S1Row.C2312 = S0822S1Row.C312 - S0822S1Row.C1312;
                S0822S1Row.C2313 = S0822S1Row.C313 - S0822S1Row.C1313;
                S0822S1Row.C2331 = S0822S1Row.C331 - S0822S1Row.C1331;
                S0822S1Row.C2332 = S0822S1Row.C332 - S0822S1Row.C1332;
                S0822S1Row.C2341 = S0822S1Row.C341 - S0822S1Row.C1341;
                S0822S1Row.C2351 = S0822S1Row.C351 - S0822S1Row.C1351;
            }
            catch (Exception ex) { throw ex; }
        }

        //明細（修正完了後）をなげて消しちゃうかなー。
        private void ItemClear(DataManager D, int C1_,ref StrS0822S2[] ListStrS0822S2_)
        {
            // Saves the C21, A_C101, C101 and C1101 of each S0822S2 row for C1_, in C20 order,
            // into the ref array, then deletes all of those rows. Exceptions are swallowed.
            DataRow[] drs = null;
            DB.S0822S2Row S0822S2Row = null;
            try
            {
                //あったら上げる
                foreach (DataRow dr in (D.T as DB).S0822S2.Select("C1=" + C1_, "C20"))
                {
                    S0822S2Row = dr as DB.S0822S2Row;
                    // The array grows by one for each row by copying into a new array one longer;
                    // when there are no rows it stays null.
                    if (ListStrS0822S2_ == null)
                        ListStrS0822S2_ = new StrS0822S2[1];
                    else
                        ListStrS0822S2_.CopyTo(ListStrS0822S2_ = new StrS0822S2[ListStrS0822S2_.Length+1], 0);

                    ListStrS0822S2_[ListStrS0822S2_.Length - 1] = new StrS0822S2();
                    ListStrS0822S2_[ListStrS0822S2_.Length - 1].C21 = S0822S2Row.C21;
                    ListStrS0822S2_[ListStrS0822S2_.Length - 1].A_C101 = S0822S2Row.A_C101;
                    ListStrS0822S2_[ListStrS0822S2_.Length - 1].C101 = S0822S2Row.C101;
                    ListStrS0822S2_[ListStrS0822S2_.Length - 1].C1101 = S0822S2Row.C1101;
                }

                //全部ぶっこ抜き
                CalculateDefault.DeleteInitDBRows(D, "S0822S2", "C1=" + C1_);
            }
            catch { }
        }

        /// <summary>
        /// Returns the first saved entry whose C21 equals C21_, or a default struct with C21 0 when
        /// none matches. A null list makes the foreach throw into the empty catch, so the default
        /// is returned then too.
        /// </summary>
        private StrS0822S2 SearchS0822S2(int C21_, StrS0822S2[] ListStrS0822S2_)
        {
            StrS0822S2 str_S0822S2 = new StrS0822S2();
            try
            {
                foreach (StrS0822S2 f in ListStrS0822S2_)
                {
                    if (f.C21 == C21_)
                    {
                        str_S0822S2 = f;
                        break;
                    }
                }
            }
            catch { }
            return str_S0822S2;
        }

        /// <summary>
        /// For each KSOZK11 row with C51=0, it makes sure an S082201 row exists with 15 numbered
        /// S082202 children, or it zeroes the identity and amount fields of the existing children.
        /// Errors inside are swallowed.
        /// </summary>
        private void MakeDefult_Kakutei(DataManager D, bool IsKakutei_)
        {
            object objCompute;
            DataRow[] drs;
            DataRow[] drs1;
            DB.KSOZK11Row KSOZK11Row;
            DB.S082201Row S082201Row;
            DB.S082202Row S082202Row;

            try
            {
                // Stale summary rows and their children are removed first, so the C1 maximum read
                // below only covers rows that remain.
                ClearUserMeisai(D, IsKakutei_);
                foreach (DataRow dr in ((D.T as DB).KSOZK11.Select("C51=0", "C1")))
                {
                    KSOZK11Row = dr as DB.KSOZK11Row;
                    S082201Row = CalculateCommon.IsS082201Row(D, KSOZK11Row.C2);
                    // A missing summary row is created with VIEWIDX and C1 each one above the
                    // current table maximum, or 1 when the table is empty.
                    if (S082201Row == null)
                    {
                        S082201Row = (D.T as DB).S082201.NewS082201Row();
                        objCompute = (D.T as DB).S082201.Compute("MAX(VIEWIDX)", null);
                        S082201Row.VIEWIDX = objCompute is System.DBNull ? 1 : (int)objCompute + 1;
                        objCompute = (D.T as DB).S082201.Compute("MAX(C1)", null);
                        S082201Row.C1 = objCompute is System.DBNull ? 1 : (int)objCompute + 1;
                        S082201Row.C10 = KSOZK11Row.C1;
                        S082201Row.C11 = KSOZK11Row.C2;
                        S082201Row.C12 = KSOZK11Row.C11;
                        (D.T as DB).S082201.AddS082201Row(S082201Row);

                        objCompute = (D.T as DB).S082202.Compute("COUNT(VIEWIDX)", "C1=" + S082201Row.C1);
                        // A new summary row normally has no S082202 rows, so 15 are added with C5
                        // 1 to 15; if some already exist for a reused C1, they are zeroed instead.
                        if (objCompute is System.DBNull || (int)objCompute == 0)
                        {
                            //数値項目初期化
                            for (int iCntX = 0; iCntX < 15; iCntX++)
                            {
                                S082202Row = (D.T as DB).S082202.NewS082202Row();
                                objCompute = (D.T as DB).S082202.Compute("MAX(VIEWIDX)", null);
                                S082202Row.VIEWIDX = objCompute is System.DBNull ? 1 : (int)objCompute + 1;
                                S082202Row.C1 = S082201Row.C1;
                                S082202Row.C5 = iCntX + 1;
                                (D.T as DB).S082202.AddS082202Row(S082202Row);
                            }
                        }
                        else
                        {
                            foreach (DataRow dr1 in (D.T as DB).S082202.Select("C1=" + S082201Row.C1, string.Empty))
                            {
                                S082202Row = dr1 as DB.S082202Row;
                                S082202Row.C101 = 0;
                                S082202Row.C102 = 0;
                                S082202Row.C103 = string.Empty;
                                S082202Row.C111 = 0;
                                S082202Row.C112 = 0;
                                S082202Row.C113 = 0;
                                S082202Row.C114 = 0;
                            }
                        }

                    }
                    else
                    {
                        // An existing summary row keeps its S082202 rows, but their C101, C102,
                        // C103, C111, C112, C113 and C114 are cleared before RowCalculate_Kakutei
                        // fills them again.
                        foreach (DataRow dr1 in (D.T as DB).S082202.Select("C1=" + S082201Row.C1, string.Empty))
                        {
                            S082202Row = dr1 as DB.S082202Row;
                            S082202Row.C101 = 0;
                            S082202Row.C102 = 0;
                            S082202Row.C103 = string.Empty;
                            S082202Row.C111 = 0;
                            S082202Row.C112 = 0;
                            S082202Row.C113 = 0;
                            S082202Row.C114 = 0;
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Same preparation as MakeDefult_Kakutei, but it keys S0822S1 rows and links their 15
        /// S082202 children through the S0822S1 C1.
        /// </summary>
        private void MakeDefult_Syusei(DataManager D, bool IsKakutei_)
        {
            object objCompute;
            DataRow[] drs;
            DataRow[] drs1;
            DB.KSOZK11Row KSOZK11Row;
            DB.S0822S1Row S0822S1Row;
            DB.S082202Row S082202Row;

            try
            {
                // ClearUserMeisai gets false from the caller here, so it removes stale S0822S1
                // rows and their S082202 and S0822S2 children.
                ClearUserMeisai(D, IsKakutei_);
                foreach (DataRow dr in ((D.T as DB).KSOZK11.Select("C51=0", "C1")))
                {
                    KSOZK11Row = dr as DB.KSOZK11Row;
                    S0822S1Row = CalculateCommon.IsS0822S1Row(D, KSOZK11Row.C2);
                    if (S0822S1Row == null)
                    {
                        S0822S1Row = (D.T as DB).S0822S1.NewS0822S1Row();
                        objCompute = (D.T as DB).S0822S1.Compute("MAX(VIEWIDX)", null);
                        S0822S1Row.VIEWIDX = objCompute is System.DBNull ? 1 : (int)objCompute + 1;
                        objCompute = (D.T as DB).S0822S1.Compute("MAX(C1)", null);
                        S0822S1Row.C1 = objCompute is System.DBNull ? 1 : (int)objCompute + 1;
                        S0822S1Row.C10 = KSOZK11Row.C1;
                        S0822S1Row.C11 = KSOZK11Row.C2;
                        S0822S1Row.C12 = KSOZK11Row.C11;
                        (D.T as DB).S0822S1.AddS0822S1Row(S0822S1Row);

                        objCompute = (D.T as DB).S082202.Compute("COUNT(VIEWIDX)", "C1=" + S0822S1Row.C1);
                        if (objCompute is System.DBNull || (int)objCompute == 0)
                        {
                            //数値項目初期化
                            for (int iCntX = 0; iCntX < 15; iCntX++)
                            {
                                S082202Row = (D.T as DB).S082202.NewS082202Row();
                                objCompute = (D.T as DB).S082202.Compute("MAX(VIEWIDX)", null);
                                S082202Row.VIEWIDX = objCompute is System.DBNull ? 1 : (int)objCompute + 1;
                                S082202Row.C1 = S0822S1Row.C1;
                                S082202Row.C5 = iCntX + 1;
                                (D.T as DB).S082202.AddS082202Row(S082202Row);
                            }
                        }
                        else
                        {
                            foreach (DataRow dr1 in (D.T as DB).S082202.Select("C1=" + S0822S1Row.C1, string.Empty))
                            {
                                S082202Row = dr1 as DB.S082202Row;
                                S082202Row.C101 = 0;
                                S082202Row.C102 = 0;
                                S082202Row.C103 = string.Empty;
                                S082202Row.C111 = 0;
                                S082202Row.C112 = 0;
                                S082202Row.C113 = 0;
                                S082202Row.C114 = 0;
                            }
                        }

                    }
                    else
                    {
                        foreach (DataRow dr1 in (D.T as DB).S082202.Select("C1=" + S0822S1Row.C1, string.Empty))
                        {
                            S082202Row = dr1 as DB.S082202Row;
                            S082202Row.C101 = 0;
                            S082202Row.C102 = 0;
                            S082202Row.C103 = string.Empty;
                            S082202Row.C111 = 0;
                            S082202Row.C112 = 0;
                            S082202Row.C113 = 0;
                            S082202Row.C114 = 0;
                        }
                    }
                }
            }
            catch { }
        }

        //修正対象から外れた明細を削除する
        private void ClearUserMeisai(DataManager D, bool IsKakutei_)
        {
            // Deletes every summary row whose C11 is not the C2 of any KSOZK11 row with C51=0,
            // removing its child rows first and then the row itself. Errors are swallowed.
            DataRow[] drs;
            DataRow[] drs1;
            string strCount = string.Empty;
            string strWhere0 = string.Empty;
            string strWhere1 = string.Empty;
            DB.KSOZK11Row KSOZK11Row;
            DB.S082201Row S082201Row;
            DB.S0822S1Row S0822S1Row;

            try
            {
                foreach (DataRow dr in ((D.T as DB).KSOZK11.Select("C51=0", "C1")))
                {
                    KSOZK11Row = dr as DB.KSOZK11Row;
                    // Builds a filter such as "C11<>5 AND C11<>8"; when no KSOZK11 row has C51=0
                    // the filter stays empty, Select returns every row, and every summary row is
                    // deleted.
                    strCount += strCount == string.Empty ? "C11<>" + KSOZK11Row.C2 : 
                        " AND C11<>" + KSOZK11Row.C2;
                }

                // The flag selects the S082201 family, whose detail table is S082203, or the
                // S0822S1 family, whose detail table is S0822S2; S082202 is cleared in both.
                if (IsKakutei_)
                {
                    foreach (DataRow dr in ((D.T as DB).S082201.Select(strCount, "C10")))
                    {
                        S082201Row = dr as DB.S082201Row;
                        drs = ((D.T as DB).S082202.Select("C1=" + S082201Row.C1));
                        for (int iCnt = 0; iCnt < drs.Length; iCnt++)
                            (D.T as DB).S082202.Rows.Remove(drs[iCnt]);

                        drs = ((D.T as DB).S082203.Select("C1=" + S082201Row.C1));
                        for (int iCnt = 0; iCnt < drs.Length; iCnt++)
                            (D.T as DB).S082203.Rows.Remove(drs[iCnt]);

                        (D.T as DB).S082201.Rows.Remove(S082201Row);
                    }
                }
                else
                {
                    foreach (DataRow dr in ((D.T as DB).S0822S1.Select(strCount, "C10")))
                    {
                        S0822S1Row = dr as DB.S0822S1Row;
                        drs = ((D.T as DB).S082202.Select("C1=" + S0822S1Row.C1));
                        for (int iCnt = 0; iCnt < drs.Length; iCnt++)
                            (D.T as DB).S082202.Rows.Remove(drs[iCnt]);

                        drs = ((D.T as DB).S0822S2.Select("C1=" + S0822S1Row.C1));
                        for (int iCnt = 0; iCnt < drs.Length; iCnt++)
                            (D.T as DB).S0822S2.Rows.Remove(drs[iCnt]);

                        (D.T as DB).S0822S1.Rows.Remove(S0822S1Row);
                    }
                }
            }
            catch { }

        }

        /// <summary>
        /// Returns the first S082202 row matching C1_ and C5_, or adds a new one with those keys
        /// and the next VIEWIDX. On an exception it returns whatever was assigned, which may be
        /// null.
        /// </summary>
        private DB.S082202Row IsS082202Row(DataManager D, int C1_, int C5_)
        {
            object objComputeMax;
            DB.S082202Row S082202Row = null;
            DataRow[] drs;

            try
            {
                drs = (D.T as DB).S082202.Select("C1=" + C1_ + " AND C5=" + C5_);

                if (drs.Length != 0)
                    S082202Row = drs[0] as DB.S082202Row;
                else
                {
                    S082202Row = (D.T as DB).S082202.NewS082202Row();
                    objComputeMax = (D.T as DB).S082202.Compute("MAX(VIEWIDX)", null);
                    S082202Row.VIEWIDX = objComputeMax is System.DBNull ? 1 : (int)objComputeMax + 1;
                    S082202Row.C1 = C1_;
                    S082202Row.C5 = C5_;
                    (D.T as DB).S082202.AddS082202Row(S082202Row);
                }
            }
            catch { }
            return S082202Row;
        }

        /// <summary>
        /// Adds one S082203 row copying C20, C21 and C22 from the S0822A1 row, and adds its rounded
        /// C101 share to SUMC101_. It returns true only when that share is non-zero.
        /// </summary>
        private bool Set_S082203Row(DataManager D, int C1_, DB.S0822A1Row S082A01Row_, ref decimal SUMC101_,
            decimal C341_, decimal C101_)
        {
            bool IsC101 = false;
            object objComputeMax;
            DB.S082203Row S082203Row = null;

            try
            {
                S082203Row = (D.T as DB).S082203.NewS082203Row();
                objComputeMax = (D.T as DB).S082203.Compute("MAX(VIEWIDX)", null);
                S082203Row.VIEWIDX = objComputeMax is System.DBNull ? 1 : (int)objComputeMax + 1;
                S082203Row.C1 = C1_;
                S082203Row.C20 = S082A01Row_.C20;
                S082203Row.C21 = S082A01Row_.C21;
                S082203Row.C22 = S082A01Row_.C22;


                // The share is C341_ times this detail's C206 total over C101_; for example
                // C341_=900, detail total 300 and C101_=1000 give 270. A C101_ of zero gives 0.
                S082203Row.C101 = C101_ == 0 ? 0 : Utility.RoundDown(C341_ * IsC101_3(D, S082A01Row_.C21) / C101_, 2);

                if (S082203Row.C101 != 0)
                    IsC101 = true;

                (D.T as DB).S082203.AddS082203Row(S082203Row);

                SUMC101_ += S082203Row.C101;
            }
            catch { }

            return IsC101;
        }

        /// <summary>
        /// Adds one S0822S2 row, restores saved values for the same C21, and recomputes C101 unless
        /// A_C101 is 3. It sets C2101, raises the two ref flags for non-zero C101 and C1101, and
        /// adds C101 to SUMC101_.
        /// </summary>
        private void Set_S0822S2Row(DataManager D, int C1_, decimal C101_,
           decimal C341_, DB.S0822A1Row S0822A1Row_, StrS0822S2[] StrS082S02_, ref decimal SUMC101_,
           ref bool IsC101_, ref bool IsC1101_)
        {
            object objComputeMax;
            decimal C101 = 0;
            decimal Hoge = 0;
            StrS0822S2 strS0822S2_ = new StrS0822S2();
            DB.S0822S2Row S0822S2Row = null;

            try
            {
                S0822S2Row = (D.T as DB).S0822S2.NewS0822S2Row();
                objComputeMax = (D.T as DB).S0822S2.Compute("MAX(VIEWIDX)", null);
                S0822S2Row.VIEWIDX = objComputeMax is System.DBNull ? 1 : (int)objComputeMax + 1;
                S0822S2Row.C1 = C1_;
                S0822S2Row.C20 = S0822A1Row_.C20;
                S0822S2Row.C21 = S0822A1Row_.C21;
                S0822S2Row.C22 = S0822A1Row_.C22;
                // A saved entry whose C21 is 0 looks the same as no match, so it is not restored.
                strS0822S2_ = SearchS0822S2(S0822S2Row.C21, StrS082S02_);

                //訂正値消失対応
                if (strS0822S2_.C21 != 0)
                {
                    // Restoring A_C101 along with C101 means a detail whose saved A_C101 is 3
                    // keeps its old C101 below.
                    S0822S2Row.A_C101 = strS0822S2_.A_C101;
                    S0822S2Row.C101 = strS0822S2_.C101;
                    S0822S2Row.A_C1101 = 1;
                    S0822S2Row.C1101 = strS0822S2_.C1101;
                    S0822S2Row.A_C1101 = 2;
                }

                if (S0822S2Row.A_C101 != 3)
                {
                    C101 = IsC101_3(D, S0822A1Row_.C21);
                    // The share is computed like Set_S082203Row, then capped at C1101; for example
                    // a share of 270 with C1101=250 gives RoundDown(250, 2).
                    Hoge = C101_ == 0 ? 0 : C341_ * C101 / C101_;

                    if (Hoge > S0822S2Row.C1101)
                        S0822S2Row.C101 = Utility.RoundDown(S0822S2Row.C1101, 2);
                    else
                        S0822S2Row.C101 = Utility.RoundDown(Hoge, 2);
                }

                // C2101 is worked out from the final C101, whether restored or recomputed, before
                // the row is added.
                S0822S2Row.C2101 = S0822S2Row.C101 - S0822S2Row.C1101;

                if (S0822S2Row.C101 != 0)
                    IsC101_ = true;

                if (S0822S2Row.C1101 != 0)
                    IsC1101_ = true;

                (D.T as DB).S0822S2.AddS0822S2Row(S0822S2Row);

                SUMC101_ = SUMC101_ + S0822S2Row.C101;
            }
            catch { }

            return;
        }

        //66条1項2項
        private decimal IsC101(DataManager D, int C11_)
        {
            // Sums C206 over rows with this C11 in both S082211 and S082221; RowCalculate uses it
            // as C101 and as the denominator for detail shares.
            decimal h1 = SozokCommonCls.IsCompute(D, "S082211", "SUM(C206)", "C11=" + C11_);
            decimal h2 = SozokCommonCls.IsCompute(D, "S082221", "SUM(C206)", "C11=" + C11_);
            return h1 + h2;
        }

        //66条3項
        private decimal IsC101_3(DataManager D, int C21_)
        {
            // Same total as IsC101 but filtered by C21, giving one detail's numerator in the share
            // calculation.
            decimal h1 = SozokCommonCls.IsCompute(D, "S082211", "SUM(C206)", "C21=" + C21_);
            decimal h2 = SozokCommonCls.IsCompute(D, "S082221", "SUM(C206)", "C21=" + C21_);
            return h1 + h2;
        }

        //自己のでない明細の合計値
        private decimal IsC121(DataManager D, int C11_, bool IsC39_, bool IsKakutei_)
        {
            // Sums C106 over every other person's row: rows whose C2 equals C11_ are left out, and
            // outside the S030 tables rows with C2=0 are also left out. On any exception it
            // returns 0.
            decimal cDec = 0;
            try
            {
                if (IsKakutei_)
                {
                    if (IsC39_)
                        cDec = SozokCommonCls.IsCompute(D, "S030001", "SUM(C106)", "C2<>" + C11_);
                    else
                        cDec = SozokCommonCls.IsCompute(D, "S010001", "SUM(C106)", "C2<>" + C11_ + " AND C2<>0");
                }
                else
                {
                    if (IsC39_)
                        cDec = SozokCommonCls.IsCompute(D, "S030S01", "SUM(C106)", "C1<>0 AND C2<>" + C11_);
                    else
                        cDec = SozokCommonCls.IsCompute(D, "S010S01", "SUM(C106)", "C1<>0 AND C2<>" + C11_ + " AND C2<>0");
                    //フロントのＣ１が０はＲＯＷＳ＿ＣＨＡＮＧＥ時に確定後のＤＢＲＯＷが入るからだ　Ｃ２＝０も同じです
                }
            }
            catch { }
            return cDec;
        }
	}
}
