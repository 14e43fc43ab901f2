/*
 * Builds one S110001 row per heir. Each row holds the divided, undivided and total asset values,
 * summed from the "全て" rows of SZASUM1 that carry the heir's internal code in C6. Missing rows are
 * added, the heir's number and name are refreshed, and rows of removed heirs are deleted once
 * every current heir has been handled.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１１表（相続税がかかる財産の明細書）の計算。
    /// 財産リストの合計（SZASUM1）の各人・各種類の「全て」行から、各人の
    /// ①分割財産の価額（C11）、②未分割財産の価額（C12）、③取得財産の価額（C13）を集計する。
    /// 第１表（S01000）、第５表（S05000・S050F0）、第１２表（S12000）が読む。
    /// </summary>
    public class CalculateS11000 : ICalculate
    {
        // 財産の種類（SZASUM1.C2）ごとの合計行の科目名
        private const string ZENBU = "全　　　　て";

        public string FormName
        {
            get { return "S11000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.S110001Row S110001Row = null;
            object objMax = null;
            object objSum = null;
            string sCondition = string.Empty;
            try
            {
                // Only heirs with a nonzero number are included, in number order.
                foreach (DB.KSOZK11Row KSOZK11Row in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    S110001Row = CalculateCommon.IsS110001Row(D, KSOZK11Row.C2);
                    if (S110001Row == null)
                    {
                        S110001Row = (D.T as DB).S110001.NewS110001Row();
                        objMax = (D.T as DB).S110001.Compute("MAX(VIEWIDX)", null);
                        // A new row goes after the highest VIEWIDX, or gets 1 when the table is
                        // empty.
                        S110001Row.VIEWIDX = objMax is DBNull ? 1 : (int)objMax + 1;
                        S110001Row.C2 = KSOZK11Row.C2;
                        (D.T as DB).S110001.AddS110001Row(S110001Row);
                    }
                    // Collects one exclusion per heir. For example, codes 3 and 8 give " AND C2<>3
                    // AND C2<>8" for the delete step at the end.
                    sCondition += " AND C2<>" + KSOZK11Row.C2.ToString();

                    S110001Row.BeginEdit();
                    S110001Row.C1 = KSOZK11Row.C1;
                    S110001Row.C10 = KSOZK11Row.C11;
                    // 各種類の「全て」行は種類内の明細を含むので、種類をまたいで足すだけでよい
                    objSum = (D.T as DB).SZASUM1.Compute("SUM(C11)", "C6=" + KSOZK11Row.C2.ToString() + " AND C4<>0 AND C3='" + ZENBU + "'");
                    S110001Row.C11 = objSum is DBNull ? decimal.Zero : (decimal)objSum;
                    objSum = (D.T as DB).SZASUM1.Compute("SUM(C12)", "C6=" + KSOZK11Row.C2.ToString() + " AND C4<>0 AND C3='" + ZENBU + "'");
                    S110001Row.C12 = objSum is DBNull ? decimal.Zero : (decimal)objSum;
                    // 例：分割 30,000,000 + 未分割 5,000,000 = 35,000,000
                    S110001Row.C13 = S110001Row.C11 + S110001Row.C12;
                    S110001Row.EndEdit();
                }
                // 相続人でなくなった人の行を削除する（人の無い空の行は残す）
                foreach (DataRow dr in (D.T as DB).S110001.Select("C2<>0" + sCondition))
                {
                    (D.T as DB).S110001.Rows.Remove(dr);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
