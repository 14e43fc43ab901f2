/*
 * Creates or refreshes one result row per qualifying KSOZK11 entry and computes that row's tax
 * amounts. When X_SHINKOKUKUBUN equals "確定", it uses S083001 and its related tables; otherwise it
 * uses S083S01 and the S…S01 tables. Calculate first runs MakeDefult, which prepares the target
 * rows and passes an exclusion filter to CalculateDefault.DeleteInitDBRows. It then runs the
 * matching calculation over the target rows in C10 order. Each calculation totals seven component
 * amounts into C151 and compares that total with the limit C152; when the total is larger, every
 * component is scaled by C152/C151. The non-確定 path also stores each amount minus its C1xxx
 * counterpart in a C2xxx column.
 */
using System;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateS08300 : Hand.Fendevio.Lambda.ICalculate
    {
        public string FormName
        {
            get
            {
                return "S08300";
            }
        }

        /// <summary>
        /// The declaration kind is read once and the same flag goes to both steps, so MakeDefult
        /// prepares rows in the table the chosen calculation then reads. MakeDefult must run first,
        /// because each calculation iterates whatever rows the target table holds afterwards.
        /// </summary>
        public void Calculate(Hand.Fendevio.Lambda.DataManager D, EventArgs eventArgs_)
        {
            bool Kakutei = D["X_SHINKOKUKUBUN"].S == "確定";

            try
            {
                MakeDefult(D, Kakutei);

                if (Kakutei)
                {
                    Calculate_Kakutei(D);
                }
                else
                {
                    Calculate_Syusei(D);
                }
            }
            catch (System.Exception Ex)
            {
                // Exceptions from either calculation reach the caller from here; MakeDefult
                // swallows its own.
                throw Ex;
            }
        }

        //*********************************************************************
        //  確定
        //*********************************************************************
        private void Calculate_Kakutei(Hand.Fendevio.Lambda.DataManager D)
        {
            DB.S010001Row S010001 = null;
            DB.S080002Row S080002 = null;
            DB.S082001Row S082001 = null;
            DB.S082201Row S082201 = null;
            DB.S085001Row S085001 = null;
            DB.KSOZK11Row KSOZK11 = null;

            try
            {
                // Rows are processed in C10 order, which MakeDefult copies from KSOZK11.C1. Every
                // related row is looked up by this row's C11 key.
                foreach (DB.S083001Row R in (D.T as DB).S083001.Select(string.Empty, "C10"))
                {
                    // This KSOZK11 row supplies the C52 and C53 flags tested below. When one of
                    // the other lookups returns null, its component falls back to 0.
                    KSOZK11 = CalculateCommon.IsKSOZK11Row(D, R.C11);

                    S010001 = CalculateCommon.IsS010001Row(D, R.C11);
                    S080002 = CalculateCommon.IsS080002Row(D, R.C11);
                    S082001 = CalculateCommon.IsS082001Row(D, R.C11);
                    S085001 = CalculateCommon.IsS085001Row(D, R.C11);
                    S082201 = CalculateCommon.IsS082201Row(D, R.C11);

                    R.C101 = S080002 != null ? Lambda.Utility.RoundDown(S080002.C301, 2) : 0;
                    R.C121 = S082001 != null ? Lambda.Utility.RoundDown(S082001.C351, 2) : 0;
                    R.C111 = S082201 != null ? Lambda.Utility.RoundDown(S082201.C351, 2) : 0;
                    // C131 is taken only for the row whose C11 equals the S08400 key value, and it
                    // is used without rounding.
                    R.C131 = D["S08400_T_1_1_11"].I == R.C11 ? D["S08400_T_1_1_341"].C : 0;
                    R.C141 = S085001 != null ? Lambda.Utility.RoundDown(S085001.C350, 2) : 0;
                    // When C52 is 0, C161 keeps its current value, rounded down, and A_C161 is set
                    // to 1 around the write and to 2 after it. Otherwise A_C161 stays 1 and C161
                    // is forced to 0.
                    if (KSOZK11.C52 == 0)
                    {
                        R.A_C161 = 1;
                        R.C161 = Lambda.Utility.RoundDown(R.C161, 2);
                        R.A_C161 = 2;
                    }
                    else
                    {
                        R.A_C161 = 1;
                        R.C161 = 0;
                    }
                    // Same rule as C161 above, applied to C171 and A_C171 and driven by C53.
                    if (KSOZK11.C53 == 0)
                    {
                        R.A_C171 = 1;
                        R.C171 = Lambda.Utility.RoundDown(R.C171, 2);
                        R.A_C171 = 2;
                    }
                    else
                    {
                        R.A_C171 = 1;
                        R.C171 = 0;
                    }

                    //[所得税額]

                    R.C151 = R.C101 + R.C121 + R.C111 + R.C131 + R.C141 + R.C161 + R.C171;
                    // C152 is C401 minus C501, floored at zero and then rounded down; it is 0 when
                    // no S010001 row exists. For example, C401=500 and C501=800 give 0.
                    R.C152 = S010001 != null ? Lambda.Utility.RoundDown(Lambda.Utility.NegativeToZero(S010001.C401 - S010001.C501), 2) : 0;

                    // When the total C151 exceeds C152, each component is scaled by C152/C151 and
                    // rounded down; otherwise these columns are 0. For example, C151=1000,
                    // C152=600 and C101=400 give 400*600/1000 = 240. The zero checks on C151 keep
                    // the division from throwing. Each share is rounded separately.
                    R.C201 = R.C151 > R.C152 ? R.C151 == 0 ? 0 : Lambda.Utility.RoundDown(R.C152 * R.C101 / R.C151, 2) : 0;
                    R.C221 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C121 / R.C151, 2) : 0 : 0;
                    R.C211 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C111 / R.C151, 2) : 0 : 0;
                    R.C231 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C131 / R.C151, 2) : 0 : 0;
                    R.C241 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C141 / R.C151, 2) : 0 : 0;
                    R.C261 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C161 / R.C151, 2) : 0 : 0;
                    R.C271 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C171 / R.C151, 2) : 0 : 0;

                    //[未納税額]

                    R.C301 = R.C151 > R.C152 ? R.C201 : R.C101;
                    // Like C301 above, these take the scaled share when the total exceeds C152 and
                    // the full component otherwise.
                    R.C321 = R.C151 > R.C152 ? R.C221 : R.C121;
                    R.C311 = R.C151 > R.C152 ? R.C211 : R.C111;
                    R.C331 = R.C151 > R.C152 ? R.C231 : R.C131;
                    R.C340 = R.C151 > R.C152 ? R.C241 : R.C141;

                    // When over the limit and F1 is set, C341 and C342 are each summed from detail
                    // rows through C341OrC342, using group 0 and group 1. Without F1, the whole
                    // C340 goes to C341 when C349 is 0, to C342 when C349 is 1, and to neither for
                    // any other value. When not over the limit, both columns copy C351 and C361.
                    if (R.C151 > R.C152)
                    {
                        R.C341 = S085001 != null ? S085001.F1 ? C341OrC342(D, true, R.C11, 0, R.C151, R.C152) : (S085001.C349 == 0 ? R.C340 : 0) : 0;
                        R.C342 = S085001 != null ? S085001.F1 ? C341OrC342(D, true, R.C11, 1, R.C151, R.C152) : (S085001.C349 == 1 ? R.C340 : 0) : 0;
                        R.C361 = R.C261;
                        R.C371 = R.C271;
                    }
                    else
                    {
                        R.C341 = S085001 != null ? S085001.C351 : 0;
                        R.C342 = S085001 != null ? S085001.C361 : 0;
                        R.C361 = R.C161;
                        R.C371 = R.C171;
                    }

                    // C343 copies C362 whether or not the limit was exceeded.
                    R.C343 = S085001 != null ? S085001.C362 : 0;
                }
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }

        /// <summary>
        /// Sums the scaled C101 of every detail row that matches key C11_ and group C23_. It reads
        /// S085003 when IsKakutei_ is true and S085S02 otherwise. Each row's share is rounded down
        /// before it is added, and an empty selection returns 0.
        /// </summary>
        private decimal C341OrC342(Hand.Fendevio.Lambda.DataManager D, bool IsKakutei_, int C11_, int C23_, decimal C151_, decimal C152_)
        {
            decimal sum = 0;
            System.Data.DataRow[] A = null;

            try
            {
                // The filter joins the integer arguments into the expression text, so C11 and C23
                // are compared as numbers.
                A = D.T.Tables[IsKakutei_ ? "S085003" : "S085S02"].Select("C11=" + C11_ + " AND C23=" + C23_, string.Empty);

                for (int i = 0; i < A.Length; i++)
                {
                    // A zero C151_ makes every row contribute 0 instead of dividing by zero; C101
                    // is unboxed directly as decimal.
                    sum += C151_ != 0 ? Lambda.Utility.RoundDown((decimal)A[i]["C101"] * C152_ / C151_, 2) : 0;
                }
            }
            catch { }


            // If any step throws, the exception is swallowed and the sum gathered so far is
            // returned, which is 0 when the selection itself fails.
            return sum;
        }

        //*********************************************************************
        //  修正
        //*********************************************************************
        private void Calculate_Syusei(Hand.Fendevio.Lambda.DataManager D)
        {
            DB.S010S01Row S010S01 = null;
            DB.S080S01Row S080S01 = null;
            DB.S082S01Row S082S01 = null;
            DB.S0822S1Row S0822S1 = null;
            DB.S085S01Row S085S01 = null;
            DB.KSOZK11Row KSOZK11 = null;

            try
            {
                // Follows the same steps as Calculate_Kakutei, but over S083S01 and the S…S01
                // source tables, with C131 keyed by the S084S0 values and C341OrC342 reading
                // S085S02.
                foreach (DB.S083S01Row R in (D.T as DB).S083S01.Select(string.Empty, "C10"))
                {
                    KSOZK11 = CalculateCommon.IsKSOZK11Row(D, R.C11);

                    S010S01 = CalculateCommon.IsS010S01Row(D, R.C11);
                    S082S01 = CalculateCommon.IsS082S01Row(D, R.C11);
                    S080S01 = CalculateCommon.IsS080S01Row(D, R.C11);
                    S085S01 = CalculateCommon.IsS085S01Row(D, R.C11);
                    S0822S1 = CalculateCommon.IsS0822S1Row(D, R.C11);

                    R.C101 = S080S01 != null ? Lambda.Utility.RoundDown(S080S01.C301, 2) : 0;
                    R.C121 = S082S01 != null ? Lambda.Utility.RoundDown(S082S01.C351, 2) : 0;
                    R.C111 = S0822S1 != null ? Lambda.Utility.RoundDown(S0822S1.C351, 2) : 0;
                    R.C131 = R.C11 == D["S084S0_T_1_1_11"].I ? D["S084S0_T_1_1_341"].C : 0;
                    R.C141 = S085S01 != null ? Lambda.Utility.RoundDown(S085S01.C350, 2) : 0;
                    // Same C52/C53 handling of C161 and C171 as in Calculate_Kakutei.
                    if (KSOZK11.C52 == 0)
                    {
                        R.A_C161 = 1;
                        R.C161 = Lambda.Utility.RoundDown(R.C161, 2);
                        R.A_C161 = 2;
                    }
                    else
                    {
                        R.A_C161 = 1;
                        R.C161 = 0;
                    }
                    if (KSOZK11.C53 == 0)
                    {
                        R.A_C171 = 1;
                        R.C171 = Lambda.Utility.RoundDown(R.C171, 2);
                        R.A_C171 = 2;
                    }
                    else
                    {
                        R.A_C171 = 1;
                        R.C171 = 0;
                    }

                    //[所得税額]

                    R.C151 = R.C101 + R.C121 + R.C111 + R.C131 + R.C141 + R.C161 + R.C171;
                    R.C152 = S010S01 != null ? Lambda.Utility.RoundDown(Lambda.Utility.NegativeToZero(S010S01.C401 - S010S01.C501), 2) : 0;

                    // Same proportional scaling as Calculate_Kakutei: shares are used only when
                    // C151 exceeds C152, and a zero C151 gives 0.
                    R.C201 = R.C151 > R.C152 ? R.C151 == 0 ? 0 : Lambda.Utility.RoundDown(R.C152 * R.C101 / R.C151, 2) : 0;
                    R.C221 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C121 / R.C151, 2) : 0 : 0;
                    R.C211 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C111 / R.C151, 2) : 0 : 0;
                    R.C231 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C131 / R.C151, 2) : 0 : 0;
                    R.C241 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C141 / R.C151, 2) : 0 : 0;
                    R.C261 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C161 / R.C151, 2) : 0 : 0;
                    R.C271 = R.C151 > R.C152 ? R.C151 != 0 ? Lambda.Utility.RoundDown(R.C152 * R.C171 / R.C151, 2) : 0 : 0;

                    //[未納税額]

                    R.C301 = R.C151 > R.C152 ? R.C201 : R.C101;
                    R.C321 = R.C151 > R.C152 ? R.C221 : R.C121;
                    R.C311 = R.C151 > R.C152 ? R.C211 : R.C111;
                    R.C331 = R.C151 > R.C152 ? R.C231 : R.C131;
                    R.C340 = R.C151 > R.C152 ? R.C241 : R.C141;

                    if (R.C151 > R.C152)
                    {
                        // Passing false makes C341OrC342 read its detail rows from S085S02.
                        R.C341 = S085S01 != null ? S085S01.F1 ? C341OrC342(D, false, R.C11, 0, R.C151, R.C152) : (S085S01.C349 == 0 ? R.C340 : 0) : 0;
                        R.C342 = S085S01 != null ? S085S01.F1 ? C341OrC342(D, false, R.C11, 1, R.C151, R.C152) : (S085S01.C349 == 1 ? R.C340 : 0) : 0;
                        R.C361 = R.C261;
                        R.C371 = R.C271;
                    }
                    else
                    {
                        R.C341 = S085S01 != null ? S085S01.C351 : 0;
                        R.C342 = S085S01 != null ? S085S01.C361 : 0;
                        R.C361 = R.C161;
                        R.C371 = R.C171;
                    }

                    R.C343 = S085S01 != null ? S085S01.C362 : 0;

                    //[納付の基礎となった本税の額]
                    R.C2101 = R.C101 - R.C1101;
                    // Like C2101 above, each C2xxx column is the value just computed minus the
                    // matching C1xxx column already on the row; this method reads the C1xxx
                    // columns but never writes them. For example, C101=240 and C1101=200 give
                    // C2101=40.
                    R.C2121 = R.C121 - R.C1121;
                    R.C2111 = R.C111 - R.C1111;
                    R.C2131 = R.C131 - R.C1131;
                    R.C2141 = R.C141 - R.C1141;
                    R.C2161 = R.C161 - R.C1161;
                    R.C2171 = R.C171 - R.C1171;
                    R.C2151 = R.C151 - R.C1151;
                    R.C2152 = R.C152 - R.C1152;
                    R.C2201 = R.C201 - R.C1201;
                    R.C2221 = R.C221 - R.C1221;
                    R.C2211 = R.C211 - R.C1211;
                    R.C2231 = R.C231 - R.C1231;
                    R.C2241 = R.C241 - R.C1241;
                    R.C2261 = R.C261 - R.C1261;
                    R.C2271 = R.C271 - R.C1271;
                    R.C2301 = R.C301 - R.C1301;
                    R.C2321 = R.C321 - R.C1321;
                    R.C2311 = R.C311 - R.C1311;
                    R.C2331 = R.C331 - R.C1331;
                    R.C2341 = R.C341 - R.C1341;
                    R.C2342 = R.C342 - R.C1342;
                    R.C2343 = R.C343 - R.C1343;
                    R.C2361 = R.C361 - R.C1361;
                    R.C2371 = R.C371 - R.C1371;
                }
            }
            catch (System.Exception Ex)
            {
                throw Ex;
            }
        }


        //*********************************************************************
        //  初期化
        //*********************************************************************
        private void MakeDefult(Hand.Fendevio.Lambda.DataManager D, bool Kakutei_)
        {
            // Walks the KSOZK11 rows with nonzero C1 in C1 order. For each row that passes
            // IsHantei, it adds that row's C2 key to the exclusion filter, then finds or creates
            // the target row for that key. Any exception is swallowed, so a failure keeps whatever
            // rows were already added and skips the deletion call.
            object viewIdx;
            string filter = string.Empty;
            DB.KSOZK11Row KSOZK11 = null;
            DB.S083001Row S083001 = null;
            DB.S083S01Row S083S01 = null;

            try
            {
                //対象
                foreach (System.Data.DataRow R in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    KSOZK11 = R as DB.KSOZK11Row;

                    //判定検
                    if (IsHantei(new byte[] { KSOZK11.C39, KSOZK11.C40, KSOZK11.C51, KSOZK11.C47, KSOZK11.C49, KSOZK11.C52, KSOZK11.C53 }))
                    {
                        // The filter grows as, for example, "C11<>3 AND C11<>7", one clause per
                        // qualifying key. It stays empty when no row qualifies.
                        filter += filter == string.Empty ? "C11<>" + KSOZK11.C2 : " AND C11<>" + KSOZK11.C2;

                        if (Kakutei_)
                        {
                            if ((S083001 = CalculateCommon.IsS083001Row(D, KSOZK11.C2)) == null)
                            {
                                S083001 = (D.T as DB).S083001.NewS083001Row();
                                // VIEWIDX continues after the largest existing value. Compute
                                // returns DBNull on an empty table, so the first row gets 1.
                                viewIdx = (D.T as DB).S083001.Compute("MAX(VIEWIDX)", null);
                                S083001.VIEWIDX = viewIdx is System.DBNull ? 1 : (int)viewIdx + 1;
                                (D.T as DB).S083001.AddS083001Row(S083001);
                            }

                            // These copies run for both new and existing rows, so an existing
                            // row's C10 and C12 are refreshed from KSOZK11 on every call.
                            S083001.C10 = KSOZK11.C1;
                            S083001.C11 = KSOZK11.C2;
                            S083001.C12 = KSOZK11.C11;
                        }
                        else
                        {
                            if ((S083S01 = CalculateCommon.IsS083S01Row(D, KSOZK11.C2)) == null)
                            {
                                S083S01 = (D.T as DB).S083S01.NewS083S01Row();
                                // Same VIEWIDX numbering as for S083001: the largest existing
                                // value plus 1, or 1 when the table is empty.
                                viewIdx = (D.T as DB).S083S01.Compute("MAX(VIEWIDX)", null);
                                S083S01.VIEWIDX = viewIdx is System.DBNull ? 1 : (int)viewIdx + 1;
                                (D.T as DB).S083S01.AddS083S01Row(S083S01);
                            }

                            S083S01.C10 = KSOZK11.C1;
                            S083S01.C11 = KSOZK11.C2;
                            S083S01.C12 = KSOZK11.C11;
                        }
                    }
                }

                // 初期化データ行の削除
                CalculateDefault.DeleteInitDBRows(D, Kakutei_ ? "S083001" : "S083S01", filter);
            }
            catch { }
        }

        /// <summary>
        /// Returns true when at least two of the given flags are 0. For example, {0,1,0,1,1,1,1}
        /// has two zeros and returns true, a single zero returns false, and an empty array returns
        /// false.
        /// </summary>
        private bool IsHantei(byte[] Hantei_)
        {
            int i = 0;

            foreach (byte b in Hantei_)
            {
                if (b == 0) { i += 1; }
            }

            if (i < 2) { return false; }

            return true;
        }
    }
}
