/*
 * Share-valuation figures are worked out row by row here. RowCalculate_HHZ0701Row fills the 0701
 * row from the 0101, 0121 and 0401 rows: it splits three amounts by a ratio and builds one price
 * for each of up to two 類似業種 codes. It then picks between those prices and applies the 斟酌 steps.
 * RowCalculate_HHZ0801Row reads C710, C802, C810, C902–C904 and C910 back from that row, so it
 * must run after the 0701 pass for the same data. It combines them with 0501 amounts into one
 * result for the company class chosen from 0121.C401 and 0201.C120. Throughout, an A_ flag equal
 * to ShoriKubun.Calc skips the assignment and keeps the value already in the field. IsZeroHantei
 * counts zero cells, and MakeListSozokuName merges heir names into a selection list.
 */
using System;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.LISTDB;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 計算クラス
    /// </summary>
    public partial class CalculateHHZ000 : ICalculate
    {


        #region 計算方法

        //-----------------------------------------------------------
        //　計算方法　
        //-----------------------------------------------------------
        private void RowCalculate_HHZ0701Row(DataManager D, DB.HHZ0101Row _HHZ0101Row, DB.HHZ0121Row _HHZ0121Row, DB.HHZ0201Row _HHZ0201Row, DB.HHZ0301Row _HHZ0301Row,
            DB.HHZ0401Row _HHZ0401Row, DB.HHZ0501Row _HHZ0501Row, DB.HHZ0601Row _HHZ0601Row, DB.HHZ0701Row _HHZ0701Row)
        {
            decimal 小数点３位 = 0; //割合（相続以外）
            SozokCommonCls.RuijiGyosyu ruiji;

            try
            {
                // ②　類似業種比準価額
                _HHZ0701Row.C103 = _HHZ0701Row.C101 + _HHZ0701Row.C102;
                _HHZ0701Row.C113 = _HHZ0701Row.C111 + _HHZ0701Row.C112;

                // The ratio is C103 / (C103 + C113), passed through RoundDown. A zero total gives
                // 0, which avoids dividing by zero, and a negative result is forced to 1; the next
                // line then caps it at 1. Examples: 300 and 700 give 0.3; 500 and −100 give 1.25,
                // capped to 1; −100 and 300 give −0.5, which becomes 1.
                小数点３位 = (_HHZ0701Row.C103 + _HHZ0701Row.C113 == 0 ? 0 : Utility.RoundDown(_HHZ0701Row.C103 / (_HHZ0701Row.C103 + _HHZ0701Row.C113), -3) < 0 ? 1 : Utility.RoundDown(_HHZ0701Row.C103 / (_HHZ0701Row.C103 + _HHZ0701Row.C113), -3));
                _HHZ0701Row.C121 = 小数点３位 < 1 ? 小数点３位 : 1;

                _HHZ0701Row.C201 = _HHZ0401Row.C291;
                // Each of the three amounts (C201, C301, C401) is split into a part scaled by C121
                // and a remainder taken by subtraction, so both parts always add back to the
                // source and the truncation loss falls in the remainder. Example: C201 = 1000 and
                // C121 = 0.3 give C202 = 300 and C203 = 700.
                _HHZ0701Row.C202 = Utility.RoundDown((_HHZ0701Row.C201 * _HHZ0701Row.C121), -1);
                _HHZ0701Row.C203 = (_HHZ0701Row.C201 - _HHZ0701Row.C202);
                _HHZ0701Row.C301 = _HHZ0401Row.C391;
                _HHZ0701Row.C302 = Utility.RoundDown((_HHZ0701Row.C301 * _HHZ0701Row.C121), 0);
                _HHZ0701Row.C303 = (_HHZ0701Row.C301 - _HHZ0701Row.C302);
                _HHZ0701Row.C401 = _HHZ0401Row.C491;
                if (_HHZ0701Row.A_C402 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    _HHZ0701Row.C402 = _HHZ0501Row.C303;
                }
                if (_HHZ0701Row.A_C403 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    _HHZ0701Row.C403 = _HHZ0121Row.C101;
                }
                // Multiplying before dividing keeps precision. A zero C403 gives 0 instead of a
                // division error.
                _HHZ0701Row.C404 = _HHZ0701Row.C403 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C401 * _HHZ0701Row.C402 / _HHZ0701Row.C403), 0);
                _HHZ0701Row.C411 = Utility.NegativeToZero(_HHZ0401Row.C402);
                _HHZ0701Row.C412 = _HHZ0401Row.C105;
                // This evaluates left to right as (C411 × 1000 / C412) × C121. Example: C411 =
                // 5000, C412 = 100 and C121 = 0.3 give 50000 × 0.3 = 15000. The guard returns 0
                // when either C412 or C121 is zero.
                _HHZ0701Row.C413 = (_HHZ0701Row.C412 * _HHZ0701Row.C121 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C411 * 1000 / _HHZ0701Row.C412 * _HHZ0701Row.C121), 0));
                if (_HHZ0701Row.A_C421 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    // When 0401.C105 is non-negative, C421 is the smaller of C401 and C404 + C413;
                    // otherwise it is the larger. C422 below keeps what is left of C401.
                    _HHZ0701Row.C421 = (_HHZ0401Row.C105 >= 0 ? (_HHZ0701Row.C401 < _HHZ0701Row.C404 + _HHZ0701Row.C413 ? _HHZ0701Row.C401 : _HHZ0701Row.C404 + _HHZ0701Row.C413)
                        : (_HHZ0701Row.C401 > (_HHZ0701Row.C404 + _HHZ0701Row.C413) ? _HHZ0701Row.C401 : _HHZ0701Row.C404 + _HHZ0701Row.C413));
                }
                _HHZ0701Row.C422 = _HHZ0701Row.C401 - _HHZ0701Row.C421;

                // 類似業種１
                if (0 != _HHZ0701Row.C501)
                {
                    // The lookup runs only for a nonzero code. Each looked-up value is copied in
                    // only when its flag arrives as Nyuryoku, and the flag is then set to 2
                    // whatever it held.
                    ruiji = SozokCommonCls.類似業種比準価額(_HHZ0701Row.C501);

                    if (_HHZ0701Row.A_C502 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C502 = ruiji.類似業種名;
                    }
                    _HHZ0701Row.A_C502 = 2;

                    if (_HHZ0701Row.A_C521 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C521 = ruiji.平均;
                    }
                    _HHZ0701Row.A_C521 = 2;

                    if (_HHZ0701Row.A_C551 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C551 = ruiji.配当;
                    }
                    _HHZ0701Row.A_C551 = 2;
                    if (_HHZ0701Row.A_C552 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C552 = ruiji.利益;
                    }
                    _HHZ0701Row.A_C552 = 2;
                    if (_HHZ0701Row.A_C553 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C553 = ruiji.薄価;
                    }
                    _HHZ0701Row.A_C553 = 2;

                }
                else
                {

                    // With no code, the flags go back to Nyuryoku and the values are cleared. A
                    // code entered later will therefore copy fresh lookup values.
                    _HHZ0701Row.A_C502 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C521 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C551 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C552 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C553 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;

                    _HHZ0701Row.C502 = string.Empty;
                    _HHZ0701Row.C521 = 0;
                    _HHZ0701Row.C551 = 0;
                    _HHZ0701Row.C552 = 0;
                    _HHZ0701Row.C553 = 0;
                }

                _HHZ0701Row.C511 = (_HHZ0701Row.C501 == 0 ? 0 : _HHZ0101Row.C20);
                // C513 steps back one from C511 and wraps 1 to 12; anything below 1 gives 0. C515
                // steps back again from C513. Examples: C20 = 1 gives 12 then 11; C20 = 5 gives 4
                // then 3.
                _HHZ0701Row.C513 = (_HHZ0701Row.C511 == 1 ? 12 : (_HHZ0701Row.C511 >= 2 ? _HHZ0701Row.C511 - 1 : 0));
                _HHZ0701Row.C515 = (_HHZ0701Row.C513 == 1 ? 12 : (_HHZ0701Row.C513 >= 2 ? _HHZ0701Row.C513 - 1 : 0));

                // C531 is the smallest of five values: C512, C514 and C516 as they already stand
                // in the row, plus the looked-up C521 and C522.
                _HHZ0701Row.C531 = SozokuUtility.Smallest(_HHZ0701Row.C512, _HHZ0701Row.C514, _HHZ0701Row.C516, _HHZ0701Row.C521, _HHZ0701Row.C522);
                _HHZ0701Row.C541 = (_HHZ0701Row.C501 == 0 ? 0 : _HHZ0701Row.C203);
                _HHZ0701Row.C542 = (_HHZ0701Row.C501 == 0 ? 0 : _HHZ0701Row.C303);
                _HHZ0701Row.C543 = (_HHZ0701Row.C501 == 0 ? 0 : _HHZ0701Row.C422);
                // Each element ratio divides a remainder from the split above by the matching
                // looked-up value. A missing code or a zero divisor gives 0.
                _HHZ0701Row.C561 = ((decimal)_HHZ0701Row.C501 == 0 ? 0 : (_HHZ0701Row.C551 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C541 / _HHZ0701Row.C551), -2)));
                _HHZ0701Row.C562 = ((decimal)_HHZ0701Row.C501 == 0 ? 0 : (_HHZ0701Row.C552 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C542 / _HHZ0701Row.C552), -2)));
                _HHZ0701Row.C563 = ((decimal)_HHZ0701Row.C501 == 0 ? 0 : (_HHZ0701Row.C553 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C543 / _HHZ0701Row.C553), -2)));
                // When 0101.C42 is zero, C561 is left out and the other two ratios are averaged
                // over 2. Otherwise all three are averaged over 3. Example: 0.80, 1.20 and 1.00
                // average to 1.00.
                _HHZ0701Row.C571 = _HHZ0101Row.C42 == 0 ? Utility.RoundDown(((_HHZ0701Row.C562 + _HHZ0701Row.C563) / 2), -2) : Utility.RoundDown((_HHZ0701Row.C561 + _HHZ0701Row.C562 + _HHZ0701Row.C563) / 3, -2);

                // Only these exact strings select 0.7 or 0.6. Any other text, including null,
                // falls to 0.5. The same strings are matched again in the second block and in
                // RowCalculate_HHZ0801Row.
                switch (_HHZ0121Row.C401) //規模によって割合を変動
                {
                    case "大会社":
                        _HHZ0701Row.C581 = 0.7M;
                        break;
                    case "中会社（0.90）":
                    case "中会社（0.75）":
                    case "中会社（0.60）":
                        _HHZ0701Row.C581 = 0.6M;
                        break;
                    default:
                        _HHZ0701Row.C581 = 0.5M;
                        break;

                }

                // Example: C531 = 500, C571 = 1.00 and the 大会社 factor 0.7 give 350 before
                // RoundDown.
                _HHZ0701Row.C591 = Utility.RoundDown(_HHZ0701Row.C531 * _HHZ0701Row.C571 * _HHZ0701Row.C581, -1);

                // 類似業種２
                if (0 != _HHZ0701Row.C601)
                {
                    // The second code repeats the first block field for field with C6xx in place
                    // of C5xx, so any change to one block has to be made in both.
                    ruiji = SozokCommonCls.類似業種比準価額(_HHZ0701Row.C601);

                    if (_HHZ0701Row.A_C602 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C602 = ruiji.類似業種名;
                    }
                    _HHZ0701Row.A_C602 = 2;
                    if (_HHZ0701Row.A_C621 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C621 = ruiji.平均;
                    }
                    _HHZ0701Row.A_C621 = 2;
                    if (_HHZ0701Row.A_C651 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C651 = ruiji.配当;
                    }
                    _HHZ0701Row.A_C651 = 2;
                    if (_HHZ0701Row.A_C652 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C652 = ruiji.利益;
                    }
                    _HHZ0701Row.A_C652 = 2;
                    if (_HHZ0701Row.A_C653 == (int)SozokCommonCls.ShoriKubun.Nyuryoku)
                    {
                        _HHZ0701Row.C653 = ruiji.薄価;
                    }
                    _HHZ0701Row.A_C653 = 2;

                }
                else
                {
                    _HHZ0701Row.A_C602 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C621 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C651 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C652 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                    _HHZ0701Row.A_C653 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;

                    _HHZ0701Row.C602 = string.Empty;
                    _HHZ0701Row.C621 = 0;
                    _HHZ0701Row.C651 = 0;
                    _HHZ0701Row.C652 = 0;
                    _HHZ0701Row.C653 = 0;

                }
                _HHZ0701Row.C611 = (_HHZ0701Row.C601 == 0 ? 0 : _HHZ0101Row.C20);
                _HHZ0701Row.C613 = (_HHZ0701Row.C611 == 1 ? 12 : (_HHZ0701Row.C611 >= 2 ? _HHZ0701Row.C611 - 1 : 0));
                _HHZ0701Row.C615 = (_HHZ0701Row.C613 == 1 ? 12 : (_HHZ0701Row.C613 >= 2 ? _HHZ0701Row.C613 - 1 : 0));

                _HHZ0701Row.C631 = SozokuUtility.Smallest(_HHZ0701Row.C612, _HHZ0701Row.C614, _HHZ0701Row.C616, _HHZ0701Row.C621, _HHZ0701Row.C622);
                _HHZ0701Row.C641 = (_HHZ0701Row.C601 == 0 ? 0 : _HHZ0701Row.C203);
                _HHZ0701Row.C642 = (_HHZ0701Row.C601 == 0 ? 0 : _HHZ0701Row.C303);
                _HHZ0701Row.C643 = (_HHZ0701Row.C601 == 0 ? 0 : _HHZ0701Row.C422);
                _HHZ0701Row.C661 = (_HHZ0701Row.C601 == 0 ? 0 : (_HHZ0701Row.C651 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C641 / _HHZ0701Row.C651), -2)));
                _HHZ0701Row.C662 = (_HHZ0701Row.C601 == 0 ? 0 : (_HHZ0701Row.C652 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C642 / _HHZ0701Row.C652), -2)));
                _HHZ0701Row.C663 = (_HHZ0701Row.C601 == 0 ? 0 : (_HHZ0701Row.C653 == 0 ? 0 : Utility.RoundDown((_HHZ0701Row.C643 / _HHZ0701Row.C653), -2)));
                _HHZ0701Row.C671 = _HHZ0101Row.C42 == 0 ? Utility.RoundDown(((_HHZ0701Row.C662 + _HHZ0701Row.C663) / 2), -2) : Utility.RoundDown((_HHZ0701Row.C661 + _HHZ0701Row.C662 + _HHZ0701Row.C663) / 3, -2);

                switch (_HHZ0121Row.C401) //規模によって割合を変動
                {
                    case "大会社":
                        _HHZ0701Row.C681 = 0.7M;
                        break;
                    case "中会社（0.90）":
                    case "中会社（0.75）":
                    case "中会社（0.60）":
                        _HHZ0701Row.C681 = 0.6M;
                        break;
                    default:
                        _HHZ0701Row.C681 = 0.5M;
                        break;

                }
                _HHZ0701Row.C691 = Utility.RoundDown(_HHZ0701Row.C631 * _HHZ0701Row.C671 * _HHZ0701Row.C681, -1);

                // 比較
                _HHZ0701Row.C701 = (_HHZ0701Row.C501 == 0 || _HHZ0701Row.C601 == 0 ? (_HHZ0701Row.C601 == 0 ? _HHZ0701Row.C591 : _HHZ0701Row.C691)
                                    : (_HHZ0401Row.C105 >= 0 ? Utility.Smallest(_HHZ0701Row.C591, _HHZ0701Row.C691) : Utility.Biggest(_HHZ0701Row.C591, _HHZ0701Row.C691)));
                // C701, set just above, takes the only computed price when one code is zero. When
                // both codes are zero it takes C591, which is then 0 because every ratio is 0.
                // When both codes are set, it takes the smaller of the two prices for a
                // non-negative 0401.C105 and the larger otherwise.
                _HHZ0701Row.C702 = _HHZ0401Row.C104;
                // Example: C701 = 350 and C702 = 50 give 350 × 50 / 50 = 350.
                _HHZ0701Row.C710 = Utility.RoundDown(_HHZ0701Row.C701 * _HHZ0701Row.C702 / 50, 0);

                // 斟酌
                _HHZ0701Row.C801 = _HHZ0701Row.C802 != 0 ? _HHZ0701Row.C710 : 0; _HHZ0701Row.C810 = Utility.NegativeToZero(Utility.RoundDown((_HHZ0701Row.C801 - _HHZ0701Row.C802), 0));
                // C801, set above, carries C710 only when C802 is nonzero. C810 is C801 − C802,
                // clamped at zero. By default C904 copies C903 unless its flag is Calc.
                if (_HHZ0701Row.A_C904 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    _HHZ0701Row.C904 = _HHZ0701Row.C903;
                }
                // C901 stays 0 unless C902 + C903 + C904 is nonzero. In that case it takes C810
                // when C802 is nonzero and C710 otherwise.
                _HHZ0701Row.C901 = (_HHZ0701Row.C902 + _HHZ0701Row.C903 + _HHZ0701Row.C904) != 0 ? (_HHZ0701Row.C802 != 0 ? _HHZ0701Row.C810 : _HHZ0701Row.C710) : 0;
                if (_HHZ0701Row.A_C910 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    // The guard on C904 = −1 prevents a zero divisor. Example: C901 = 400, C902 =
                    // 50, C903 = 2 and C904 = 2 give (400 + 100) / 3 ≈ 166.67 before RoundDown.
                    _HHZ0701Row.C910 = _HHZ0701Row.C904 == -1 ? 0 : Utility.RoundDown((_HHZ0701Row.C901 + _HHZ0701Row.C902 * _HHZ0701Row.C903) / (1 + _HHZ0701Row.C904), 0);
                }


            }
            catch (Exception er) { throw er; }
        }

        /// <summary>
        /// This method reads the finished 0701 row, so it has to be called after
        /// RowCalculate_HHZ0701Row. It writes only to the 0801 row.
        /// </summary>
        private void RowCalculate_HHZ0801Row(DataManager D, DB.HHZ0101Row _HHZ0101Row, DB.HHZ0121Row _HHZ0121Row, DB.HHZ0201Row _HHZ0201Row, DB.HHZ0301Row _HHZ0301Row,
            DB.HHZ0401Row _HHZ0401Row, DB.HHZ0501Row _HHZ0501Row, DB.HHZ0601Row _HHZ0601Row, DB.HHZ0701Row _HHZ0701Row, DB.HHZ0801Row _HHZ0801Row)
        {
            try
            {
                // C101～
                _HHZ0801Row.C101 = _HHZ0501Row.C410;
                _HHZ0801Row.C102 = _HHZ0501Row.C302;
                // C103 and C113 are each a difference clamped at zero. C121 then clamps their
                // difference again, so no negative amount moves forward.
                _HHZ0801Row.C103 = Utility.NegativeToZero(_HHZ0801Row.C101 - _HHZ0801Row.C102);

                _HHZ0801Row.C111 = _HHZ0501Row.C420;
                if (_HHZ0801Row.A_C112 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    _HHZ0801Row.C112 = _HHZ0501Row.C303 + _HHZ0501Row.C322 - _HHZ0501Row.C323;
                }
                _HHZ0801Row.C113 = Utility.NegativeToZero(_HHZ0801Row.C111 - _HHZ0801Row.C112);

                _HHZ0801Row.C121 = Utility.NegativeToZero(_HHZ0801Row.C103 - _HHZ0801Row.C113);
                if (_HHZ0801Row.A_C122 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    // C122 defaults to 37 percent of C121, truncated. Example: C103 = 10000 and
                    // C113 = 2000 give C121 = 8000, C122 = 2960 and C123 = 7040.
                    _HHZ0801Row.C122 = Utility.NegativeToZero(Utility.RoundDown(_HHZ0801Row.C121 * 0.37M, 0));
                }
                _HHZ0801Row.C123 = Utility.NegativeToZero(_HHZ0801Row.C103 - _HHZ0801Row.C122);

                _HHZ0801Row.C131 = _HHZ0501Row.C520;
                // The amount is scaled by 1000 and divided by C131. A zero C131 gives 0. Example:
                // 7040 × 1000 / 20000 = 352.
                _HHZ0801Row.C132 = _HHZ0801Row.C131 == 0 ? 0 : Utility.RoundDown(_HHZ0801Row.C123 * 1000 / _HHZ0801Row.C131, 0);

                // This repeats the 0701 choice: C910 when C902 + C903 + C904 is nonzero, otherwise
                // C810 when C802 is nonzero, otherwise C710. It must keep matching the tests used
                // for 0701.C901 and C910.
                _HHZ0801Row.C151 = _HHZ0701Row.C902 + _HHZ0701Row.C903 + _HHZ0701Row.C904 != 0 ? _HHZ0701Row.C910 :
                               (_HHZ0701Row.C802 != 0 ? _HHZ0701Row.C810 : _HHZ0701Row.C710);
                _HHZ0801Row.C152 = _HHZ0801Row.C132;

                // A 0201.C120 value of 2 overrides the size text and gives class 3. The size
                // strings must match those in the 0701 switches, and unmatched text gives class 0.
                // C200 is therefore always between 0 and 3.
                if (_HHZ0201Row.C120 == 2)
                    _HHZ0801Row.C200 = 3;
                else if (_HHZ0121Row.C401 == "大会社")
                    _HHZ0801Row.C200 = 2;
                else if (_HHZ0121Row.C401 == "中会社（0.90）" || _HHZ0121Row.C401 == "中会社（0.75）" || _HHZ0121Row.C401 == "中会社（0.60）")
                    _HHZ0801Row.C200 = 1;
                else
                    _HHZ0801Row.C200 = 0;

                _HHZ0801Row.C1200 = "比準要素数１の会社";
                _HHZ0801Row.C1201 = "大会社のＳ１の金額";
                _HHZ0801Row.C1202 = "中会社のＳ１の金額";
                _HHZ0801Row.C1203 = "小会社のＳ１の金額";
                // Because C200 is 0 to 3, exactly one case runs. It marks the one row for the
                // chosen class as Nyuryoku and the other three as Hyoji.
                switch (_HHZ0801Row.C200)       //規模によって計算を変動　
                {
                    case 0:
                        _HHZ0801Row.A_C1200 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1201 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1202 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1203 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                        break;
                    case 1:
                        _HHZ0801Row.A_C1200 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1201 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1202 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                        _HHZ0801Row.A_C1203 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        break;
                    case 2:
                        _HHZ0801Row.A_C1200 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1201 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                        _HHZ0801Row.A_C1202 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1203 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        break;
                    case 3:
                        _HHZ0801Row.A_C1200 = (int)SozokCommonCls.ShoriKubun.Nyuryoku;
                        _HHZ0801Row.A_C1201 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1202 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        _HHZ0801Row.A_C1203 = (int)SozokCommonCls.ShoriKubun.Hyoji;
                        break;
                }

                _HHZ0801Row.C201 = _HHZ0801Row.C200 == 3 ? _HHZ0801Row.C151 : 0;
                _HHZ0801Row.C202 = _HHZ0801Row.C200 == 3 ? _HHZ0801Row.C152 : 0;
                // Only class 3 fills C201 and C202. The result is 25 percent of C151 plus 75
                // percent of C152; for example, 400 and 800 give 700. For any other class C203 is
                // 0, so C210 is the smaller of C152 and 0.
                _HHZ0801Row.C203 = Utility.RoundDown(_HHZ0801Row.C201 * 0.25M + _HHZ0801Row.C202 * 0.75M, 0);
                _HHZ0801Row.C210 = Utility.Smallest(_HHZ0801Row.C152, _HHZ0801Row.C203);

                // For class 2, F1 takes the smaller of C151 and C152; without F1 it takes C151.
                // Other classes get 0.
                _HHZ0801Row.C220 = _HHZ0801Row.C200 == 2 ? (_HHZ0501Row.F1 ? Utility.Smallest(_HHZ0801Row.C151, _HHZ0801Row.C152) : _HHZ0801Row.C151) : 0;
                _HHZ0801Row.C221 = _HHZ0801Row.C200 == 1 ? Utility.Smallest(_HHZ0801Row.C151, _HHZ0801Row.C152) : 0;
                _HHZ0801Row.C222 = _HHZ0801Row.C200 == 1 ? _HHZ0121Row.C402 : 0;
                _HHZ0801Row.C223 = _HHZ0801Row.C200 == 1 ? _HHZ0801Row.C152 : 0;
                // For class 1 this weights C221 by C222 and C223 by 1 − C222. Example: 400, 0.75
                // and 800 give 300 + 200 = 500. A C222 of exactly 1 sets C230 to 0. Other classes
                // have every input at 0, so the result is 0.
                _HHZ0801Row.C230 = _HHZ0801Row.C222 == 1 ? 0 : Utility.RoundDown(_HHZ0801Row.C221 * _HHZ0801Row.C222 + _HHZ0801Row.C223 * (1 - _HHZ0801Row.C222), 0);

                _HHZ0801Row.C231 = _HHZ0801Row.C200 == 0 ? _HHZ0801Row.C151 : 0;
                _HHZ0801Row.C232 = _HHZ0801Row.C200 == 0 ? _HHZ0801Row.C152 : 0;
                // For class 0 C151 and C152 count half each; for example, 400 and 800 give 600.
                // C240 keeps the smaller of C152 and that value.
                _HHZ0801Row.C233 = Utility.RoundDown(_HHZ0801Row.C231 * 0.5M + _HHZ0801Row.C232 * 0.5M, 0);
                _HHZ0801Row.C240 = Utility.Smallest(_HHZ0801Row.C152, _HHZ0801Row.C233);

                // C301～

                _HHZ0801Row.C301 = _HHZ0801Row.C112;
                // C302 is the part of C102 above C112, clamped at zero. C303 defaults to 37
                // percent of it.
                _HHZ0801Row.C302 = Utility.NegativeToZero(_HHZ0801Row.C102 - _HHZ0801Row.C301);
                if (_HHZ0801Row.A_C303 != (int)SozokCommonCls.ShoriKubun.Calc)
                {
                    _HHZ0801Row.C303 = Utility.NegativeToZero(Utility.RoundDown(_HHZ0801Row.C302 * 0.37M, 0));
                }
                // C311 is not clamped, so a C303 larger than C102 makes it negative. C312 then
                // applies the same per-1000 scaling by C131 as C132, with 0 when C131 is zero.
                _HHZ0801Row.C311 = _HHZ0801Row.C102 - _HHZ0801Row.C303;
                _HHZ0801Row.C312 = _HHZ0801Row.C131 == 0 ? 0 : Utility.RoundDown(_HHZ0801Row.C311 * 1000 / _HHZ0801Row.C131, 0);
                // A nonzero C540 wins; otherwise C530 is used.
                _HHZ0801Row.C401 = (_HHZ0501Row.C540 != 0 ? _HHZ0501Row.C540 : _HHZ0501Row.C530);
                // The class fields outside the chosen class come out 0, or for C210 and C240 the
                // smaller of C152 and 0, so the sum mainly carries the chosen class plus C312.
                _HHZ0801Row.C402 = _HHZ0801Row.C210 + _HHZ0801Row.C220 + _HHZ0801Row.C230 + _HHZ0801Row.C240 + _HHZ0801Row.C312;
                // When F1 is set, the total is capped by C401.
                _HHZ0801Row.C403 = _HHZ0501Row.F1 ? Utility.Smallest(_HHZ0801Row.C401, _HHZ0801Row.C402) : _HHZ0801Row.C402;
            }
            catch (Exception er) { throw er; }
        }

        #endregion

        #region ユーザーコントロールの入力チェック

        // 配列のセルに対して、ゼロ判定を行います
        public static bool IsZeroHantei(decimal[] _dmal, int Count_, bool Over_ = false)
        {

            // Cells equal to zero are counted. Example: {0, 5, 0} gives 2, so a Count_ of 2
            // returns true in both modes, while a Count_ of 1 returns true only with Over_.
            int ZeroCount = 0;

            // A null array makes foreach throw. The empty catch swallows that, so the count stays
            // 0 and a Count_ of 0 still returns true.
            try
            {
                foreach (decimal a in _dmal)
                {
                    if (a == 0) ZeroCount++;
                }
            }
            catch
            {

            }

            // Without Over_, the zero count must equal Count_ exactly.
            if (Over_ == false)
            {
                if (Count_ != ZeroCount)
                {
                    return false;
                }
                return true;
            }

            // With Over_, a zero count of at least Count_ is enough.
            if (Count_ > ZeroCount)
            {
                return false;
            }
            return true;


        }
        #endregion

        #region 自動第１表用処理
        /// <summary>
        ///　相続人名をHHZ010_D_2_C11リストに追加して設定する
        /// </summary>
        private void MakeListSozokuName(DataManager d_)
        {
            // The LISTTABLE row supplies the field name that the rebuilt list is written back to
            // at the end.
            LISTTABLERow _LISTTABLERow = ListManager.SelectDataRow("HHZ010_D_2_C11", string.Empty);


            // 現在の、HHZ010_D_2_C11リストの中身を取り出す
            string[,] List = ListManager.GetList(d_, "HHZ010_D_2_C11", "");

            // 相続人名情報を取得る
            List<String> ls = Table_KSOZK1.GetSozokNameList(d_);





            // リスト中の情報から、相続人等名の情報物を抜き出す
            List<String> nm = new List<String>();
            // For a two-dimensional array, Length counts every cell, so Length / 2 equals the row
            // count only because the list has two columns. Names are read from row 2 onward; rows
            // 0 and 1 are treated as a header and a blank entry.
            for (int i = 2; i < List.Length / 2; i++)
            {
                nm.Add(List[i, 0]);
            }

            // リストの中にないものを追加する
            foreach (String _ in ls)
            {
                // Each heir name is trimmed before being looked up, but it is appended as
                // returned. Existing entries keep their order, and new names follow in the order
                // GetSozokNameList gives them.
                if (nm.IndexOf(_.Trim()) < 0)
                {
                    nm.Add(_);
                }
            }

            // リスト情報を、新規作成
            string[,] memo = new string[nm.Count + 2, 2];

            // Row 0 of the old list is carried over unchanged, and row 1 is rebuilt as an empty
            // pair.
            memo[0, 0] = List[0, 0];
            memo[0, 1] = List[0, 1];

            memo[1, 0] = "";
            memo[1, 1] = "";


            int row = 2;

            foreach (String _ in nm)
            {
                memo[row, 0] = _;
                memo[row, 1] = "";
                row++;
            }

            // The whole array is replaced instead of being edited in place, so the stored list
            // ends up with exactly the rows built here.
            d_[_LISTTABLERow.FIELDNAME].L[(DataRow)null] = memo;
        }

        #endregion
    }
}
