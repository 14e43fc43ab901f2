/*
 * Computes the minor and disability deduction rows in S060001, S060003 and S060004, each tied to a
 * KSOZK11 person by C11. Calculate passes every row with C11<>0 to a shared RowCalculate, together
 * with that table's yearly amount, age limit and disability flag. RowCalculate refreshes the
 * number and name and computes the deduction unless the user set it. It then reads the tax before
 * deduction from the person's first-schedule row and stores the part the tax cannot absorb.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第６表（未成年者控除額・障害者控除額の計算書）の計算。
    /// 各行は控除を受ける相続人（C11=内部コード）ごとで、番号（C10）・氏名（C12）を引き直し、
    /// 控除額（C101）、控除前の相続税額（C102、第１表の ⑨＋⑩＋⑪－⑫－⑬ …）、控除しきれない金額（C103）を求める。
    /// 第１表（S01001）は C101－C103 を ⑭ 未成年者控除額・⑮ 障害者控除額とする。
    /// S01001 の前後で２回計算されるので、２回目は S01001 が出した税額で控除しきれない金額が決まる。
    /// 扶養義務者の控除（S060002・S060005）は入力値のまま。
    /// </summary>
    public class CalculateS06000 : ICalculate
    {
        /// <summary>未成年者控除：１年につき 10万円、20歳に達するまでの年数</summary>
        private const decimal MISEINEN_GAKU = 100000;
        private const int MISEINEN_NENREI = 20;
        /// <summary>障害者控除：85歳に達するまでの年数につき一般障害者 10万円、特別障害者 20万円</summary>
        private const decimal IPPAN_GAKU = 100000;
        private const decimal TOKUBETU_GAKU = 200000;
        private const int SYOGAI_NENREI = 85;

        public string FormName
        {
            get { return "S06000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                foreach (DataRow dr in (D.T as DB).S060001.Select("C11<>0"))
                {
                    RowCalculate(D, dr, MISEINEN_GAKU, MISEINEN_NENREI, false);
                }
                foreach (DataRow dr in (D.T as DB).S060003.Select("C11<>0"))
                {
                    // General and special disability share the age limit and differ only in the
                    // yearly amount.
                    RowCalculate(D, dr, IPPAN_GAKU, SYOGAI_NENREI, true);
                }
                foreach (DataRow dr in (D.T as DB).S060004.Select("C11<>0"))
                {
                    RowCalculate(D, dr, TOKUBETU_GAKU, SYOGAI_NENREI, true);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// １行の計算。例：15歳の未成年者は (20－15)×10万円＝50万円、税額が 30万円なら控除しきれない金額は 20万円。
        /// </summary>
        private void RowCalculate(DataManager D, DataRow Row_, decimal Gaku_, int Nenrei_, bool Syogai_)
        {
            // Row_ is untyped, so one method serves all three tables; an unknown C11 gives number
            // 0, an empty name and a zero deduction.
            DB.KSOZK11Row KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, (int)Row_["C11"]);
            DataRow S010Row = null;
            decimal dceZeigaku = 0;

            Row_.BeginEdit();
            Row_["C10"] = KSOZK11Row != null ? KSOZK11Row.C1 : 0;
            Row_["C12"] = KSOZK11Row != null ? KSOZK11Row.C11 : string.Empty;
            // Attribute 3 keeps a user-entered deduction; otherwise the years are floored at zero,
            // so age 90 against a limit of 85 gives 0.
            if ((byte)Row_["A_C101"] != 3)
            {
                // 年齢（C25）は相続開始日現在で、１年未満の端数は切り捨て済み
                Row_["C101"] = KSOZK11Row != null ? Gaku_ * Utility.NegativeToZero(Nenrei_ - KSOZK11Row.C25) : decimal.Zero;
            }
            if (KSOZK11Row != null)
            {
                S010Row = D["X_SHINKOKUKUBUN"].S == "確定" ? (DataRow)CalculateCommon.IsS010001Row(D, KSOZK11Row.C2) : (DataRow)CalculateCommon.IsS010S01Row(D, KSOZK11Row.C2);
            }
            if (S010Row != null)
            {
                // 算出税額＋２割加算－贈与税額控除－配偶者の税額軽減（障害者控除は未成年者控除の後）
                dceZeigaku = (decimal)S010Row["C205"] + (decimal)S010Row["C206"] + (decimal)S010Row["C211"] - (decimal)S010Row["C301"] - (decimal)S010Row["C302"];
                if (Syogai_)
                {
                    dceZeigaku -= (decimal)S010Row["C303"];
                }
            }
            // With no first-schedule row the tax stays zero, so the whole deduction goes to C103.
            Row_["C102"] = Utility.NegativeToZero(dceZeigaku);
            // C103 uses C101 as stored, including a user-entered value.
            Row_["C103"] = Utility.NegativeToZero((decimal)Row_["C101"] - (decimal)Row_["C102"]);
            Row_.EndEdit();
        }
    }
}
