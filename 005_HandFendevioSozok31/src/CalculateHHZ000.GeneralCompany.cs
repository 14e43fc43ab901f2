/*
 * Fills one DB.HHZ0301Row in place from values on the HHZ0101, HHZ0121, HHZ0201, HHZ0401 and
 * HHZ0501 rows, with every result written to _HHZ0301Row fields. It first sorts the company into
 * class 2, 1 or 0 from the text in _HHZ0121Row.C401, derives a value for that class, and then
 * adjusts it with the C302 and C312 to C314 inputs. A second section, used when _HHZ0101Row.C210
 * or C310 is zero, fills the C401 to C660 figures and their A_ attribute codes, and otherwise
 * zeroes them. Steps run in order because later fields read ones set earlier; exceptions are
 * rethrown.
 */
using Hand.Fendevio.Lambda;
using System;

namespace Hand.Fendevio.Sozok31
{
    public partial class CalculateHHZ000 : ICalculate
    {
        #region RowCalculate_HHZ0301Row

        /// <summary>
        /// HHZ0301Row行計算
        /// </summary>
        /// <param name="D">DataManager</param>
        /// <param name="_HHZ0101Row">HHZ0101Row</param>
        /// <param name="_HHZ0121Row">HHZ0121Row</param>
        /// <param name="_HHZ0201Row">HHZ0201Row</param>
        /// <param name="_HHZ0301Row">HHZ0301Row</param>
        /// <param name="_HHZ0401Row">HHZ0401Row</param>
        /// <param name="_HHZ0501Row">HHZ0501Row</param>
        private void RowCalculate_HHZ0301Row(DataManager D, DB.HHZ0101Row _HHZ0101Row, DB.HHZ0121Row _HHZ0121Row, DB.HHZ0201Row _HHZ0201Row, DB.HHZ0301Row _HHZ0301Row, DB.HHZ0401Row _HHZ0401Row, DB.HHZ0501Row _HHZ0501Row)
        {
            // Working value for C602 before the sign-dependent limit at the C404 check is applied.
            decimal YR0301C602;
            YR0301C602 = 0;

            try
            {
                _HHZ0301Row.C101 = _HHZ0401Row.C1111;
                _HHZ0301Row.C102 = _HHZ0501Row.C530;
                _HHZ0301Row.C103 = _HHZ0501Row.C540;

                // "大会社" gives class 2, any of the three "中会社" labels gives 1, and every other
                // text, including an unmatched one, gives 0.
                switch (_HHZ0121Row.C401)
                {
                    case "大会社":
                        _HHZ0301Row.C200 = 2;
                        break;
                    case "中会社（0.90）":
                    case "中会社（0.75）":
                    case "中会社（0.60）":
                        _HHZ0301Row.C200 = 1;
                        break;
                    default:
                        _HHZ0301Row.C200 = 0;
                        break;
                }

                _HHZ0301Row.C1200 = "大会社の株式の価額";
                _HHZ0301Row.C1201 = "中会社の株式の価額";
                _HHZ0301Row.C1202 = "小会社の株式の価額";
                // For each class, the A_ code of its own price label is set to 1 and the other two
                // labels get 5.
                switch (_HHZ0301Row.C200)
                {
                    case 0:
                        _HHZ0301Row.A_C1200 = 5;
                        _HHZ0301Row.A_C1201 = 5;
                        _HHZ0301Row.A_C1202 = 1;
                        break;
                    case 1:
                        _HHZ0301Row.A_C1200 = 5;
                        _HHZ0301Row.A_C1201 = 1;
                        _HHZ0301Row.A_C1202 = 5;
                        break;
                    case 2:
                        _HHZ0301Row.A_C1200 = 1;
                        _HHZ0301Row.A_C1201 = 5;
                        _HHZ0301Row.A_C1202 = 5;
                        break;
                }

                // Class 2 takes C101, or the smaller of C101 and C102 when _HHZ0501Row.F1 is true;
                // other classes get 0.
                _HHZ0301Row.C210 = _HHZ0301Row.C200 == 2 ? ( _HHZ0501Row.F1 ? _HHZ0301Row.C101 < _HHZ0301Row.C102 ? _HHZ0301Row.C101 : _HHZ0301Row.C102 : _HHZ0301Row.C101 ) : 0;
                _HHZ0301Row.C211 = _HHZ0301Row.C200 == 1 ? _HHZ0301Row.C101 < _HHZ0301Row.C102 ? _HHZ0301Row.C101 : _HHZ0301Row.C102 : 0;
                _HHZ0301Row.C212 = _HHZ0301Row.C200 == 1 ? _HHZ0121Row.C402 : 0;
                _HHZ0301Row.C213 = _HHZ0301Row.C200 == 1 ? ( _HHZ0301Row.C103 != 0 ? _HHZ0301Row.C103 : _HHZ0301Row.C102 ) : 0;
                // A weighted blend with C212 as the weight; for example C211 1000, C213 800 and
                // C212 0.75 give 750 + 200 = 950 before Utility.RoundDown. Outside class 1, all
                // three inputs are 0, so the result is 0.
                _HHZ0301Row.C220 = Utility.RoundDown( _HHZ0301Row.C211 * _HHZ0301Row.C212 + _HHZ0301Row.C213 * ( 1 - _HHZ0301Row.C212 ), 0 );
                _HHZ0301Row.C221 = _HHZ0301Row.C200 == 0 ? _HHZ0301Row.C101 : 0;
                _HHZ0301Row.C222 = _HHZ0301Row.C200 == 0 ? ( _HHZ0301Row.C103 != 0 ? _HHZ0301Row.C103 : _HHZ0301Row.C102 ) : 0;
                // For example, C221 1000 and C222 800 give 900; outside class 0 both are 0.
                _HHZ0301Row.C223 = Utility.RoundDown( _HHZ0301Row.C221 * 0.5M + _HHZ0301Row.C222 * 0.5M, 0 );
                // The small-class 50/50 blend is capped by the net-asset value, and C230 is zero
                // whenever C200 is not 0.
                _HHZ0301Row.C230 = _HHZ0301Row.C200 == 0 ? ( _HHZ0301Row.C103 != 0 ? ( _HHZ0301Row.C103 < _HHZ0301Row.C223 ? _HHZ0301Row.C103 : _HHZ0301Row.C223 ) : ( _HHZ0301Row.C102 < _HHZ0301Row.C223 ? _HHZ0301Row.C102 : _HHZ0301Row.C223 ) ) : 0;
                // At most one of C210, C220 and C230 is nonzero for a given class, so the sum is
                // the class value; it is used only when C302 is nonzero.
                _HHZ0301Row.C301 = _HHZ0301Row.C302 != 0 ? _HHZ0301Row.C210 + _HHZ0301Row.C220 + _HHZ0301Row.C230 : 0;
                _HHZ0301Row.C310 = Utility.NegativeToZero( Utility.RoundDown( _HHZ0301Row.C301 - _HHZ0301Row.C302, 0 ) );
                // Unless A_C314 is 3, C314 is reset to C313 here, before C311 and C320 read it.
                if ( _HHZ0301Row.A_C314 != 3 ) _HHZ0301Row.C314 = _HHZ0301Row.C313;
                // Prefers the C302-reduced C310 when C302 is nonzero and otherwise uses the raw
                // class value; it stays 0 when C312, C313 and C314 sum to 0.
                _HHZ0301Row.C311 = _HHZ0301Row.C312 + _HHZ0301Row.C313 + _HHZ0301Row.C314 != 0 ? _HHZ0301Row.C302 != 0 ? _HHZ0301Row.C310 : _HHZ0301Row.C210 + _HHZ0301Row.C220 + _HHZ0301Row.C230 : 0;
                // Unless A_C320 is 3, C320 is computed. For example, C311 900, C312 50, C313 0.1
                // and C314 0.1 give (900 + 5) / 1.1, about 822.7, before rounding; a divisor of 0
                // gives 0.
                if ( _HHZ0301Row.A_C320 != 3 ) _HHZ0301Row.C320 = 1 + _HHZ0301Row.C314 == 0 ? 0 : Utility.RoundDown( ( _HHZ0301Row.C311 + _HHZ0301Row.C312 * _HHZ0301Row.C313 ) / ( 1 + _HHZ0301Row.C314 ), 0 );

                // The condition below, C210 or C310 being zero on the HHZ0101 row, controls every
                // field from here through C660. When it fails, each A_ code is set to 1 and its
                // amount is zeroed.
                _HHZ0301Row.C421 = ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) && _HHZ0101Row.C41 == 2 ? "外" : string.Empty;
                if ( ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) && _HHZ0101Row.C41 == 2 ) { _HHZ0301Row.A_C411 = 2; }
                else { _HHZ0301Row.A_C411 = 1; _HHZ0301Row.C411 = 0; }
                if ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) { _HHZ0301Row.A_C401 = 2; } else { _HHZ0301Row.A_C401 = 1; _HHZ0301Row.C401 = 0; }
                _HHZ0301Row.C422 = _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ? _HHZ0101Row.C41 == 1 ? "内" : _HHZ0101Row.C41 == 2 ? "外" : string.Empty : string.Empty;
                if ( ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) && ( _HHZ0101Row.C41 == 1 || _HHZ0101Row.C41 == 2 ) ) { _HHZ0301Row.A_C412 = 2; }
                else { _HHZ0301Row.A_C412 = 1; _HHZ0301Row.C412 = 0; }
                if ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 )
                {
                    // An A_C402 of 3 leaves C402 untouched; otherwise it is set to 4 and C402 is
                    // recomputed, with C412 subtracted only when C41 is 2.
                    if ( _HHZ0301Row.A_C402 != 3 ) { _HHZ0301Row.A_C402 = 4; _HHZ0301Row.C402 = _HHZ0101Row.C41 == 2 ? _HHZ0101Row.C101 - _HHZ0301Row.C412 : _HHZ0101Row.C101; }
                }
                else
                {
                    _HHZ0301Row.A_C402 = 1;
                    _HHZ0301Row.C402 = 0;
                }
                if ( ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) && ( _HHZ0101Row.C41 == 1 || _HHZ0101Row.C41 == 2 ) ) { _HHZ0301Row.A_C413 = 2; }
                else { _HHZ0301Row.A_C413 = 1; _HHZ0301Row.C413 = 0; }
                if ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 )
                {
                    if ( _HHZ0301Row.A_C403 != 3 ) { _HHZ0301Row.A_C403 = 4; _HHZ0301Row.C403 = _HHZ0101Row.C41 == 2 ? _HHZ0101Row.C81 - _HHZ0301Row.C413 : _HHZ0101Row.C81; }
                    // C404 is C401 × 20, and C405 is C401 per (C402 − C403) scaled by 1000; a zero
                    // difference gives 0 instead of dividing.
                    if ( _HHZ0301Row.A_C404 != 3 ) { _HHZ0301Row.A_C404 = 4; _HHZ0301Row.C404 = _HHZ0301Row.C401 * 20; }
                    if ( _HHZ0301Row.A_C405 != 3 ) { _HHZ0301Row.A_C405 = 4; _HHZ0301Row.C405 = _HHZ0301Row.C402 - _HHZ0301Row.C403 == 0 ? 0 : Utility.RoundDown( _HHZ0301Row.C401 / ( _HHZ0301Row.C402 - _HHZ0301Row.C403 ) * 1000, 0 ); }
                }
                else
                {
                    _HHZ0301Row.A_C403 = 1;
                    _HHZ0301Row.A_C404 = 1;
                    _HHZ0301Row.A_C405 = 1;
                    _HHZ0301Row.C403 = 0;
                    _HHZ0301Row.C404 = 0;
                    _HHZ0301Row.C405 = 0;
                }
                if ( ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) && _HHZ0101Row.C41 == 2 ) { _HHZ0301Row.A_C511 = 2; }
                else { _HHZ0301Row.A_C511 = 1; _HHZ0301Row.C511 = 0; }
                if ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) { _HHZ0301Row.A_C501 = 2; _HHZ0301Row.A_C502 = 2; }
                else { _HHZ0301Row.A_C501 = 1; _HHZ0301Row.A_C502 = 1; _HHZ0301Row.C501 = 0; _HHZ0301Row.C502 = 0; }
                // Differences are clamped at zero, and C541 averages the two clamped results.
                _HHZ0301Row.C503 = Utility.NegativeToZero( _HHZ0301Row.C501 - _HHZ0301Row.C502 );
                if ( ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) && _HHZ0101Row.C41 == 2 ) { _HHZ0301Row.A_C531 = 2; }
                else { _HHZ0301Row.A_C531 = 1; _HHZ0301Row.C531 = 0; }
                if ( _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ) { _HHZ0301Row.A_C521 = 2; _HHZ0301Row.A_C522 = 2; }
                else { _HHZ0301Row.A_C521 = 1; _HHZ0301Row.A_C522 = 1; _HHZ0301Row.C521 = 0; _HHZ0301Row.C522 = 0; }
                _HHZ0301Row.C523 = Utility.NegativeToZero( _HHZ0301Row.C521 - _HHZ0301Row.C522 );
                _HHZ0301Row.C541 = Utility.RoundDown( (_HHZ0301Row.C503 + _HHZ0301Row.C523) / 2, 0 );
                _HHZ0301Row.C601 = _HHZ0301Row.C404;
                // When C41 is 1, C601 is first scaled by (C412 − C413) / (C402 − C403), and each
                // zero divisor yields 0. For other C41 values, the ratio is C541 × 1000 / C601;
                // for example, 5000 × 1000 / 20000 = 250. The -2 argument is passed to
                // Utility.RoundDown.
                if (_HHZ0101Row.C41 == 1)
                    YR0301C602 = _HHZ0301Row.C402 - _HHZ0301Row.C403 == 0 ? 0 : _HHZ0301Row.C601 * ( _HHZ0301Row.C412 - _HHZ0301Row.C413 ) / ( _HHZ0301Row.C402 - _HHZ0301Row.C403 ) == 0 ? 0 : Utility.RoundDown( _HHZ0301Row.C541 * 1000 / ( _HHZ0301Row.C601 * ( _HHZ0301Row.C412 - _HHZ0301Row.C413 ) / ( _HHZ0301Row.C402 - _HHZ0301Row.C403 ) ), -2 );
                else
                    YR0301C602 = _HHZ0301Row.C601 == 0 ? 0 : Utility.RoundDown( _HHZ0301Row.C541 * 1000 / _HHZ0301Row.C601, -2 );
                // The sign of C404 picks the limit. A positive C404 keeps at least 2.5, a negative
                // one keeps at most -2.5, and 0 forces C602 to 0.
                if ( _HHZ0301Row.C404 > 0 )
                    _HHZ0301Row.C602 = YR0301C602 < 2.5M ? 2.5M : YR0301C602;
                else
                    if ( _HHZ0301Row.C404 < 0 )
                        _HHZ0301Row.C602 = YR0301C602 > -2.5M ? -2.5M : YR0301C602;
                    else _HHZ0301Row.C602 = 0;
                _HHZ0301Row.C611 = _HHZ0301Row.C405;
                // For example, C602 250 and C611 400 give 250 × 400 / 5 = 20000.
                _HHZ0301Row.C612 = Utility.RoundDown( _HHZ0301Row.C602 * _HHZ0301Row.C611 / 5, 0 );
                // Uses the same priority as C311: C320 when any of C312 to C314 is nonzero, then
                // C310 when C302 is nonzero, then the raw class sum.
                _HHZ0301Row.C650 = _HHZ0301Row.C312 + _HHZ0301Row.C313 + _HHZ0301Row.C314 != 0 ? _HHZ0301Row.C320 : _HHZ0301Row.C302 != 0 ? _HHZ0301Row.C310 : _HHZ0301Row.C210 + _HHZ0301Row.C220 + _HHZ0301Row.C230;
                if (_HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0)
                {
                    // C612 is capped by C650 only when _HHZ0401Row.C501 or C601 is nonzero or F1
                    // is true. An A_C660 of 3 leaves C660 as it is.
                    if ( _HHZ0301Row.A_C660 != 3 ) { _HHZ0301Row.A_C660 = 4; _HHZ0301Row.C660 = _HHZ0401Row.C501 != 0 || _HHZ0401Row.C601 != 0 || _HHZ0501Row.F1 ? _HHZ0301Row.C612 < _HHZ0301Row.C650 ? _HHZ0301Row.C612 : _HHZ0301Row.C650 : _HHZ0301Row.C612; }
                }
                else
                {
                    _HHZ0301Row.A_C660 = 1;
                    _HHZ0301Row.C660 = 0;
                }
                _HHZ0301Row.C710 = _HHZ0301Row.C701 - _HHZ0301Row.C702;
                // When C712 is nonzero, it takes C660 in the zero-count case and C320 otherwise;
                // C720 then subtracts C712.
                _HHZ0301Row.C711 = _HHZ0301Row.C712 != 0 ? _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ? _HHZ0301Row.C660 : _HHZ0301Row.C320 : 0;
                _HHZ0301Row.C720 = _HHZ0301Row.C711 - _HHZ0301Row.C712;
                // The C800 to C840 results are filled only when _HHZ0201Row.C800 equals "一般の評価会社"
                // and are 0 otherwise. C800 follows the same zero-count choice, but falls back to
                // C650 rather than C320.
                _HHZ0301Row.C800 = _HHZ0201Row.C800 == "一般の評価会社" ? _HHZ0101Row.C210 == 0 || _HHZ0101Row.C310 == 0 ? _HHZ0301Row.C660 : _HHZ0301Row.C650 : 0;
                _HHZ0301Row.C810 = _HHZ0201Row.C800 == "一般の評価会社" ? _HHZ0301Row.C710 : 0;
                _HHZ0301Row.C820 = _HHZ0201Row.C800 == "一般の評価会社" ? _HHZ0301Row.C720 : 0;
                _HHZ0301Row.C830 = _HHZ0201Row.C800 == "一般の評価会社" ? _HHZ0301Row.C730 : 0;
                _HHZ0301Row.C840 = _HHZ0201Row.C800 == "一般の評価会社" ? _HHZ0301Row.C740 : 0;
            }
            catch ( Exception ex )
            {
                // Any failure in the steps above leaves the fields set so far on _HHZ0301Row and
                // passes the exception to the caller.
                throw ex;
            }
        }

        #endregion
    }
}
