/*
 * Checks the acquirer on each S11F301 detail row against KSOZK11. The acquirer's number and name
 * are refreshed only while the heir exists, has a nonzero number and has C48 equal to 1. Otherwise
 * all three acquirer fields are cleared, and the amounts are not touched.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１１・１１の２表の付表３（S11F301）の計算。
    /// 明細行の取得者欄（C16=番号、C17=内部コード、C18=氏名、一覧は KSOZK11 の C48=1 の人）を、付表４（S11F41）と
    /// 同じく内部コードで相続人から引き直し、対象でなくなった人とのつながりを外す。
    /// 第１１表付表１（S11F10）が読む合計欄 S11F30_T_1_x_1 と明細の金額はこの表の入力値で、
    /// 他の表から計算で求める欄はコードからは見つからない。
    /// </summary>
    public class CalculateS11F30 : ICalculate
    {
        public string FormName
        {
            get { return "S11F30"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.KSOZK11Row KSOZK11Row = null;
            try
            {
                // Rows with no acquirer (C17 = 0) are skipped.
                foreach (DB.S11F301Row S11F301Row in (D.T as DB).S11F301.Select("C17<>0"))
                {
                    KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S11F301Row.C17);
                    S11F301Row.BeginEdit();
                    // C48 is compared as text, so the check matches any value whose string form is
                    // "1".
                    if (KSOZK11Row != null && KSOZK11Row.C1 != 0 && KSOZK11Row.C48.ToString() == "1")
                    {
                        S11F301Row.C16 = KSOZK11Row.C1;
                        S11F301Row.C18 = KSOZK11Row.C11;
                    }
                    else
                    {
                        S11F301Row.C16 = 0;
                        // Clearing C17 as well means the row is skipped on later runs.
                        S11F301Row.C17 = 0;
                        S11F301Row.C18 = string.Empty;
                    }
                    S11F301Row.EndEdit();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
