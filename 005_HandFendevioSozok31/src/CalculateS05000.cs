/*
 * Computes the S05000 form items in D from the KSOZK11 table, the per-person rows that
 * CalculateCommon returns, and items already held by the S050F0, S01000, S02000 and S03000 forms.
 * The flag S05000_T_0_0_1 sends the results either to the T_1 block or to the T_2 block, and
 * whichever block it does not pick is set to zero. The flag S05000_T_0_0_2 replaces several source
 * values with S050F0 results. X_SHINKOKUKUBUN equal to "確定" selects S010001 rows and S0x000 form
 * items; any other value selects S010S01 and S030S01 rows. CalculateS050F0 reads S05000_T_0_0_1
 * and this form reads S050F0 items back, so each form sees whatever the other last wrote.
 */
namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Implements ICalculate for the form whose FormName is "S05000". All of its state lives in D,
    /// so the method can be run again at any time.
    /// </summary>
    public class CalculateS05000 : Hand.Fendevio.Lambda.ICalculate
    {
        #region ICalculate implementation

        public string FormName
        {
            get { return "S05000"; }
        }

        /// <summary>
        /// Works top to bottom. Each later item reads earlier items from D, not from locals, so
        /// reordering the blocks would read stale values.
        /// </summary>
        public void Calculate(Hand.Fendevio.Lambda.DataManager D, System.EventArgs eventArgs_)
        {
            var _VIEWIDXの自分の兼用使用者でない最大値 = (object)null;
            var _兼用使用者で自分と兼用している人数 = 0;
            var _兼用使用者で以降で下の説明に該当している人数 = 0;
            var _VIEWIDX = 0;
            DB.KSOZK11Row _KSOZK11Row自分 = null;
            DB.S010001Row _S010001Row自分 = null;
            DB.S010S01Row _S010S01Row自分 = null;
            DB.S110001Row _S110001Row自分 = null;
            System.Data.DataRow[] _DataRows自分 = null;
            try
            {
                // COUNT over the rows with C39=0. The DBNull test on the next line maps a missing
                // result to 0 before the int cast.
                _VIEWIDXの自分の兼用使用者でない最大値 = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
                _兼用使用者で自分と兼用している人数 = (_VIEWIDXの自分の兼用使用者でない最大値 is System.DBNull ? 0 : (int)_VIEWIDXの自分の兼用使用者でない最大値);
                // The same count, narrowed to rows that also have C27=1.
                _VIEWIDXの自分の兼用使用者でない最大値 = (D.T as DB).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0 AND C27=1");
                _兼用使用者で以降で下の説明に該当している人数 = (_VIEWIDXの自分の兼用使用者でない最大値 is System.DBNull ? 0 : (int)_VIEWIDXの自分の兼用使用者でない最大値);
                // The first row with C27=0, ordered by C1, supplies the VIEWIDX used to fetch that
                // person's S010001, S010S01 and S110001 rows.
                _DataRows自分 = (D.T as DB).KSOZK11.Select("C27=0", "C1");
                if (_DataRows自分.Length != 0)
                {
                    _VIEWIDX = (int)_DataRows自分[0]["C2"];
                    _KSOZK11Row自分 = _DataRows自分[0] as DB.KSOZK11Row;
                    _S010001Row自分 = CalculateCommon.IsS010001Row(D, _VIEWIDX);
                    _S010S01Row自分 = CalculateCommon.IsS010S01Row(D, _VIEWIDX);
                    _S110001Row自分 = CalculateCommon.IsS110001Row(D, _VIEWIDX);
                }
                else
                {
                    // With no such row, VIEWIDX is -1 and the four row locals stay null. Every
                    // later read then falls back to 0.
                    _VIEWIDX = -1;
                }

                // True only when at least one C39=0 row exists and every one of them also has
                // C27=1. For example, 3 of 3 gives true, 2 of 3 gives false, and 0 rows gives
                // false.
                D["S05000_T_0_0_1"].B = _兼用使用者で自分と兼用している人数 == 0 ? false : (_兼用使用者で自分と兼用している人数 == _兼用使用者で以降で下の説明に該当している人数);
                // True when the seven S050F0 items sum to a nonzero amount.
                D["S05000_T_0_0_2"].B = (D["S050F0_T_1_1_4"].C + D["S050F0_T_1_1_5"].C + D["S050F0_T_1_1_7"].C + D["S050F0_T_1_2_1"].C + D["S050F0_T_1_2_2"].C + D["S050F0_T_1_2_4"].C + D["S050F0_T_1_3_7"].C == decimal.Zero ? false : true);

                // Priority order: flag 1 gives 0; otherwise flag 2 takes S050F0_T_1_2_6; otherwise
                // "確定" takes S01000_T_1_1_6; otherwise C106 of the S010S01 row fetched without a
                // VIEWIDX.
                if (D["S05000_T_0_0_1"].B == true)
                {
                    D["S05000_T_1_1_1"].C = 0;
                }
                else if (D["S05000_T_0_0_2"].B == true)
                {
                    D["S05000_T_1_1_1"].C = D["S050F0_T_1_2_6"].C;
                }
                else if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    D["S05000_T_1_1_1"].C = D["S01000_T_1_1_6"].C;
                }
                else
                {
                    D["S05000_T_1_1_1"].C = (CalculateCommon.IsS010S01Row(D) == null ? 0 : CalculateCommon.IsS010S01Row(D).C106);
                }
                // The numerator and denominator of the share come from the chosen KSOZK11 row's
                // C30 and C31. They are 0 when flag 1 is set or no row was found.
                D["S05000_T_1_1_2"].I = D["S05000_T_0_0_1"].B == true ? 0 : (_KSOZK11Row自分 != null ? _KSOZK11Row自分.C30 : 0);
                D["S05000_T_1_1_3"].I = D["S05000_T_0_0_1"].B == true ? 0 : (_KSOZK11Row自分 != null ? _KSOZK11Row自分.C31 : 0);
                // The proportional share is T_1_1_1 × T_1_1_2 ÷ T_1_1_3, passed to RoundDown with
                // 0. For example, 30,000,000 × 1 ÷ 3 = 10,000,000. A zero denominator yields 0
                // instead of a division error.
                D["S05000_T_1_1_4"].C = Hand.Fendevio.Lambda.Utility.RoundDown((D["S05000_T_1_1_3"].I == 0 ? 0 : D["S05000_T_1_1_1"].C * (decimal)D["S05000_T_1_1_2"].I / (decimal)D["S05000_T_1_1_3"].I), 0);
                // Takes the larger of the share and 160,000,000. A share of 10,000,000 gives
                // 160,000,000, while 200,000,000 stays as it is.
                D["S05000_T_1_1_5"].C = D["S05000_T_0_0_1"].B == true ? 0 : (D["S05000_T_1_1_4"].C > 160000000 ? D["S05000_T_1_1_4"].C : 160000000);

                // T_1_2_1 and T_1_2_3 come from the person's S110001 row (C11, C12), and T_1_2_2
                // comes from C103 of whichever row "確定" selects.
                D["S05000_T_1_2_1"].C = D["S05000_T_0_0_1"].B == true ? 0 : (_S110001Row自分 != null ? _S110001Row自分.C11 : 0);
                if (D["S05000_T_0_0_1"].B == true)
                {
                    D["S05000_T_1_2_2"].C = 0;
                }
                else if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    D["S05000_T_1_2_2"].C = _S010001Row自分 != null ? _S010001Row自分.C103 : 0;
                }
                else
                {
                    D["S05000_T_1_2_2"].C = _S010S01Row自分 != null ? _S010S01Row自分.C103 : 0;
                }
                D["S05000_T_1_2_3"].C = D["S05000_T_0_0_1"].B == true ? 0 : (_S110001Row自分 != null ? _S110001Row自分.C12 : 0);
                D["S05000_T_1_2_4"].C = Lambda.Utility.NegativeToZero(D["S05000_T_1_2_2"].C - D["S05000_T_1_2_3"].C);

                if (D["S05000_T_0_0_1"].B == true)
                {
                    D["S05000_T_1_2_5"].C = 0;
                    D["S05000_T_1_2_6"].C = 0;
                }
                else
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S05000_T_1_2_5"].C = (_S010001Row自分 != null ? _S010001Row自分.C105 : 0);
                    }
                    else
                    {
                        D["S05000_T_1_2_5"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C105 : 0);
                    }
                    if (D["S05000_T_0_0_2"].B == true)
                    {
                        D["S05000_T_1_2_6"].C = D["S050F0_T_1_3_12"].C;
                    }
                    else
                    {
                        // Takes the larger of T_1_2_1 − T_1_2_4 + T_1_2_5 and T_1_2_5. For
                        // example, 5,000,000 − 2,000,000 + 1,000,000 = 4,000,000, which beats
                        // 1,000,000. If T_1_2_4 were 7,000,000, the sum would be −1,000,000 and
                        // T_1_2_5 = 1,000,000 would be kept.
                        D["S05000_T_1_2_6"].C = Hand.Fendevio.Lambda.Utility.RoundDown(((D["S05000_T_1_2_1"].C - D["S05000_T_1_2_4"].C + D["S05000_T_1_2_5"].C) > D["S05000_T_1_2_5"].C ? D["S05000_T_1_2_1"].C - D["S05000_T_1_2_4"].C + D["S05000_T_1_2_5"].C : D["S05000_T_1_2_5"].C), 3);
                    }
                }

                // Uses S050F0_T_1_1_10 when flag 2 is set and S02000_T_2_1_1 otherwise.
                D["S05000_T_1_3_1"].C = D["S05000_T_0_0_1"].B == true ? 0 : (D["S05000_T_0_0_2"].B == true ? D["S050F0_T_1_1_10"].C : D["S02000_T_2_1_1"].C);
                // The smaller of the 160,000,000 floor result and T_1_2_6.
                D["S05000_T_1_3_2"].C = (D["S05000_T_1_1_5"].C < D["S05000_T_1_2_6"].C ? D["S05000_T_1_1_5"].C : D["S05000_T_1_2_6"].C);
                D["S05000_T_1_3_3"].C = D["S05000_T_0_0_1"].B == true ? 0 : (D["S05000_T_0_0_2"].B == true ? D["S050F0_T_1_1_9"].C : D["S05000_T_1_1_1"].C);
                // T_1_3_1 × T_1_3_2 ÷ T_1_3_3, passed to RoundDown with 0. A zero T_1_3_3 yields
                // 0.
                D["S05000_T_1_3_4"].C = Hand.Fendevio.Lambda.Utility.RoundDown((D["S05000_T_1_3_3"].C == decimal.Zero ? decimal.Zero : D["S05000_T_1_3_1"].C * D["S05000_T_1_3_2"].C / D["S05000_T_1_3_3"].C), 0);

                if (D["S05000_T_0_0_1"].B == true)
                {
                    D["S05000_T_1_4_1"].C = 0;
                }
                else if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    // Sums C205 and C206 from the row chosen by "確定".
                    D["S05000_T_1_4_1"].C = (_S010001Row自分 != null ? _S010001Row自分.C205 + _S010001Row自分.C206 : 0);
                }
                else
                {
                    D["S05000_T_1_4_1"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C205 + _S010S01Row自分.C206 : 0);
                }

                if (D["S05000_T_0_0_1"].B == true)
                {
                    D["S05000_T_1_4_2"].C = 0;
                }
                else if (D["X_SHINKOKUKUBUN"].S == "確定")
                {
                    D["S05000_T_1_4_2"].C = _S010001Row自分 != null ? _S010001Row自分.C301 : 0;
                }
                else
                {
                    D["S05000_T_1_4_2"].C = _S010S01Row自分 != null ? _S010S01Row自分.C301 : 0;
                }
                D["S05000_T_1_4_3"].C = Lambda.Utility.NegativeToZero(D["S05000_T_1_4_1"].C - D["S05000_T_1_4_2"].C);

                // The smaller of the proportional amount T_1_3_4 and the difference T_1_4_3.
                D["S05000_T_1_5_1"].C = D["S05000_T_1_3_4"].C > D["S05000_T_1_4_3"].C ? D["S05000_T_1_4_3"].C : D["S05000_T_1_3_4"].C;

                // The T_2 block repeats the T_1 steps with the flag reversed: it is filled only
                // when flag 1 is set and is zero otherwise. In the "確定" case its base comes from
                // S03000 and in the other case from the S030S01 row, not from S01000 or S010S01.
                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["S05000_T_0_0_2"].B == true)
                    {
                        D["S05000_T_2_1_1"].C = D["S050F0_T_1_2_6"].C;
                    }
                    else if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S05000_T_2_1_1"].C = D["S03000_T_1_1_6"].C;
                    }
                    else
                    {
                        D["S05000_T_2_1_1"].C = CalculateCommon.IsS030S01Row(D) == null ? decimal.Zero : CalculateCommon.IsS030S01Row(D).C106;
                    }
                }
                else
                {
                    D["S05000_T_2_1_1"].C = 0;
                }
                // Takes the same KSOZK11 C30 and C31 values that T_1_1_2 and T_1_1_3 take, but
                // only under flag 1.
                D["S05000_T_2_1_2"].I = D["S05000_T_0_0_1"].B == true ? (_KSOZK11Row自分 != null ? _KSOZK11Row自分.C30 : 0) : 0;
                D["S05000_T_2_1_3"].I = D["S05000_T_0_0_1"].B == true ? (_KSOZK11Row自分 != null ? _KSOZK11Row自分.C31 : 0) : 0;
                // Computes T_2_1_1 × T_2_1_2 ÷ T_2_1_3 and applies RoundDown only when the divisor
                // is nonzero.
                D["S05000_T_2_1_4"].C = (D["S05000_T_2_1_3"].C == decimal.Zero ? decimal.Zero : Hand.Fendevio.Lambda.Utility.RoundDown(D["S05000_T_2_1_1"].C * D["S05000_T_2_1_2"].C / D["S05000_T_2_1_3"].C, 0));
                // Applies the same 160,000,000 floor as T_1_1_5, and gives 0 when flag 1 is clear.
                D["S05000_T_2_1_5"].C = D["S05000_T_0_0_1"].B == true ? (D["S05000_T_2_1_4"].C > 160000000 ? D["S05000_T_2_1_4"].C : 160000000) : decimal.Zero;

                D["S05000_T_2_2_1"].C = D["S05000_T_0_0_1"].B == true ? (_S110001Row自分 != null ? _S110001Row自分.C11 : decimal.Zero) : decimal.Zero;
                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S05000_T_2_2_2"].C = _S010001Row自分 != null ? _S010001Row自分.C103 : decimal.Zero;
                    }
                    else
                    {
                        D["S05000_T_2_2_2"].C = _S010S01Row自分 != null ? _S010S01Row自分.C103 : decimal.Zero;
                    }
                }
                else
                {
                    D["S05000_T_2_2_2"].C = decimal.Zero;
                }

                D["S05000_T_2_2_3"].C = D["S05000_T_0_0_1"].B == true ? (_S110001Row自分 != null ? _S110001Row自分.C12 : decimal.Zero) : decimal.Zero;
                D["S05000_T_2_2_4"].C = Lambda.Utility.NegativeToZero(D["S05000_T_2_2_2"].C - D["S05000_T_2_2_3"].C);

                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        D["S05000_T_2_2_5"].C = (_S010001Row自分 != null ? _S010001Row自分.C105 : decimal.Zero);
                    }
                    else
                    {
                        D["S05000_T_2_2_5"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C105 : decimal.Zero);
                    }
                }
                else
                {
                    D["S05000_T_2_2_5"].C = decimal.Zero;
                }

                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["S05000_T_0_0_2"].B == true)
                    {
                        D["S05000_T_2_2_6"].C = D["S050F0_T_1_3_12"].C;
                    }
                    else
                    {
                        // The same larger-of rule as T_1_2_6, applied to the T_2_2 items.
                        D["S05000_T_2_2_6"].C = Hand.Fendevio.Lambda.Utility.RoundDown(((D["S05000_T_2_2_1"].C - D["S05000_T_2_2_4"].C + D["S05000_T_2_2_5"].C) > D["S05000_T_2_2_5"].C ? D["S05000_T_2_2_1"].C - D["S05000_T_2_2_4"].C + D["S05000_T_2_2_5"].C : D["S05000_T_2_2_5"].C), 3);
                    }
                }
                else
                {
                    D["S05000_T_2_2_6"].C = decimal.Zero;
                }

                // Unlike T_1_3_1, the fallback here is S02000_T_2_1_2.
                D["S05000_T_2_3_1"].C = D["S05000_T_0_0_1"].B == true ? (D["S05000_T_0_0_2"].B == true ? D["S050F0_T_1_1_10"].C : D["S02000_T_2_1_2"].C) : decimal.Zero;
                D["S05000_T_2_3_2"].C = D["S05000_T_2_1_5"].C > D["S05000_T_2_2_6"].C ? D["S05000_T_2_2_6"].C : D["S05000_T_2_1_5"].C;
                D["S05000_T_2_3_3"].C = (D["S05000_T_0_0_1"].B == true ? (D["S05000_T_0_0_2"].B == true ? D["S050F0_T_1_1_9"].C : D["S05000_T_2_1_1"].C) : 0);
                D["S05000_T_2_3_4"].C = (D["S05000_T_2_3_3"].C == decimal.Zero ? decimal.Zero : Lambda.Utility.RoundDown(D["S05000_T_2_3_1"].C * D["S05000_T_2_3_2"].C / D["S05000_T_2_3_3"].C, 0));

                if (D["S05000_T_0_0_1"].B == true)
                {
                    if (D["X_SHINKOKUKUBUN"].S == "確定")
                    {
                        // T_2_4_1 takes only C206, whereas T_1_4_1 adds C205 and C206.
                        D["S05000_T_2_4_1"].C = (_S010001Row自分 != null ? _S010001Row自分.C206 : decimal.Zero);
                        D["S05000_T_2_4_2"].C = (_S010001Row自分 != null ? _S010001Row自分.C301 : decimal.Zero);
                    }
                    else
                    {
                        D["S05000_T_2_4_1"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C206 : decimal.Zero);
                        D["S05000_T_2_4_2"].C = (_S010S01Row自分 != null ? _S010S01Row自分.C301 : decimal.Zero);
                    }
                }
                else
                {
                    D["S05000_T_2_4_1"].C = decimal.Zero;
                    D["S05000_T_2_4_2"].C = decimal.Zero;
                }

                D["S05000_T_2_4_3"].C = Hand.Fendevio.Lambda.Utility.NegativeToZero(D["S05000_T_2_4_1"].C - D["S05000_T_2_4_2"].C);

                // The smaller of T_2_3_4 and T_2_4_3, mirroring T_1_5_1.
                D["S05000_T_2_5_1"].C = D["S05000_T_2_3_4"].C > D["S05000_T_2_4_3"].C ? D["S05000_T_2_4_3"].C : D["S05000_T_2_3_4"].C;
            }
            catch (System.Exception ex)
            {
                throw ex;
            }
        }

        #endregion

    }
}
