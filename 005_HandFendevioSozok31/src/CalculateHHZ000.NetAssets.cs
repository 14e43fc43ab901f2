/*
 * Fills in the calculated columns of an HHZ0501 row and an HHZ0601 row in place, each method
 * running one step chosen by Case_. RowCalculate_HHZ0501Row step 1 totals the HHZ0502 and HHZ0503
 * detail rows in the DB held by D.T that match the row's C1, then derives C410 through C530; its
 * step 2 reads C530 to set C540. RowCalculate_HHZ0601Row step 1 copies C530 and C540 and sets the
 * C200 code, and its step 2 reads C200 and C210, so the four steps must run in that order. A
 * column whose A_ companion holds 3 keeps its stored value.
 */
using System;
using System.Windows.Forms;

using DB       =Hand.Fendevio.Sozok31.DB;
using Lambda   =Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    //相続税計算
    public partial class CalculateHHZ000 : Lambda.ICalculate
    {
        #region メソッド、ファンクション等

        #region 計算処理：１行
        /// <summary>
        /// Writes derived values into _HHZ0501Row and into the matching HHZ0502 and HHZ0503 rows;
        /// the other rows are only read. Case_ 1 must run before Case_ 2 because Case_ 2 reads
        /// C530, and any Case_ other than 1 or 2 changes nothing.
        /// </summary>
        private void RowCalculate_HHZ0501Row(//１行計算処理_非公開
            Lambda.DataManager D,
            DB.HHZ0101Row _HHZ0101Row,
            DB.HHZ0121Row _HHZ0121Row,
            DB.HHZ0201Row _HHZ0201Row,
            DB.HHZ0301Row _HHZ0301Row,
            DB.HHZ0401Row _HHZ0401Row,
            DB.HHZ0501Row _HHZ0501Row,
            Int32 Case_
            )
        {
            // S_C102 and S_C103 first total the HHZ0502 rows, then are reset and reused for
            // HHZ0503; S_C302, S_C303 and S_C312 collect only HHZ0502 rows whose C104 is 株式 or 土地.
            decimal S_C102 = 0;
            decimal S_C103 = 0;
            decimal S_C302 = 0;
            decimal S_C303 = 0;
            decimal S_C312 = 0;

            try
            {
                switch(Case_)
                {
                    case 1://相続の発生した日における
                        {
                            // Child rows whose C1 equals this row's C1 are visited in C3 order; if
                            // none match, every sum stays 0, and so do the totals written from
                            // them unless their A_ flag is 3.
                            foreach(DB.HHZ0502Row r in ((DB)D.T).HHZ0502.Select("C1="+_HHZ0501Row.C1, "C3"))
                            {
                                // Each detail row's own C102 is overwritten with its C103 unless
                                // its A_C102 is 3, so the child rows change as a side effect
                                // before being summed; e.g. C103 = 500 with A_C102 = 0 makes C102
                                // = 500.
                                if(r.A_C102!=3)    { r.C102 = r.C103; }
                                S_C102 += r.C102;
                                S_C103 += r.C103;
                                // Only the exact strings 株式 and 土地 feed the extra sums; any other
                                // C104, including an empty one, counts only in the main totals. 土地
                                // adds C102 only, with no C103 counterpart.
                                switch(r.C104)
                                {
                                    case "株式":
                                        S_C302 += r.C102;
                                        S_C303 += r.C103;
                                        break;
                                    case "土地":
                                        S_C312 += r.C102;
                                        break;
                                }
                            }
                            // A total replaces the header value only when its A_ flag is not 3;
                            // with flag 3 the stored header value stays and is what the formulas
                            // below use.
                            if(_HHZ0501Row.A_C102!=3) { _HHZ0501Row.C102 = S_C102; }
                            if(_HHZ0501Row.A_C103!=3) { _HHZ0501Row.C103 = S_C103; }

                            // The reset is needed because the same two variables are reused for
                            // HHZ0503; without it the HHZ0502 totals would also flow into C202 and
                            // C203.
                            S_C102 = 0;
                            S_C103 = 0;
                            // Same selection and C103-to-C102 copy as above, but without the C104
                            // split; these sums feed C202 and C203.
                            foreach(DB.HHZ0503Row r in ((DB)D.T).HHZ0503.Select("C1=" + _HHZ0501Row.C1, "C3"))
                            {
                                if(r.A_C102!=3){ r.C102 = r.C103; }
                                S_C102 += r.C102;
                                S_C103 += r.C103;
                            }
                            if(_HHZ0501Row.A_C202!=3) { _HHZ0501Row.C202 = S_C102; }
                            if(_HHZ0501Row.A_C203!=3) { _HHZ0501Row.C203 = S_C103; }

                            if(_HHZ0501Row.A_C302!=3) { _HHZ0501Row.C302 = S_C302; }
                            if(_HHZ0501Row.A_C303!=3) { _HHZ0501Row.C303 = S_C303; }
                            if(_HHZ0501Row.A_C312!=3) { _HHZ0501Row.C312 = S_C312; }

                            // F1 is true when any of the four totals is nonzero, and
                            // RowCalculate_HHZ0601Row reads it when choosing C660. Totals that
                            // cancel, e.g. C102 = 100 and C202 = -100 with the others 0, leave F1
                            // false.
                            _HHZ0501Row.F1   = (_HHZ0501Row.C102+_HHZ0501Row.C103+_HHZ0501Row.C202+_HHZ0501Row.C203)!=0;
                            // Example: C102 = 10,000 and C202 = 2,000 give C410 = 8,000; with C420
                            // = 3,000, C430 = 5,000 and C440 = 5,000 × 0.37 = 1,850, so C510 =
                            // 6,150, and with C520 = 1,000, C530 = 6,150 × 1000 / 1000 = 6,150.
                            _HHZ0501Row.C410 = _HHZ0501Row.C102-_HHZ0501Row.C202;
                            // C322 and C323 are not set in this method, so their stored values are
                            // used; the result goes through NegativeToZero so C420 does not go
                            // below 0.
                            if(_HHZ0501Row.A_C420!=3) { _HHZ0501Row.C420 = Lambda.Utility.NegativeToZero(_HHZ0501Row.C103-_HHZ0501Row.C203+_HHZ0501Row.C322-_HHZ0501Row.C323); }
                            _HHZ0501Row.C430 = Lambda.Utility.NegativeToZero(_HHZ0501Row.C410-_HHZ0501Row.C420);
                            if(_HHZ0501Row.A_C440!=3) { _HHZ0501Row.C440 = Lambda.Utility.NegativeToZero(Lambda.Utility.RoundDown(_HHZ0501Row.C430*0.37M, 0)); }
                            _HHZ0501Row.C510 = _HHZ0501Row.C410-_HHZ0501Row.C440;
                            // With C41 equal to 2, C112 and C113 of the HHZ0401 row adjust the
                            // figure; otherwise it is C101 - C81, e.g. C101 = 1,200 and C81 = 200
                            // give 1,000.
                            if(_HHZ0501Row.A_C520!=3) { _HHZ0501Row.C520 = _HHZ0101Row.C41==2 ? _HHZ0101Row.C101-_HHZ0401Row.C112-_HHZ0101Row.C81+_HHZ0401Row.C113 : _HHZ0101Row.C101-_HHZ0101Row.C81; }
                            // A zero C520 yields 0 instead of dividing by zero; the × 1000 is
                            // applied before the division.
                            _HHZ0501Row.C530 = _HHZ0501Row.C520==0 ? 0 : Lambda.Utility.NegativeToZero(Lambda.Utility.RoundDown(_HHZ0501Row.C510*1000/_HHZ0501Row.C520, 0));
                        }
                        break;
                    case 2://直前の総会決議の日までに配当を受けた額
                        {
                            // C540 stays 0 unless C42 is 1 and C105 is at most 50; then C800 of
                            // the HHZ0201 row picks the branch, e.g. C530 = 6,150 gives 6,150 ×
                            // 0.8 = 4,920.
                            if(_HHZ0101Row.C42 == 1 && _HHZ0101Row.C105 <= 50M)
                            {
                                switch(_HHZ0201Row.C800)
                                {
                                    case "比準要素数１の会社":
                                    case "株式等保有特定会社":
                                    case "土地保有特定会社":
                                    case "開業後３年未満の会社":
                                    case "比準要素数０の会社":
                                        _HHZ0501Row.C540 = Lambda.Utility.RoundDown(_HHZ0501Row.C530 * 0.8M, 0);
                                        break;
                                    // 一般の評価会社 gets 0 only when C401 of the HHZ0121 row is 大会社; any
                                    // C800 string not listed here falls to the default of 0.
                                    case "一般の評価会社":
                                        _HHZ0501Row.C540 = _HHZ0121Row.C401=="大会社" ? 0 : Lambda.Utility.RoundDown(_HHZ0501Row.C530 * 0.8M, 0);
                                        break;
                                    default:
                                        _HHZ0501Row.C540 = 0;
                                        break;
                                }
                            }
                            else
                            {
                                _HHZ0501Row.C540 = 0;
                            }
                        }
                        break;
                }
            }
            catch(Exception e1)
            {
                throw e1;
            }
        }
        #endregion
        #region 計算処理：１行
        /// <summary>
        /// Writes valuation figures into _HHZ0601Row from the HHZ0101, HHZ0201, HHZ0401, HHZ0501
        /// and HHZ0801 rows. Case_ 1 must precede Case_ 2, which reads C200 and C210 set there, and
        /// the HHZ0501 steps must already have set C530, C540 and F1. Other Case_ values do
        /// nothing.
        /// </summary>
        private void RowCalculate_HHZ0601Row(//１行計算処理_非公開
            Lambda.DataManager D,
            DB.HHZ0101Row _HHZ0101Row,
            DB.HHZ0121Row _HHZ0121Row,
            DB.HHZ0201Row _HHZ0201Row,
            DB.HHZ0301Row _HHZ0301Row,
            DB.HHZ0401Row _HHZ0401Row,
            DB.HHZ0501Row _HHZ0501Row,
            DB.HHZ0601Row _HHZ0601Row,
            DB.HHZ0701Row _HHZ0701Row,
            DB.HHZ0801Row _HHZ0801Row,
            Int32 Case_
            )
        {
            // S_ holds the intermediate figure for C602; both branches of the switch on C41 set it
            // before use.
            decimal S_=0;

            try
            {
                switch(Case_)
                {
                    case 1://原則的評価方式における1株当たりの価額の計算
                        {
                            // The three listed C800 categories get C101 = 0; any other string,
                            // including an empty one, takes C1111 from the HHZ0401 row.
                            switch(_HHZ0201Row.C800)
                            {
                                case "清算中の会社":
                                case "開業前又は休業中の会社":
                                case "開業後３年未満の会社":
                                    _HHZ0601Row.C101 = 0;
                                    break;
                                default:
                                    _HHZ0601Row.C101 = _HHZ0401Row.C1111;
                                    break;
                            }
                            _HHZ0601Row.C102 = _HHZ0501Row.C530;
                            _HHZ0601Row.C103 = _HHZ0501Row.C540;
                            // C200 turns the C800 text into a code used by all later branching: 0
                            // to 4 for the listed strings, two of which share 1, and 99 for
                            // anything else, including 一般の評価会社 and 清算中の会社.
                            switch(_HHZ0201Row.C800)
                            {
                                case "開業前又は休業中の会社":           _HHZ0601Row.C200 = 0;  break;
                                case "開業後３年未満の会社":
                                case "比準要素数０の会社":               _HHZ0601Row.C200 = 1;  break;
                                case "土地保有特定会社":                 _HHZ0601Row.C200 = 2;  break;
                                case "株式等保有特定会社":               _HHZ0601Row.C200 = 3;  break;
                                case "比準要素数１の会社":               _HHZ0601Row.C200 = 4;  break;
                                default:                                 _HHZ0601Row.C200 = 99; break;
                            }

                            // The five label texts are rewritten on every run; only their A_
                            // companions vary with C200.
                            _HHZ0601Row.C1200 = "比準要素数１の会社";
                            _HHZ0601Row.C1201 = "株式等保有特定会社";
                            _HHZ0601Row.C1202 = "土地保有特定会社";
                            _HHZ0601Row.C1203 = "開業後３年未満の会社等";
                            _HHZ0601Row.C1204 = "開業前又は休業中の会社";
                            // For codes 0 to 4 exactly one label gets A_ value 1 and the rest 5:
                            // code 0 marks C1204, 1 marks C1203, 2 marks C1202, 3 marks C1201 and
                            // 4 marks C1200; code 99 sets all five to 5.
                            switch(_HHZ0601Row.C200)
                            {
                                case 0:
                                    _HHZ0601Row.A_C1200 = 5;
                                    _HHZ0601Row.A_C1201 = 5;
                                    _HHZ0601Row.A_C1202 = 5;
                                    _HHZ0601Row.A_C1203 = 5;
                                    _HHZ0601Row.A_C1204 = 1;
                                    break;
                                case 1:
                                    _HHZ0601Row.A_C1200 = 5;
                                    _HHZ0601Row.A_C1201 = 5;
                                    _HHZ0601Row.A_C1202 = 5;
                                    _HHZ0601Row.A_C1203 = 1;
                                    _HHZ0601Row.A_C1204 = 5;
                                    break;
                                case 2:
                                    _HHZ0601Row.A_C1200 = 5;
                                    _HHZ0601Row.A_C1201 = 5;
                                    _HHZ0601Row.A_C1202 = 1;
                                    _HHZ0601Row.A_C1203 = 5;
                                    _HHZ0601Row.A_C1204 = 5;
                                    break;
                                case 3:
                                    _HHZ0601Row.A_C1200 = 5;
                                    _HHZ0601Row.A_C1201 = 1;
                                    _HHZ0601Row.A_C1202 = 5;
                                    _HHZ0601Row.A_C1203 = 5;
                                    _HHZ0601Row.A_C1204 = 5;
                                    break;
                                case 4:
                                    _HHZ0601Row.A_C1200 = 1;
                                    _HHZ0601Row.A_C1201 = 5;
                                    _HHZ0601Row.A_C1202 = 5;
                                    _HHZ0601Row.A_C1203 = 5;
                                    _HHZ0601Row.A_C1204 = 5;
                                    break;
                                default:
                                    _HHZ0601Row.A_C1200 = 5;
                                    _HHZ0601Row.A_C1201 = 5;
                                    _HHZ0601Row.A_C1202 = 5;
                                    _HHZ0601Row.A_C1203 = 5;
                                    _HHZ0601Row.A_C1204 = 5;
                                    break;
                            }

                            // C201 and C202 are nonzero only for code 4, and C202 prefers C103
                            // when it is nonzero. Example: C101 = 4,000 and C103 = 6,000 give C203
                            // = 4,000 × 0.25 + 6,000 × 0.75 = 7,500.
                            _HHZ0601Row.C201 = _HHZ0601Row.C200==4 ? _HHZ0601Row.C101 : 0;
                            _HHZ0601Row.C202 = _HHZ0601Row.C200==4 ? _HHZ0601Row.C103!=0 ? _HHZ0601Row.C103 : _HHZ0601Row.C102 : 0;
                            _HHZ0601Row.C203 = Lambda.Utility.RoundDown(_HHZ0601Row.C201*0.25M + _HHZ0601Row.C202*0.75M, 0);
                            // C210 is the smaller of C203 and C103, or of C203 and C102 when C103
                            // is 0; continuing the example, min(6,000, 7,500) = 6,000. For other
                            // codes C203 comes from zero inputs.
                            _HHZ0601Row.C210 = _HHZ0601Row.C103!=0 ? _HHZ0601Row.C103<_HHZ0601Row.C203 ? _HHZ0601Row.C103 : _HHZ0601Row.C203 : _HHZ0601Row.C102<_HHZ0601Row.C203 ? _HHZ0601Row.C102 : _HHZ0601Row.C203;
                        }
                        break;
                    case 2://配当還元方式によって計算した価額（株式に限ります。）
                        {
                            // Each of C220, C230, C240 and C250 is zero unless C200 has its own
                            // code, 3, 2, 1 and 0 in turn; C220 comes from C403 of the HHZ0801
                            // row.
                            _HHZ0601Row.C220 = _HHZ0601Row.C200==3 ? _HHZ0801Row.C403 : 0;
                            _HHZ0601Row.C230 = _HHZ0601Row.C200==2 ? _HHZ0601Row.C103!=0 ? _HHZ0601Row.C103 : _HHZ0601Row.C102 : 0;
                            _HHZ0601Row.C240 = _HHZ0601Row.C200==1 ? _HHZ0601Row.C103!=0 ? _HHZ0601Row.C103 : _HHZ0601Row.C102 : 0;
                            _HHZ0601Row.C250 = _HHZ0601Row.C200==0 ? _HHZ0601Row.C102 : 0;
                            // C301 and C310 apply only when C302 is nonzero; C310 is C301 - C302
                            // held at 0 or more, e.g. 6,000 - 500 = 5,500.
                            _HHZ0601Row.C301 = _HHZ0601Row.C302!=0 ? _HHZ0601Row.C210 + _HHZ0601Row.C220 + _HHZ0601Row.C230 + _HHZ0601Row.C240 + _HHZ0601Row.C250 : 0;
                            _HHZ0601Row.C310 = Lambda.Utility.RoundDown(Lambda.Utility.NegativeToZero(_HHZ0601Row.C301-_HHZ0601Row.C302), 0);
                            // C314 copies C313 unless its flag is 3. C311 is 0 when C312 + C313 +
                            // C314 is 0; otherwise it is C310 when C302 is nonzero, else the C210
                            // to C250 sum.
                            if(_HHZ0601Row.A_C314!=3) { _HHZ0601Row.C314 = _HHZ0601Row.C313; }
                            _HHZ0601Row.C311 = (_HHZ0601Row.C312+_HHZ0601Row.C313+_HHZ0601Row.C314) != 0 ? _HHZ0601Row.C302!=0 ? _HHZ0601Row.C310 : _HHZ0601Row.C210 + _HHZ0601Row.C220 + _HHZ0601Row.C230 + _HHZ0601Row.C240 + _HHZ0601Row.C250 : 0;
                            // The C314 = -1 guard avoids a zero divisor 1 + C314. Example: C311 =
                            // 5,495, C312 = 50, C313 = 0.1 and C314 = 0.1 give (5,495 + 5) / 1.1 =
                            // 5,000.
                            if(_HHZ0601Row.A_C320!=3) { _HHZ0601Row.C320 = _HHZ0601Row.C314==-1 ? 0 : Lambda.Utility.RoundDown((_HHZ0601Row.C311+_HHZ0601Row.C312*_HHZ0601Row.C313)/(1+_HHZ0601Row.C314), 0); }

                            //１株当たりの配当金額
                            _HHZ0601Row.C421 = (_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0 && _HHZ0101Row.C41==2 ? "外" : string.Empty;
                            // The test that C210 or C310 of the HHZ0101 row is 0 and C200 is not 0
                            // recurs through the rest of this step: when it holds, input fields
                            // get A_ value 2, and when it fails they get 1 and are zeroed. C411,
                            // C511 and C531 also need C41 = 2.
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0 && _HHZ0101Row.C41==2) { _HHZ0601Row.A_C411 = 2; } else { _HHZ0601Row.A_C411 = 1; _HHZ0601Row.C411 = 0; }
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0)                      { _HHZ0601Row.A_C401 = 2; } else { _HHZ0601Row.A_C401 = 1; _HHZ0601Row.C401 = 0; }

                            // C422 is 内 for C41 = 1 and 外 for C41 = 2 when the test holds, and
                            // empty otherwise; C421 above is 外 only with C41 = 2.
                            _HHZ0601Row.C422 = (_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0 ? _HHZ0101Row.C41==1 ? "内" : _HHZ0101Row.C41==2 ? "外" : string.Empty : string.Empty ;
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0                && (_HHZ0101Row.C41==1 || _HHZ0101Row.C41==2)) { _HHZ0601Row.A_C412 = 2; _HHZ0601Row.A_C413 = 2; } else { _HHZ0601Row.A_C412 = 1; _HHZ0601Row.A_C413 = 1; _HHZ0601Row.C412 = 0; _HHZ0601Row.C413 = 0; }

                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0)
                            {
                                // Under the test, each of C402 to C405 is recomputed and flagged 4
                                // unless its flag is already 3, which keeps both flag and value.
                                // With C41 = 2, C412 and C413 are subtracted from C101 and C81.
                                if(_HHZ0601Row.A_C402!=3){ _HHZ0601Row.A_C402 = 4; _HHZ0601Row.C402 = _HHZ0101Row.C41==2 ? _HHZ0101Row.C101-_HHZ0601Row.C412 : _HHZ0101Row.C101; }
                                if(_HHZ0601Row.A_C403!=3){ _HHZ0601Row.A_C403 = 4; _HHZ0601Row.C403 = _HHZ0101Row.C41==2 ? _HHZ0101Row.C81 -_HHZ0601Row.C413 : _HHZ0101Row.C81;  }
                                if(_HHZ0601Row.A_C404!=3){ _HHZ0601Row.A_C404 = 4; _HHZ0601Row.C404 = _HHZ0601Row.C401*20;}
                                // C404 = C401 × 20; C405 is C401 / (C402 - C403) × 1000, or 0 when
                                // the difference is 0. E.g. C401 = 5,000, C402 = 1,200, C403 = 200
                                // give C404 = 100,000 and C405 = 5,000.
                                if(_HHZ0601Row.A_C405!=3){ _HHZ0601Row.A_C405 = 4; _HHZ0601Row.C405 = _HHZ0601Row.C402-_HHZ0601Row.C403==0 ? 0 : Lambda.Utility.RoundDown(_HHZ0601Row.C401/(_HHZ0601Row.C402-_HHZ0601Row.C403)*1000, 0); }
                            }
                            else
                            {
                                // Outside the test these four are reset to flag 1 and value 0 even
                                // if their flag was 3.
                                _HHZ0601Row.A_C402 = 1;
                                _HHZ0601Row.A_C403 = 1;
                                _HHZ0601Row.A_C404 = 1;
                                _HHZ0601Row.A_C405 = 1;
                                _HHZ0601Row.C402 = 0;
                                _HHZ0601Row.C403 = 0;
                                _HHZ0601Row.C404 = 0;
                                _HHZ0601Row.C405 = 0;
                            }

                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0 && _HHZ0101Row.C41==2) { _HHZ0601Row.A_C511 = 2; } else { _HHZ0601Row.A_C511 = 1; _HHZ0601Row.C511 = 0; }
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0)                      { _HHZ0601Row.A_C501 = 2; _HHZ0601Row.A_C502 = 2; } else { _HHZ0601Row.A_C501 = 1; _HHZ0601Row.A_C502 = 1; _HHZ0601Row.C501 = 0; _HHZ0601Row.C502 = 0; }
                            // C503 and C523 are differences held at 0 or more, and C541 is their
                            // average; e.g. C501 = 900, C502 = 100, C521 = 700, C522 = 100 give
                            // (800 + 600) / 2 = 700.
                            _HHZ0601Row.C503 = Lambda.Utility.NegativeToZero(_HHZ0601Row.C501-_HHZ0601Row.C502);
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0 && _HHZ0101Row.C41==2) { _HHZ0601Row.A_C531 = 2; } else { _HHZ0601Row.A_C531 = 1; _HHZ0601Row.C531 = 0; }
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0)                      { _HHZ0601Row.A_C521 = 2; _HHZ0601Row.A_C522 = 2; } else { _HHZ0601Row.A_C521 = 1; _HHZ0601Row.A_C522 = 1; _HHZ0601Row.C521 = 0; _HHZ0601Row.C522 = 0; }
                            _HHZ0601Row.C523 = Lambda.Utility.NegativeToZero(_HHZ0601Row.C521-_HHZ0601Row.C522);
                            _HHZ0601Row.C541 = Lambda.Utility.RoundDown((_HHZ0601Row.C503+_HHZ0601Row.C523)/2, 0);

                            // C601 copies C404, which is 0 whenever the test above failed.
                            _HHZ0601Row.C601 = _HHZ0601Row.C404;

                            // For C41 = 1 the divisor is C601 × (C412 - C413) / (C402 - C403), and
                            // a zero difference or zero divisor gives S_ = 0. Otherwise S_ is C541
                            // × 1000 / C601, or 0 when C601 is 0; e.g. 700 × 1000 / 100,000 = 7
                            // before RoundDown at -2 digits.
                            switch(_HHZ0101Row.C41)
                            {
                                case 1: S_ = _HHZ0601Row.C402-_HHZ0601Row.C403==0 ? 0 : _HHZ0601Row.C601*(_HHZ0601Row.C412-_HHZ0601Row.C413)/(_HHZ0601Row.C402-_HHZ0601Row.C403)==0 ? 0 : Lambda.Utility.RoundDown(_HHZ0601Row.C541*1000/(_HHZ0601Row.C601*(_HHZ0601Row.C412-_HHZ0601Row.C413)/(_HHZ0601Row.C402-_HHZ0601Row.C403)), -2); break;
                                default: S_ = _HHZ0601Row.C601==0 ? 0 : Lambda.Utility.RoundDown(_HHZ0601Row.C541*1000/_HHZ0601Row.C601, -2); break;
                            }
                            // C602 is the larger of 2.5 and S_ when C404 is positive, the smaller
                            // of -2.5 and S_ when C404 is negative, and 0 when C404 is 0.
                            _HHZ0601Row.C602 = _HHZ0601Row.C404>0 ? Lambda.Utility.Biggest(2.5M, S_) : _HHZ0601Row.C404<0 ? Lambda.Utility.Smallest(-2.5M, S_) : 0 ;

                            _HHZ0601Row.C611 = _HHZ0601Row.C405;
                            // C612 = C602 × C611 / 5; e.g. C602 = 2.5 and C611 = 5,000 give 2,500.
                            _HHZ0601Row.C612 = Lambda.Utility.RoundDown(_HHZ0601Row.C602 * _HHZ0601Row.C611 / 5, 0);

                            // C650 takes C320 when C312 + C313 + C314 is nonzero, else C310 when
                            // C302 is nonzero, else the C210 to C250 sum, the same order C311
                            // uses.
                            _HHZ0601Row.C650 = (_HHZ0601Row.C312+_HHZ0601Row.C313+_HHZ0601Row.C314)!=0 ? _HHZ0601Row.C320 : _HHZ0601Row.C302!=0 ? _HHZ0601Row.C310 : (_HHZ0601Row.C210+_HHZ0601Row.C220+_HHZ0601Row.C230+_HHZ0601Row.C240+_HHZ0601Row.C250);
                            // Under the test, C660 is the smaller of C612 and C650 when the
                            // HHZ0401 row's C501 or C601 is nonzero or F1 from
                            // RowCalculate_HHZ0501Row is true, and C612 otherwise; a flag of 3
                            // keeps it. Outside the test it is reset to 0.
                            if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0) { if(_HHZ0601Row.A_C660!=3) { _HHZ0601Row.A_C660 = 4; _HHZ0601Row.C660 = _HHZ0401Row.C501!=0 || _HHZ0401Row.C601!=0 || _HHZ0501Row.F1 ? Lambda.Utility.Smallest(_HHZ0601Row.C612, _HHZ0601Row.C650) : _HHZ0601Row.C612; } } else { _HHZ0601Row.A_C660 = 1; _HHZ0601Row.C660 = 0; }

                            // C711 is 0 when C712 is 0; otherwise it takes C660 under the test and
                            // C320 outside it, and C720 subtracts C712 from it. C701 and C702 are
                            // stored inputs.
                            _HHZ0601Row.C710 = _HHZ0601Row.C701-_HHZ0601Row.C702;
                            if(_HHZ0601Row.C712!=0) { if((_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0) { _HHZ0601Row.C711 = _HHZ0601Row.C660; } else { _HHZ0601Row.C711 = _HHZ0601Row.C320; } } else { _HHZ0601Row.C711 = 0; }
                            _HHZ0601Row.C720 = _HHZ0601Row.C711-_HHZ0601Row.C712;

                            // For 清算中の会社 and 一般の評価会社 the C800 to C840 summary is zeroed; every
                            // other category copies C660 or C650 along with C710, C720 and the
                            // stored C730 and C740.
                            switch(_HHZ0201Row.C800)
                            {
                                case "清算中の会社":
                                case "一般の評価会社":
                                    _HHZ0601Row.C800 = 0;
                                    _HHZ0601Row.C810 = 0;
                                    _HHZ0601Row.C820 = 0;
                                    _HHZ0601Row.C830 = 0;
                                    _HHZ0601Row.C840 = 0;
                                    break;
                                default:
                                    _HHZ0601Row.C800 = (_HHZ0101Row.C210==0 || _HHZ0101Row.C310==0) && _HHZ0601Row.C200!=0 ? _HHZ0601Row.C660 : _HHZ0601Row.C650;
                                    _HHZ0601Row.C810 = _HHZ0601Row.C710;
                                    _HHZ0601Row.C820 = _HHZ0601Row.C720;
                                    _HHZ0601Row.C830 = _HHZ0601Row.C730;
                                    _HHZ0601Row.C840 = _HHZ0601Row.C740;
                                    break;
                            }
                        }
                        break;
                }
            }
            catch(Exception e1)
            {
                throw e1;
            }
        }
        #endregion

        #endregion
    }
}
