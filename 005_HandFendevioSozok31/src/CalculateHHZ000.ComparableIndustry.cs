/*
 * Computes the derived fields of an HHZ0401 row in two passes chosen by Case_, reading the
 * HHZ0101, HHZ0121, HHZ0201 and HHZ0501 rows without changing them. Pass 1 turns entered amounts
 * into per-share figures using C105 as the divisor. It fetches comparison records through
 * SozokCommonCls.類似業種比準価額 for the codes in C501 and C601, turns each into a candidate price, and
 * combines the chosen one with C104 and the C9xx inputs into C910. Pass 2 reads those pass-1
 * results to label the company in C1102 and C1202, blends C1111, C1112 and C1113 into C1103 and
 * C1203 by label and size, marks one side "選択" and sets C381 from it. Fields whose A_ flag is 3
 * keep their stored value instead of being recomputed.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Infragistics.Win;
using System.Security.Cryptography;

namespace Hand.Fendevio.Sozok31 {
	public partial class CalculateHHZ000 : ICalculate {
        #region RowCalculate_HHZ0401Row
        /// <summary>
        /// Case_ 1 fills the derived amounts and Case_ 2 classifies and chooses between the two
        /// result columns; any other value changes nothing. Pass 2 reads C281, C1101, C1201, C481,
        /// C910 and other pass-1 fields, so its results only match the current inputs if pass 1 ran
        /// on them first. Only _HHZ0401Row is written; the other rows are only read.
        /// </summary>
        private void RowCalculate_HHZ0401Row(DataManager D, DB.HHZ0101Row _HHZ0101Row, DB.HHZ0121Row _HHZ0121Row, DB.HHZ0201Row _HHZ0201Row, DB.HHZ0401Row _HHZ0401Row, DB.HHZ0501Row _HHZ0501Row, int Case_) {
            // Holds the record returned by SozokCommonCls.類似業種比準価額; the C501 block and then the
            // C601 block each reuse it and read it right after their own call.
            SozokCommonCls.RuijiGyosyu get_類似業種比準価額_file = default(SozokCommonCls.RuijiGyosyu);

            try {
                switch (Case_) {
                case 1:   // HHZ0401Row
                    #region C121 外数値数式
                    // C121 shows its marker text only when C41 is 2. A_C111 follows the same test:
                    // 2 when C41 is 2, else 1. For any other C41, C111 is cleared to zero whatever
                    // was entered before.
                    _HHZ0401Row.C121 = ((_HHZ0101Row.C41 == 2) ? "外" : string.Empty);
                    {
                        _HHZ0401Row.A_C111 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) _HHZ0401Row.C111 = 0.00m;
                    }
                    #endregion

                    #region C122 内数値数式
                    // C122 has two markers: "内" for C41 of 1 and "外" for C41 of 2. C112 is kept
                    // only for those two values and is cleared otherwise. It is subtracted in C102
                    // and enters the C281 divisor.
                    _HHZ0401Row.C122 = ((_HHZ0101Row.C41 == 1) ? "内" : (_HHZ0101Row.C41 == 2) ? "外" : string.Empty);
                    {
                        _HHZ0401Row.A_C112 = (_HHZ0101Row.C41 == 1 || _HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 1 && _HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C112 = 0.00m;
                        }
                    }
                    #endregion

                    #region C102 ４配当金額数式
                    // When A_C102 is 3 the stored C102 is kept; every section below guarded by an
                    // A_ flag of 3 works the same way.
                    if (_HHZ0401Row.A_C102 != 3) {
                        // With C41 of 2, C112 is taken out of the HHZ0101 row's C101; otherwise
                        // that C101 is copied unchanged. Example: C101 1,000 and C112 200 give
                        // C102 800 when C41 is 2.
                        _HHZ0401Row.C102 = (_HHZ0101Row.C41 == 2) ? _HHZ0101Row.C101 - _HHZ0401Row.C112 : _HHZ0101Row.C101;
                    }
                    #endregion

                    #region C113 内数値数式
                    {
                        // C113 is kept under the same C41 test as C112. It is subtracted in C103
                        // and in the C281 divisor.
                        _HHZ0401Row.A_C113 = (_HHZ0101Row.C41 == 1 || _HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 1 && _HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C113 = 0.00m;
                        }
                    }
                    #endregion

                    #region C103 ５利益金額数式
                    if (_HHZ0401Row.A_C103 != 3) {
                        _HHZ0401Row.C103 = (_HHZ0101Row.C41 == 2) ? _HHZ0101Row.C81 - _HHZ0401Row.C113 : _HHZ0101Row.C81;
                    }
                    #endregion

                    #region C104 年平均配当金額数式
                    if (_HHZ0401Row.A_C104 != 3) {
                        // Divides this row's own C101 by C102 minus C103, scales by 1000 and
                        // rounds down at 0 digits. A zero difference gives 0 instead of a division
                        // error. Example: C101 50, C102 1,000, C103 500 give 50 / 500 × 1000 =
                        // 100. C104 later becomes C702.
                        _HHZ0401Row.C104 = _HHZ0401Row.C102 - _HHZ0401Row.C103 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C101 / (_HHZ0401Row.C102 - _HHZ0401Row.C103) * 1000, 0);
                    }
                    #endregion

                    #region C105 １株当たりの資本金等の額数式
                    if (_HHZ0401Row.A_C105 != 3) {
                        // C105 is twenty times this row's C101, so C101 50 gives 1,000. It is the
                        // divisor for every per-share figure below, and its sign decides how those
                        // figures are clipped.
                        _HHZ0401Row.C105 = _HHZ0401Row.C101 * 20;
                    }
                    #endregion

                    #region C211 内数値数式
                    {
                        // C211, and below it C231, C251, C311, C331, C351, C411 and C431, are kept
                        // only when C41 is 2. Each has its A_ flag set to 2 in that case;
                        // otherwise the flag is 1 and the value is cleared to zero.
                        _HHZ0401Row.A_C211 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C211 = 0.00m;
                        }
                    }
                    #endregion

                    #region C203 きんがく数式
                    // C203 is C201 less C202, with a negative difference raised to zero by
                    // Utility.NegativeToZero. C223 and C243 below follow the same rule for their
                    // pairs.
                    _HHZ0401Row.C203 = Utility.NegativeToZero(_HHZ0401Row.C201 - _HHZ0401Row.C202);
                    #endregion

                    #region C231 内数値数式
                    {
                        _HHZ0401Row.A_C231 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C231 = 0.00m;
                        }
                    }
                    #endregion

                    #region C223 きんがく数式
                    _HHZ0401Row.C223 = Utility.NegativeToZero(_HHZ0401Row.C221 - _HHZ0401Row.C222);
                    #endregion

                    #region C251 内数値数式
                    {
                        _HHZ0401Row.A_C251 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C251 = 0.00m;
                        }
                    }
                    #endregion

                    #region C243 きんがく数式
                    _HHZ0401Row.C243 = Utility.NegativeToZero(_HHZ0401Row.C241 - _HHZ0401Row.C242);
                    #endregion

                    #region C261 きんがく数式
                    // C261 averages C203 and C223, and C262 averages C223 and C243, so C223 feeds
                    // both. Each is rounded down at 0 digits, and only C262 honours a lock flag.
                    // Example: C203 300 and C223 500 give C261 400.
                    _HHZ0401Row.C261 = Utility.RoundDown((_HHZ0401Row.C203 + _HHZ0401Row.C223) / 2, 0);
                    #endregion

                    #region C262 きんがく数式
                    if (_HHZ0401Row.A_C262 != 3) {
                        _HHZ0401Row.C262 = Utility.RoundDown((_HHZ0401Row.C223 + _HHZ0401Row.C243) / 2, 0);
                    }
                    #endregion

                    #region C281 D(配当)数式
                    // For C41 of 1 the divisor is rescaled to C105 × (C112 − C113) / (C102 −
                    // C103). If C102 − C103 is zero, or that divisor is zero, C281 and C282 are 0.
                    // Otherwise C261 and C262 times 1000 are divided by it and rounded down at −1
                    // digits. Example: C105 1,000, C112 − C113 = 300 and C102 − C103 = 600 give a
                    // divisor of 500.
                    if (_HHZ0101Row.C41 == 1) {
                        _HHZ0401Row.C281 = _HHZ0401Row.C102 - _HHZ0401Row.C103 != 0 ? _HHZ0401Row.C105 * (_HHZ0401Row.C112 - _HHZ0401Row.C113) / (_HHZ0401Row.C102 - _HHZ0401Row.C103) == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C261 * 1000 / (_HHZ0401Row.C105 * (_HHZ0401Row.C112 - _HHZ0401Row.C113) / (_HHZ0401Row.C102 - _HHZ0401Row.C103)), -1) : 0;
                        _HHZ0401Row.C282 = _HHZ0401Row.C102 - _HHZ0401Row.C103 != 0 ? _HHZ0401Row.C105 * (_HHZ0401Row.C112 - _HHZ0401Row.C113) / (_HHZ0401Row.C102 - _HHZ0401Row.C103) == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C262 * 1000 / (_HHZ0401Row.C105 * (_HHZ0401Row.C112 - _HHZ0401Row.C113) / (_HHZ0401Row.C102 - _HHZ0401Row.C103)), -1) : 0;

                    } else {
                        // For any other C41 the plain C105 is the divisor, and both results are 0
                        // when C105 is zero.
                        _HHZ0401Row.C281 = _HHZ0401Row.C105 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C261 * 1000 / (_HHZ0401Row.C105), -1);
                        _HHZ0401Row.C282 = _HHZ0401Row.C105 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C262 * 1000 / (_HHZ0401Row.C105), -1);

                    }
                    // C291 carries C281 forward; C541 and C641 copy it when an industry code is
                    // chosen.
                    _HHZ0401Row.C291 = _HHZ0401Row.C281;
                    #endregion

                    #region F1
                    // F1 is true when any of C321 to C325 is nonzero. It gates the second column
                    // (C1201, C1202, C1203, C1211, C1212) and takes part in the C391, C1104, C1204
                    // and C381 choices.
                    _HHZ0401Row.F1 = !(_HHZ0401Row.C321 == 0 && _HHZ0401Row.C322 == 0 && _HHZ0401Row.C323 == 0 && _HHZ0401Row.C324 == 0 && _HHZ0401Row.C325 == 0);
                    #endregion

                    #region C311 内数値数式
                    {
                        _HHZ0401Row.A_C311 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C311 = 0.00m;
                        }
                    }
                    #endregion

                    #region C306 きんがく数式
                    // C306 is C301 − C302 + C303 − C304 + C305 with no clipping, so it can be
                    // negative; C326 and C346 use the same alternating pattern. Example: 500 − 100
                    // + 50 − 0 + 0 = 450.
                    _HHZ0401Row.C306 = _HHZ0401Row.C301 - _HHZ0401Row.C302 + _HHZ0401Row.C303 - _HHZ0401Row.C304 + _HHZ0401Row.C305;
                    #endregion

                    #region C331 内数値数式
                    {
                        _HHZ0401Row.A_C331 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C331 = 0.00m;
                        }
                    }
                    #endregion

                    #region C326 きんがく数式
                    _HHZ0401Row.C326 = _HHZ0401Row.C321 - _HHZ0401Row.C322 + _HHZ0401Row.C323 - _HHZ0401Row.C324 + _HHZ0401Row.C325;
                    #endregion

                    #region C351 内数値数式
                    {
                        _HHZ0401Row.A_C351 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C351 = 0.00m;
                        }
                    }
                    #endregion

                    #region C346 きんがく数式
                    _HHZ0401Row.C346 = _HHZ0401Row.C341 - _HHZ0401Row.C342 + _HHZ0401Row.C343 - _HHZ0401Row.C344 + _HHZ0401Row.C345;
                    #endregion

                    #region C382 H（配当）数式
                    // The whole C382 block is skipped when A_C382 is 3.
                    if (_HHZ0401Row.A_C382 != 3) {
                        // When any of C341 to C345 is nonzero, C326 and C346 are summed and
                        // multiplied by 500, which is their average scaled by 1000. Otherwise C326
                        // alone is scaled by 1000.
                        if ((_HHZ0401Row.C341 != 0) || (_HHZ0401Row.C342 != 0) || (_HHZ0401Row.C343 != 0) || (_HHZ0401Row.C344 != 0) || (_HHZ0401Row.C345 != 0)) {
                            // The sign of C105 sets the clipping. A positive divisor gives the
                            // quotient with negatives raised to zero. A negative divisor is used
                            // only when the numerator is zero or above, so the result is zero or
                            // below. A zero divisor gives 0. Example: C326 400, C346 600 and C105
                            // 1,000 give 1,000 × 500 / 1,000 = 500.
                            if (_HHZ0401Row.C105 > 0) {
                                _HHZ0401Row.C382 = Utility.NegativeToZero(Utility.RoundDown((_HHZ0401Row.C326 + _HHZ0401Row.C346) * 500 / _HHZ0401Row.C105, 0));
                            } else if (_HHZ0401Row.C105 < 0) {
                                _HHZ0401Row.C382 = (_HHZ0401Row.C326 + _HHZ0401Row.C346) >= 0 ? Utility.RoundDown((_HHZ0401Row.C326 + _HHZ0401Row.C346) * 500 / _HHZ0401Row.C105, 0) : 0;
                            } else {
                                _HHZ0401Row.C382 = 0;
                            }
                        } else {
                            if (_HHZ0401Row.C105 > 0) {
                                _HHZ0401Row.C382 = Utility.NegativeToZero(Utility.RoundDown(_HHZ0401Row.C326 * 1000 / _HHZ0401Row.C105, 0));
                            } else if (_HHZ0401Row.C105 < 0) {
                                _HHZ0401Row.C382 = _HHZ0401Row.C326 >= 0 ? Utility.RoundDown(_HHZ0401Row.C326 * 1000 / _HHZ0401Row.C105, 0) : 0;
                            } else {
                                _HHZ0401Row.C382 = 0;
                            }
                        }
                    }
                    #endregion

                    #region C1101 I（配当）数式
                    // C1101 applies the same sign rule to C306 alone, scaled by 1000. Example:
                    // C306 450 with C105 1,000 gives 450.
                    if (_HHZ0401Row.C105 > 0) {
                        _HHZ0401Row.C1101 = Utility.NegativeToZero(Utility.RoundDown(_HHZ0401Row.C306 * 1000 / _HHZ0401Row.C105, 0));
                    } else if (_HHZ0401Row.C105 < 0) {
                        _HHZ0401Row.C1101 = _HHZ0401Row.C306 >= 0 ? Utility.RoundDown(_HHZ0401Row.C306 * 1000 / _HHZ0401Row.C105, 0) : 0;
                    } else {
                        _HHZ0401Row.C1101 = 0;
                    }
                    #endregion

                    #region C1201 数式
                    // C1201 averages C306 and C326 (their sum times 500) under the same sign rule,
                    // but only when F1 is set; without F1 it is 0.
                    if (_HHZ0401Row.F1) {
                        if (_HHZ0401Row.C105 > 0) {
                            _HHZ0401Row.C1201 = Utility.NegativeToZero(Utility.RoundDown((_HHZ0401Row.C306 + _HHZ0401Row.C326) * 500 / _HHZ0401Row.C105, 0));
                        } else if (_HHZ0401Row.C105 < 0) {
                            _HHZ0401Row.C1201 = _HHZ0401Row.C306 + _HHZ0401Row.C326 >= 0 ? Utility.RoundDown((_HHZ0401Row.C306 + _HHZ0401Row.C326) * 500 / _HHZ0401Row.C105, 0) : 0;
                        } else {
                            _HHZ0401Row.C1201 = 0;
                        }
                    } else {
                        _HHZ0401Row.C1201 = 0;
                    }
                    #endregion

                    #region C391 K（配当）
                    if (_HHZ0401Row.A_C391 != 3) {
                        // C391 takes C1201 only when F1 is set and C306 is strictly greater than
                        // C326. Ties and every other case use C1101.
                        if (_HHZ0401Row.F1 && _HHZ0401Row.C306 > _HHZ0401Row.C326) {
                            _HHZ0401Row.C391 = _HHZ0401Row.C1201;
                        } else {
                            _HHZ0401Row.C391 = _HHZ0401Row.C1101;
                        }
                    }
                    #endregion

                    #region C411 内数値
                    {
                        _HHZ0401Row.A_C411 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C411 = 0.00m;
                        }
                    }
                    #endregion

                    #region C403 きんがく数式
                    // C403 and C423 add their two inputs and raise a negative sum to zero.
                    _HHZ0401Row.C403 = Utility.NegativeToZero(_HHZ0401Row.C401 + _HHZ0401Row.C402);
                    #endregion

                    #region C431 内数値
                    {
                        _HHZ0401Row.A_C431 = (_HHZ0101Row.C41 == 2) ? (byte)2 : (byte)1;
                        if (_HHZ0101Row.C41 != 2) {
                            _HHZ0401Row.C431 = 0.00m;
                        }
                    }
                    #endregion

                    #region C423 きんがく数式
                    _HHZ0401Row.C423 = Utility.NegativeToZero(_HHZ0401Row.C421 + _HHZ0401Row.C422);
                    #endregion

                    #region C481 数式
                    // C481 and C482 divide C403 and C423 times 1000 by C105 without sign clipping,
                    // and are 0 when C105 is zero. C491 copies C481 for the comparison blocks.
                    _HHZ0401Row.C481 = _HHZ0401Row.C105 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C403 * 1000 / _HHZ0401Row.C105, 0);
                    _HHZ0401Row.C482 = _HHZ0401Row.C105 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C423 * 1000 / _HHZ0401Row.C105, 0);
                    _HHZ0401Row.C491 = _HHZ0401Row.C481;
                    #endregion

                    #region 類似業種 D(配当) 数式
                    // A nonzero C501 fetches that code's record. Each fetched value is written
                    // only while its A_ flag is 1, and the flag is then set to 2, so later runs
                    // keep whatever value is already stored. A zero C501 resets all five flags to
                    // 1, empties C502 and zeroes C521 and C551 to C553.
                    if (_HHZ0401Row.C501 != 0) {    // 業種選択あり
                        get_類似業種比準価額_file = SozokCommonCls.類似業種比準価額(_HHZ0401Row.C501);
                        if (_HHZ0401Row.A_C502 == 1) _HHZ0401Row.C502 = get_類似業種比準価額_file.類似業種名;
                        _HHZ0401Row.A_C502 = 2;

                        if (_HHZ0401Row.A_C521 == 1) _HHZ0401Row.C521 = get_類似業種比準価額_file.平均;
                        _HHZ0401Row.A_C521 = 2;

                        if (_HHZ0401Row.A_C551 == 1) _HHZ0401Row.C551 = get_類似業種比準価額_file.配当;
                        _HHZ0401Row.A_C551 = 2;
                        if (_HHZ0401Row.A_C552 == 1) _HHZ0401Row.C552 = get_類似業種比準価額_file.利益;
                        _HHZ0401Row.A_C552 = 2;
                        if (_HHZ0401Row.A_C553 == 1) _HHZ0401Row.C553 = get_類似業種比準価額_file.薄価;
                        _HHZ0401Row.A_C553 = 2;
                    } else {
                        _HHZ0401Row.A_C502 = _HHZ0401Row.A_C521 = _HHZ0401Row.A_C551 = _HHZ0401Row.A_C552 = _HHZ0401Row.A_C553 = 1;
                        _HHZ0401Row.C502 = string.Empty;
                        _HHZ0401Row.C521 = _HHZ0401Row.C551 = _HHZ0401Row.C552 = _HHZ0401Row.C553 = decimal.Zero;
                    }
                    {
                        // C511 takes C20 from the HHZ0101 row when a code is chosen. C513 and C515
                        // each step back by one, with 1 wrapping to 12. Example: C511 1 gives C513
                        // 12 and C515 11; C511 5 gives 4 and 3; C511 0 gives 0 and 0.
                        _HHZ0401Row.C511 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0101Row.C20 : 0;
                        _HHZ0401Row.C513 = _HHZ0401Row.C511 == 1 ? 12 : _HHZ0401Row.C511 >= 2 ? _HHZ0401Row.C511 - 1 : 0;
                        _HHZ0401Row.C515 = _HHZ0401Row.C513 == 1 ? 12 : _HHZ0401Row.C513 >= 2 ? _HHZ0401Row.C513 - 1 : 0;
                    }
                    // C531 is the smallest of C512, C514, C516, C521 and C522 as returned by
                    // SozokuUtility.Smallest. C521 is the lookup's 平均 value and is zero when no
                    // code is chosen.
                    _HHZ0401Row.C531 = SozokuUtility.Smallest(_HHZ0401Row.C512, _HHZ0401Row.C514, _HHZ0401Row.C516, _HHZ0401Row.C521, _HHZ0401Row.C522);
                    // C541 to C543 copy C291, C391 and C491 only when a code is chosen, and are
                    // zero otherwise.
                    _HHZ0401Row.C541 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0401Row.C291 : decimal.Zero;
                    _HHZ0401Row.C542 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0401Row.C391 : decimal.Zero;
                    _HHZ0401Row.C543 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0401Row.C491 : decimal.Zero;
                    // Each of C561 to C563 divides the company figure by the matching lookup
                    // figure and rounds down at −2 digits. The result is 0 when no code is chosen
                    // or when that lookup figure is zero.
                    _HHZ0401Row.C561 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0401Row.C551 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C541 / _HHZ0401Row.C551, -2) : 0;
                    _HHZ0401Row.C562 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0401Row.C552 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C542 / _HHZ0401Row.C552, -2) : 0;
                    _HHZ0401Row.C563 = (decimal)_HHZ0401Row.C501 != decimal.Zero ? _HHZ0401Row.C553 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C543 / _HHZ0401Row.C553, -2) : 0;
                    // When the HHZ0101 row's C42 is 0, C561 is left out and only C562 and C563 are
                    // averaged; otherwise all three are. Example: ratios 0.60, 0.80 and 1.20
                    // average about 0.87 with three terms and 1.00 with two, before rounding.
                    _HHZ0401Row.C571 = _HHZ0101Row.C42 == 0 ? Utility.RoundDown((_HHZ0401Row.C562 + _HHZ0401Row.C563) / 2, -2) : Utility.RoundDown((_HHZ0401Row.C561 + _HHZ0401Row.C562 + _HHZ0401Row.C563) / 3, -2);
                    // C581 comes from an exact text match on the HHZ0121 row's C401. "大会社" gives
                    // 0.7 and the three "中会社" labels give 0.6. Any other text, including an empty
                    // string, gives 0.5.
                    switch (_HHZ0121Row.C401) {
                        case "大会社":
                            _HHZ0401Row.C581 = 0.7m;
                            break;
                        case "中会社（0.90）":
                        case "中会社（0.75）":
                        case "中会社（0.60）":
                            _HHZ0401Row.C581 = 0.6m;
                            break;
                        default:
                            _HHZ0401Row.C581 = 0.5m;
                            break;
                    }
                    // C591 multiplies C531, C571 and C581 and rounds down at −1 digits. Example:
                    // 1,000 × 0.80 × 0.7 = 560.
                    _HHZ0401Row.C591 = Utility.RoundDown(_HHZ0401Row.C531 * _HHZ0401Row.C571 * _HHZ0401Row.C581, -1);
                    #endregion

                    #region 類似業種 H(配当) 数式
                    // Repeats the C501 block for the second code in C601. It fills the C6xx fields
                    // by the same rules from the same company figures C291, C391 and C491.
                    if (_HHZ0401Row.C601 != 0) {    // 業種選択あり
                        get_類似業種比準価額_file = SozokCommonCls.類似業種比準価額(_HHZ0401Row.C601);
                        if (_HHZ0401Row.A_C602 == 1) _HHZ0401Row.C602 = get_類似業種比準価額_file.類似業種名;
                        _HHZ0401Row.A_C602 = 2;

                        if (_HHZ0401Row.A_C621 == 1) _HHZ0401Row.C621 = get_類似業種比準価額_file.平均;
                        _HHZ0401Row.A_C621 = 2;

                        if (_HHZ0401Row.A_C651 == 1) _HHZ0401Row.C651 = get_類似業種比準価額_file.配当;
                        _HHZ0401Row.A_C651 = 2;
                        if (_HHZ0401Row.A_C652 == 1) _HHZ0401Row.C652 = get_類似業種比準価額_file.利益;
                        _HHZ0401Row.A_C652 = 2;
                        if (_HHZ0401Row.A_C653 == 1) _HHZ0401Row.C653 = get_類似業種比準価額_file.薄価;
                        _HHZ0401Row.A_C653 = 2;
                    } else {
                        _HHZ0401Row.A_C602 = _HHZ0401Row.A_C621 = _HHZ0401Row.A_C651 = _HHZ0401Row.A_C652 = _HHZ0401Row.A_C653 = 1;
                        _HHZ0401Row.C602 = string.Empty;
                        _HHZ0401Row.C621 = _HHZ0401Row.C651 = _HHZ0401Row.C652 = _HHZ0401Row.C653 = decimal.Zero;
                    }
                    {
                        _HHZ0401Row.C611 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0101Row.C20 : 0;
                        _HHZ0401Row.C613 = _HHZ0401Row.C611 == 1 ? 12 : _HHZ0401Row.C611 >= 2 ? _HHZ0401Row.C611 - 1 : 0;
                        _HHZ0401Row.C615 = _HHZ0401Row.C613 == 1 ? 12 : _HHZ0401Row.C613 >= 2 ? _HHZ0401Row.C613 - 1 : 0;
                    }
                    _HHZ0401Row.C631 = SozokuUtility.Smallest(_HHZ0401Row.C612, _HHZ0401Row.C614, _HHZ0401Row.C616, _HHZ0401Row.C621, _HHZ0401Row.C622);
                    _HHZ0401Row.C641 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0401Row.C291 : decimal.Zero;
                    _HHZ0401Row.C642 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0401Row.C391 : decimal.Zero;
                    _HHZ0401Row.C643 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0401Row.C491 : decimal.Zero;
                    _HHZ0401Row.C661 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0401Row.C651 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C641 / _HHZ0401Row.C651, -2) : 0;
                    _HHZ0401Row.C662 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0401Row.C652 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C642 / _HHZ0401Row.C652, -2) : 0;
                    _HHZ0401Row.C663 = (decimal)_HHZ0401Row.C601 != decimal.Zero ? _HHZ0401Row.C653 == 0 ? 0 : Utility.RoundDown(_HHZ0401Row.C643 / _HHZ0401Row.C653, -2) : 0;
                    _HHZ0401Row.C671 = _HHZ0101Row.C42 == 0 ? Utility.RoundDown((_HHZ0401Row.C662 + _HHZ0401Row.C663) / 2, -2) : Utility.RoundDown((_HHZ0401Row.C661 + _HHZ0401Row.C662 + _HHZ0401Row.C663) / 3, -2);
                    switch (_HHZ0121Row.C401) {
                        case "大会社":
                            _HHZ0401Row.C681 = 0.7m;
                            break;
                        case "中会社（0.90）":
                        case "中会社（0.75）":
                        case "中会社（0.60）":
                            _HHZ0401Row.C681 = 0.6m;
                            break;
                        default:
                            _HHZ0401Row.C681 = 0.5m;
                            break;
                    }
                    _HHZ0401Row.C691 = Utility.RoundDown(_HHZ0401Row.C631 * _HHZ0401Row.C671 * _HHZ0401Row.C681, -1);
                    #endregion

                    #region 類似業種 D,H(配当) 選択数式
                    {
                        // With both codes chosen, C701 takes the smaller of C591 and C691 when
                        // C105 is zero or positive, and the larger when C105 is negative. With
                        // only C601 chosen it takes C691. Otherwise it takes C591, which comes
                        // from zero ratios when no code is chosen at all.
                        if ((decimal)_HHZ0401Row.C501 != decimal.Zero && (decimal)_HHZ0401Row.C601 != decimal.Zero) {
                            _HHZ0401Row.C701 = _HHZ0401Row.C105 >= 0 ? Utility.Smallest(_HHZ0401Row.C591, _HHZ0401Row.C691) : Utility.Biggest(_HHZ0401Row.C591, _HHZ0401Row.C691);
                        } else if ((decimal)_HHZ0401Row.C601 != decimal.Zero) {
                            _HHZ0401Row.C701 = _HHZ0401Row.C691;
                        } else {
                            _HHZ0401Row.C701 = _HHZ0401Row.C591;
                        }
                    }
                    #endregion

                    #region C702 Bの値数式
                    _HHZ0401Row.C702 = _HHZ0401Row.C104;
                    #endregion

                    #region 類30未満判定数式
                    // C710 is C701 × C702 / 50 rounded down. C801 repeats C710 only when C802 is
                    // nonzero, and C810 is C801 − C802 with negatives raised to zero. Example:
                    // C701 500 and C702 100 give C710 1,000; with C802 300, C810 is 700.
                    _HHZ0401Row.C710 = Utility.RoundDown(_HHZ0401Row.C701 * _HHZ0401Row.C702 / 50, 0);
                    _HHZ0401Row.C801 = _HHZ0401Row.C802 != 0 ? _HHZ0401Row.C710 : 0;
                    _HHZ0401Row.C810 = Utility.NegativeToZero(Utility.RoundDown(_HHZ0401Row.C801 - _HHZ0401Row.C802, 0));
                    #endregion

                    #region C904 新株式の額面50円数式
                    // C904 defaults to C903 unless locked with A_C904 set to 3.
                    if (_HHZ0401Row.A_C904 != 3) {
                        _HHZ0401Row.C904 = _HHZ0401Row.C903;
                    }
                    #endregion

                    #region C901 類30判定結果数式
                    // C901 is set only when C902 + C903 + C904 is nonzero. It then takes C810 when
                    // C802 is nonzero and C710 otherwise; with a zero sum it is 0.
                    if (_HHZ0401Row.C902 + _HHZ0401Row.C903 + _HHZ0401Row.C904 != 0) {
                        _HHZ0401Row.C901 = _HHZ0401Row.C802 != 0 ? _HHZ0401Row.C810 : _HHZ0401Row.C710;
                    } else {
                        _HHZ0401Row.C901 = 0;
                    }
                    #endregion

                    #region C910 1株当たりの比準価額計算の基となる金額数式
                    if (_HHZ0401Row.A_C910 != 3) {
                        // C910 adds C902 × C903 to C901 and divides by 1 + C904, rounded down at 0
                        // digits. Example: C901 300, C902 2, C903 50 and C904 50 give (300 + 100)
                        // / 51 ≈ 7.84 before rounding.
                        _HHZ0401Row.C910 = Utility.RoundDown((_HHZ0401Row.C901 + _HHZ0401Row.C902 * _HHZ0401Row.C903) / (decimal.One + _HHZ0401Row.C904), 0);
                    }
                    #endregion

                    break;
                case 2:   // HHZ0401Row
                    #region C1102 C100 方式
                    // The tests are checked in order and the first match wins: zero figures, then
                    // F2 of the HHZ0201 row, then its F1, then the IsZeroHantei checks, then
                    // "一般の評価会社". Because && binds tighter than ||, the first test reads: (C42 is 1
                    // and C281, C1101 and C481 are all zero) or (C42 is 0 and C1101 and C481 are
                    // both zero). With C42 of 0, C281 plays no part.
                    if (_HHZ0101Row.C42 == 1 && _HHZ0401Row.C281 == 0 && _HHZ0401Row.C1101 == 0 && _HHZ0401Row.C481 == 0 || _HHZ0101Row.C42 == 0 && _HHZ0401Row.C1101 == 0 && _HHZ0401Row.C481 == 0) {    // 比準だと比準要素数０、類似だと比準要素数０
                        _HHZ0401Row.C1102 = "比準要素数０の会社";
                    } else if (_HHZ0201Row.F2) {
                        _HHZ0401Row.C1102 = "土地保有特定会社";
                    } else if (_HHZ0201Row.F1) {
                        _HHZ0401Row.C1102 = "株式等保有特定会社";
                    } else if (_HHZ0101Row.C42 == 1 && IsZeroHantei(new decimal[] { _HHZ0401Row.C281, _HHZ0401Row.C1101, _HHZ0401Row.C481 }, 2, false) && IsZeroHantei(new decimal[] { _HHZ0401Row.C282, _HHZ0401Row.C382, _HHZ0401Row.C482 }, 2, true) || _HHZ0101Row.C42 == 0 && IsZeroHantei(new decimal[] { _HHZ0401Row.C1101, _HHZ0401Row.C481 }, 1, false) && IsZeroHantei(new decimal[] { _HHZ0401Row.C382, _HHZ0401Row.C482 }, 1, true)) {
                        _HHZ0401Row.C1102 = "比準要素数１の会社";
                    } else {
                        _HHZ0401Row.C1102 = "一般の評価会社";
                    }
                    #endregion

                    #region C1111 数式
                    // C1111 follows the same order as C901. It takes C910 when C902 + C903 + C904
                    // is nonzero, else C810 when C802 is nonzero, else C710.
                    _HHZ0401Row.C1111 = _HHZ0401Row.C902 + _HHZ0401Row.C903 + _HHZ0401Row.C904 != 0 ? _HHZ0401Row.C910 : _HHZ0401Row.C802 != 0 ? _HHZ0401Row.C810 : _HHZ0401Row.C710;
                    #endregion

                    #region C1112 = 類似業種比準価額(C3から算出)
                    // C1112 is taken unchanged from C530 of the HHZ0501 row.
                    _HHZ0401Row.C1112 = _HHZ0501Row.C530;
                    #endregion

                    #region C1113 = 類似業種比準価額(C4から算出)
                    // C1113 is used only when C42 is 1 and the HHZ0101 row's C105, not this row's
                    // C105, is at most 50. It is then 80% of C1112 rounded down, so C1112 1,000
                    // gives 800. The exception is a "一般の評価会社" that is "大会社", where it stays 0. A
                    // zero C1113 makes the blends below fall back to C1112.
                    if (_HHZ0101Row.C42 == 1 && _HHZ0101Row.C105 <= 50) {
                        if (_HHZ0401Row.C1102 == "一般の評価会社" && _HHZ0121Row.C401 == "大会社") {
                            _HHZ0401Row.C1113 = 0;
                        } else {
                            _HHZ0401Row.C1113 = Utility.RoundDown(_HHZ0401Row.C1112 * 0.8m, 0);
                        }
                    } else {
                        _HHZ0401Row.C1113 = 0;
                    }
                    #endregion

                    #region 株式等保有特定会社
                    // C1103 blends by label. The first two labels use C1113, or C1112 when C1113
                    // is zero. "比準要素数１の会社" takes the smaller of a 25/75 mix and its second amount.
                    // "株式等保有特定会社" has no case here, so it falls to the default and gets 0, as does
                    // any other label.
                    switch (_HHZ0401Row.C1102) {
                        case "比準要素数０の会社":
                        case "土地保有特定会社":
                            _HHZ0401Row.C1103 = _HHZ0401Row.C1113 != 0 ? _HHZ0401Row.C1113 : _HHZ0401Row.C1112;
                            break;
                        case "比準要素数１の会社":
                            _HHZ0401Row.C1103 = _HHZ0401Row.C1113 != 0 ? Utility.Smallest(_HHZ0401Row.C1111 * 0.25m + _HHZ0401Row.C1113 * 0.75m, _HHZ0401Row.C1113)
                                : Utility.Smallest(_HHZ0401Row.C1111 * 0.25m + _HHZ0401Row.C1112 * 0.75m, _HHZ0401Row.C1112);
                            break;
                        case "一般の評価会社":
                            switch (_HHZ0121Row.C401) {
                                case "大会社":
                                    // For "大会社", C1103 is the smaller of C1111 and C1112 when F1
                                    // of the HHZ0501 row is set, and C1111 otherwise.
                                    _HHZ0401Row.C1103 = _HHZ0501Row.F1 ? Utility.Smallest(_HHZ0401Row.C1111, _HHZ0401Row.C1112) : _HHZ0401Row.C1111;
                                    break;
                                case "中会社（0.90）":
                                case "中会社（0.75）":
                                case "中会社（0.60）":
                                    // For the three "中会社" labels, the smaller of C1111 and C1112
                                    // is weighted by the HHZ0121 row's C402. The remaining 1 −
                                    // C402 goes to C1113, or to C1112 when C1113 is zero. Example:
                                    // C1111 1,000, C1112 800 and C402 0.75 give 800 × 0.75 + 640 ×
                                    // 0.25 = 760 with C1113 640, and 800 with C1113 0.
                                    if (_HHZ0401Row.C1113 != 0) {
                                        _HHZ0401Row.C1103 = (_HHZ0401Row.C1112 < _HHZ0401Row.C1111) ? (_HHZ0401Row.C1112 * _HHZ0121Row.C402 + _HHZ0401Row.C1113 * (decimal.One - _HHZ0121Row.C402)) : (_HHZ0401Row.C1111 * _HHZ0121Row.C402 + _HHZ0401Row.C1113 * (decimal.One - _HHZ0121Row.C402));
                                    } else {
                                        _HHZ0401Row.C1103 = (_HHZ0401Row.C1112 < _HHZ0401Row.C1111) ? (_HHZ0401Row.C1112 * _HHZ0121Row.C402 + _HHZ0401Row.C1112 * (decimal.One - _HHZ0121Row.C402)) : (_HHZ0401Row.C1111 * _HHZ0121Row.C402 + _HHZ0401Row.C1112 * (decimal.One - _HHZ0121Row.C402));
                                    }
                                    break;
                                default:
                                    // Any other size label takes the smaller of an even mix and
                                    // the second amount, which is C1113 or else C1112. Example:
                                    // C1111 600, C1112 1,000 and C1113 0 give min(800, 1,000) =
                                    // 800.
                                    _HHZ0401Row.C1103 = _HHZ0401Row.C1113 != 0 ? Utility.Smallest(_HHZ0401Row.C1111 * 0.5m + _HHZ0401Row.C1113 * 0.5m, _HHZ0401Row.C1113)
                                        : Utility.Smallest(_HHZ0401Row.C1111 * 0.5m + _HHZ0401Row.C1112 * 0.5m, _HHZ0401Row.C1112);
                                    break;
                            }
                            break;
                        default:
                            _HHZ0401Row.C1103 = 0;
                            break;
                    }
                    // C1103 is rounded down at 0 digits after whichever branch set it.
                    _HHZ0401Row.C1103 = Utility.RoundDown(_HHZ0401Row.C1103, 0);
                    #endregion

                    #region C1202 C200 方式
                    // The second column repeats the classification with C1201 in place of C1101,
                    // but only when F1 is set. Without F1, C1202 is empty, so the switch below
                    // gives C1203 a value of 0.
                    if (_HHZ0401Row.F1) {
                        if (_HHZ0101Row.C42 == 1 && _HHZ0401Row.C281 == 0 && _HHZ0401Row.C1201 == 0 && _HHZ0401Row.C481 == 0 || _HHZ0101Row.C42 == 0 && _HHZ0401Row.C1201 == 0 && _HHZ0401Row.C481 == 0) {    // 比準だと比準要素数０、類似だと比準要素数０
                            _HHZ0401Row.C1202 = "比準要素数０の会社";
                        } else if (_HHZ0201Row.F2) {
                            _HHZ0401Row.C1202 = "土地保有特定会社";
                        } else if (_HHZ0201Row.F1) {
                            _HHZ0401Row.C1202 = "株式等保有特定会社";
                        } else if (_HHZ0101Row.C42 == 1 && IsZeroHantei(new decimal[] { _HHZ0401Row.C281, _HHZ0401Row.C1201, _HHZ0401Row.C481 }, 2, false) && IsZeroHantei(new decimal[] { _HHZ0401Row.C282, _HHZ0401Row.C382, _HHZ0401Row.C482 }, 2, true) || _HHZ0101Row.C42 == 0 && IsZeroHantei(new decimal[] { _HHZ0401Row.C1201, _HHZ0401Row.C481 }, 1, false) && IsZeroHantei(new decimal[] { _HHZ0401Row.C382, _HHZ0401Row.C482 }, 1, true)) {
                            _HHZ0401Row.C1202 = "比準要素数１の会社";
                        } else {
                            _HHZ0401Row.C1202 = "一般の評価会社";
                        }
                    } else {
                        _HHZ0401Row.C1202 = string.Empty;
                    }
                    #endregion

                    #region C1211 数式
                    // C1211 and C1212 mirror C1111 and C1112 when F1 is set and are 0 otherwise.
                    _HHZ0401Row.C1211 = _HHZ0401Row.F1 ? _HHZ0401Row.C1111 : 0;
                    #endregion

                    #region C1212 = 類似業種比準価額(C3から算出)
                    _HHZ0401Row.C1212 = _HHZ0401Row.F1 ? _HHZ0401Row.C1112 : 0;
                    #endregion

                    #region C1213 = 類似業種比準価額(C4から算出)
                    // C1213 follows the C1113 rule, but starts from C1212 and checks the C1202
                    // label.
                    if (_HHZ0101Row.C42 == 1 && _HHZ0101Row.C105 <= 50) {
                        if (_HHZ0401Row.C1202 == "一般の評価会社" && _HHZ0121Row.C401 == "大会社") {
                            _HHZ0401Row.C1213 = 0;
                        } else {
                            _HHZ0401Row.C1213 = Utility.RoundDown(_HHZ0401Row.C1212 * 0.8m, 0);
                        }
                    } else {
                        _HHZ0401Row.C1213 = 0;
                    }
                    #endregion

                    #region 株式等保有特定会社
                    // C1203 uses the same label table as C1103, applied to the C121x amounts.
                    switch (_HHZ0401Row.C1202) {
                        case "比準要素数０の会社":
                        case "土地保有特定会社":
                            _HHZ0401Row.C1203 = _HHZ0401Row.C1213 != 0 ? _HHZ0401Row.C1213 : _HHZ0401Row.C1212;
                            break;
                        case "比準要素数１の会社":
                            _HHZ0401Row.C1203 = _HHZ0401Row.C1213 != 0 ? Utility.Smallest(_HHZ0401Row.C1211 * 0.25m + _HHZ0401Row.C1213 * 0.75m, _HHZ0401Row.C1213)
                                : Utility.Smallest(_HHZ0401Row.C1211 * 0.25m + _HHZ0401Row.C1212 * 0.75m, _HHZ0401Row.C1212);
                            break;
                        case "一般の評価会社":
                            switch (_HHZ0121Row.C401) {
                                case "大会社":
                                    _HHZ0401Row.C1203 = _HHZ0501Row.F1 ? Utility.Smallest(_HHZ0401Row.C1211, _HHZ0401Row.C1212) : _HHZ0401Row.C1211;
                                    break;
                                case "中会社（0.90）":
                                case "中会社（0.75）":
                                case "中会社（0.60）":
                                    if (_HHZ0401Row.C1213 != 0) {
                                        _HHZ0401Row.C1203 = (_HHZ0401Row.C1212 < _HHZ0401Row.C1211) ? (_HHZ0401Row.C1212 * _HHZ0121Row.C402 + _HHZ0401Row.C1213 * (decimal.One - _HHZ0121Row.C402)) : (_HHZ0401Row.C1211 * _HHZ0121Row.C402 + _HHZ0401Row.C1213 * (decimal.One - _HHZ0121Row.C402));
                                    } else {
                                        _HHZ0401Row.C1203 = (_HHZ0401Row.C1212 < _HHZ0401Row.C1211) ? (_HHZ0401Row.C1212 * _HHZ0121Row.C402 + _HHZ0401Row.C1212 * (decimal.One - _HHZ0121Row.C402)) : (_HHZ0401Row.C1211 * _HHZ0121Row.C402 + _HHZ0401Row.C1212 * (decimal.One - _HHZ0121Row.C402));
                                    }
                                    break;
                                default:
                                    _HHZ0401Row.C1203 = _HHZ0401Row.C1113 != 0 ? Utility.Smallest(_HHZ0401Row.C1211 * 0.5m + _HHZ0401Row.C1213 * 0.5m, _HHZ0401Row.C1213)
                                        : Utility.Smallest(_HHZ0401Row.C1211 * 0.5m + _HHZ0401Row.C1212 * 0.5m, _HHZ0401Row.C1212);
                                    break;
                            }
                            break;
                        default:
                            _HHZ0401Row.C1203 = 0;
                            break;
                    }
                    _HHZ0401Row.C1203 = Utility.RoundDown(_HHZ0401Row.C1203, 0);
                    #endregion

                    #region C1104
                    // If either column is labelled "株式等保有特定会社", both C1104 and C1204 become
                    // "処理対象外". Otherwise C1104 is "選択" when F1 is off or C1103 is strictly below
                    // C1203. C1204 is "選択" only when F1 is on and C1103 is strictly above C1203,
                    // so equal values select neither. Example: C1103 700 and C1203 650 with F1 set
                    // select C1204.
                    if (_HHZ0401Row.C1102 == "株式等保有特定会社" || _HHZ0401Row.C1202 == "株式等保有特定会社") {
                        _HHZ0401Row.C1104 = "処理対象外";
                    } else if (!_HHZ0401Row.F1 || _HHZ0401Row.F1 && _HHZ0401Row.C1103 < _HHZ0401Row.C1203) {
                        _HHZ0401Row.C1104 = "選択";
                    } else {
                        _HHZ0401Row.C1104 = string.Empty;
                    }
                    #endregion

                    #region C1204
                    if (_HHZ0401Row.C1102 == "株式等保有特定会社" || _HHZ0401Row.C1202 == "株式等保有特定会社") {
                        _HHZ0401Row.C1204 = "処理対象外";
                    } else if (_HHZ0401Row.F1 && _HHZ0401Row.C1103 > _HHZ0401Row.C1203) {
                        _HHZ0401Row.C1204 = "選択";
                    } else {
                        _HHZ0401Row.C1204 = string.Empty;
                    }
                    #endregion

                    #region C381 上記ⅰで表示された方数式
                    // C381 is skipped when A_C381 is 3. A "選択" mark decides first. With no mark,
                    // which happens on a tie or on "処理対象外", the fallback applies. If F1 is set and
                    // both C1101 and C1201 are nonzero, it takes the smaller for a positive C105,
                    // the larger for a negative one, and 0 for a zero C105. It takes C1201 when F1
                    // is set and C1101 is zero, and C1101 in every remaining case.
                    if (_HHZ0401Row.A_C381 != 3) {
                        if (_HHZ0401Row.C1104 == "選択") {
                            _HHZ0401Row.C381 = _HHZ0401Row.C1101;
                        } else if (_HHZ0401Row.C1204 == "選択") {
                            _HHZ0401Row.C381 = _HHZ0401Row.C1201;
                        } else {
                            if (_HHZ0401Row.F1 && _HHZ0401Row.C1101 != 0 && _HHZ0401Row.C1201 != 0) {
                                if (_HHZ0401Row.C105 > 0) {
                                    _HHZ0401Row.C381 = Utility.Smallest(_HHZ0401Row.C1101, _HHZ0401Row.C1201);
                                } else if (_HHZ0401Row.C105 < 0) {
                                    _HHZ0401Row.C381 = Utility.Biggest(_HHZ0401Row.C1101, _HHZ0401Row.C1201);
                                } else {
                                    _HHZ0401Row.C381 = 0;
                                }
                            } else if (_HHZ0401Row.F1 && _HHZ0401Row.C1101 == 0) {
                                _HHZ0401Row.C381 = _HHZ0401Row.C1201;
                            } else {
                                _HHZ0401Row.C381 = _HHZ0401Row.C1101;
                            }
                        }
                    }
                    #endregion

                    break;

                }
            } catch (System.Exception e) {
                // Any exception from either pass goes on to the caller, and the row keeps whatever
                // fields were already assigned before the failure.
                throw e;
            }
        }
        #endregion


    }
}
