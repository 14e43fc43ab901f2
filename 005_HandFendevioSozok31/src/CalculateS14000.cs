/*
 * Runs three independent parts in a fixed order. It refreshes the donee fields of the gift details
 * and sums each heir's added gift value into S140002, then it totals the bequests to legal
 * entities and the donations to public-interest bodies. All sums go through a shared helper that
 * treats an empty result as 0.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１４表の計算。
    /// 1. 純資産価額に加算される暦年課税分の贈与財産（S140001）：受贈者（C12=内部コード）の
    ///    番号（C11）・氏名（C13）を引き直して、価額（C24）から特定贈与財産の価額（C26）を引いた額を受贈者ごとに S140002.C11 に集計する（第１表の⑤が読む）。
    /// 2. 出資持分の定めのない法人などに遺贈した財産（S140003）と 3. 特定の公益法人などに寄附した相続財産（S140004）は
    ///    価額の合計（S14000_T_3_1_1・S14000_T_5_1_1）を求める。
    /// </summary>
    public class CalculateS14000 : ICalculate
    {
        public string FormName
        {
            get { return "S14000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                Calculate_S140001(D);
                Calculate_S140003(D);
                Calculate_S140004(D);
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 暦年課税分の贈与財産の明細と受贈者ごとの合計
        /// </summary>
        public void Calculate_S140001(DataManager D)
        {
            DB.KSOZK11Row KSOZK11Row = null;
            DB.S140002Row S140002Row = null;
            object objMax = null;
            string sCondition = string.Empty;
            decimal dceTotal = 0;
            try
            {
                // Only gift rows that already have a donee are refreshed.
                foreach (DB.S140001Row S140001Row in (D.T as DB).S140001.Select("C12<>0"))
                {
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S140001Row.C12);
                    S140001Row.BeginEdit();
                    S140001Row.C11 = KSOZK11Row != null ? KSOZK11Row.C1 : 0;
                    S140001Row.C13 = KSOZK11Row != null ? KSOZK11Row.C11 : string.Empty;
                    if (KSOZK11Row == null)
                    {
                        // A donee who is no longer a heir is unlinked, so the row drops out of
                        // every per-heir sum below.
                        S140001Row.C12 = 0;
                    }
                    S140001Row.EndEdit();
                }

                // This loop must come after the refresh above so that the per-heir filters see the
                // cleared codes.
                foreach (DB.KSOZK11Row R in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    S140002Row = CalculateCommon.IsS140002Row(D, R.C2);
                    if (S140002Row == null)
                    {
                        S140002Row = (D.T as DB).S140002.NewS140002Row();
                        objMax = (D.T as DB).S140002.Compute("MAX(VIEWIDX)", null);
                        S140002Row.VIEWIDX = objMax is DBNull ? 1 : (int)objMax + 1;
                        S140002Row.C2 = R.C2;
                        (D.T as DB).S140002.AddS140002Row(S140002Row);
                    }
                    // Collects exclusions so that rows of removed heirs can be deleted after the
                    // loop.
                    sCondition += " AND C2<>" + R.C2.ToString();
                    S140002Row.BeginEdit();
                    S140002Row.C1 = R.C1;
                    S140002Row.C3 = R.C11;
                    // 例：価額 3,000,000、うち特定贈与財産 2,000,000 なら加算額は 1,000,000
                    S140002Row.C11 = Sum(D, "S140001", "C24", "C12=" + R.C2.ToString()) - Sum(D, "S140001", "C26", "C12=" + R.C2.ToString());
                    S140002Row.EndEdit();
                    dceTotal += S140002Row.C11;
                }
                foreach (DataRow dr in (D.T as DB).S140002.Select("C2<>0" + sCondition))
                {
                    (D.T as DB).S140002.Rows.Remove(dr);
                }
                // The total is built only from current heirs' rows.
                D["S14000_T_1_1_1"].C = dceTotal;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 出資持分の定めのない法人などに遺贈した財産の合計
        /// </summary>
        public void Calculate_S140003(DataManager D)
        {
            // An empty filter sums every row of S140003.
            D["S14000_T_3_1_1"].C = Sum(D, "S140003", "C16", string.Empty);
        }

        /// <summary>
        /// 特定の公益法人などに寄附した相続財産の合計
        /// </summary>
        public void Calculate_S140004(DataManager D)
        {
            // An empty filter sums every row of S140004.
            D["S14000_T_5_1_1"].C = Sum(D, "S140004", "C19", string.Empty);
        }

        private decimal Sum(DataManager D, string Table_, string Column_, string Filter_)
        {
            // The table and column are looked up by name. An empty table or no matching rows gives
            // DBNull, which becomes 0.
            object objSum = (D.T as DB).Tables[Table_].Compute("SUM(" + Column_ + ")", Filter_);
            return objSum is DBNull ? decimal.Zero : (decimal)objSum;
        }
    }
}
