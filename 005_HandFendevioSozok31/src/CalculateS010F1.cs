/*
 * Fills both tables of the succession schedule. Calculate walks the S010F11 rows with C1<>0 in
 * VIEWIDX order and passes each C1 to RowCalculate. RowCalculate first fills C201 and C202 on the
 * S010F11 row and then prorates those final values into each matching S010F12 row, so the two
 * steps must stay in this order. The source amounts come from the first-schedule row that
 * GetZeigaku selects.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１表の付表１（納税義務等の承継に係る明細書）の計算。
    /// S010F11 は申告前に亡くなった相続人（C2=内部コード）ごとの行で、その人の第１表の
    /// 申告期限までに納付すべき税額（C701）・還付される税額（C702）を C201・C202 に写す。
    /// S010F12 はその人の承継人（C1 で S010F11 に対応）ごとの行で、承継割合（C301/C302）で
    /// 納付すべき税額（C304、100円未満切捨て）と還付される税額（C305、1円未満切捨て）を按分する。
    /// 利用者が上書きした欄（A_=3）はそのまま使う。
    /// </summary>
    public class CalculateS010F1 : ICalculate
    {
        public string FormName
        {
            get { return "S010F1"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                foreach (DataRow dr in (D.T as DB).S010F11.Select("C1<>0", "VIEWIDX"))
                {
                    RowCalculate(D, eventArgs_, (int)dr["C1"]);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 被承継人 C1_ の行とその承継人の行を計算する
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_, int C1_)
        {
            DB.S010F11Row S010F11Row = null;
            DB.KSOZK11Row KSOZK11Row = null;
            try
            {
                S010F11Row = CalculateCommon.IsS010F11Row(D, C1_);
                if (S010F11Row == null) return;

                // If no KSOZK11 row matches C2, both amounts become zero.
                KSOZK11Row = CalculateCommon.IsKSOZK11Row(D, S010F11Row.C2);
                S010F11Row.BeginEdit();
                if (S010F11Row.A_C201 != 3)
                {
                    // Attribute 4 is written whenever the value is computed here; attribute 3
                    // leaves a user-entered value untouched.
                    S010F11Row.A_C201 = 4;
                    S010F11Row.C201 = KSOZK11Row == null ? decimal.Zero : GetZeigaku(D, KSOZK11Row.C2, "C701");
                }
                if (S010F11Row.A_C202 != 3)
                {
                    S010F11Row.A_C202 = 4;
                    S010F11Row.C202 = KSOZK11Row == null ? decimal.Zero : GetZeigaku(D, KSOZK11Row.C2, "C702");
                }
                S010F11Row.EndEdit();

                foreach (DB.S010F12Row S010F12Row in (D.T as DB).S010F12.Select("C1=" + C1_.ToString(), "C2"))
                {
                    S010F12Row.BeginEdit();
                    // 例：納付すべき税額 1,234,567 × 1/3 = 411,522.33… → 411,500
                    if (S010F12Row.A_C304 != 3)
                    {
                        S010F12Row.A_C304 = 4;
                        // A zero denominator C302 gives zero; the share is taken from the final
                        // C201, including a user-entered one.
                        S010F12Row.C304 = S010F12Row.C302 == 0 ? decimal.Zero : Utility.RoundDown(S010F11Row.C201 * S010F12Row.C301 / S010F12Row.C302, 2);
                    }
                    if (S010F12Row.A_C305 != 3)
                    {
                        S010F12Row.A_C305 = 4;
                        // The same share is applied to C202 and cut to whole yen, so 10,001 × 1/3
                        // = 3,333.66… gives 3,333.
                        S010F12Row.C305 = S010F12Row.C302 == 0 ? decimal.Zero : Utility.RoundDown(S010F11Row.C202 * S010F12Row.C301 / S010F12Row.C302, 0);
                    }
                    S010F12Row.EndEdit();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 相続人の第１表の税額（確定は S010001、修正は S010S01）
        /// </summary>
        private decimal GetZeigaku(DataManager D, int C2_, string Column_)
        {
            DataRow row = null;
            // Any X_SHINKOKUKUBUN other than 確定 reads the amended-return row; a missing row gives
            // zero.
            if (D["X_SHINKOKUKUBUN"].S == "確定")
            {
                row = CalculateCommon.IsS010001Row(D, C2_);
            }
            else
            {
                row = CalculateCommon.IsS010S01Row(D, C2_);
            }
            // Column_ names the column read, here C701 or C702.
            return row == null ? decimal.Zero : (decimal)row[Column_];
        }
    }
}
