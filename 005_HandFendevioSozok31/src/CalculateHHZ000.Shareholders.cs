/*
 * Computes the derived columns of one HHZ0101 row from its child HHZ0102 rows, and from two
 * HHZ0301 and HHZ0601 rows, inside the DB dataset that DataManager D exposes through D.T. Case 1
 * totals the child C15/C16 amounts and turns their shares of the C16 total into whole percentages.
 * It then uses those percentages to pick band codes (C201, C202, C203), the flag F1 and method
 * codes (C210, C310), and sets each related label's A_ marker. Case 2 fills or clears the C71xx
 * text columns. Both cases then run a shared tail that uses SUMC15 and the C210/C310 values
 * already stored on the row to fill the C70xx–C91xx columns, so case 1 must have run for the row
 * before case 2's tail gives current results.
 */
using System;
using System.Data;
using Hand.Fendevio;
using Hand.Fendevio.Lambda;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
    public partial class CalculateHHZ000 : ICalculate
    {
        #region ＊＊＊【列値_計算】＊＊＊
        /// <summary>
        /// Case_ 1 recalculates the ownership ratios and classifications, and Case_ 2 fills the
        /// C71xx block; any other Case_ value skips the switch and runs only the shared tail.
        /// Throughout, a column whose A_ marker is 3 keeps its existing value instead of being
        /// overwritten.
        /// </summary>
        private void RowCalculate_HHZ0101Row(DataManager D, DB.HHZ0101Row _HHZ0101Row, DB.HHZ0201Row _HHZ0201Row,
            DB.HHZ0301Row _HHZ0301Row, DB.HHZ0601Row _HHZ0601Row, int Case_)
        {
            // Holds whether an A_ marker was 2 before it is changed, so the paired value can be
            // reset after the marker is overwritten.
            bool b_bool = false;
            // Holds the object result of DataTable.Compute, which is DBNull.Value when no child
            // rows match the filter.
            object _SUM = null;
            // In case 1 it first sums C15 over all child rows; the shared tail reuses it for the
            // SUMC15 result.
            decimal _C15合計 = 0;
            // Sums C16 of child rows whose C18 is "納"; this becomes C102.
            decimal _C16納 = 0;
            // Sums C16 of child rows whose C19 is "筆"; this becomes C103 unless locked.
            decimal _C16筆 = 0;
            // Sums C16 over all child rows and becomes C104, the denominator of every percentage
            // below.
            decimal _C16合 = 0;

            try
            { 
                switch (Case_)
                {
                #region Case=1
                case 1:
                    // Copies four values from D into C18–C21, each one only when its A_ marker is
                    // not 3.
                    if (_HHZ0101Row.A_C18 != 3) { _HHZ0101Row.C18 = D["X_SOZOKUDAYera"].S; }
                    if (_HHZ0101Row.A_C19 != 3) { _HHZ0101Row.C19 = D["X_SOZOKUDAYyy"].I; }
                    if (_HHZ0101Row.A_C20 != 3) { _HHZ0101Row.C20 = D["X_SOZOKUDAYmm"].I; }
                    if (_HHZ0101Row.A_C21 != 3) { _HHZ0101Row.C21 = D["X_SOZOKUDAYdd"].I; }

                    // C42 is forced to 1 when C41 is 1 or 2. Otherwise only its marker changes and
                    // the existing C42 value is kept.
                    if (_HHZ0101Row.C41 == 1 || _HHZ0101Row.C41 == 2) // 相続時精算課税適用財産あり、または特定受贈同族会社株式等あり
                    {
                        _HHZ0101Row.A_C42 = 5;
                        _HHZ0101Row.C42 = 1;
                    }
                    else
                    {
                        _HHZ0101Row.A_C42 = 2;
                    }

                    // Picks the child rows whose C1 equals this row's C1, sorted by C3. The filter
                    // is built by string concatenation, so C1 must format as a plain number.
                    foreach (DB.HHZ0102Row R in ((DB)D.T).HHZ0102.Select(
                        "C1=" + _HHZ0101Row.C1, "C3"))
                    {
                        // Only C3 = 1 gets the "納税義務者" text in C12. Later Compute filters search
                        // for this exact text, so the two must stay identical.
                        if (R.C3 == 1) // 納税義務者
                        {
                            R.A_C12 = 1;
                            R.C12 = "納税義務者";
                        }
                        else
                        {
                            R.A_C12 = 2;
                        }
                        // C16 is C15 passed through Utility.RoundDown with zero digits, unless its
                        // A_ marker is 3. All three C16 totals below therefore use the stored C16
                        // value.
                        if (R.A_C16 != 3) { R.C16 = Utility.RoundDown((decimal)R.C15, 0); }
                        if (R.C18 == "納") { _C16納 += (decimal)(R.C16); }
                        if (R.C19 == "筆") { _C16筆 += (decimal)(R.C16); }
                        // Accumulated here before C16 is touched by the percentage pass, so C101
                        // reflects the raw C15 amounts.
                        _C15合計 += (decimal)R.C15;
                        _C16合 += (decimal)(R.C16);
                    }
                    if (_HHZ0101Row.A_C101 != 3)
                    {
                        // C101 is the C15 total plus C81. The shared tail subtracts C81 back out
                        // to get the C15 total again.
                        _HHZ0101Row.C101 = _C15合計 + _HHZ0101Row.C81;
                    }
                    // Unlike C103 and C104, C102 has no A_ lock and is always overwritten.
                    _HHZ0101Row.C102 = _C16納;
                    if (_HHZ0101Row.A_C103 != 3) { _HHZ0101Row.C103 = _C16筆; }
                    if (_HHZ0101Row.A_C104 != 3) { _HHZ0101Row.C104 = _C16合; }

                    // Runs after the totals and before the per-row percentages are written.
                    MakeListSozokuName(D);

                    // A second pass over the same child rows is needed because every row's C17
                    // depends on C104, which exists only after the first pass finishes.
                    foreach (DB.HHZ0102Row R in ((DB)D.T).HHZ0102.Select(
                        "C1=" + _HHZ0101Row.C1, "C3"))
                    {
                        //「割合」の計算
                         if (_HHZ0101Row.C104 == new decimal(0)) { R.C17 = new decimal(0); }
                         else
                         {
                             // A share strictly between 0.5 and 0.51 is forced to 51, so a holder
                             // just over half never shows 50. For example, C16 = 505 out of C104 =
                             // 1000 gives 0.505, so C17 = 51. A share of exactly 0.5 is outside
                             // the band and goes to RoundDown as 50.
                             R.C17 =  _HHZ0101Row.C104 == new decimal(0) ? new decimal(0)
                             : (R.C16 / _HHZ0101Row.C104) > new decimal(0.5) && (R.C16 / _HHZ0101Row.C104) < new decimal(0.51)
                             ? new decimal(51)
                             : Utility.RoundDown((R.C16 / _HHZ0101Row.C104 * new decimal(100)), 0);
                         }
                        //「割合」の計算
                    }

                     //「割合｜納」と「割合｜筆」の計算
                    if (_HHZ0101Row.C104 == new decimal(0)) { _HHZ0101Row.C105 = new decimal(0); _HHZ0101Row.C106 = new decimal(0); }
                    else
                    {
                        // C105 is the "納" share of C104 and follows the same 0.5–0.51 rule as C17.
                        _HHZ0101Row.C105 = (_HHZ0101Row.C102 / _HHZ0101Row.C104) > new decimal(0.5) 
                                        && (_HHZ0101Row.C102 / _HHZ0101Row.C104) < new decimal(0.51)
                                        ? new decimal(51) : Utility.RoundDown((_HHZ0101Row.C102 / _HHZ0101Row.C104 * new decimal(100)), 0);
                        // C106 is the "筆" share of C104. It drives the first band code below.
                        _HHZ0101Row.C106 = (_HHZ0101Row.C103 / _HHZ0101Row.C104) > new decimal(0.5) 
                                        && (_HHZ0101Row.C103 / _HHZ0101Row.C104) < new decimal(0.51)
                                        ? new decimal(51) : Utility.RoundDown((_HHZ0101Row.C103 / _HHZ0101Row.C104 * new decimal(100)), 0);
                    }

                    // C106 above 50 gives code 2, 30 through 50 gives code 1, and below 30 gives
                    // code 0. For example, C106 = 34 gives C201 = 1.
                    _HHZ0101Row.C201 = _HHZ0101Row.C106 > new decimal(50) ? 2
                                     : _HHZ0101Row.C106 >= new decimal(30) && _HHZ0101Row.C106 <= new decimal(50) ? 1 : 0;
                    // Label texts are rewritten on every run, and only their A_ markers vary with
                    // the band.
                    _HHZ0101Row.C2201 = "50％超";
                    _HHZ0101Row.C2202 = "30％以上50％以下";
                    _HHZ0101Row.C2203 = "30％未満";
                    // Exactly one of the three labels gets marker 1 and the other two get 5.
                    switch (_HHZ0101Row.C201)
                    {
                        case 0: // 30%未満
                            _HHZ0101Row.A_C2201 = 5;
                            _HHZ0101Row.A_C2202 = 5;
                            _HHZ0101Row.A_C2203 = 1;
                            break;
                        case 1: // 30%以上50%以下
                            _HHZ0101Row.A_C2201 = 5;
                            _HHZ0101Row.A_C2202 = 1;
                            _HHZ0101Row.A_C2203 = 5;
                            break;
                        case 2: // 50%超
                            _HHZ0101Row.A_C2201 = 1;
                            _HHZ0101Row.A_C2202 = 5;
                            _HHZ0101Row.A_C2203 = 5;
                            break;
                    }

                    // C202 splits each C201 band into two by C105, giving codes 0–5. For example,
                    // C201 = 1 with C105 = 20 gives 2, and with C105 = 35 gives 3.
                    if (_HHZ0101Row.C201 == 2) //「割合｜筆」が50%超
                    {
                        // The thresholds depend on the C201 band: 50 for band 2, 30 for band 1,
                        // and 15 for band 0.
                        _HHZ0101Row.C202 = _HHZ0101Row.C105 > new decimal(50) ? 5 : 4;
                    }
                    else if (_HHZ0101Row.C201 == 1) //「割合｜筆」が30%以上50%以下
                    {
                        _HHZ0101Row.C202 = _HHZ0101Row.C105 >= new decimal(30) ? 3 : 2;
                    }
                    else//「割合｜筆」が30%未満
                    {
                        _HHZ0101Row.C202 = _HHZ0101Row.C105 >= new decimal(15) ? 1 : 0;
                    }

                    _HHZ0101Row.C2204 = "50％超";
                    _HHZ0101Row.C2205 = "50％未満";
                    _HHZ0101Row.C2206 = "30％以上";
                    _HHZ0101Row.C2207 = "30％未満";
                    _HHZ0101Row.C2208 = "15％以上";
                    _HHZ0101Row.C2209 = "15％未満";
                    // One of the six labels C2204–C2209 is marked 1 according to C202, and the
                    // rest get 5.
                    switch (_HHZ0101Row.C202)
                    {
                        case 0:// 15%未満
                            _HHZ0101Row.A_C2204 = 5;
                            _HHZ0101Row.A_C2205 = 5;
                            _HHZ0101Row.A_C2206 = 5;
                            _HHZ0101Row.A_C2207 = 5;
                            _HHZ0101Row.A_C2208 = 5;
                            _HHZ0101Row.A_C2209 = 1;
                            break;
                        case 1:// 15%以上
                            _HHZ0101Row.A_C2204 = 5;
                            _HHZ0101Row.A_C2205 = 5;
                            _HHZ0101Row.A_C2206 = 5;
                            _HHZ0101Row.A_C2207 = 5;
                            _HHZ0101Row.A_C2208 = 1;
                            _HHZ0101Row.A_C2209 = 5;
                            break;
                        case 2:// 30%未満
                            _HHZ0101Row.A_C2204 = 5;
                            _HHZ0101Row.A_C2205 = 5;
                            _HHZ0101Row.A_C2206 = 5;
                            _HHZ0101Row.A_C2207 = 1;
                            _HHZ0101Row.A_C2208 = 5;
                            _HHZ0101Row.A_C2209 = 5;
                            break;

                        case 3:// 30%以上
                            _HHZ0101Row.A_C2204 = 5;
                            _HHZ0101Row.A_C2205 = 5;
                            _HHZ0101Row.A_C2206 = 1;
                            _HHZ0101Row.A_C2207 = 5;
                            _HHZ0101Row.A_C2208 = 5;
                            _HHZ0101Row.A_C2209 = 5;
                            break;
                        case 4:// 50%未満
                            _HHZ0101Row.A_C2204 = 5;
                            _HHZ0101Row.A_C2205 = 1;
                            _HHZ0101Row.A_C2206 = 5;
                            _HHZ0101Row.A_C2207 = 5;
                            _HHZ0101Row.A_C2208 = 5;
                            _HHZ0101Row.A_C2209 = 5;
                            break;
                        case 5:// 50%超
                            _HHZ0101Row.A_C2204 = 1;
                            _HHZ0101Row.A_C2205 = 5;
                            _HHZ0101Row.A_C2206 = 5;
                            _HHZ0101Row.A_C2207 = 5;
                            _HHZ0101Row.A_C2208 = 5;
                            _HHZ0101Row.A_C2209 = 5;
                            break;
                    }

                    // C203 is 1 for the odd C202 codes 1, 3 and 5, which are the upper halves of
                    // each band, and 0 otherwise.
                    _HHZ0101Row.C203 = _HHZ0101Row.C202 == 1 || _HHZ0101Row.C202 == 3 || _HHZ0101Row.C202 == 5 ? 1 : 0;
                    _HHZ0101Row.C2210 = "同族株主等";
                    _HHZ0101Row.C2211 = "それ以外の株主";
                    switch (_HHZ0101Row.C203)
                    {
                        case 0: // それ以外の株主
                            _HHZ0101Row.A_C2210 = 5;
                            _HHZ0101Row.A_C2211 = 1;
                            break;
                        case 1: // 同族株主等
                            _HHZ0101Row.A_C2210 = 1;
                            _HHZ0101Row.A_C2211 = 5;
                            break;
                    }

                    //「C42」と「C203」をもとに計算される項目
                    if (_HHZ0101Row.C42 == 1 && _HHZ0101Row.C203 == 1)
                    {
                        // Sums C16 only over child rows marked "納税義務者" by the first loop.
                        _SUM = ((DB)D.T).HHZ0102.Compute("SUM(C16)", "C1=" + _HHZ0101Row.C1 + " AND C12='納税義務者'");
                        // F1 is true when C104 is zero, when no such rows exist (DBNull), or when
                        // their share is under 0.05. For example, 40 out of 1000 is 0.04, so F1 is
                        // true.
                        _HHZ0101Row.F1 =
                            (_HHZ0101Row.C104 == new decimal(0)
                            ? 1
                            : _SUM == DBNull.Value
                            ? 1
                            : ((decimal)_SUM / _HHZ0101Row.C104) < new decimal(0.05)
                            ? 1
                            : 0) == 1;
                    }
                    else
                    {
                        // F1 can only be true when both C42 is 1 and C203 is 1.
                        _HHZ0101Row.F1 = false;
                    }

                    // F1 true gives 2. When F1 is false, C203 ≠ 1 with C42 ≠ 0 gives 0, and
                    // anything else gives 1. For example, C203 = 0 and C42 = 1 gives 0.
                    _HHZ0101Row.C210 = _HHZ0101Row.F1 == true ? 2 : _HHZ0101Row.C203 != 1 && _HHZ0101Row.C42 != 0 ? 0 : 1;
                    _HHZ0101Row.C2212 = "原則的評価方式等";
                    _HHZ0101Row.C2213 = "配当還元方式";
                    // Code 2 sets both labels to 5, so neither one is marked 1.
                    switch (_HHZ0101Row.C210)
                    {
                        case 0: //原則的評価方式等
                            _HHZ0101Row.A_C2212 = 5;
                            _HHZ0101Row.A_C2213 = 1;
                            break;
                        case 1: // 配当還元方式
                            _HHZ0101Row.A_C2212 = 1;
                            _HHZ0101Row.A_C2213 = 5;
                            break;
                        case 2: // 併用
                            _HHZ0101Row.A_C2212 = 5;
                            _HHZ0101Row.A_C2213 = 5;
                            break;
                    }

                    // Each block below resets the flag first, because the same local is reused for
                    // C302, C303 and C304.
                    b_bool = false;
                    //「別表一」
                    if (_HHZ0101Row.F1 == true)
                    {
                        _HHZ0101Row.A_C301 = 2;
                        _HHZ0101Row.A_C302 = 2;
                    }
                    else
                    {
                        // When F1 is false, C301 is cleared. If C302's marker was 2, C302 goes
                        // back to 0 so a stale answer does not feed the C303 test.
                        _HHZ0101Row.A_C301 = 1;
                        _HHZ0101Row.C301 = string.Empty;
                        if (_HHZ0101Row.A_C302 == 2) { b_bool = true; }
                        _HHZ0101Row.A_C302 = 5;
                        if (b_bool == true) { _HHZ0101Row.C302 = 0; }
                    }

                    b_bool = false;
                    // C303's availability depends on C302 as it stands after the reset above.
                    // Changing the order would test an old value.
                    if (_HHZ0101Row.C302 == 1)
                    {
                        _HHZ0101Row.A_C303 = 2;
                    }
                    else
                    {
                        if (_HHZ0101Row.A_C303 == 2) { b_bool = true; }
                        _HHZ0101Row.A_C303 = 5;
                        if (b_bool == true) { _HHZ0101Row.C303 = 0; }
                    }

                    b_bool = false;
                    // Same pattern one level down: C303 = 1 gives both C304 and C305 marker 2.
                    // Otherwise C305 is cleared, and C304 is zeroed if its marker had been 2.
                    if (_HHZ0101Row.C303 == 1)
                    {
                        _HHZ0101Row.A_C305 = 2;
                        _HHZ0101Row.A_C304 = 2;
                    }
                    else
                    {
                        _HHZ0101Row.A_C305 = 1;
                        _HHZ0101Row.C305 = string.Empty;
                        if (_HHZ0101Row.A_C304 == 2) { b_bool = true; }
                        _HHZ0101Row.A_C304 = 5;
                        if (b_bool == true) { _HHZ0101Row.C304 = 0; }
                    }

                    // With F1 true, C303 = 1 and C304 = 0 give 0 and anything else gives 1. With
                    // F1 false, the result is 2. The shared tail reads this together with C210.
                    _HHZ0101Row.C310
                        = _HHZ0101Row.F1 == true
                        ? _HHZ0101Row.C303 == 1 && _HHZ0101Row.C304 == 0 ? 0 : 1
                        : 2;

                    _HHZ0101Row.C3301 = "原則的評価方式等";
                    _HHZ0101Row.C3302 = "配当還元方式";
                    switch (_HHZ0101Row.C310)
                    {
                        case 0: //原則的評価方式等
                            _HHZ0101Row.A_C3301 = 5;
                            _HHZ0101Row.A_C3302 = 1;
                            break;
                        case 1: // 配当還元方式
                            _HHZ0101Row.A_C3301 = 1;
                            _HHZ0101Row.A_C3302 = 5;
                            break;
                        case 2: // 併用
                            _HHZ0101Row.A_C3301 = 5;
                            _HHZ0101Row.A_C3302 = 5;
                            break;
                    }

                    break;
                #endregion

                #region Case=2
                // Case 2 does not run case 1's calculations, so C210 and C310 come from whatever
                // is already stored on the row.
                case 2:
                    //２表一２　の作成
                    if (_HHZ0101Row.C7000 == 1)
                    {
                        // With C7000 = 1, all five columns are cleared and marked 1, even ones
                        // whose marker was 3.
                        _HHZ0101Row.A_C7113 = 1;
                        _HHZ0101Row.A_C7114 = 1;
                        _HHZ0101Row.A_C7116 = 1;
                        _HHZ0101Row.A_C7117 = 1;
                        _HHZ0101Row.A_C7118 = 1;
                        _HHZ0101Row.C7113 = string.Empty;
                        _HHZ0101Row.C7114 = string.Empty;
                        _HHZ0101Row.C7116 = string.Empty;
                        _HHZ0101Row.C7117 = string.Empty;
                        _HHZ0101Row.C7118 = string.Empty;
                    }
                    else
                    {
                        if (_HHZ0101Row.A_C7113 != 3)
                        {
                            _HHZ0101Row.A_C7113 = 4;
                            // MojiCutString with 12 is applied to C15 and C16 but not to C30 and
                            // C31, which are copied as they are.
                            _HHZ0101Row.C7113 = SozokuUtility.MojiCutString(_HHZ0101Row.C15, 12);
                        }
                        if (_HHZ0101Row.A_C7114 != 3)
                        {
                            _HHZ0101Row.A_C7114 = 4;
                            _HHZ0101Row.C7114 = SozokuUtility.MojiCutString(_HHZ0101Row.C16, 12);
                        }
                        if (_HHZ0101Row.A_C7116 != 3)
                        {
                            _HHZ0101Row.A_C7116 = 4;
                            _HHZ0101Row.C7116 = _HHZ0101Row.C30;
                        }
                        if (_HHZ0101Row.A_C7117 != 3)
                        {
                            _HHZ0101Row.A_C7117 = 4;
                            _HHZ0101Row.C7117 = _HHZ0101Row.C31;
                        }
                        if (_HHZ0101Row.A_C7118 != 3)
                        {
                            _HHZ0101Row.A_C7118 = 4;
                            //「納」納税義務者
                            _HHZ0101Row.C7118 = (_SUM =
                                ((DB)D.T).HHZ0102.Compute("SUM(C15)", "C1=" + _HHZ0101Row.C1 + " AND C12='納税義務者'")) == DBNull.Value
                                ? string.Empty : Convert.ToString((decimal)_SUM);
                        }
                    }
                    break;
                #endregion
                }
            #region SUMC15
                // SUMC15 sums C15 only over rows whose C18 is "納". It replaces the all-rows total
                // that case 1 stored in this local.
                _C15合計 = SUMC15(D, _HHZ0101Row.C1);

                // The denominator C101 − C81 is the all-rows C15 total that case 1 stored, for
                // example 250 − 50 = 200. When that difference is zero, C7001 is zero and
                // OverFlowWarizan is not called.
                _HHZ0101Row.C7001 = _HHZ0101Row.C101 - _HHZ0101Row.C81 == decimal.Zero
                         ? decimal.Zero
                         : SozokuUtility.OverFlowWarizan(_C15合計, _HHZ0101Row.C101 - _HHZ0101Row.C81);

                //3
                if (_HHZ0101Row.C7000 == 1)
                {
                    // When C7000 is 1, C8101 is cleared along with C8111 and C8112. Their markers
                    // are set to 1 regardless of any lock.
                    _HHZ0101Row.A_C8111 = 1;
                    _HHZ0101Row.A_C8112 = 1;
                    _HHZ0101Row.C8101 = string.Empty;
                    _HHZ0101Row.C8111 = string.Empty;
                    _HHZ0101Row.C8112 = string.Empty;
                }
                else
                {
                    // Only a C7001 above 0.5 leads to one of the two "同族" texts. At 0.5 or below,
                    // C8101 is "その他の株式".
                    if (_HHZ0101Row.C7001 > new decimal(0.5))
                    {
                        // "同族配当還元" needs either method code to be 0 and the HHZ0201 row's C800 to
                        // differ from the given text. Otherwise the result is "同族その他".
                        _HHZ0101Row.C8101 = (_HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0) && _HHZ0201Row.C800 != "開業前又は休業中の会社"
                                          ? "同族配当還元"
                                          : "同族その他";
                    }
                    else
                    {
                        _HHZ0101Row.C8101 = "その他の株式";
                    }

                    if (_HHZ0101Row.A_C8111 != 3)
                    {
                        _HHZ0101Row.A_C8111 = 4;
                        // Both "同族" values map to "特定同族会社", and any other C8101 maps to "その他の株式".
                        _HHZ0101Row.C8111 = _HHZ0101Row.C8101 == "同族配当還元" || _HHZ0101Row.C8101 == "同族その他"
                                          ? "特定同族会社" : "その他の株式";
                    }

                    if (_HHZ0101Row.A_C8112 != 3)
                    {
                        _HHZ0101Row.A_C8112 = 4;
                        // Only the two "同族" values produce text here. "その他の株式" leaves C8112 empty.
                        _HHZ0101Row.C8112 = _HHZ0101Row.C8101 == "同族配当還元"
                                          ? "配当還元方式"
                                          : _HHZ0101Row.C8101 == "同族その他"
                                          ? "その他の方式"
                                          : string.Empty;
                    }
                }



                //5

                _HHZ0101Row.C8120 = _HHZ0101Row.C7000 == 1 ? string.Empty
                            : Convert.ToString(_HHZ0301Row.C800 + _HHZ0601Row.C800);

                // Each of C9810–C9840 is the sum of the matching HHZ0301 and HHZ0601 columns, or 0
                // when C7000 is 1.
                _HHZ0101Row.C9810 = _HHZ0101Row.C7000 == 1 ? (decimal)0
                            : _HHZ0301Row.C810 + _HHZ0601Row.C810;

                _HHZ0101Row.C9820 = _HHZ0101Row.C7000 == 1 ? (decimal)0
                            : _HHZ0301Row.C820 + _HHZ0601Row.C820;

                _HHZ0101Row.C9830 = _HHZ0101Row.C7000 == 1 ? (decimal)0
                            : _HHZ0301Row.C830 + _HHZ0601Row.C830;

                _HHZ0101Row.C9840 = _HHZ0101Row.C7000 == 1 ? (decimal)0
                            : _HHZ0301Row.C840 + _HHZ0601Row.C840;

                // A zero total of the four amounts gives an empty string rather than "0". The test
                // below turns that text back into a number to decide whether the block is shown.
                _HHZ0101Row.C9120 = _HHZ0101Row.C7000 == 1 ? string.Empty
                            : _HHZ0101Row.C9810 + _HHZ0101Row.C9820 + _HHZ0101Row.C9830 + _HHZ0101Row.C9840 == 0 ? string.Empty
                            : Convert.ToString(_HHZ0101Row.C9810 + _HHZ0101Row.C9820 + _HHZ0101Row.C9830 + _HHZ0101Row.C9840);


                // The C91xx block is cleared and marked 1 when C7000 is 1 or the four amounts sum
                // to zero.
                if (_HHZ0101Row.C7000 == 1 || SozokuUtility.StringToDecimal(_HHZ0101Row.C9120) == 0)
                {
                    _HHZ0101Row.A_C9111 = 1;
                    _HHZ0101Row.C9101 = string.Empty;
                    _HHZ0101Row.C9111 = string.Empty;
                }
                else
                {
                    // C9101 is always set in this branch, while C9111 copies it only when its
                    // marker is not 3.
                    _HHZ0101Row.C9101 = "そ　 の　 他";
                    if (_HHZ0101Row.A_C9111 != 3)
                    {
                        _HHZ0101Row.A_C9111 = 4;
                        _HHZ0101Row.C9111 = _HHZ0101Row.C9101;
                    }
                }
            #endregion            
            }
            catch (Exception E_)
            {
                throw E_;
            }
        }

        /// <summary>
        /// Returns the C15 total over child rows whose C1 matches C1_ and whose C18 is "納", or 0
        /// when no row matches and Compute yields DBNull.
        /// </summary>
        private decimal SUMC15(DataManager D, int C1_)
        {
            object _SUM = null;
            try
            {
                // The filter uses "納" in C18, the same flag the case 1 loop uses to build the C102
                // total.
                _SUM = ((DB)D.T).HHZ0102.Compute("SUM(C15)", "C1=" + C1_.ToString() + " AND C18='納'");
            }
            catch
            {
            }
            return (_SUM is DBNull) ? 0 : (decimal)_SUM;
        }
        #endregion
    }
}
