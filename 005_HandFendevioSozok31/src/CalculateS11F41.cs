/*
 * Fills the S11F40 and S11F41 total fields in DataManager D from the SZAIRI1, SZAKYO1 and S11F411
 * tables of the DB held in D.T. It also copies the S11F40_T_4_1_* values back into a SZAIRI1 row.
 * The EventArgs overload first unlinks S11F411 detail rows through ClearUserMeisai and zeroes the
 * S11F40 fields through Clear. It then syncs SELECT1 text columns, adds SZAKYO1 amounts into two
 * groups keyed by C3, and recomputes each S11F411 row, adding it into two groups keyed by its C25
 * label. Each group feeds one row of fields, a third row sums the first two, and both T_1_1_1
 * fields receive the same grand total.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateS11F41 : ICalculate
    {
		public string FormName
		{
            get { return "S11F41"; }
		}

        /// <summary>
        /// Writes the five S11F40_T_4_1_* values into the SZAIRI1 row that
        /// CalculateCommon.IsSZAIRI1Row finds for IsKey_, and changes nothing when no row is found.
        /// Fields 1 and 5 are read as text through .S, and fields 2 to 4 as integers through .I.
        /// </summary>
        public void Calculate(DataManager D, int IsKey_)
        {
            DB.SZAIRI1Row SZAIRI1Row;

            try
            {
                SZAIRI1Row = CalculateCommon.IsSZAIRI1Row(D, IsKey_);
                if (SZAIRI1Row != null)
                {
                    // Each A_ column is set to 1 before the five C values are copied and to 2
                    // after them, so any new column copied here needs the same pair of assignments
                    // around it.
                    SZAIRI1Row.A_C412 = 1;
                    SZAIRI1Row.A_C413 = 1;
                    SZAIRI1Row.A_C414 = 1;
                    SZAIRI1Row.A_C415 = 1;
                    SZAIRI1Row.A_C416 = 1;
                    SZAIRI1Row.C412 = D["S11F40_T_4_1_1"].S;
                    SZAIRI1Row.C413 = D["S11F40_T_4_1_2"].I;
                    SZAIRI1Row.C414 = D["S11F40_T_4_1_3"].I;
                    SZAIRI1Row.C415 = D["S11F40_T_4_1_4"].I;
                    SZAIRI1Row.C416 = D["S11F40_T_4_1_5"].S;
                    SZAIRI1Row.A_C412 = 2;
                    SZAIRI1Row.A_C413 = 2;
                    SZAIRI1Row.A_C414 = 2;
                    SZAIRI1Row.A_C415 = 2;
                    SZAIRI1Row.A_C416 = 2;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 計算処理
        /// </summary>
        /// <param name="D"></param>
        /// <param name="eventArgs_"></param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
		{
            DB.SELECT1Row SELECT1Row = null;
            DB.SZAKYO1Row SZAKYO1Row = null;
            DB.KSOZK11Row KSOZK11Row = null;
            DB.S11F411Row S11F411Row = null;
            DataRow[] saSZAIRI11 = null;
            DataRow[] saS11F41 = null;
            // The dec totals start at zero and are only ever added to, so a group with no matching
            // rows writes 0 to all of its fields.
            decimal dec1078 = 0;
            decimal dec1079 = 0;
            decimal dec1083 = 0;
            decimal dec1084 = 0;
            decimal dec1085 = 0;
            decimal dec1366 = 0;
            decimal dec1367 = 0;
            decimal dec1368 = 0;
            decimal dec1369 = 0;
            decimal dec1370 = 0;
            decimal dec1674 = 0;
            decimal dec1675 = 0;
            decimal dec1676 = 0;
            decimal dec1677 = 0;
            decimal dec1678 = 0;
            decimal dec1682 = 0;
            decimal dec1683 = 0;
            decimal dec1684 = 0;
            decimal dec1685 = 0;
            decimal dec1686 = 0;
            
            try
            {

                // 登記された土地等の明細削除
                ClearUserMeisai(D);
                
                // Clear zeroes only the S11F40 fields, so if a later step throws, those fields
                // stay at zero while the S11F41 fields keep their previous values.
                Clear(D);

                // 所有権の登記（抹消後）欄
                saSZAIRI11 = (D.T as DB).SZAIRI1.Select("C401=1", "C3");
                // Only SZAIRI1 rows with C401=1 take part, in C3 order.
                for (int i = 0; i < saSZAIRI11.Length; i++)
                {
                    // The SELECT1 row is found by the SZAIRI1 row's C1, and its C116 and C117 are
                    // overwritten from the SZAIRI1 row only when the text differs. When no SELECT1
                    // row exists, this step is skipped but the SZAKYO1 totals below still run.
                    SELECT1Row = CalculateCommon.IsSELECT1Row(D, (int)saSZAIRI11[i]["C1"]);
                    if (SELECT1Row != null)
                    {
                        if (SELECT1Row.C116 != (string)saSZAIRI11[i]["C116"])
                        {
                            SELECT1Row.C116 = (string)saSZAIRI11[i]["C116"];
                        }
                        if (SELECT1Row.C117 != (string)saSZAIRI11[i]["C117"])
                        {
                            SELECT1Row.C117 = (string)saSZAIRI11[i]["C117"];
                        }
                    }

                    // Scans every SZAKYO1 row whose C2 equals this SZAIRI1 row's C1, in C5 order,
                    // and only rows with C411 equal to "有" are counted.
                    foreach (DataRow dr in (D.T as DB).SZAKYO1.Select("C2=" + saSZAIRI11[i]["C1"].ToString(), "C5"))
                    {
                        SZAKYO1Row = dr as DB.SZAKYO1Row;
                        if (SZAKYO1Row.C411 == "有")
                        {
                            // C3 chooses the group: 7 feeds the dec1078 set (S11F40 row 1), 1
                            // feeds the dec1366 set (row 2), and any other value is ignored. C214
                            // is text and is converted with SozokuUtility.StringToDecimal, while
                            // the other columns are added as they are.
                            switch (SZAKYO1Row.C3)
                            {
                                case 7:
                                    dec1078 += SozokuUtility.StringToDecimal(SZAKYO1Row.C214);
                                    dec1079 += SZAKYO1Row.C215;
                                    dec1083 += SZAKYO1Row.C217;
                                    dec1084 += SZAKYO1Row.C218;
                                    dec1085 += SZAKYO1Row.C219;
                                    break;
                                case 1:
                                    dec1366 += SozokuUtility.StringToDecimal(SZAKYO1Row.C214);
                                    dec1367 += SZAKYO1Row.C215;
                                    dec1368 += SZAKYO1Row.C217;
                                    dec1369 += SZAKYO1Row.C218;
                                    dec1370 += SZAKYO1Row.C219;
                                    break;
                            }
                        }
                    }
                }

                // 登記された土地等の明細
                foreach (DataRow dr in (D.T as DB).S11F411.Select(string.Empty, "VIEWIDX"))
                {
                    S11F411Row = dr as DB.S11F411Row;
                    // The detail row's C16 is the key into KSOZK11. A match refreshes C15, C16 and
                    // C17 from the KSOZK11 row's C1, C2 and C11, and no match clears all three, so
                    // C16 itself is rewritten from the lookup.
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S11F411Row.C16);
                    if (KSOZK11Row != null)
                    {
                        S11F411Row.C15 = KSOZK11Row.C1;
                        S11F411Row.C16 = KSOZK11Row.C2;
                        S11F411Row.C17 = KSOZK11Row.C11;
                    }
                    else
                    {
                        S11F411Row.C15 = 0;
                        S11F411Row.C16 = 0;
                        S11F411Row.C17 = string.Empty;
                    }

                    // C29 is 5% of C28 only for rows linked to KSOZK11 (C15 not 0); for example
                    // C28 = 1,234,567 gives 61,728.35 before Utility.RoundDown at 0 places, and
                    // unlinked rows get 0. C30 = C27 - C29 comes after, so it uses the new C29.
                    S11F411Row.C29 = S11F411Row.C15 != 0 ? Utility.RoundDown(S11F411Row.C28 * 0.05m, 0) : 0;
                    S11F411Row.C30 = S11F411Row.C27 - S11F411Row.C29;

                    // C25 passes through SozokuUtility.SuperTrim before matching: "立木" rows feed
                    // S11F41 row 1 and "土地等" rows feed row 2. Rows with any other label are still
                    // recomputed above but are not totaled.
                    switch (SozokuUtility.SuperTrim(S11F411Row.C25))
                    {
                        case "立木":
                            dec1674 += SozokuUtility.StringToDecimal(S11F411Row.C26);
                            dec1675 += S11F411Row.C27;
                            dec1676 += S11F411Row.C28;
                            dec1677 += S11F411Row.C29;
                            dec1678 += S11F411Row.C30;
                            break;
                        case "土地等":
                            dec1682 += SozokuUtility.StringToDecimal(S11F411Row.C26);
                            dec1683 += S11F411Row.C27;
                            dec1684 += S11F411Row.C28;
                            dec1685 += S11F411Row.C29;
                            dec1686 += S11F411Row.C30;
                            break;
                    }
                }

                // 土地の生前保有
                D["S11F40_T_2_1_1"].S = dec1078.ToString("###,###,###,###,##0.00############");
                D["S11F40_T_2_2_1"].C = dec1079;
                D["S11F40_T_2_3_1"].C = dec1083;
                D["S11F40_T_2_4_1"].C = dec1084;
                D["S11F40_T_2_5_1"].C = dec1085;
                D["S11F40_T_2_1_2"].S = dec1366.ToString("###,###,###,###,##0.00############");
                D["S11F40_T_2_2_2"].C = dec1367;
                D["S11F40_T_2_3_2"].C = dec1368;
                D["S11F40_T_2_4_2"].C = dec1369;
                D["S11F40_T_2_5_2"].C = dec1370;
                D["S11F40_T_2_2_3"].C = D["S11F40_T_2_2_1"].C + D["S11F40_T_2_2_2"].C;
                D["S11F40_T_2_3_3"].C = D["S11F40_T_2_3_1"].C + D["S11F40_T_2_3_2"].C;
                D["S11F40_T_2_4_3"].C = D["S11F40_T_2_4_1"].C + D["S11F40_T_2_4_2"].C;
                D["S11F40_T_2_5_3"].C = D["S11F40_T_2_5_1"].C + D["S11F40_T_2_5_2"].C;
                
                // 立木の生前保有
                D["S11F41_T_2_1_1"].S = dec1674.ToString("###,###,###,###,##0.00############");
                D["S11F41_T_2_2_1"].C = dec1675;
                D["S11F41_T_2_3_1"].C = dec1676;
                D["S11F41_T_2_4_1"].C = dec1677;
                D["S11F41_T_2_5_1"].C = dec1678;
                D["S11F41_T_2_1_2"].S = dec1682.ToString("###,###,###,###,##0.00############");
                D["S11F41_T_2_2_2"].C = dec1683;
                D["S11F41_T_2_3_2"].C = dec1684;
                D["S11F41_T_2_4_2"].C = dec1685;
                D["S11F41_T_2_5_2"].C = dec1686;
                D["S11F41_T_2_2_3"].C = D["S11F41_T_2_2_1"].C + D["S11F41_T_2_2_2"].C;
                D["S11F41_T_2_3_3"].C = D["S11F41_T_2_3_1"].C + D["S11F41_T_2_3_2"].C;
                D["S11F41_T_2_4_3"].C = D["S11F41_T_2_4_1"].C + D["S11F41_T_2_4_2"].C;
                // Both T_1_1_1 fields set below get the same sum, S11F40_T_2_3_3 + S11F41_T_2_3_3,
                // so both T_2_3_3 totals must be final before them.
                D["S11F41_T_2_5_3"].C = D["S11F41_T_2_5_1"].C + D["S11F41_T_2_5_2"].C;

                // いわゆる小規模宅地等
                D["S11F41_T_1_1_1"].C = D["S11F40_T_2_3_3"].C + D["S11F41_T_2_3_3"].C;
                // 土地等の価額①
                D["S11F40_T_1_1_1"].C = D["S11F40_T_2_3_3"].C + D["S11F41_T_2_3_3"].C;
            }
            catch (Exception e)
            {
                throw e;
            }
		}

        /// <summary>
        /// クリア
        /// </summary>
        /// <param name="D"></param>
        private void Clear(DataManager D)
        {
            try
            {
                // Writes 0 through .C to each S11F40 field, including T_2_1_1 and T_2_1_2, which
                // the main method later sets through .S. Because of the empty catch, a failing
                // write silently ends the clearing and leaves the fields after it unchanged.
                D["S11F40_T_2_1_1"].C = 0;
                D["S11F40_T_2_2_1"].C = 0;
                D["S11F40_T_2_3_1"].C = 0;
                D["S11F40_T_2_4_1"].C = 0;
                D["S11F40_T_2_5_1"].C = 0;
                D["S11F40_T_2_1_2"].C = 0;
                D["S11F40_T_2_2_2"].C = 0;
                D["S11F40_T_2_3_2"].C = 0;
                D["S11F40_T_2_4_2"].C = 0;
                D["S11F40_T_2_5_2"].C = 0;
                D["S11F40_T_2_2_3"].C = 0;
                D["S11F40_T_2_3_3"].C = 0;
                D["S11F40_T_2_4_3"].C = 0;
                D["S11F40_T_2_5_3"].C = 0;
                D["S11F40_T_1_1_1"].C = 0;
            }
            catch
            {
            }
        }

        /// <summary>
        /// 登記された土地等の明細削除
        /// </summary>
        /// <param name="D"></param>
        private void ClearUserMeisai(DataManager D)
        {
            try
            {
                // Builds a filter for S11F411 rows whose C16 is non-zero and not the C2 of any
                // KSOZK11 row with C1<>0 and C48=1. With qualifying C2 values 3 and 5 it reads
                // "C16<>3 AND C16<>5 AND C16<>0", and with none it is just "C16<>0".
                string condition = string.Empty;
                DB.KSOZK11Row KSOZK11Row = null;
                DataRow[] drKSOZK11 = null;
                foreach (DataRow dr in (D.T as DB).KSOZK11.Select("C1<>0 AND C48=1"))
                {
                    KSOZK11Row = dr as DB.KSOZK11Row;
                    condition += condition == string.Empty ?
                        "C16<>" + KSOZK11Row.C2.ToString() : " AND C16<>" + KSOZK11Row.C2.ToString();
                }
                condition += condition != string.Empty ? " AND C16<>0" : "C16<>0";
                // Matching rows lose their link (C15, C16 and C17 cleared), so the main loop looks
                // them up by C16 = 0. Any exception here is swallowed, and the calculation
                // continues with the rows cleared so far.
                foreach (DataRow dr in (D.T as DB).S11F411.Select(condition))
                {
                    DB.S11F411Row S11F411Row = dr as DB.S11F411Row;
                    S11F411Row.C15 = 0;
                    S11F411Row.C16 = 0;
                    S11F411Row.C17 = string.Empty;
                }
            }
            catch
            {
            }
        }
    }
}
