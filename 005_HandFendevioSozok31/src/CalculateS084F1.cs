/*
 * Holds the S084F1 place in the calculation order but changes no data, since every field of this
 * table is entered by the user.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第８表の付表（S084F1、明細 S084F11）の計算。
    /// この表の欄はすべて入力値で、他の表から計算で求める欄や、他の計算・印刷が読む欄はコードからは見つからない。
    /// そのためこの計算は何も書き換えない（計算順の中の位置だけを持つ）。
    /// </summary>
    public class CalculateS084F1 : ICalculate
    {
        public string FormName
        {
            get { return "S084F1"; }
        }

        /// <summary>
        /// The body is empty on purpose: there is no derived field to recompute for this form.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
        }
    }
}
