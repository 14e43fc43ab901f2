/*
 * Computes the S050F0 form and, through Calculate_S050F1, the S050F1 form and its S050F11 detail
 * rows. Acquired amounts come from S03000 or S030S01 when S05000_T_0_0_1 is set and from S01000 or
 * S010S01 otherwise; "確定" chooses the form items over the row columns. T_1_1_9 is copied into
 * S050F1, and the per-person total computed there returns as T_1_1_10. CalculateS05000 reads
 * T_1_1_9, T_1_1_10, T_1_2_6 and T_1_3_12. S050F11 rows are reused by VIEWIDX: ClearUserMeisai
 * blanks those with C2<>0, and IsS050F11Row fetches a row or adds one, so rows beyond the current
 * count stay in the table with zeroed values.
 */
using System;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Implements ICalculate for the form whose FormName is "S050F0", and also fills S050F1 items
    /// and S050F11 rows.
    /// </summary>
    public class CalculateS050F0 : Hand.Fendevio.Lambda.ICalculate
    {
        #region ICalculate 実装
        public string FormName
        {
            get { return "S050F0"; }
        }

        public void Calculate(Hand.Fendevio.Lambda.DataManager D, System.EventArgs eventArgs_)
        {
            DB.S010S01Row _S010S01Row自分 = null;
            DB.S030S01Row _S030S01Row自分 = null;
            System.Data.DataRow[] _DataRows自分 = null;
            int _VIEWIDX = 0;
            decimal _同時死亡相続人で財産を取得した者の数 = 0;
            decimal _自分 = 0;
            try
            {
                // These rows are fetched without a VIEWIDX, whereas the T_1_2 and T_1_3 steps
                // below fetch rows by the VIEWIDX found next.
                _S010S01Row自分 = CalculateCommon.IsS010S01Row(D);
                _S030S01Row自分 = CalculateCommon.IsS030S01Row(D);

                // Uses the same person lookup as CalculateS05000: the first C27=0 row by C1, or -1
                // when there is none.
                _DataRows自分 = (D.T as DB).KSOZK11.Select("C27=0", "C1");
                if (_DataRows自分.Length != 0)
                {
                    _VIEWIDX = (int)_DataRows自分[0]["C2"];
                }
                else
                {
                    _VIEWIDX = -1;
                }

                #region 1) 遺産分割等により取得した財産の金額
                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S050F0_T_1_1_1"].C = D["S03000_T_1_1_4"].C;
                        D["S050F0_T_1_1_2"].C = D["S03000_T_1_1_5"].C;
                    }
                    else
                    {
                        D["S050F0_T_1_1_1"].C = (_S030S01Row自分 != null ? _S030S01Row自分.C104 : decimal.Zero);
                        D["S050F0_T_1_1_2"].C = (_S030S01Row自分 != null ? _S030S01Row自分.C105 : decimal.Zero);
                    }
                }
                else
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S050F0_T_1_1_1"].C = D["S01000_T_1_1_4"].C;
                        D["S050F0_T_1_1_2"].C = D["S01000_T_1_1_5"].C;
                    }
                    else
                    {
                        D["S050F0_T_1_1_1"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C104 : decimal.Zero);
                        D["S050F0_T_1_1_2"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C105 : decimal.Zero);
                    }
                }
                D["S050F0_T_1_1_3"].C = D["S050F0_T_1_1_1"].C + D["S050F0_T_1_1_2"].C;
                #endregion

                // T_1_1_4 + T_1_1_5 is capped at the C104 amount of the chosen source. For
                // example, 3,000,000 + 2,000,000 against 4,000,000 gives 4,000,000.
                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S050F0_T_1_1_6"].C = (D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C > D["S03000_T_1_1_4"].C ? D["S03000_T_1_1_4"].C : D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C);
                    }
                    else
                    {
                        D["S050F0_T_1_1_6"].C = (D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C > (_S030S01Row自分 == null ? decimal.Zero : _S030S01Row自分.C104) ? (_S030S01Row自分 == null ? decimal.Zero : _S030S01Row自分.C104) : D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C);
                    }
                }
                else
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S050F0_T_1_1_6"].C = (D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C > D["S01000_T_1_1_4"].C ? D["S01000_T_1_1_4"].C : D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C);
                    }
                    else
                    {
                        D["S050F0_T_1_1_6"].C = (D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C > (_S010S01Row自分 == null ? decimal.Zero : _S010S01Row自分.C104) ? (_S010S01Row自分 == null ? decimal.Zero : _S010S01Row自分.C104) : D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C);
                    }
                }
                D["S050F0_T_1_1_8"].C = D["S050F0_T_1_1_6"].C + D["S050F0_T_1_1_7"].C;
                // The acquired total minus the deductions, passed to NegativeToZero and then to
                // RoundDown with 3.
                D["S050F0_T_1_1_9"].C = Lambda.Utility.RoundDown(Hand.Fendevio.Lambda.Utility.NegativeToZero(D["S050F0_T_1_1_3"].C - D["S050F0_T_1_1_8"].C), 3);

                // The S050F1 inputs must be written before Calculate_S050F1 runs, because that
                // method reads S050F1_T_1_3_1.
                D["S050F1_T_1_1_1"].C = D["S050F0_T_1_1_9"].C;
                D["S050F1_T_1_2_1"].C = D["S02000_T_1_2_1"].C;
                D["S050F1_T_1_2_2"].C = D["S02000_T_1_2_2"].C;
                D["S050F1_T_1_2_3"].C = D["S02000_T_1_2_3"].C;
                D["S050F1_T_1_2_4"].C = D["S02000_T_1_2_4"].C;
                // S050F1_T_1_2_4 is multiplied by 10,000 before it is subtracted. For example,
                // 100,000,000 − 4,800 × 10,000 = 52,000,000.
                D["S050F1_T_1_3_1"].C = Lambda.Utility.NegativeToZero(D["S050F1_T_1_1_1"].C - D["S050F1_T_1_2_4"].C * 10000);
                Calculate_S050F1(D);
                // The total of the detail rows computed by Calculate_S050F1 comes back as
                // T_1_1_10, which CalculateS05000 reads when S05000_T_0_0_2 is set.
                D["S050F0_T_1_1_10"].C = D["S050F1_T_2_1_1"].C;

                _同時死亡相続人で財産を取得した者の数 = D["S050F0_T_1_2_1"].C + D["S050F0_T_1_2_2"].C;

                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    _自分 = (CalculateCommon.IsS010001Row(D, _VIEWIDX) != null ? CalculateCommon.IsS010001Row(D, _VIEWIDX).C104 : decimal.Zero);
                }
                else
                {
                    _自分 = (CalculateCommon.IsS010S01Row(D, _VIEWIDX) != null ? CalculateCommon.IsS010S01Row(D, _VIEWIDX).C104 : decimal.Zero);
                }

                // The smaller of T_1_2_1 + T_1_2_2 and the person's C104 amount. For example,
                // 6,000,000 against 4,000,000 gives 4,000,000.
                D["S050F0_T_1_2_3"].C = _同時死亡相続人で財産を取得した者の数 > _自分 ? _自分 : _同時死亡相続人で財産を取得した者の数;

                D["S050F0_T_1_2_5"].C = D["S050F0_T_1_2_3"].C + D["S050F0_T_1_2_4"].C;

                // T_1_1_3 minus T_1_2_5, passed to NegativeToZero and RoundDown with 3.
                // CalculateS05000 reads this as S050F0_T_1_2_6.
                D["S050F0_T_1_2_6"].C = Lambda.Utility.RoundDown(Lambda.Utility.NegativeToZero(D["S050F0_T_1_1_3"].C - D["S050F0_T_1_2_5"].C), 3);

                // Steps T_1_3_1 to T_1_3_6 repeat the S05000 T_1_2 lookups, using the S110001 C11
                // and C12 values and the C103 and C105 values of the row chosen by "確定".
                D["S050F0_T_1_3_1"].C = (CalculateCommon.IsS110001Row(D, _VIEWIDX) != null ? CalculateCommon.IsS110001Row(D, _VIEWIDX).C11 : decimal.Zero);

                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    D["S050F0_T_1_3_2"].C = (CalculateCommon.IsS010001Row(D, _VIEWIDX) != null ? CalculateCommon.IsS010001Row(D, _VIEWIDX).C103 : decimal.Zero);
                }
                else
                {
                    D["S050F0_T_1_3_2"].C = (CalculateCommon.IsS010S01Row(D, _VIEWIDX) != null ? CalculateCommon.IsS010S01Row(D, _VIEWIDX).C103 : decimal.Zero);
                }
                D["S050F0_T_1_3_3"].C = (CalculateCommon.IsS110001Row(D, _VIEWIDX) != null ? CalculateCommon.IsS110001Row(D, _VIEWIDX).C12 : decimal.Zero);

                D["S050F0_T_1_3_4"].C = Lambda.Utility.NegativeToZero(D["S050F0_T_1_3_2"].C - D["S050F0_T_1_3_3"].C);
                D["S050F0_T_1_3_5"].C = Lambda.Utility.NegativeToZero(D["S050F0_T_1_3_1"].C - D["S050F0_T_1_3_4"].C);

                if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    D["S050F0_T_1_3_6"].C = (CalculateCommon.IsS010001Row(D, _VIEWIDX) != null ? CalculateCommon.IsS010001Row(D, _VIEWIDX).C105 : decimal.Zero);
                }
                else
                {
                    D["S050F0_T_1_3_6"].C = (CalculateCommon.IsS010S01Row(D, _VIEWIDX) != null ? CalculateCommon.IsS010S01Row(D, _VIEWIDX).C105 : decimal.Zero);
                }
                D["S050F0_T_1_3_8"].C = D["S050F0_T_1_2_2"].C;

                // T_1_3_7 + T_1_3_8 is passed to Utility.Smallest together with T_1_3_5.
                D["S050F0_T_1_3_9"].C = Lambda.Utility.Smallest(D["S050F0_T_1_3_7"].C + D["S050F0_T_1_3_8"].C, D["S050F0_T_1_3_5"].C);

                D["S050F0_T_1_3_10"].C = D["S050F0_T_1_2_4"].C;

                D["S050F0_T_1_3_11"].C = D["S050F0_T_1_3_9"].C + D["S050F0_T_1_3_10"].C;

                // T_1_3_5 + T_1_3_6 − T_1_3_11, passed to NegativeToZero and RoundDown with 3.
                // CalculateS05000 reads this as S050F0_T_1_3_12.
                D["S050F0_T_1_3_12"].C = Lambda.Utility.RoundDown(Hand.Fendevio.Lambda.Utility.NegativeToZero(D["S050F0_T_1_3_5"].C + D["S050F0_T_1_3_6"].C - D["S050F0_T_1_3_11"].C), 3);
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// Splits S050F1_T_1_3_1 across the selected KSOZK11 persons, one S050F11 row each. It
        /// passes each share with X_SOZOKUDAYyy to 基となる税額一般 and writes the sum of the results to
        /// S050F1_T_2_1_1.
        /// </summary>
        public void Calculate_S050F1(Hand.Fendevio.Lambda.DataManager D)
        {
            decimal _合計 = 0;
            System.Data.DataRow[] _DataRows = null;
            DB.KSOZK11Row _KSOZK11Row自分 = null;
            DB.S050F11Row _S050F11Row = null;
            try
            {
                // Clearing first ensures that rows past the current person count do not keep
                // figures from an earlier run.
                ClearUserMeisai(D);
                // The rows are ordered by C1, and row position i + 1 becomes the detail row's
                // VIEWIDX, so rows are numbered 1, 2, 3 and so on.
                _DataRows = (D.T as DB).KSOZK11.Select("C1<>0 AND F2=true", "C1");
                // With no matching person, a single placeholder row at VIEWIDX 1 carries the whole
                // S050F1_T_1_3_1 amount.
                if (_DataRows.Length == 0)
                {
                    _S050F11Row = IsS050F11Row(D, 1);
                    _S050F11Row.BeginEdit();
                    _S050F11Row.C1 = 0;
                    _S050F11Row.C2 = 0;
                    _S050F11Row.C3 = string.Empty;
                    _S050F11Row.C10 = string.Empty;
                    _S050F11Row.C11 = 0;
                    _S050F11Row.C12 = 0;
                    _S050F11Row.C13 = D["S050F1_T_1_3_1"].C;
                    _S050F11Row.C14 = SozokCommonCls.基となる税額一般(_S050F11Row.C13, D["X_SOZOKUDAYyy"].I);
                    _S050F11Row.EndEdit();
                    _合計 += _S050F11Row.C14;
                }
                else
                {
                    for (int i = 0; i < _DataRows.Length; i++)
                    {
                        _KSOZK11Row自分 = _DataRows[i] as DB.KSOZK11Row;
                        _S050F11Row = IsS050F11Row(D, i + 1);
                        _S050F11Row.BeginEdit();
                        _S050F11Row.C1 = _KSOZK11Row自分.C1;
                        _S050F11Row.C2 = _KSOZK11Row自分.C2;
                        _S050F11Row.C3 = _KSOZK11Row自分.C11;
                        _S050F11Row.C10 = _KSOZK11Row自分.C26;
                        _S050F11Row.C11 = _KSOZK11Row自分.C30;
                        _S050F11Row.C12 = _KSOZK11Row自分.C31;
                        // The share is S050F1_T_1_3_1 × C11 ÷ C12, passed to RoundDown with 3. For
                        // example, 52,000,000 × 1 ÷ 2 = 26,000,000. A zero C12 gives 0.
                        _S050F11Row.C13 = (_S050F11Row.C12 == decimal.Zero ? decimal.Zero : Hand.Fendevio.Lambda.Utility.RoundDown(D["S050F1_T_1_3_1"].C * _S050F11Row.C11 / _S050F11Row.C12, 3));
                        _S050F11Row.C14 = SozokCommonCls.基となる税額一般(_S050F11Row.C13, D["X_SOZOKUDAYyy"].I);
                        _S050F11Row.EndEdit();
                        _合計 += _S050F11Row.C14;
                    }
                }

                // The running total of every row's C14, passed to RoundDown with 2.
                D["S050F1_T_2_1_1"].C = Hand.Fendevio.Lambda.Utility.RoundDown(_合計, 2);
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }

        /// <summary>
        /// ユーザー明細を初期化する
        /// </summary>
        private void ClearUserMeisai(Lambda.DataManager D)
        {
            try
            {
                // Only rows with C2<>0 are blanked. The placeholder row, which has C2 = 0, is
                // overwritten when VIEWIDX 1 is reused.
                foreach (System.Data.DataRow DataRow in (D.T as DB).S050F11.Select("C2<>0"))
                {
                    DB.S050F11Row _S050F11Row = (DB.S050F11Row)DataRow;
                    _S050F11Row.BeginEdit();
                    _S050F11Row.C1 = 0;
                    _S050F11Row.C2 = 0;
                    _S050F11Row.C3 = string.Empty;
                    _S050F11Row.C10 = string.Empty;
                    _S050F11Row.C11 = 0;
                    _S050F11Row.C12 = 0;
                    _S050F11Row.C13 = decimal.Zero;
                    _S050F11Row.C14 = decimal.Zero;
                    _S050F11Row.EndEdit();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// VIEWIDX_の明細行を取得し、なければ追加する
        /// </summary>
        private DB.S050F11Row IsS050F11Row(Lambda.DataManager D, int VIEWIDX_)
        {
            System.Data.DataRow[] _DataRows = null;
            DB.S050F11Row _S050F11Row = null;
            try
            {
                // The filter text is built from an int, so it contains only digits and an optional
                // sign.
                _DataRows = (D.T as DB).S050F11.Select("VIEWIDX=" + VIEWIDX_.ToString());
                if (_DataRows.Length != 0)
                {
                    _S050F11Row = _DataRows[0] as DB.S050F11Row;
                }
                else
                {
                    // VIEWIDX is set before the row is added, so a later Select on the same index
                    // finds it.
                    _S050F11Row = (D.T as DB).S050F11.NewS050F11Row();
                    _S050F11Row.VIEWIDX = VIEWIDX_;
                    (D.T as DB).S050F11.AddS050F11Row(_S050F11Row);
                }
            }
            catch
            {
            }
            return _S050F11Row;
        }
        #endregion
    }
}
