/*
 * Keeps one S120001 row for each KSOZK11 row with C39=0, matched through KSOZK11.C2, and
 * recomputes the amount columns of the S120001 rows. Calculate creates or updates those rows,
 * numbering new ones after the current highest VIEWIDX. It then passes a condition naming every
 * other C1 value to CalculateDefault.DeleteInitDBRows, and calls RowCalculate for each S120001 row
 * present afterwards. RowCalculate totals the matching SZAKYO1 amounts and combines them with
 * SUM_C24, which reads S110001 and S112002 rows by the same C2 key.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    public class CalculateS12000 : ICalculate
    {
        public string FormName
        {
            get { return "S12000"; }
        }

        /// <summary>
        /// 計算処理
        /// </summary>
        /// <param name="D"></param>
        /// <param name="eventArgs_"></param>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.KSOZK11Row KSOZK11Row = null;
            DB.S120001Row S120001Row = null;
            string sCondition = string.Empty;
            int i = 0;
            object objMax = null;

            try
            {
                // 標題作成
                foreach (DataRow dr in (D.T as DB).KSOZK11.Select("C39=0", "C1"))
                {
                    KSOZK11Row = dr as DB.KSOZK11Row;
                    S120001Row = CalculateCommon.IsS120001Row(D, KSOZK11Row.C2);
                    // Each synchronized C1 adds "C1<>n" to sCondition, so C1 values 2 and 4 give
                    // "C1<>2 AND C1<>4". With no KSOZK11 rows, an empty string is passed to
                    // DeleteInitDBRows.
                    sCondition += sCondition == string.Empty ? 
                        "C1<>" + KSOZK11Row.C1.ToString() : " AND C1<>" + KSOZK11Row.C1.ToString();
                    if (S120001Row == null)
                    {
                        S120001Row = (D.T as DB).S120001.NewS120001Row();
                        // MAX(VIEWIDX) over an empty table returns DBNull, so the first new row
                        // gets 1, and otherwise the result is max + 1 (7 becomes 8). It is
                        // recomputed on every pass, which works because each new row is added
                        // before the next pass.
                        objMax = (D.T as DB).S120001.Compute("MAX(VIEWIDX)", null);
                        i = objMax is DBNull ? 1 : (int)objMax + 1;
                        S120001Row.BeginEdit();
                        S120001Row.VIEWIDX = i;
                        S120001Row.C1 = KSOZK11Row.C1;
                        S120001Row.C2 = KSOZK11Row.C2;
                        S120001Row.C3 = KSOZK11Row.C11;
                        S120001Row.EndEdit();
                        (D.T as DB).S120001.AddS120001Row(S120001Row);
                    }
                    else
                    {
                        S120001Row.BeginEdit();
                        S120001Row.C1 = KSOZK11Row.C1;
                        S120001Row.C2 = KSOZK11Row.C2;
                        S120001Row.C3 = KSOZK11Row.C11;
                        S120001Row.EndEdit();
                    }
                }
                CalculateDefault.DeleteInitDBRows(D, "S120001", sCondition);
                
                // 表内計算
                DataRow[] rows = (D.T as DB).S120001.Select(string.Empty);
                for (i = 0; i < rows.Length; i++)
                {
                    RowCalculate(D, eventArgs_, rows[i] as DB.S120001Row);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 行毎の計算処理
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.S120001Row S120001Row_)
        {
            DataRow[] drS11F3 = null;
            DB.SZAKYO1Row SZAKYO1Row = null;
            decimal dceSUMC232 = 0;
            decimal dceSUMC234 = 0;
            decimal dceSUMC235 = 0;

            try
            {
                // Sums C1217, C1219 and C1220 over SZAKYO1 rows whose C101 equals this row's C1
                // and whose C1200 is 1, and leaves all three at 0 when nothing matches.
                foreach (DataRow dr1 in (D.T as DB).SZAKYO1.Select("C101=" + S120001Row_.C1.ToString() + " AND C1200=1"))
                {
                    SZAKYO1Row = dr1 as DB.SZAKYO1Row;
                    dceSUMC232 += SZAKYO1Row.C1217;
                    dceSUMC234 += SZAKYO1Row.C1219;
                    dceSUMC235 += SZAKYO1Row.C1220;
                }

                if (S120001Row_ != null)
                {
                    // C21 repeats the C1220 total and C22 repeats the C1219 total, so 500 and 200
                    // give C23 = 300, and with C24 = 1,000, C25 = 700. C24 must be set before C25
                    // is computed.
                    S120001Row_.C10 = dceSUMC232;
                    S120001Row_.C11 = dceSUMC234;
                    S120001Row_.C12 = dceSUMC235;
                    S120001Row_.C21 = dceSUMC235;
                    S120001Row_.C22 = dceSUMC234;
                    S120001Row_.C23 = S120001Row_.C21 - S120001Row_.C22;
                    S120001Row_.C24 = SUM_C24(D, S120001Row_.C2);
                    S120001Row_.C25 = S120001Row_.C24 - S120001Row_.C23;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// C24 集計
        /// </summary>
        private decimal SUM_C24(DataManager D, int C2_)
        {
            DB.S110001Row S110001Row = null;
            DB.S112002Row S112002Row = null;

            try
            {
                // A missing row counts as 0. Both lookups share one empty catch, so a throw in the
                // first leaves both rows null and the result 0, while a throw in the second keeps
                // the first row's C13.
                S110001Row = CalculateCommon.IsS110001Row(D, C2_);
                S112002Row = CalculateCommon.IsS112002Row(D, C2_);
            }
            catch
            {
            }

            return (S110001Row != null ? S110001Row.C13 : 0) + (S112002Row != null ? S112002Row.C11 : 0);
        }
    }
}
