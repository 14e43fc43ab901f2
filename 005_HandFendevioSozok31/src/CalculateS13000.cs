/*
 * Builds one S130003 row per heir, holding the debts and funeral costs that heir bears. The
 * confirmed amounts are summed from S130004 by burden type and heir code, and they are added to
 * the unconfirmed amounts that are entered by hand. Rows are added as needed and removed for heirs
 * who are gone. The heir totals and the per-type totals are then written into S13000_T_*.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１３表（債務及び葬式費用の明細書）の計算。
    /// 債務（S130001）と葬式費用（S130002）の負担者別の金額（S130004、C3='債務'/'葬式費用'、C11=負担者の内部コード、C15=金額）を
    /// 相続人ごとに集計して S130003 を作る。S130003 の C19（債務及び葬式費用の合計額）は第１表・第３表の③が読む。
    /// 負担することが確定していない分（C14・C17）は入力値のまま使う。
    /// </summary>
    public class CalculateS13000 : ICalculate
    {
        public string FormName
        {
            get { return "S13000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.S130003Row S130003Row = null;
            object objMax = null;
            string sCondition = string.Empty;
            decimal dceT_4_3_1 = 0;
            try
            {
                foreach (DB.KSOZK11Row KSOZK11Row in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    // The heir's internal code in C2 is the key for the S130003 row.
                    S130003Row = CalculateCommon.IsS130003Row(D, KSOZK11Row.C2);
                    if (S130003Row == null)
                    {
                        S130003Row = (D.T as DB).S130003.NewS130003Row();
                        objMax = (D.T as DB).S130003.Compute("MAX(VIEWIDX)", null);
                        S130003Row.VIEWIDX = objMax is DBNull ? 1 : (int)objMax + 1;
                        S130003Row.C11 = KSOZK11Row.C2;
                        (D.T as DB).S130003.AddS130003Row(S130003Row);
                    }
                    // Collects exclusions for the delete step below. For example, heirs 2 and 6
                    // give " AND C11<>2 AND C11<>6".
                    sCondition += " AND C11<>" + KSOZK11Row.C2.ToString();

                    S130003Row.BeginEdit();
                    S130003Row.C10 = KSOZK11Row.C1;
                    S130003Row.C12 = KSOZK11Row.C11;
                    // ① 負担することが確定した債務　④ 負担することが確定した葬式費用
                    S130003Row.C13 = SumFutan(D, KSOZK11Row.C2, "債務");
                    S130003Row.C16 = SumFutan(D, KSOZK11Row.C2, "葬式費用");
                    // ③ ＝ ①＋②、⑥ ＝ ④＋⑤、⑦ ＝ ③＋⑥
                    S130003Row.C15 = S130003Row.C13 + S130003Row.C14;
                    S130003Row.C18 = S130003Row.C16 + S130003Row.C17;
                    S130003Row.C19 = S130003Row.C15 + S130003Row.C18;
                    S130003Row.EndEdit();
                    // The grand total is summed only over current heirs, because removed rows are
                    // never visited here.
                    dceT_4_3_1 += S130003Row.C19;
                }
                // 相続人でなくなった人の行を削除する
                foreach (DataRow dr in (D.T as DB).S130003.Select("C11<>0" + sCondition))
                {
                    (D.T as DB).S130003.Rows.Remove(dr);
                }

                // 明細書ごとの合計と、債務及び葬式費用の合計額
                D["S13000_T_1_1_1"].C = SumFutan(D, 0, "債務");
                D["S13000_T_2_1_1"].C = SumFutan(D, 0, "葬式費用");
                D["S13000_T_4_3_1"].C = dceT_4_3_1;
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 負担者別の金額の合計（C2_ が 0 のときは全員分）
        /// </summary>
        private decimal SumFutan(DataManager D, int C2_, string Kubun_)
        {
            // For example, code 4 with "債務" gives "C3='債務' AND C11=4". With code 0 the filter
            // becomes "C11<>0", so unassigned amounts are left out.
            string filter = "C3='" + Kubun_ + "'" + (C2_ == 0 ? " AND C11<>0" : " AND C11=" + C2_.ToString());
            object objSum = (D.T as DB).S130004.Compute("SUM(C15)", filter);
            // An empty match gives 0 instead of DBNull.
            return objSum is DBNull ? decimal.Zero : (decimal)objSum;
        }
    }
}
