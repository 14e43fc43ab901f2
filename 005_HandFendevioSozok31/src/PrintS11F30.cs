/*
 * Prints S11F301 rows five per page and hides a cell whose value repeats the record before it,
 * unless the record falls on a boundary computed from CurPageNo. SetSelectedItems takes the rows
 * whose VIEWIDX is at most the bound from HanteiVIEWIDX, sorted by VIEWIDX, and sets the page
 * count through PageHantei. The draw class's condition handler keeps three flags between calls;
 * the one set while judging a field whose 要素３ is "14" is read again for "15" fields, so the result
 * for "15" depends on "14" having been judged first for that record. Both methods swallow every
 * exception.
 */
using System;
using System.Data;
using System.Linq;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using DB = Hand.Fendevio.Sozok31.DB;
using DBInfo = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
    class PrintS11F30 : SozokuPrintClass
    {
        /// <summary>
        /// ページ表示行数定義
        /// </summary>
        private const int PAGE_S11F301 = 5;

        /// <summary>
        /// 出力クラス
        /// </summary>
        private class DrawS11F30 : SozokuDrawClass
        {
            /// <summary>
            /// Flags kept across handler calls: [0] for a record repeating the previous C14 and
            /// C15, [1] for C28, [2] for C31; each is reset at the start of its own case, and only
            /// [0] is read by another case.
            /// </summary>
            bool[] camelS11F301flg = new bool[3];

            /// <summary>
            /// Registers Exec_judgeJyoken so each field of each record is judged before drawing.
            /// </summary>
            public DrawS11F30(String id_, String printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                /// 条件判定リストに追加
                this.onJudgeJyoken +=
                   new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(Exec_judgeJyoken);
            }
            /// <summary>
            /// 印刷判定
            /// </summary>
            /// <param name="outrec_">
            /// OutRecClassのインスタンス</param>
            /// <param name="dm_">
            /// DataManagerのインスタンス</param>
            /// <param name="recno_">
            /// 印刷レコード番号なので基本的に使用しない
            /// </param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_ , DataManager dm_, int recno_)
            {
                // Any exception, such as an InvalidCastException from the (string) casts when a
                // column holds DBNull, is swallowed below; the field then keeps its earlier
                // IsPrint and text, with that case's flag already reset.
                try
                {
                    // Only DB-item fields are judged; all others pass through unchanged.
                    if (outrec_.FieldName._データ種類 == DataKind.DB項目)
                    {
                        switch (outrec_.FieldName.要素３)
                        {
                            case "14":
                                camelS11F301flg[0] = false;
                                // PrintInz
                                if (recno_ != 0 && (recno_ % (PAGE_S11F301 * (CurPageNo > 1 ? CurPageNo - 1 : CurPageNo)))
                                                    != 0)
                                {
                                    // A repeat needs recno_ to be non-zero and not a multiple of 5
                                    // × (CurPageNo-1, or 1 on page 1), the row to exist, C14 to be
                                    // non-empty, and both C14 and C15 to equal row recno_-1;
                                    // recno_ ≠ 0 keeps recno_-1 in range. E.g. on page 1 recno_ 5
                                    // gives 5 % 5 = 0 and prints; on page 3 the divisor is 10, so
                                    // recno_ 5 can be hidden.
                                    if (  DataRows[0].Length > recno_
                                        && (string)DataRows[0][recno_]["C14"] != string.Empty
                                        && string.Compare((string)DataRows[0][recno_]["C14"], (string)DataRows[0][recno_ - 1]["C14"]) == 0
                                        && string.Compare((string)DataRows[0][recno_]["C15"], (string)DataRows[0][recno_ - 1]["C15"]) == 0
                                        )
                                    {
                                        camelS11F301flg[0] = true;
                                    }
                                }
                                // Repeats are hidden, so a run of equal C14 and C15 values prints
                                // once.
                                outrec_.IsPrint = !camelS11F301flg[0];
                                break;
                            case "15":
                                // Fields marked 実体なし print when the latest "14" judgement hid its
                                // field, the others when it was shown, so only one of the pair
                                // appears.
                                if (outrec_.Jyoken.実体なし)
                                {
                                    outrec_.IsPrint = camelS11F301flg[0];
                                }
                                else
                                {
                                    outrec_.IsPrint = !camelS11F301flg[0];
                                }
                                break;
                            case "28":
                                camelS11F301flg[1] = false;
                                // PrintInz
                                if (recno_ != 0 && (recno_ % (PAGE_S11F301 * (CurPageNo > 1 ? CurPageNo - 1 : CurPageNo))) != 0)
                                {
                                    // The same repeat test on C28 alone.
                                    if (DataRows[0].Length > recno_ && (string)DataRows[0][recno_]["C28"] != string.Empty
                                            && string.Compare((string)DataRows[0][recno_]["C28"], (string)DataRows[0][recno_ - 1]["C28"]) == 0)
                                    {
                                        camelS11F301flg[1] = true;
                                    }
                                }
                                outrec_.IsPrint = !camelS11F301flg[1];
                                break;
                            case "31":
                                camelS11F301flg[2] = false;
                                // PrintInz
                                if (recno_ != 0 && (recno_ % (PAGE_S11F301 * (CurPageNo > 1 ? CurPageNo - 1 : CurPageNo))) != 0)
                                {
                                    // The same repeat test on C31 alone.
                                    if (DataRows[0].Length > recno_ && (string)DataRows[0][recno_]["C31"] != string.Empty
                                            && string.Compare((string)DataRows[0][recno_]["C31"], (string)DataRows[0][recno_ - 1]["C31"]) == 0)
                                    {
                                        camelS11F301flg[2] = true;
                                    }
                                }
                                outrec_.IsPrint = !camelS11F301flg[2];
                                break;
                            case "26":
                            case "27":
                            case "30":
                                // These fields go through the StringWariai overload that also
                                // receives outrec_ by reference, so it may change the field record
                                // as well as the text.
                                outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false, ref outrec_);
                                break;
                            default:
                                break;
                        }
                    }
                }
                catch
                {
                    // 何もしない
                }
            }
        }
        /// <summary>
        /// Adds one draw class with SozokPrn31.dll as its print dll and sets DBID to S11F301.
        /// </summary>
        public PrintS11F30(String id_, DataManager dm_) : base(id_, dm_)
        {
            drawClasses.Add(new DrawS11F30(id_, "SozokPrn31.dll", dm_));
            DBID = "S11F301";
        }
        /// <summary>
        /// 全て印刷する(指定なし)
        /// </summary>
        public override void SetSelectedItems()
        {
            int maxViewIdx = 0;

            // Any failure is swallowed, which can leave DataRows or the page count only partly set
            // with no error raised.
            try
            {
                // Every draw class gets one table filtered by the same VIEWIDX bound; the
                // constructor adds a single one.
                foreach (SozokuDrawClass drawClass in drawClasses)
                {
                    //各帳票の印刷を用意する
                    drawClass.DataRows = new DataRow[1][];
                    // The returned value is used as the inclusive upper VIEWIDX bound for the
                    // filter below; rows above it are not printed.
                    maxViewIdx = HanteiVIEWIDX("S11F301", null);

                    //データソートを行っている
                    drawClass.DataRows[0] = ((DB)DataManager.T).S11F301.Select("VIEWIDX<=" + maxViewIdx, "VIEWIDX");

                    // The page count comes from PageHantei given five rows per page and the number
                    // of selected rows.
                    drawClass.SetMaxPageNo(PrintSozokuCommonCls.PageHantei(PAGE_S11F301, drawClass.DataRows[0].Length));
                }
            }
            catch
            {
                //何もしない
            }
        }
    }
}
