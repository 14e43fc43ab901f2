/*
 * Checks the single heir chosen for table 8-3. It refreshes that heir's number and name only while
 * the heir still exists, has a nonzero number and has C47 equal to 0; otherwise it clears the
 * number, the selection and the name together.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第８の３表（S08400、適用を受ける相続人は１人）の計算。
    /// 適用を受ける相続人（S08400_T_1_1_11=内部コード、KSOZK11 の C47=0 の人）の番号（T_1_1_10）と氏名（T_1_1_12）を
    /// 引き直し、対象でなくなったときは相続人欄を空にする。S08300・S08800 は T_1_1_11 の相続人だけに
    /// 納税猶予税額（T_1_1_341）を割り当てる。金額欄（T_1_1_101～341）は入力値で、
    /// 他の表から計算で求める欄はコードからは見つからない。
    /// </summary>
    public class CalculateS08400 : ICalculate
    {
        public string FormName
        {
            get { return "S08400"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            DB.KSOZK11Row KSOZK11Row = null;
            try
            {
                // A code of 0 means no heir is chosen, so the lookup is skipped.
                KSOZK11Row = D["S08400_T_1_1_11"].I == 0 ? null : CalculateCommon.IsKSOZK11Row(D, D["S08400_T_1_1_11"].I);
                if (KSOZK11Row != null && KSOZK11Row.C1 != 0 && KSOZK11Row.C47 == 0)
                {
                    D["S08400_T_1_1_10"].I = KSOZK11Row.C1;
                    D["S08400_T_1_1_12"].S = KSOZK11Row.C11;
                }
                else
                {
                    // All three fields are cleared together, so the number and name never describe
                    // a heir who has been deselected.
                    D["S08400_T_1_1_10"].I = 0;
                    // 相続人は画面で選ぶ入力の項目（.I では書けない）
                    D["S08400_T_1_1_11"].SS = string.Empty;
                    D["S08400_T_1_1_12"].S = string.Empty;
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
