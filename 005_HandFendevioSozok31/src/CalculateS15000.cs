/*
 * Keeps S150001 at exactly one row per heir with a nonzero number. Missing rows are added after
 * the highest VIEWIDX, and each row's number and name are refreshed from KSOZK11. After the loop,
 * rows whose internal code matches no current heir are deleted; rows with code 0 are kept.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１５表（S150001）の計算。
    /// 相続人（KSOZK11、C1&lt;&gt;0）ごとに１行を持たせ（無ければ追加、いなくなった人の行は削除）、
    /// 番号（C1）と氏名（C3）を引き直す。金額欄（C801・C1011・C3001 など）は入力値で、
    /// 他の表から計算で求める欄はない。
    /// </summary>
    public class CalculateS15000 : ICalculate
    {
        public string FormName
        {
            get { return "S15000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.S150001Row S150001Row = null;
            object objMax = null;
            string sCondition = string.Empty;
            try
            {
                foreach (DB.KSOZK11Row KSOZK11Row in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    // The heir's internal code in C2 is the key, so renumbering heirs does not
                    // create new rows.
                    S150001Row = CalculateCommon.IsS150001Row(D, KSOZK11Row.C2);
                    if (S150001Row == null)
                    {
                        S150001Row = (D.T as DB).S150001.NewS150001Row();
                        objMax = (D.T as DB).S150001.Compute("MAX(VIEWIDX)", null);
                        // An empty table starts at VIEWIDX 1.
                        S150001Row.VIEWIDX = objMax is DBNull ? 1 : (int)objMax + 1;
                        S150001Row.C2 = KSOZK11Row.C2;
                        (D.T as DB).S150001.AddS150001Row(S150001Row);
                    }
                    // For example, heirs 1 and 7 give " AND C2<>1 AND C2<>7" for the delete below.
                    sCondition += " AND C2<>" + KSOZK11Row.C2.ToString();
                    S150001Row.BeginEdit();
                    S150001Row.C1 = KSOZK11Row.C1;
                    S150001Row.C3 = KSOZK11Row.C11;
                    S150001Row.EndEdit();
                }
                // Deletion comes after the loop, when sCondition lists every current heir.
                foreach (DataRow dr in (D.T as DB).S150001.Select("C2<>0" + sCondition))
                {
                    (D.T as DB).S150001.Rows.Remove(dr);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
