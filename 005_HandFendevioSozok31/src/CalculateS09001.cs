/*
 * Marks the step that runs after the life insurance and retirement allowance tables. It changes no
 * data: the body is empty, and the class only gives the S09001 form a place in the calculation
 * order.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 生命保険金・退職手当金（第９表・第１０表）の計算の後に走る第２段の計算（計算群２の２）。
    /// 第９表（S09000）・第１０表（S10000）が非課税金額と課税金額を求めたあと、財産リスト以降の計算群３に移る前に
    /// 置かれているが、この段で書き換える欄はコードからは見つからない。そのためこの計算は何も書き換えない。
    /// </summary>
    public class CalculateS09001 : ICalculate
    {
        public string FormName
        {
            get { return "S09001"; }
        }

        /// <summary>
        /// Nothing is calculated here.
        /// </summary>
        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
        }
    }
}
