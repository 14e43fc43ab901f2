/*
 * Prints a statement form whose two detail lists can run onto a second page. PrintHHZ050 registers
 * one DrawHHZ050. On each grid-row selection, SetSelectedItems filters several DataManager tables
 * with the same expression and places the results in that draw object's four DataRows slots. When
 * either list is longer than ROWNUM_PERPAGE, it inserts a totals row into the long list and sets
 * MaxPageNo to 2. MakeDataTable has to run first in that method, because the totals rows are
 * created from its empty table copies. While drawing, the JyokenPrint and Zero handlers read those
 * slots by position to show, hide or fill fields on each page.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using System;
    using System.Data;
    using System.Collections.Generic;

    /// <summary>
    /// 類似業種比準方式で計算させる相続財産価額の計算の明細書の印刷イベントを定義します。
    /// </summary>
    internal class PrintHHZ050 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
    {
        /// <summary>
        /// Row count per page for each detail list. The nested draw class also uses it to find the
        /// totals row at index ROWNUM_PERPAGE - 1 (18).
        /// </summary>
        public static int ROWNUM_PERPAGE = 19;

        /// <summary>
        /// Empty copies of the HHZ0502 and HHZ0503 tables. They never keep rows and serve only to
        /// create detached totals rows with the same columns; MakeDataTable rebuilds them on every
        /// selection.
        /// </summary>
        private System.Data.DataTable camelDataTableHHZ0502 = null;
        private System.Data.DataTable camelDataTableHHZ0503 = null;

        /// <summary>
        /// 類似業種比準方式で計算させる相続財産価額の計算の明細書を初期化します。
        /// </summary>
        /// <param name="id_">Sozoku_PrtMngG_2.xlis 用の印刷ID</param>
        /// <param name="dm_">印刷対象となるデータがある DataManager クラスのオブジェクト</param>
        public PrintHHZ050(string id_, Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawHHZ050("HHZ050", "SozokPrn31.dll", dm_));
            this.DBID = "HHZ0501";
            this.SortCol = "VIEWIDX";
        }

        /// <summary>
        /// Copies each table, then clears the copy's rows so that only the column layout remains.
        /// Any exception is swallowed, so on failure a field keeps its previous value, which is
        /// null before the first successful call.
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                this.camelDataTableHHZ0502 = ((DB)this.DataManager.T).HHZ0502.Copy();
                this.camelDataTableHHZ0502.Rows.Clear();

                this.camelDataTableHHZ0503 = ((DB)this.DataManager.T).HHZ0503.Copy();
                this.camelDataTableHHZ0503.Rows.Clear();
            }
            catch { }
        }

        /// <summary>
        /// 計算対象の画面のカレントレコードセットを更新して、印刷イベントに受け渡します。帳票印刷対象のグリッドコントロールの行選択毎にイベントが発生します。
        /// </summary>
        /// <param name="columnName_">主キー項目または印刷作成コード項目等の別名</param>
        /// <param name="value_">選択行のレコードの主キー値</param>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            // Refreshes the empty copies before any totals row is created below.
            MakeDataTable();

            // The filter is plain concatenation: a columnName_ of "C1=" with value 7 gives "C1=7".
            // The same expression is applied to every table below.
            string jyoken = columnName_ + value_.ToString();

            var selectedDrawCls = (Hand.Fendevio.Sozok31.Print.SozokuDrawClass)drawClasses[0];
            // Slot layout that DrawHHZ050 relies on: slot 0 holds HHZ0501 rows sorted by VIEWIDX,
            // slots 1 and 2 hold the HHZ0502 and HHZ0503 detail lists, and slot 3 holds HHZ0101
            // rows sorted by C10.
            selectedDrawCls.DataRows = new DataRow[4][];
            selectedDrawCls.DataRows[0] = ((DB)this.DataManager.T).HHZ0501.Select(jyoken, "VIEWIDX");
            selectedDrawCls.DataRows[3] = ((DB)this.DataManager.T).HHZ0101.Select(jyoken, "C10");

            DataRow[] drows_C102 = ((DB)this.DataManager.T).HHZ0502.Select(jyoken, "C3") as DB.HHZ0502Row[];
            DataRow[] drows_C103 = ((DB)this.DataManager.T).HHZ0503.Select(jyoken, "C3") as DB.HHZ0503Row[];

            // TrimEmptyRow takes the array by ref and returns a count. That count, not the array
            // length, decides the paging and bounds the totals loops.
            int rowsCount_C102 = PrintSozokuCommonCls.TrimEmptyRow(ref drows_C102, ((DB)this.DataManager.T).HHZ0502, "C1", "C3");
            int rowsCount_C103 = PrintSozokuCommonCls.TrimEmptyRow(ref drows_C103, ((DB)this.DataManager.T).HHZ0503, "C1", "C3");

            // A second page is needed when either list exceeds 19 rows. In that case both slots
            // are rebuilt from lists, even if only one list overflows.
            if (Math.Max(rowsCount_C102, rowsCount_C103) > ROWNUM_PERPAGE)
            {
                // DataManager event raising is switched off while the totals rows are built. The
                // previous setting is restored in finally, even if an exception leaves the block.
                var invokeBeforeDt = this.DataManager.InvokeEvent;
                try
                {
                    this.DataManager.InvokeEvent = false;

                    decimal totalC102 = 0;
                    decimal totalC103 = 0;

                    DataRow row02 = null;
                    if (rowsCount_C102 > ROWNUM_PERPAGE)
                    {
                        //次葉集計ロジック（C102）
                        totalC102 = 0;
                        totalC103 = 0;
                        // Sums every row from index 18 up to the trimmed count. For example, 25
                        // rows give indices 18 to 24, so seven rows supply the C102 and C103
                        // totals.
                        for (int C102No = ROWNUM_PERPAGE - 1; C102No < rowsCount_C102; C102No++)
                        {
                            totalC102 += ((DB.HHZ0502Row)drows_C102[C102No]).C102;
                            totalC103 += ((DB.HHZ0502Row)drows_C102[C102No]).C103;
                        }

                        // The totals row comes from the empty copy and is never added to a table.
                        // Only C101, C102 and C103 are set on it.
                        row02 = camelDataTableHHZ0502.NewRow();
                        row02["C101"] = "次　葉　合　計";
                        row02["C102"] = totalC102;
                        row02["C103"] = totalC103;
                    }

                    DataRow row03 = null;
                    if (rowsCount_C103 > ROWNUM_PERPAGE)
                    {
                        //次葉集計ロジック（C103）
                        totalC102 = 0;
                        totalC103 = 0;
                        for (int C103No = ROWNUM_PERPAGE - 1; C103No < rowsCount_C103; C103No++)
                        {
                            totalC102 += ((DB.HHZ0503Row)drows_C103[C103No]).C102;
                            totalC103 += ((DB.HHZ0503Row)drows_C103[C103No]).C103;
                        }

                        row03 = camelDataTableHHZ0503.NewRow();
                        row03["C101"] = "次　葉　合　計";
                        row03["C102"] = totalC102;
                        row03["C103"] = totalC103;
                    }

                    //次葉ページ用に配列を作成
                    var drowsNext_C102 = new List<DataRow>(drows_C102);
                    var drowsNext_C103 = new List<DataRow>(drows_C103);

                    // Inserting at index 18 puts the totals row in the last position of page one
                    // and moves the former row 18 and later rows down one place. With 25 rows, the
                    // list grows to 26 entries.
                    if (rowsCount_C102 > ROWNUM_PERPAGE)
                    {
                        drowsNext_C102.Insert(ROWNUM_PERPAGE - 1, row02);
                    }
                    if (rowsCount_C103 > ROWNUM_PERPAGE)
                    {
                        drowsNext_C103.Insert(ROWNUM_PERPAGE - 1, row03);
                    }

                    selectedDrawCls.DataRows[1] = drowsNext_C102.ToArray();
                    selectedDrawCls.DataRows[2] = drowsNext_C103.ToArray();

                    // Two pages are printed whenever either list overflows; the draw class tells
                    // them apart by CurPageNo.
                    selectedDrawCls.MaxPageNo = 2;
                }
                finally
                {
                    this.DataManager.InvokeEvent = invokeBeforeDt;
                }
            }
            else
            {
                // Without overflow, the trimmed arrays are passed through unchanged and a single
                // page is printed.
                selectedDrawCls.DataRows[1] = drows_C102;
                selectedDrawCls.DataRows[2] = drows_C103;

                selectedDrawCls.MaxPageNo = 1;
            }
        }

        /// <summary>
        /// 類似業種比準方式で計算させる相続財産価額の計算の明細書のイベントクラスです。
        /// </summary>
        private class DrawHHZ050 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
        {
            /// <summary>
            /// SozokuDrawClassを初期化します。
            /// </summary>
            /// <param name="id_">帳票印刷を定義した Sozoku_PrtMngG_2.xls の印刷ID</param>
            /// <param name="printdll_">印刷時の位置座標データ（.xml）が保存された帳票分離ファイルの名前の既定値</param>
            /// <param name="dm_">印刷対象となるデータがあるデータマネージャ（DataManager）クラスのオブジェクト</param>
            public DrawHHZ050(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Both handlers are attached once per draw object, and the base draw class raises
                // them for output fields.
                this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
                this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(Zero);
            }

            private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
            {
                // Fields with the "次葉" condition are hidden on page one. On later pages they show
                // values from the totals row, which exists only when the list has more than 19
                // entries.
                if (outrec_.Jyoken.個別判定要素 == "次葉")
                {
                    //総括表ページ
                    if (this.CurPageNo == 1)
                    {
                        outrec_.IsPrint = false;
                    }
                    else
                    {
                        //明細表ページ
                        var HHZ0502Row = (DB.HHZ0502Row)null;
                        var HHZ0503Row = (DB.HHZ0503Row)null;
                        switch (outrec_.FieldName.ToString())
                        {
                            case "PRINT_C102":
                                {
                                    if (this.DataRows[1].Length > ROWNUM_PERPAGE)
                                    {
                                        HHZ0502Row = (DB.HHZ0502Row)this.DataRows[1][ROWNUM_PERPAGE - 1];
                                        // The format adds thousands separators and always prints
                                        // at least one digit, so a zero total appears as "0".
                                        outrec_.Text[0] = HHZ0502Row.C102.ToString("###,###,###,###,###,##0");
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                                break;
                            case "PRINT_C103":
                                {
                                    if (this.DataRows[1].Length > ROWNUM_PERPAGE)
                                    {
                                        // PRINT_C103 also reads the HHZ0502 list and takes its
                                        // C103 total. PRINT_C202 and PRINT_C203 read the HHZ0503
                                        // list instead.
                                        HHZ0502Row = (DB.HHZ0502Row)this.DataRows[1][ROWNUM_PERPAGE - 1];
                                        outrec_.Text[0] = HHZ0502Row.C103.ToString("###,###,###,###,###,##0");
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                                break;
                            case "PRINT_C202":
                                {
                                    if (this.DataRows[2].Length > ROWNUM_PERPAGE)
                                    {
                                        HHZ0503Row = (DB.HHZ0503Row)this.DataRows[2][ROWNUM_PERPAGE - 1];
                                        outrec_.Text[0] = HHZ0503Row.C102.ToString("###,###,###,###,###,##0");
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                                break;
                            case "PRINT_C203":
                                {
                                    if (this.DataRows[2].Length > ROWNUM_PERPAGE)
                                    {
                                        HHZ0503Row = (DB.HHZ0503Row)this.DataRows[2][ROWNUM_PERPAGE - 1];
                                        outrec_.Text[0] = HHZ0503Row.C103.ToString("###,###,###,###,###,##0");
                                    }
                                    else
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                                break;
                            default:
                                break;
                        }
                    }
                }


                // Exceptions raised here, such as a recno_ beyond the HHZ0101 rows in slot 3, are
                // swallowed, and the field keeps the settings made above.
                try
                {
                    switch (outrec_.Jyoken.個別判定要素)
                    {
                        case "HANTEI":
                            {
                                var row = (DB.HHZ0101Row)this.DataRows[3][recno_];
                                // Passes the HHZ0101 row's C1 to HyokaPatternHantei. PATTERN1 and
                                // PATTERN2 fields print only when camelPatternNum is 1 or 2
                                // respectively.
                                HyokaPatternHantei(row.C1);
                            }
                            break;
                        case "HANTEI1":
                            {
                                var row = (DB.HHZ0101Row)this.DataRows[3][recno_];
                                // Chooses one of two fixed texts from C19 and C20. A C19 of 29 or
                                // more, or a C19 of 28 with a C20 of 4 or more, gives "37"; for
                                // example, C19 = 28 with C20 = 3 gives "38".
                                if (row.C19 >= 29 || (row.C19 == 28 && row.C20 >= 4))
                                {
                                    outrec_.Text[0] = "37";
                                }
                                else
                                {
                                    outrec_.Text[0] = "38";
                                }
                            }
                            break;
                        case "PATTERN1":
                            {
                                outrec_.IsPrint = camelPatternNum == 1 ? true : false;
                            }
                            break;
                        case "PATTERN2":
                            {
                                outrec_.IsPrint = camelPatternNum == 2 ? true : false;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Answers for four detail fields by checking the other amount of the same row. A C102
            /// field returns true when C103 is non-zero, and a C103 field when C102 is non-zero;
            /// every other case returns false.
            /// </summary>
            private bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    case "HHZ050_D_2_C102":
                        // recno_ indexes the list including any inserted totals row, so index 18
                        // refers to the totals row when the list overflowed.
                        if (((DB.HHZ0502Row)this.DataRows[1][recno_]).C103 != 0)
                            return true;
                        break;
                    case "HHZ050_D_2_C103":
                        if (((DB.HHZ0502Row)this.DataRows[1][recno_]).C102 != 0)
                            return true;
                        break;
                    case "HHZ050_D_3_C102":
                        if (((DB.HHZ0503Row)this.DataRows[2][recno_]).C103 != 0)
                            return true;
                        break;
                    case "HHZ050_D_3_C103":
                        if (((DB.HHZ0503Row)this.DataRows[2][recno_]).C102 != 0)
                            return true;
                        break;
                    default:
                        return false;
                }
                return false;
            }
        }
    }
}
