/*
 * Lays out a multi-page form from three related tables and decides, page by page, which fields
 * print or count as zero. MeisaiSetting takes each S085S01 header in C10 order and appends its
 * S085S02 and S085002 detail rows to DataRows[1] and DataRows[2] in fixed-size page blocks. It
 * then appends one DataRows[0] row for each page of that header's span, with flags ORed into C1.
 * The draw class reads those flags through CurPageNo - 1, so DataRows[0] must hold exactly one row
 * per printed page. MakeDataTable must run first, because every page row and blank row is created
 * from its empty table copies.
 */
namespace Hand.Fendevio.Sozok31 {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Data;

    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.Sozok31.Print;

    class PrintS085S0 : SozokuPrintClass {
#region 変数
        /// <summary>
        /// Empty copies of the source table schemas, set by MakeDataTable. SetDBMain and
        /// SetDBMeisai create their page rows and blank rows from these with NewRow.
        /// </summary>
        DataTable camelDataTableS085S01;
        DataTable camelDataTableS085002;
        DataTable camelDataTableS085S02;

        /// <summary>
        /// Detail rows per page. S085002 rows fill DataRows[2] in blocks of 5 per page, and S085S02
        /// rows fill DataRows[1] in blocks of 3.
        /// </summary>
        private const int PAGE_S085002 = 5;
        private const int PAGE_S085S02 = 3;
#endregion

#region クラス内クラス
        /// <summary>
        /// Reads the flag byte that SetDBMain writes into C1 of each page row to decide which
        /// fields count as zero and which are hidden on the current page.
        /// </summary>
        class DrawS085S0 : SozokuDrawClass {
            public DrawS085S0(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                    // Both handlers are registered here, so the base draw class calls them for
                    // each field it lays out.
                    this.onJyokenZero += new DrawClass.JyokenZero(Exec_JyokenZero);
                    this.onJudgeJyoken += new DrawClass.judgeJyoken(Exec_judgeJyoken);
            }
            public override void OnDataManager(ref OutRecClass outrec_, int recno_) {
                // Fields whose first element is "1" are looked up by page rather than by record
                // number: page 2 reads index 1, which is the DataRows[0] row SetDBMain built for
                // that page. All other fields keep the record number they were given.
                int _recno = outrec_.FieldName.要素１ == "1" ? this.CurPageNo - 1 : recno_;
                base.OnDataManager(ref outrec_, _recno);
            }
            /// <summary>
            /// ゼロ条件を判定します
            /// </summary>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_) {
                try {
                    // Page flag byte. Bit 2 marks a header's first page, bit 4 the last of its
                    // S085S02 pages, and bit 8 the last of its S085002 pages. A header spanning a
                    // single page carries 2|4|8 = 14.
                    byte _kbn = byte.Parse(DataRows[0][this.CurPageNo - 1]["C1"].ToString());
                    switch (fieldname_.ToString()) {
                        case "S085S0_D_1_C101":
                        case "S085S0_D_1_C102":
                        case "S085S0_D_1_C104":
                        case "S085S0_D_1_C111":
                        case "S085S0_D_1_C121":
                        case "S085S0_D_1_C131":
                        case "S085S0_D_1_C301":
                        case "S085S0_D_1_C311":
                        case "S085S0_D_1_C313":
                        case "S085S0_D_1_C331":
                        case "S085S0_D_1_C332":
                        case "S085S0_D_1_C341":
                            // These fields count as zero on any first page, with no value check.
                            if ((_kbn & 2) == 2)
                                return true;
                            break;
                        case "S085S0_D_1_C1102":
                        case "S085S0_D_1_C1104":
                        case "S085S0_D_1_C1111":
                        case "S085S0_D_1_C1121":
                        case "S085S0_D_1_C1131":
                        case "S085S0_D_1_C1301":
                        case "S085S0_D_1_C1311":
                        case "S085S0_D_1_C1313":
                        case "S085S0_D_1_C1331":
                        case "S085S0_D_1_C1332":
                        case "S085S0_D_1_C1341":
                        case "S085S0_D_1_C2102":
                        case "S085S0_D_1_C2104":
                        case "S085S0_D_1_C2111":
                        case "S085S0_D_1_C2121":
                        case "S085S0_D_1_C2131":
                        case "S085S0_D_1_C2301":
                        case "S085S0_D_1_C2311":
                        case "S085S0_D_1_C2313":
                        case "S085S0_D_1_C2331":
                        case "S085S0_D_1_C2332":
                        case "S085S0_D_1_C2341":
                            // These fields also need a nonzero C1101 on the page row. C2101 below
                            // uses the same test, while C2103, C2122 and C2312 test C1103, C1122
                            // and C1312 instead.
                            if ((_kbn & 2) == 2)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1101"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2101":
                            if ((_kbn & 2) == 2)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1101"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2103":
                            if ((_kbn & 2) == 2)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1103"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2122":
                            if ((_kbn & 2) == 2)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1122"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2312":
                            if ((_kbn & 2) == 2)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1312"] != 0) return true;
                            break;
                        case "S085S0_D_1_C350":
                            // On bit-4 pages C350 counts as zero with no further check, C1350 and
                            // C2350 depend on C1101, and C2351, C2361 and C2362 depend on their
                            // matching 13xx column.
                            if ((_kbn & 4) == 4)
                                return true;
                            break;
                        case "S085S0_D_1_C1350":
                        case "S085S0_D_1_C2350":
                            if ((_kbn & 4) == 4)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1101"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2351":
                            if ((_kbn & 4) == 4)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1351"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2361":
                            if ((_kbn & 4) == 4)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1361"] != 0) return true;
                            break;
                        case "S085S0_D_1_C2362":
                            if ((_kbn & 4) == 4)
                                if ((decimal)DataRows[0][this.CurPageNo - 1]["C1362"] != 0) return true;
                            break;
                        case "S085S0_D_1_C201":
                            // C201 carries a value only on a bit-8 page, where SetDBMain copies it
                            // in.
                            if ((_kbn & 8) == 8)
                                return true;
                            break;
                        case "S085S0_D_2_C2101":
                            // A detail field. DataRows[1] is indexed by record number, and the
                            // length check keeps the lookup inside the S085S02 slots.
                            if (DataRows[1].Length > recno_)
                                if ((decimal)DataRows[1][recno_]["C1101"] != 0) return true;
                            break;
                    }
                } catch {
                }
                // Any exception, such as an unparsable C1 or a DBNull value that cannot be cast to
                // decimal, ends here, so the field is not treated as zero.
                return false;
            }

            /// <summary>
            /// IsPrint判定時に呼ばれるイベント処理
            /// </summary>
            void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_) {
                try {
                    // Same flag byte as in Exec_JyokenZero. If it cannot be read, the empty catch
                    // leaves IsPrint unchanged for every field.
                    byte _kbn = byte.Parse(DataRows[0][this.CurPageNo - 1]["C1"].ToString());
                    switch (outrec_.FieldName.ToString()) {
                        case "S08500_D_3_C111":
                            // Only when the condition has 実体なし set. The field is hidden when there
                            // is no DataRows[2] row for this record number, or when C111 times
                            // C112 is zero: with C111 = 3 and C112 = 0 the product is 0, so it is
                            // hidden.
                            if (outrec_.Jyoken.実体なし) {
                                if (recno_ >= DataRows[2].Length) {
                                    outrec_.IsPrint = false;
                                } else {
                                    if ((int)DataRows[2][recno_]["C111"] * (int)DataRows[2][recno_]["C112"] == 0) {
                                        outrec_.IsPrint = false;
                                    }
                                }
                            }
                            break;
                        case "S085S0_D_1_C1101":
                        case "S085S0_D_1_C1102":
                        case "S085S0_D_1_C1103":
                        case "S085S0_D_1_C1104":
                        case "S085S0_D_1_C1111":
                        case "S085S0_D_1_C1121":
                        case "S085S0_D_1_C1122":
                        case "S085S0_D_1_C1131":
                        case "S085S0_D_1_C101":
                        case "S085S0_D_1_C102":
                        case "S085S0_D_1_C103":
                        case "S085S0_D_1_C104":
                        case "S085S0_D_1_C111":
                        case "S085S0_D_1_C121":
                        case "S085S0_D_1_C122":
                        case "S085S0_D_1_C131":
                        case "S085S0_D_1_C2101":
                        case "S085S0_D_1_C2102":
                        case "S085S0_D_1_C2103":
                        case "S085S0_D_1_C2104":
                        case "S085S0_D_1_C2111":
                        case "S085S0_D_1_C2121":
                        case "S085S0_D_1_C2122":
                        case "S085S0_D_1_C2131":
                        case "S085S0_D_1_C1301":
                        case "S085S0_D_1_C1311":
                        case "S085S0_D_1_C1312":
                        case "S085S0_D_1_C1313":
                        case "S085S0_D_1_C1331":
                        case "S085S0_D_1_C1332":
                        case "S085S0_D_1_C1341":
                        case "S085S0_D_1_C301":
                        case "S085S0_D_1_C311":
                        case "S085S0_D_1_C312":
                        case "S085S0_D_1_C313":
                        case "S085S0_D_1_C331":
                        case "S085S0_D_1_C332":
                        case "S085S0_D_1_C341":
                        case "S085S0_D_1_C2301":
                        case "S085S0_D_1_C2311":
                        case "S085S0_D_1_C2312":
                        case "S085S0_D_1_C2313":
                        case "S085S0_D_1_C2331":
                        case "S085S0_D_1_C2332":
                        case "S085S0_D_1_C2341":
                            // First-page fields are hidden on every page without bit 2, so they
                            // appear once per header.
                            if ((_kbn & 2) != 2)
                                outrec_.IsPrint = false;
                            break;
                        case "S085S0_D_1_C1350":
                        case "S085S0_D_1_C1351":
                        case "S085S0_D_1_C1361":
                        case "S085S0_D_1_C1362":
                        case "S085S0_D_1_C350":
                        case "S085S0_D_1_C351":
                        case "S085S0_D_1_C361":
                        case "S085S0_D_1_C362":
                        case "S085S0_D_1_C2350":
                        case "S085S0_D_1_C2351":
                        case "S085S0_D_1_C2361":
                        case "S085S0_D_1_C2362":
                            // These fields are filled by SetDBMain only on the last S085S02 page
                            // of a header and are hidden on every other page.
                            if ((_kbn & 4) != 4)
                                outrec_.IsPrint = false;
                            break;
                        case "S085S0_D_1_C201":
                            // C201 prints only on the last S085002 page of a header.
                            if ((_kbn & 8) != 8)
                                outrec_.IsPrint = false;
                            break;
                    }
                } catch {
                }
            }
        }
#endregion

#region コンストラクタ
        public PrintS085S0(string id_, DataManager dm_)
            : base(id_, dm_) {
                // A single draw class is registered. MeisaiSetting loops over drawClasses and
                // fills its DataRows.
                this.drawClasses.Add(new DrawS085S0(id_, "SozokPrn31.dll", dm_));
        }

        /// <summary>
        /// 印刷イメージの雛形となるDataTable作成
        /// </summary>
        protected override void MakeDataTable() {
            // Copy brings both the schema and the rows, and clearing the rows leaves empty tables
            // whose NewRow gives rows of the right shape. If a step throws, the catch leaves the
            // remaining template fields at their previous value.
            try {
                this.camelDataTableS085S01 = ((DB)this.DataManager.T).S085S01.Copy();
                this.camelDataTableS085S01.Rows.Clear();

                this.camelDataTableS085002 = ((DB)this.DataManager.T).S085002.Copy();
                this.camelDataTableS085002.Rows.Clear();

                this.camelDataTableS085S02 = ((DB)this.DataManager.T).S085S02.Copy();
                this.camelDataTableS085S02.Rows.Clear();

            } catch {
            }
        }
#endregion

        /// <summary>
        /// 任意の列・値で印刷イメージのDataTableを作成
        /// </summary>
        public override void SetSelectedItems(string columnName_, int value_) {
            // The filter is the two arguments joined as text, so columnName_ must end with the
            // comparison: "C1=" and 5 give "C1=5".
            this.MakeDataTable();

            this.MeisaiSetting(columnName_ + value_.ToString());
        }
        public override void SetSelectedItems() {
            // An empty filter selects every S085S01 row.
            this.MakeDataTable();

            this.MeisaiSetting(string.Empty);
        }


        /// <summary>
        /// Rebuilds all three DataRows arrays header by header, appending to each array, and sets
        /// the page count to the sum of the header spans. An exception stops the build where it is,
        /// and whatever was filled so far stays in place.
        /// </summary>
        private void MeisaiSetting(string Where_) {
            int _maxPage = 1;
            int _maxPage1 = 1;
            int _maxPage2 = 1;
            int _maxPageTotal = 0;

            DB.S085S01Row _row_S085S01 = null;
            DataRow[] _rows_S085S01 = null;
            DataRow[] _rows_S085S02 = null;
            DataRow[] _rows_S085002 = null;

            try {
                foreach (SozokuDrawClass item in this.drawClasses) {
                    // DataRows is replaced here, discarding any earlier build. Index 0 holds page
                    // rows, 1 holds S085S02 slots and 2 holds S085002 slots.
                    _rows_S085S01 = ((DB)this.DataManager.T).S085S01.Select(Where_, "C10");
                    item.DataRows = new DataRow[3][];
                    for (int i = 0; i < _rows_S085S01.Length; i++) {
                        _row_S085S01 = (DB.S085S01Row)_rows_S085S01[i];

                        // Detail rows are tied to the header by C1. S085002 rows with a nonzero
                        // C102 are taken in C5 order.
                        _rows_S085S02 = ((DB)this.DataManager.T).S085S02.Select("C1=" + _row_S085S01.C1.ToString(), "C20");
                        _rows_S085002 = ((DB)this.DataManager.T).S085002.Select("C1=" + _row_S085S01.C1.ToString() + " AND C102<>0", "C5");
                        // If no S085002 row has a nonzero C102, the rows with C5=1 are used
                        // instead, with no sort order given.
                        if (_rows_S085002.Length == 0) _rows_S085002 = ((DB)this.DataManager.T).S085002.Select("C1=" + _row_S085S01.C1.ToString() + " AND C5=1");

                        // Page counts come from each section's per-page capacity. The span
                        // returned by Biggest sizes all three arrays for this header, so the
                        // DataRows[0] rows and the DataRows[1] and DataRows[2] blocks line up page
                        // for page.
                        _maxPage = PrintSozokuCommonCls.PageHantei(PAGE_S085S02, _rows_S085S02.Length);
                        _maxPage1 = PrintSozokuCommonCls.PageHantei(PAGE_S085002, _rows_S085002.Length);
                        _maxPage2 = SozokuUtility.Biggest(_maxPage, _maxPage1);

                        this.SetDBMeisai(_rows_S085S02, item, _maxPage2, 1, PAGE_S085S02);
                        this.SetDBMeisai(_rows_S085002, item, _maxPage2, 2, PAGE_S085002);

                        // Argument order matters: SetDBMain receives the span as MaxPage_, the
                        // S085S02 page count as MaxPage1_ and the S085002 page count as MaxPage2_.
                        this.SetDBMain(_row_S085S01, item, 0, _maxPage2, _maxPage, _maxPage1);                  // 元のテーブル

                        // Running total of spans; headers spanning 2 and 3 pages give a 5-page
                        // form.
                        _maxPageTotal = _maxPageTotal + _maxPage2;
                    }

                    // With no header rows nothing was allocated, so empty arrays are put in and
                    // later lookups find an array instead of null.
                    if (item.DataRows[0] == null) item.DataRows[0] = new DataRow[0];
                    if (item.DataRows[1] == null) item.DataRows[1] = new DataRow[0];
                    if (item.DataRows[2] == null) item.DataRows[2] = new DataRow[0];

                    // A form with no headers still reports one page.
                    item.SetMaxPageNo(_maxPageTotal == 0 ? 1 : _maxPageTotal);
                }
            } catch {
            }
        }

        /// <summary>
        /// 表題部等表示テーブルを作る
        /// </summary>
        private void SetDBMain(DB.S085S01Row S085S01Row_, SozokuDrawClass dc_, int DBID_, int MaxPage_, int MaxPage1_, int MaxPage2_) {
            // Index of this header's first page row, which is the array length before it grows.
            int _startTBLIDX = 0;
            try {
                // The array grows by MaxPage_ slots per header. The old array is evaluated before
                // the assignment inside the argument runs, so CopyTo copies the earlier headers'
                // rows into the front of the new array.
                if (dc_.DataRows[DBID_] == null) {
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_];
                } else {
                    _startTBLIDX = dc_.DataRows[DBID_].Length;
                    dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] = new DataRow[dc_.DataRows[DBID_].Length + MaxPage_], 0);
                }
                #region 基礎情報
                // Each new page row starts as an empty S085S01-shaped row that carries the
                // header's C12.
                for (int i = _startTBLIDX; i < dc_.DataRows[DBID_].Length; i++) {
                    dc_.DataRows[DBID_][i] = this.camelDataTableS085S01.NewRow();
                    dc_.DataRows[DBID_][i]["C12"] = S085S01Row_.C12;
                }

                // The first page row takes the whole header. C1 is then reset to 0 before bit 2 is
                // added, so the flags never come from the source row.
                dc_.DataRows[DBID_][_startTBLIDX].ItemArray = (object[])S085S01Row_.ItemArray.Clone();
                dc_.DataRows[DBID_][_startTBLIDX]["C1"] = 0;
                dc_.DataRows[DBID_][_startTBLIDX]["C1"] = (int)dc_.DataRows[DBID_][_startTBLIDX]["C1"] | 2;
                // Slot start + MaxPage1_ - 1 is the last S085S02 page. When MaxPage1_ is 1 this is
                // the first row itself and the bits combine to 2|4 = 6. The C1101, C13xx, C3xx and
                // C23xx values that follow are copied onto this row only.
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1"] = (int)dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1"] | 4;

                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1101"] = S085S01Row_.C1101;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1350"] = S085S01Row_.C1350;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1351"] = S085S01Row_.C1351;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1361"] = S085S01Row_.C1361;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C1362"] = S085S01Row_.C1362;

                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C350"] = S085S01Row_.C350;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C351"] = S085S01Row_.C351;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C361"] = S085S01Row_.C361;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C362"] = S085S01Row_.C362;

                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C2350"] = S085S01Row_.C2350;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C2351"] = S085S01Row_.C2351;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C2361"] = S085S01Row_.C2361;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage1_ - 1]["C2362"] = S085S01Row_.C2362;

                // Bit 8 goes on the last S085002 page, start + MaxPage2_ - 1. C1101 is copied here
                // as well, so both marked rows carry it for the zero checks.
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage2_ - 1]["C1"] = (int)dc_.DataRows[DBID_][_startTBLIDX + MaxPage2_ - 1]["C1"] | 8;

                dc_.DataRows[DBID_][_startTBLIDX + MaxPage2_ - 1]["C1101"] = S085S01Row_.C1101;
                dc_.DataRows[DBID_][_startTBLIDX + MaxPage2_ - 1]["C201"] = S085S01Row_.C201;
                #endregion
            } catch {
            }
        }

        /// <summary>
        /// 明細表示テーブルを作る
        /// </summary>
        private void SetDBMeisai(DataRow[] TargetRow_, SozokuDrawClass dc_, int MaxPage_, int DBID_, int PageMeisai_) {
            // Grows DataRows[DBID_] by MaxPage_ * PageMeisai_ slots: a 2-page span at 3 rows per
            // page adds 6, starting after the earlier headers' slots.
            int _startTBLIDX = 0;
            try {
                if (dc_.DataRows[DBID_] == null) {
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_ * PageMeisai_];
                } else {
                    _startTBLIDX = dc_.DataRows[DBID_].Length;
                    dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] = new DataRow[dc_.DataRows[DBID_].Length + MaxPage_ * PageMeisai_], 0);
                }
                // Every new slot first gets a blank row from the matching template, S085S02 when
                // DBID_ is 1 and S085002 otherwise. Slots with no source row therefore stay blank
                // rather than null.
                for (int i = _startTBLIDX; i < dc_.DataRows[DBID_].Length; i++) {
                    dc_.DataRows[DBID_][i] = (DBID_ == 1) ? camelDataTableS085S02.NewRow() : camelDataTableS085002.NewRow();
                    dc_.DataRows[DBID_][i].ItemArray = (DBID_ == 1) ? (object[])camelDataTableS085S02.NewRow().ItemArray.Clone() : (object[])camelDataTableS085002.NewRow().ItemArray.Clone();
                }

                #region 明細の記入
                // Source rows are placed in order from the block start, and the rows themselves
                // are stored, not copies. The loop stops when the source runs out, leaving the
                // remaining blanks, and never writes past the block size.
                for (int i = 0; i < MaxPage_ * PageMeisai_; i++) {
                    if (TargetRow_.Length <= i) {
                        break;
                    }
                    dc_.DataRows[DBID_][_startTBLIDX] = TargetRow_[i];
                    _startTBLIDX++;
                }
                #endregion

            } catch {
            }
        }
    }
}
