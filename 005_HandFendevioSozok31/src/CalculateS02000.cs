/*
 * Computes the total inheritance tax on form S02000 from the S01000 or S010S01 totals and the
 * legal heirs in KSOZK11. The steps run in order: taxable total, basic deduction, taxable estate,
 * then one S020001 detail row per heir, whose base taxes are summed into S02000_T_2_1_1. The same
 * steps run on the third-schedule total into C15/C16 and S02000_T_2_1_2 only when an agricultural
 * heir exists; otherwise those values are zero. Detail rows are matched by VIEWIDX position, not
 * by person.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第２表（相続税の総額の計算書）の計算。
    /// 課税価格の合計額から基礎控除額を引いた課税遺産総額を法定相続分で按分し、
    /// 各人の基となる税額の合計を相続税の総額（S02000_T_2_1_1）とする。
    /// 農業相続人がいる場合は第３表の課税価格の合計額でも同じ計算をして S02000_T_2_1_2 に置く。
    /// S01001・S03001・S05000 がこの結果を読むので、それらより前に計算する。
    /// </summary>
    public class CalculateS02000 : ICalculate
    {
        #region ICalculate 実装
        public string FormName
        {
            get { return "S02000"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            System.Data.DataRow[] _DataRows = null;
            DB.KSOZK11Row _KSOZK11Row = null;
            DB.S020001Row _S020001Row = null;
            decimal _合計 = 0;
            decimal _合計第３表 = 0;
            bool _第３表 = false;
            try
            {
                // 農業相続人（C39=0）がいるときだけ第３表の欄（⑨～⑪）を計算する
                _第３表 = (D.T as DB).KSOZK11.Select("C1<>0 AND C39=0").Length != 0;

                #region ① 課税価格の合計額
                // A final return takes the total from S01000's sixth total; any other return kind
                // reads C106 of the row that IsS010S01Row returns, or zero if there is none.
                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    D["S02000_T_1_1_1"].C = D["S01000_T_1_1_6"].C;
                }
                else
                {
                    DB.S010S01Row _S010S01Row合計 = CalculateCommon.IsS010S01Row(D);
                    D["S02000_T_1_1_1"].C = _S010S01Row合計 != null ? _S010S01Row合計.C106 : decimal.Zero;
                }
                D["S02000_T_1_1_2"].C = _第３表 ? D["S03000_T_1_1_6"].C : decimal.Zero;
                #endregion

                #region ② 遺産に係る基礎控除額（万円単位）
                // Only KSOZK11 persons with F2 true count as legal heirs, and their count sets
                // both the deduction and the number of detail rows.
                _DataRows = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");
                D["S02000_T_1_2_3"].I = _DataRows.Length;
                // 例：3,000万円 + 600万円 × 3人 = 4,800万円
                D["S02000_T_1_2_4"].C = D["S02000_T_1_2_1"].C + D["S02000_T_1_2_2"].C * D["S02000_T_1_2_3"].I;
                #endregion

                #region ③ 課税遺産総額
                // The deduction is held in units of 10,000 yen, hence the multiplication; a
                // negative result becomes zero, so 40,000,000 − 48,000,000 gives 0.
                D["S02000_T_1_3_1"].C = Utility.NegativeToZero(D["S02000_T_1_1_1"].C - D["S02000_T_1_2_4"].C * 10000);
                D["S02000_T_1_3_2"].C = _第３表 ? Utility.NegativeToZero(D["S02000_T_1_1_2"].C - D["S02000_T_1_2_4"].C * 10000) : decimal.Zero;
                #endregion

                #region 各法定相続人の明細
                // Clearing starts just past the last row about to be written, so rows left over
                // from a larger heir count lose their old amounts; with no heirs it clears from
                // row 1.
                ClearUserMeisai(D, _DataRows.Length + 1);
                if (_DataRows.Length == 0)
                {
                    // 法定相続人がいないときは１行目が課税遺産総額の全部を受け持つ
                    _S020001Row = IsS020001Row(D, 1);
                    _S020001Row.BeginEdit();
                    _S020001Row.C1 = 0;
                    _S020001Row.C2 = 0;
                    _S020001Row.C3 = string.Empty;
                    _S020001Row.C10 = string.Empty;
                    _S020001Row.C11 = 0;
                    _S020001Row.C12 = 0;
                    // Argument 3 cuts below 1,000 yen, the same rule used for each heir's share.
                    _S020001Row.C13 = Utility.RoundDown(D["S02000_T_1_3_1"].C, 3);
                    // The second argument is the inheritance year from X_SOZOKUDAYyy, which is
                    // passed to the shared rate calculation.
                    _S020001Row.C14 = SozokCommonCls.基となる税額一般(_S020001Row.C13, D["X_SOZOKUDAYyy"].I);
                    _S020001Row.C15 = _第３表 ? Utility.RoundDown(D["S02000_T_1_3_2"].C, 3) : decimal.Zero;
                    _S020001Row.C16 = _第３表 ? SozokCommonCls.基となる税額一般(_S020001Row.C15, D["X_SOZOKUDAYyy"].I) : decimal.Zero;
                    _S020001Row.EndEdit();
                    _合計 += _S020001Row.C14;
                    _合計第３表 += _S020001Row.C16;
                }
                else
                {
                    for (int i = 0; i < _DataRows.Length; i++)
                    {
                        _KSOZK11Row = _DataRows[i] as DB.KSOZK11Row;
                        // Heir i goes into the detail row with VIEWIDX i+1; the row is reused if
                        // present and added otherwise.
                        _S020001Row = IsS020001Row(D, i + 1);
                        _S020001Row.BeginEdit();
                        _S020001Row.C1 = _KSOZK11Row.C1;
                        _S020001Row.C2 = _KSOZK11Row.C2;
                        _S020001Row.C3 = _KSOZK11Row.C11;
                        // C11 and C12 are copied from KSOZK11 C30 and C31 and serve as numerator
                        // and denominator of the legal share below.
                        _S020001Row.C10 = _KSOZK11Row.C26;
                        _S020001Row.C11 = _KSOZK11Row.C30;
                        _S020001Row.C12 = _KSOZK11Row.C31;
                        // ⑥ 法定相続分に応ずる取得金額は1,000円未満切捨て。例：90,000,000 × 1/3 = 30,000,000
                        _S020001Row.C13 = _S020001Row.C12 == 0 ? decimal.Zero : Utility.RoundDown(D["S02000_T_1_3_1"].C * _S020001Row.C11 / _S020001Row.C12, 3);
                        // ⑦ 相続税の総額の基となる税額（速算表）
                        _S020001Row.C14 = SozokCommonCls.基となる税額一般(_S020001Row.C13, D["X_SOZOKUDAYyy"].I);
                        // ⑨⑩ 第３表の課税遺産総額による同じ計算
                        _S020001Row.C15 = (_第３表 == false || _S020001Row.C12 == 0) ? decimal.Zero : Utility.RoundDown(D["S02000_T_1_3_2"].C * _S020001Row.C11 / _S020001Row.C12, 3);
                        _S020001Row.C16 = _第３表 ? SozokCommonCls.基となる税額一般(_S020001Row.C15, D["X_SOZOKUDAYyy"].I) : decimal.Zero;
                        _S020001Row.EndEdit();
                        // The base taxes are summed unrounded, so only the final sum is cut below
                        // 100 yen.
                        _合計 += _S020001Row.C14;
                        _合計第３表 += _S020001Row.C16;
                    }
                }
                #endregion

                // ⑧ ⑪ 相続税の総額は100円未満切捨て
                D["S02000_T_2_1_1"].C = Utility.RoundDown(_合計, 2);
                D["S02000_T_2_1_2"].C = Utility.RoundDown(_合計第３表, 2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        #endregion

        /// <summary>
        /// VIEWIDX_ 以降の明細行を初期化する（相続人が減ったときに古い金額を残さない）
        /// </summary>
        private void ClearUserMeisai(DataManager D, int VIEWIDX_)
        {
            try
            {
                // Rows are blanked, not deleted, so VIEWIDX positions stay stable for later runs.
                foreach (System.Data.DataRow DataRow in (D.T as DB).S020001.Select("VIEWIDX>=" + VIEWIDX_.ToString()))
                {
                    DB.S020001Row _S020001Row = (DB.S020001Row)DataRow;
                    _S020001Row.BeginEdit();
                    _S020001Row.C1 = 0;
                    _S020001Row.C2 = 0;
                    _S020001Row.C3 = string.Empty;
                    _S020001Row.C10 = string.Empty;
                    _S020001Row.C11 = 0;
                    _S020001Row.C12 = 0;
                    _S020001Row.C13 = decimal.Zero;
                    _S020001Row.C14 = decimal.Zero;
                    _S020001Row.C15 = decimal.Zero;
                    _S020001Row.C16 = decimal.Zero;
                    _S020001Row.EndEdit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// VIEWIDX_の明細行を取得し、なければ追加する
        /// </summary>
        private DB.S020001Row IsS020001Row(DataManager D, int VIEWIDX_)
        {
            System.Data.DataRow[] _DataRows = null;
            DB.S020001Row _S020001Row = null;
            try
            {
                // The lookup is by display position; a missing row is created with that VIEWIDX,
                // so the caller gets a row for the position.
                _DataRows = (D.T as DB).S020001.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (_DataRows.Length != 0)
                {
                    _S020001Row = _DataRows[0] as DB.S020001Row;
                }
                else
                {
                    _S020001Row = (D.T as DB).S020001.NewS020001Row();
                    _S020001Row.VIEWIDX = VIEWIDX_;
                    (D.T as DB).S020001.AddS020001Row(_S020001Row);
                }
            }
            catch
            {
            }
            return _S020001Row;
        }
    }
}
