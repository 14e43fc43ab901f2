/*
 * Sorts one company row into 大会社, 中会社 or 小会社 from a staff figure, two amounts and an industry
 * group code. It writes back the class, its ratio, and every label text and marker the
 * classification table shows. Control runs once from top to bottom through one method: the staff
 * count, then band codes for C101, for staff and for C102, with the two amount bands each followed
 * by their label texts and marker switch. Then come the combined code C400, the class text and the
 * ratio, and last the staff labels and markers. All inputs and outputs live on the row passed in,
 * and nothing is kept between calls.
 */
using System;
using System.Data.SqlClient;
using System.Windows.Forms;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    public partial class CalculateHHZ000:Hand.Fendevio.Lambda.ICalculate
    {
        /// <summary>
        /// Classifies the company in one HHZ0121Row by size. It reads the staff inputs C112 and
        /// C113, the amounts C101 and C102 and the industry code C301. It writes the staff count
        /// C111, the band codes C311, C321, C331 and C400, the class text C401 with its ratio C402,
        /// and the table labels with their A_ markers. The steps must run in this order: C321 reads
        /// C311, and C400 reads all three band codes.
        /// </summary>
        private void RowCalculate_HHZ0121Row(DataManager D, DB.HHZ0121Row _HHZ0121Row)
        {
            // Every field is written into the row as soon as it is computed. A throw partway
            // through leaves the earlier fields updated and the later ones as they were before the
            // call.
            try
            {

                // C113 is divided by 1800 and added to C112 to give the staff figure. The rounding
                // direction flips at 69: totals up to 69 go through RoundUp and larger ones
                // through RoundDown. That puts the switch point just under the 70 used for C201
                // below.
                if (_HHZ0121Row.C112 + (_HHZ0121Row.C113 / 1800) <= 69)
                {
                    // The sum is written out in full in the test and in both branches, so a change
                    // to how staff is counted must be made in all three places. Otherwise the
                    // branch chosen will not match the value stored. Example: C112 = 10 and C113 =
                    // 3600 give 10 + 2 = 12, which is at most 69, so this RoundUp branch runs.
                    _HHZ0121Row.C111 = Lambda.Utility.RoundUp((_HHZ0121Row.C112 + (_HHZ0121Row.C113 / 1800)) , -1);
                }
                else
                {
                    // Example: C112 = 68 and C113 = 3600 give 70, which is above 69, so RoundDown
                    // is used. C201 below reads the stored C111, not this raw sum.
                    _HHZ0121Row.C111 = Lambda.Utility.RoundDown((_HHZ0121Row.C112 + (_HHZ0121Row.C113 / 1800)) , -1);
                }

                // C201 is 1 when the staff count is 70 or more. The first label states that such a
                // company is 大会社 (large) whatever its amounts. While C201 is 1, every later band
                // code is forced to 9000.
                _HHZ0121Row.C201 = (_HHZ0121Row.C111 >= 70) ? 1 : 0;

                // Fixed texts for the two staff rows, and A_C1201 and A_C1202 below mark which one
                // applies. The second text says a company under 70 is judged by ㋠ and ㋷.
                _HHZ0121Row.C1201 = "70人以上の会社は、大会社";

                // Both texts are assigned on every run, so any other value put into C1201 or C1202
                // lasts only until the next calculation.
                _HHZ0121Row.C1202 = "70人未満の会社は、㋠及び㋷により判定";

                // In every marker switch in this method, 1 goes on the one row matching the
                // computed code and 5 on every other row. C201 is only ever 0 or 1 here, so these
                // two cases cover it.
                switch (_HHZ0121Row.C201)
                {
                    // C111 below 70. The under-70 text is the marked row, and the band tests that
                    // follow decide the class.
                    case 0:
                        _HHZ0121Row.A_C1201 = 5;
                        _HHZ0121Row.A_C1202 = 1;
                        break;
                    // C111 of 70 or more. Only the 大会社 text is marked, and from here on every band
                    // switch falls to its default and leaves its rows at 5.
                    case 1:
                        _HHZ0121Row.A_C1201 = 1;
                        _HHZ0121Row.A_C1202 = 5;
                        break;
                }

                // Band code for C101. The tens digit carries the industry group from C301: 1 gives
                // 10–14, 2 gives 20–24, and any other value gives 0–4. The ones digit is the band,
                // with 4 the highest. 9000 matches no case, so for a large company the switch
                // below leaves all fifteen rows unmarked.
                if (_HHZ0121Row.C201 == 1)
                {
                    // C101 is not read on this path, so its value has no effect on the markers or
                    // the class of a company that is large by staff.
                    _HHZ0121Row.C311 = 9000;
                }
                else
                {
                    // C301 is tested against 1 and 2 here, again in the C102 step, and again in
                    // the combining step. The three tests must stay alike, or codes from one group
                    // would be combined with the offset of another.
                    if (_HHZ0121Row.C301 == 1)
                    {
                        // Each band includes its lower bound and excludes its upper one, matching
                        // the 以上/未満 labels. The thresholds line up with the labels when read in
                        // thousands of yen, e.g. 1500000 against 15億円. Example: C101 = 300000
                        // gives 12, which marks C1318 (2億5千万円以上5億円未満).
                        _HHZ0121Row.C311 = (_HHZ0121Row.C101 >= 1500000) ? 14 :
                            (((_HHZ0121Row.C101 >= 500000) && (_HHZ0121Row.C101 < 1500000)) ? 13 :
                                (((_HHZ0121Row.C101 >= 250000) && (_HHZ0121Row.C101 < 500000)) ? 12 :
                                    (((_HHZ0121Row.C101 >= 40000) && (_HHZ0121Row.C101 < 250000)) ? 11 : 10
                                    )
                                )
                            );
                    }
                    else if (_HHZ0121Row.C301 == 2)
                    {
                        // Same scheme as the group above, except that band 21 starts at 50000.
                        // This group's labels are C1321–C1325.
                        _HHZ0121Row.C311 = (_HHZ0121Row.C101 >= 1500000) ? 24 :
                        (((_HHZ0121Row.C101 >= 500000) && (_HHZ0121Row.C101 < 1500000)) ? 23 :
                            (((_HHZ0121Row.C101 >= 250000) && (_HHZ0121Row.C101 < 500000)) ? 22 :
                                (((_HHZ0121Row.C101 >= 50000) && (_HHZ0121Row.C101 < 250000)) ? 21 : 20
                                )
                            )
                        );
                    }
                    else
                    {
                        // Used for every C301 other than 1 or 2, including 0 or an unset code.
                        // Example: C101 = 450000 falls in 400000–2000000 and gives 3, which marks
                        // C1312.
                        _HHZ0121Row.C311 = (_HHZ0121Row.C101 >= 2000000) ? 4 :
                        (((_HHZ0121Row.C101 >= 400000) && (_HHZ0121Row.C101 < 2000000)) ? 3 :
                            (((_HHZ0121Row.C101 >= 200000) && (_HHZ0121Row.C101 < 400000)) ? 2 :
                                (((_HHZ0121Row.C101 >= 70000) && (_HHZ0121Row.C101 < 200000)) ? 1 : 0
                                )
                            )
                        );
                    }
                }

                // Label texts for C101 in three groups of five, each listed highest band first.
                // C1311–C1315 pair with codes 4 down to 0, C1316–C1320 with 14 down to 10, and
                // C1321–C1325 with 24 down to 20. The amounts written here must stay in step with
                // the thresholds above.
                _HHZ0121Row.C1311 = "20億円以上";

                // Each bounded band's text holds its lower bound and its upper bound on two lines,
                // with the 以上 side first.
                _HHZ0121Row.C1312 = "4億円以上\n\r20億円未満";

                _HHZ0121Row.C1313 = "2億円以上\n\r4億円未満";

                _HHZ0121Row.C1314 = "7千万円以上\n\r2億円未満";

                // C1315 is the third group's lowest band, code 0, which takes a C101 under 70000.
                _HHZ0121Row.C1315 = "7千万円未満";

                _HHZ0121Row.C1316 = "15億円以上";

                _HHZ0121Row.C1317 = "5億円以上\n\r15億円未満";

                _HHZ0121Row.C1318 = "2億5千万円以上\n\r5億円未満";

                _HHZ0121Row.C1319 = "4千万円以上\n\r2億5千万円未満";

                // C1320 goes with code 10, which takes a C101 under 40000 when C301 is 1.
                _HHZ0121Row.C1320 = "4千万円未満";

                _HHZ0121Row.C1321 = "15億円以上";

                _HHZ0121Row.C1322 = "5億円以上\n\r15億円未満";

                _HHZ0121Row.C1323 = "2億5千万円以上\n\r5億円未満";

                // C1324 starts at 5千万円, matching the 50000 lower bound that sets the second group
                // apart from the first group's 4千万円 in C1319.
                _HHZ0121Row.C1324 = "5千万円以上\n\r2億5千万円未満";

                _HHZ0121Row.C1325 = "5千万円未満";

                // Exactly one of the fifteen markers gets 1. A row from another industry group is
                // never marked, because the code carries its group's tens digit.
                switch (_HHZ0121Row.C311)
                {
                    // Third group with C101 under 70000, e.g. 50000. This marks C1315 (7千万円未満). A
                    // zero or negative C101 also lands here, because band 0 has no lower bound.
                    case 0:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 1;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // Third group with C101 from 70000 up to but not including 200000, e.g.
                    // 150000. This marks C1314 (7千万円以上2億円未満).
                    case 1:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 1;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // Third group with C101 from 200000 up to but not including 400000, e.g.
                    // 300000. This marks C1313 (2億円以上4億円未満).
                    case 2:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 1;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // Third group. A C101 of exactly 400000 already reaches this case because each
                    // lower bound is inclusive, and 1999999 still does.
                    case 3:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 1;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // Third group with C101 of 2000000 or more. This marks C1311. Only this code,
                    // 14 and 24 let the staff band reach 4 later.
                    case 4:
                        _HHZ0121Row.A_C1311 = 1;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 1 with C101 under 40000, e.g. 39999. This marks C1320 (4千万円未満).
                    case 10:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 1;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 1 with C101 from 40000 up to but not including 250000. This marks
                    // C1319. The same amount under the second group gives 20 when it is below
                    // 50000, e.g. 45000.
                    case 11:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 1;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 1 with C101 from 250000 up to but not including 500000. This marks
                    // C1318. The second group uses the same range for code 22.
                    case 12:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 1;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 1 with C101 from 500000 up to but not including 1500000, e.g.
                    // 1000000. This marks C1317 (5億円以上15億円未満).
                    case 13:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 1;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 1 with C101 of 1500000 or more. This marks C1316. Together with more
                    // than 35 staff, this code makes C321 4.
                    case 14:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 1;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 2 with C101 under 50000, e.g. 45000. This marks C1325 (5千万円未満).
                    case 20:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 1;

                        break;

                    // C301 of 2 with C101 from 50000 up to but not including 250000, e.g. 100000.
                    // This marks C1324. A C101 of 49999 falls to 20 instead.
                    case 21:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 1;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 2 with C101 from 250000 up to but not including 500000. This marks
                    // C1323 (2億5千万円以上5億円未満).
                    case 22:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 1;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 2 with C101 from 500000 up to but not including 1500000. This marks
                    // C1322 (5億円以上15億円未満).
                    case 23:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 1;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // C301 of 2 with C101 of 1500000 or more. This marks C1321, the top band of
                    // the group.
                    case 24:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 1;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;

                    // Reached for 9000 and for any code the branches above cannot produce.
                    default:
                        _HHZ0121Row.A_C1311 = 5;

                        _HHZ0121Row.A_C1312 = 5;

                        _HHZ0121Row.A_C1313 = 5;

                        _HHZ0121Row.A_C1314 = 5;

                        _HHZ0121Row.A_C1315 = 5;

                        _HHZ0121Row.A_C1316 = 5;

                        _HHZ0121Row.A_C1317 = 5;

                        _HHZ0121Row.A_C1318 = 5;

                        _HHZ0121Row.A_C1319 = 5;

                        _HHZ0121Row.A_C1320 = 5;

                        _HHZ0121Row.A_C1321 = 5;

                        _HHZ0121Row.A_C1322 = 5;

                        _HHZ0121Row.A_C1323 = 5;

                        _HHZ0121Row.A_C1324 = 5;

                        _HHZ0121Row.A_C1325 = 5;

                        break;
                }

                // The staff band C321 runs 0–4 in every industry group. It gets the group offset
                // only when it is combined below.
                if (_HHZ0121Row.C201 == 1)
                {
                    // With the offset added in the combining step, this becomes 9000, 9010 or
                    // 9020. None is below C311's 9000, so the lower value taken there is 9000 in
                    // every group.
                    _HHZ0121Row.C321 = 9000;
                }
                else
                {
                    // Over 35 staff gives 4 only when C101 is in its top band (4, 14 or 24), and
                    // otherwise 3. This is why C311 must be set before this step, and why two
                    // staff rows both read 35人超. Example: C111 = 40 with C311 = 13 gives 3.
                    if (_HHZ0121Row.C111 > 35)
                    {
                        // C311 still carries its group digit here, so each group's top-band code
                        // is listed. Adding a group would mean adding its top code to this test.
                        _HHZ0121Row.C321 = (_HHZ0121Row.C311 == 4 || _HHZ0121Row.C311 == 14 || _HHZ0121Row.C311==24)?4:3;
                    }
                    else
                    {
                        // Upper bounds are inclusive here: 35 gives 2, 20 gives 1, and 5 or fewer
                        // gives 0.
                        _HHZ0121Row.C321 = (_HHZ0121Row.C111 > 20 && _HHZ0121Row.C111 <= 35) ? 2 : ((_HHZ0121Row.C111 > 5 && _HHZ0121Row.C111 <= 20) ? 1: 0);
                    }
                }

                // Band code for C102, built the same way as C311 but with its own thresholds, and
                // 9000 for a large company.
                if (_HHZ0121Row.C201 == 1)
                {
                    // As with C311, C102 is not read on this path, so any amount entered there
                    // leaves every C102 row unmarked.
                    _HHZ0121Row.C331 = 9000;
                }
                else
                {
                    // This uses the same three-way split on C301 as the C101 step. A C301 of 0, or
                    // any value other than 1 or 2, uses the third group's thresholds here too.
                    if (_HHZ0121Row.C301 == 1)
                    {
                        // Example: with C301 = 1, C102 = 700000 falls in 500000–2000000 and gives
                        // 13, which marks C1337.
                        _HHZ0121Row.C331 = (_HHZ0121Row.C102 >= 2000000) ? 14 :
                            (((_HHZ0121Row.C102 >= 500000) && (_HHZ0121Row.C102 < 2000000)) ? 13 :
                                (((_HHZ0121Row.C102 >= 250000) && (_HHZ0121Row.C102 < 500000)) ? 12 :
                                    (((_HHZ0121Row.C102 >= 60000) && (_HHZ0121Row.C102 < 250000)) ? 11 : 10
                                    )
                                )
                            );
                    }
                    else if (_HHZ0121Row.C301 == 2)
                    {
                        // Example: C301 = 2 and C102 = 100000 fall in 80000 up to 200000 and give
                        // 21, which marks C1344 (8千万円以上2億円未満).
                        _HHZ0121Row.C331 = (_HHZ0121Row.C102 >= 1500000) ? 24 :
                        (((_HHZ0121Row.C102 >= 400000) && (_HHZ0121Row.C102 < 1500000)) ? 23 :
                            (((_HHZ0121Row.C102 >= 200000) && (_HHZ0121Row.C102 < 400000)) ? 22 :
                                (((_HHZ0121Row.C102 >= 80000) && (_HHZ0121Row.C102 < 200000)) ? 21 : 20
                                )
                            )
                        );
                    }
                    else
                    {
                        // Example: C301 = 0 and C102 = 350000 give 2 because the lower bound is
                        // inclusive, which marks C1333. A C102 of 349999 gives 1 and marks C1334.
                        _HHZ0121Row.C331 = (_HHZ0121Row.C102 >= 3000000) ? 4 :
                        (((_HHZ0121Row.C102 >= 700000) && (_HHZ0121Row.C102 < 3000000)) ? 3 :
                            (((_HHZ0121Row.C102 >= 350000) && (_HHZ0121Row.C102 < 700000)) ? 2 :
                                (((_HHZ0121Row.C102 >= 200000) && (_HHZ0121Row.C102 < 350000)) ? 1 : 0
                                )
                            )
                        );
                    }
                }

                // Labels for C102, ordered like the C101 labels. C1331–C1335 pair with codes 4 to
                // 0, C1336–C1340 with 14 to 10, and C1341–C1345 with 24 to 20. The amounts written
                // here must match the thresholds above.
                _HHZ0121Row.C1331 = "30億円以上";
                // The third group's C102 bands are the widest, at 30億円 for the top and 2億円 for the
                // bottom, against 20億円 and 7千万円 for its C101 bands.
                _HHZ0121Row.C1332 = "7億円以上\n\r30億円未満";
                _HHZ0121Row.C1333 = "3億5千万円以上\n\r7億円未満";
                _HHZ0121Row.C1334 = "2億円以上\n\r3億5千万円未満";
                _HHZ0121Row.C1335 = "2億円未満";
                // C1336 to C1340 belong to C301 of 1. Its top C102 band starts at 20億円, against
                // 15億円 for C101 in the same group.
                _HHZ0121Row.C1336 = "20億円以上";
                _HHZ0121Row.C1337 = "5億円以上\n\r20億円未満";
                _HHZ0121Row.C1338 = "2億5千万円以上\n\r5億円未満";
                _HHZ0121Row.C1339 = "6千万円以上\n\r2億5千万円未満";
                _HHZ0121Row.C1340 = "6千万円未満";
                // C1341 to C1345 belong to C301 of 2. Its lowest bounded band starts at 8千万円,
                // higher than the first group's 6千万円.
                _HHZ0121Row.C1341 = "15億円以上";
                _HHZ0121Row.C1342 = "4億円以上\n\r15億円未満";
                _HHZ0121Row.C1343 = "2億円以上\n\r4億円未満";
                _HHZ0121Row.C1344 = "8千万円以上\n\r2億円未満";
                _HHZ0121Row.C1345 = "8千万円未満";

                // Same marker rule as the C101 switch, keyed on C331. The default also covers
                // 9000.
                switch (_HHZ0121Row.C331)
                {
                    // Third group with C102 under 200000. This marks C1335 (2億円未満).
                    case 0:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 1;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // Third group with C102 from 200000 up to but not including 350000, e.g.
                    // 250000. This marks C1334.
                    case 1:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 1;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // Third group with C102 from 350000 up to but not including 700000, e.g.
                    // 500000. This marks C1333.
                    case 2:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 1;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // Third group with C102 from 700000 up to but not including 3000000, e.g.
                    // 1000000. This marks C1332 (7億円以上30億円未満).
                    case 3:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 1;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // Third group with C102 of 3000000 or more. This marks C1331. C400 then takes
                    // the higher value, 4, whatever the other two bands are, so the class becomes
                    // 大会社 unless A_C401 is 3.
                    case 4:
                        _HHZ0121Row.A_C1331 = 1;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 1 with C102 under 60000, e.g. 50000. This marks C1340 (6千万円未満).
                    case 10:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 1;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 1 with C102 from 60000 up to but not including 250000. This marks
                    // C1339 (6千万円以上2億5千万円未満).
                    case 11:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 1;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 1 with C102 from 250000 up to but not including 500000. This marks
                    // C1338.
                    case 12:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 1;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // A C102 of 1999999 under C301 of 1 still lands here. One more gives 14 and
                    // moves the mark to C1336.
                    case 13:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 1;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 1 with C102 of 2000000 or more. This marks C1336. As the highest
                    // code in the group, it fixes C400 at 14 and so gives 大会社.
                    case 14:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 1;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 2 with C102 under 80000. This marks C1345 (8千万円未満).
                    case 20:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 1;

                        break;

                    // This marks C1344. Because 80000 is the inclusive lower bound, a C102 of
                    // 79999 falls to 20 instead.
                    case 21:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 1;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 2 with C102 from 200000 up to but not including 400000. This marks
                    // C1343 (2億円以上4億円未満).
                    case 22:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 1;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 2 with C102 from 400000 up to but not including 1500000. This marks
                    // C1342.
                    case 23:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 1;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // C301 of 2 with C102 of 1500000 or more. This marks C1341 and makes C400 24,
                    // so the class is 大会社.
                    case 24:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 1;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;

                    // For a company large by staff, all fifteen C102 rows stay at 5, just as the
                    // C101 rows do.
                    default:
                        _HHZ0121Row.A_C1331 = 5;

                        _HHZ0121Row.A_C1332 = 5;

                        _HHZ0121Row.A_C1333 = 5;

                        _HHZ0121Row.A_C1334 = 5;

                        _HHZ0121Row.A_C1335 = 5;

                        _HHZ0121Row.A_C1336 = 5;

                        _HHZ0121Row.A_C1337 = 5;

                        _HHZ0121Row.A_C1338 = 5;

                        _HHZ0121Row.A_C1339 = 5;

                        _HHZ0121Row.A_C1340 = 5;

                        _HHZ0121Row.A_C1341 = 5;

                        _HHZ0121Row.A_C1342 = 5;

                        _HHZ0121Row.A_C1343 = 5;

                        _HHZ0121Row.A_C1344 = 5;

                        _HHZ0121Row.A_C1345 = 5;

                        break;
                }

                // C400 takes the lower of the C101 band and the staff band, then the higher of
                // that and the C102 band. The staff band gets the same tens offset as C311 and
                // C331, so all three compare inside one group. Example: C301 = 1, C311 = 12, C111
                // = 30 so C321 = 2 (12 after the offset), and C331 = 13. The lower of 12 and 12 is
                // 12, and the higher of 12 and 13 is 13, which gives 中会社（0.90）.
                int combinedClass = 0;
                // Example for the third group: C311 = 3, C111 = 10 so C321 = 1, and C331 = 2. The
                // lower of 3 and 1 is 1 and the higher of 1 and 2 is 2, so C400 is 2, giving
                // 中会社（0.75） and C402 0.75.
                if (_HHZ0121Row.C301 == 1)
                {
                    // With more than 35 staff and C311 = 14, C321 is 4, or 14 after the offset.
                    // The lower value is then 14, and since no C331 in this group exceeds 14, C400
                    // is 14, 大会社.
                    combinedClass = (_HHZ0121Row.C311 < (_HHZ0121Row.C321 + 10)) ? _HHZ0121Row.C311 : (_HHZ0121Row.C321 + 10);
                }
                else if (_HHZ0121Row.C301 == 2)
                {
                    // Example: C301 = 2, C311 = 21 and C111 = 40 give C321 3, or 23 after the
                    // offset, so the lower value is 21. With C331 = 20 the higher is 21, so C400
                    // is 21, 中会社（0.60）.
                    combinedClass = (_HHZ0121Row.C311 < (_HHZ0121Row.C321 + 20)) ? _HHZ0121Row.C311 : (_HHZ0121Row.C321 + 20);
                }
                else
                {
                    // No offset here, because this group's codes already run 0–4.
                    combinedClass = (_HHZ0121Row.C311 < _HHZ0121Row.C321) ? _HHZ0121Row.C311 : _HHZ0121Row.C321;
                }

                // When C201 is 1, C311 and C331 are 9000 and the offset staff band is at least
                // 9000, so C400 ends at 9000. C401 still comes out 大会社 through the C201 test.
                _HHZ0121Row.C400 = (_HHZ0121Row.C331 < combinedClass) ? combinedClass : _HHZ0121Row.C331;

                // When A_C401 is 3, C401 is not recomputed here, and whatever it already holds
                // decides C402 below.
                if (_HHZ0121Row.A_C401 != 3)
                {
                    // Only the ones digit of C400 matters: 4 is large, 3, 2 and 1 are medium with
                    // ratios 0.90, 0.75 and 0.60, and 0 is small. 9000 reaches 大会社 through the
                    // C201 test alone.
                    _HHZ0121Row.C401 = (_HHZ0121Row.C201 == 1 || _HHZ0121Row.C400 == 4 || _HHZ0121Row.C400 == 14 || _HHZ0121Row.C400 == 24) ? "大会社"
                        : ((_HHZ0121Row.C400 == 3 || _HHZ0121Row.C400 == 13 || _HHZ0121Row.C400 == 23) ? "中会社（0.90）"
                            : ((_HHZ0121Row.C400 == 2 || _HHZ0121Row.C400 == 12 || _HHZ0121Row.C400 == 22) ? "中会社（0.75）"
                                : ((_HHZ0121Row.C400 == 1 || _HHZ0121Row.C400 == 11 || _HHZ0121Row.C400 == 21) ? "中会社（0.60）"
                                    : "小会社")));
                }

                // Matches the exact strings set above, full-width parentheses included. A C401
                // text that differs by even one character falls to the default and gets ratio 0.
                switch (_HHZ0121Row.C401)
                {
                    // Reached when C400 ends in 3, e.g. 13 from the first-group example above the
                    // combining step.
                    case "中会社（0.90）":
                        _HHZ0121Row.C402 = 0.9M;
                        break;

                    // Reached when C400 ends in 2, e.g. 2 from the third-group example or 22 in
                    // the second group.
                    case "中会社（0.75）":
                        _HHZ0121Row.C402 = 0.75M;
                        break;

                    // Reached when C400 ends in 1, such as 21 from the second-group example.
                    case "中会社（0.60）":
                        _HHZ0121Row.C402 = 0.6M;
                        break;

                    // 大会社, 小会社 and any other text leave C402 at 0.
                    default:
                        // 大会社 and 小会社 both land here, so a C402 of 0 alone does not tell which of
                        // the two the company is. C401 does.
                        _HHZ0121Row.C402 = 0;
                        break;
                }

                // Staff row labels, highest band first: C1326 pairs with code 4 and C1327 with
                // code 3. Both read 35人超 because the split between them depends on C101, not on
                // staff.
                _HHZ0121Row.C1326 = "35人超";

                // The text for code 3 matches the one for code 4, so on screen only the marker
                // tells the two rows apart.
                _HHZ0121Row.C1327 = "35人超";

                // C1328 pairs with code 2: C111 above 20 and up to 35, e.g. 30.
                _HHZ0121Row.C1328 = "20人超\n\r35人以下";

                // C1329 pairs with code 1: C111 above 5 and up to 20, including 20 itself.
                _HHZ0121Row.C1329 = "5人超\n\r20人以下";

                // C1330 pairs with code 0, which takes any C111 of 5 or less, including 0 or a
                // negative figure.
                _HHZ0121Row.C1330 = "5人以下";

                // Marks the staff row for C321, which carries no group offset, so only codes 0–4
                // appear here.
                switch (_HHZ0121Row.C321)
                {
                    // Five or fewer staff, e.g. C111 = 3. This marks C1330 (5人以下).
                    case 0:
                        _HHZ0121Row.A_C1326 = 5;

                        _HHZ0121Row.A_C1327 = 5;

                        _HHZ0121Row.A_C1328 = 5;

                        _HHZ0121Row.A_C1329 = 5;

                        _HHZ0121Row.A_C1330 = 1;

                        break;

                    // More than 5 and up to 20 staff, e.g. C111 = 12. This marks C1329.
                    case 1:
                        _HHZ0121Row.A_C1326 = 5;

                        _HHZ0121Row.A_C1327 = 5;

                        _HHZ0121Row.A_C1328 = 5;

                        _HHZ0121Row.A_C1329 = 1;

                        _HHZ0121Row.A_C1330 = 5;

                        break;

                    // More than 20 and up to 35 staff. This marks C1328, and C111 = 30 from the
                    // worked example above the combining step lands here.
                    case 2:
                        _HHZ0121Row.A_C1326 = 5;

                        _HHZ0121Row.A_C1327 = 5;

                        _HHZ0121Row.A_C1328 = 1;

                        _HHZ0121Row.A_C1329 = 5;

                        _HHZ0121Row.A_C1330 = 5;

                        break;

                    // More than 35 staff while C101 is below its group's top band, e.g. C111 = 40
                    // and C311 = 13. This marks C1327.
                    case 3:
                        _HHZ0121Row.A_C1326 = 5;

                        _HHZ0121Row.A_C1327 = 1;

                        _HHZ0121Row.A_C1328 = 5;

                        _HHZ0121Row.A_C1329 = 5;

                        _HHZ0121Row.A_C1330 = 5;

                        break;

                    // More than 35 staff with C101 in its top band. This marks C1326. Through the
                    // combining step this always gives a C400 ending in 4, so the class is 大会社
                    // unless A_C401 is 3.
                    case 4:
                        _HHZ0121Row.A_C1326 = 1;

                        _HHZ0121Row.A_C1327 = 5;

                        _HHZ0121Row.A_C1328 = 5;

                        _HHZ0121Row.A_C1329 = 5;

                        _HHZ0121Row.A_C1330 = 5;

                        break;

                    // Reached for 9000, so a company that is large by staff has no staff row
                    // marked.
                    default:
                        _HHZ0121Row.A_C1326 = 5;

                        _HHZ0121Row.A_C1327 = 5;

                        _HHZ0121Row.A_C1328 = 5;

                        _HHZ0121Row.A_C1329 = 5;

                        _HHZ0121Row.A_C1330 = 5;

                        break;
                }

            }
            catch (Exception ex)
            {
                // Nothing is recovered here. The exception goes on to the caller, and the row
                // keeps whatever was written before the failure.
                throw ex;
            }
        }
    }
}
