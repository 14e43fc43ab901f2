/*
 * Builds the row arrays for a paged printout from one main table (S082S01) and two detail tables
 * (S082S02, S082002), then decides field by field what prints. For each main row, sorted by C10,
 * it gets that row's detail rows and works out how many pages each detail list needs. The larger
 * count becomes the page count for that row. Each detail list is padded with blank rows to fill
 * those pages, and the same number of main-table rows is appended, carrying page flags in C1. The
 * nested draw class reads those C1 flags for the current page to hide fields or answer its zero
 * checks.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    class PrintS082S0 : SozokuPrintClass
    {
        /// <summary>
        /// Detail slots per page for S082002; each main row reserves max pages times this many
        /// S082002 slots.
        /// </summary>
        private const int PAGE_S082002 = 7;
        /// <summary>
        /// Detail slots per page for S082S02, used the same way as PAGE_S082002.
        /// </summary>
        private const int PAGE_S082S02 = 3;
        /// <summary>
        /// Empty copies of the three source tables, used only as templates so NewRow yields blank
        /// rows with the right columns; MakeDataTable must run before they are used.
        /// </summary>
        private DataTable camelDataTableS082S01;
        private DataTable camelDataTableS082S02;
        private DataTable camelDataTableS082002;

        /// <summary>
        /// Registers the draw class that renders this form from SozokPrn31.dll.
        /// </summary>
        public PrintS082S0(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawS082S0(id_, "SozokPrn31.dll", dm_));
        }

        /// <summary>
        /// Copies each source table's schema and data, then clears the rows so only the column
        /// layout is kept. If any copy throws, the exception is swallowed and the later fields stay
        /// null.
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                this.camelDataTableS082S01 = (DataManager.T as DB).S082S01.Copy();
                this.camelDataTableS082S01.Rows.Clear();
                this.camelDataTableS082002 = (DataManager.T as DB).S082002.Copy();
                this.camelDataTableS082002.Rows.Clear();
                this.camelDataTableS082S02 = (DataManager.T as DB).S082S02.Copy();
                this.camelDataTableS082S02.Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The filter is the column text with the number appended, so ("C1=", 5) gives the filter
        /// "C1=5".
        /// </summary>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            this.MakeDataTable();
            this.MeisaiSetting(columnName_ + value_.ToString());
        }

        /// <summary>
        /// An empty filter selects every S082S01 row.
        /// </summary>
        public override void SetSelectedItems()
        {
            this.MakeDataTable();
            this.MeisaiSetting(string.Empty);
        }

        /// <summary>
        /// Fills each draw class's DataRows, indexed by DB_ID, page block by page block. For each
        /// main row the detail blocks are laid out first and the main block after, all sized to the
        /// same max so they stay aligned by page. Any exception ends the run silently.
        /// </summary>
        private void MeisaiSetting(string Where_)
        {
            int j1 = 1;
            int j2 = 1;
            int max = 1;
            int MaxPage = 0;
            DB.S082S01Row rS082S01Row;
            DataRow[] S082S01;
            DataRow[] S082S02;
            DataRow[] S082002;
            try
            {
                foreach (SozokuDrawClass syu in drawClasses)
                {
                    // Main rows come back sorted by C10, which fixes the order of the page blocks.
                    S082S01 = (DataManager.T as DB).S082S01.Select(Where_, "C10");
                    // Three slots, one per DB_ID table, each starting null so the first SetDBMain
                    // or SetDBMeisai call allocates it.
                    syu.DataRows = new DataRow[3][];
                    for (int recno = 0; recno < S082S01.Length; recno++)
                    {
                        rS082S01Row = S082S01[recno] as DB.S082S01Row;
                        S082S02 = (DataManager.T as DB).S082S02.Select("C1=" + rS082S01Row.C1,
                                                                       "C20");
                        // Only S082002 rows with a nonzero C102 are used first, sorted by C5.
                        S082002 = (DataManager.T as DB).S082002.Select("C1=" + rS082S01Row.C1 + " AND " +
                                                                       "C102" + "<>0",
                                                                       "C5");
                        // With no such rows, it falls back to the row whose C5 equals 1, with no
                        // sort order.
                        if (S082002.Length == 0)
                        {
                            S082002 = (DataManager.T as DB).S082002.Select("C1=" + rS082S01Row.C1 + " AND " +
                                                                           "C5" + "=1");
                        }
                        // j1 and j2 are the page counts each detail list needs at its own slots
                        // per page; SetDBMain uses them to mark each list's last page.
                        j1 = PrintSozokuCommonCls.PageHantei(PAGE_S082S02, S082S02.Length);
                        j2 = PrintSozokuCommonCls.PageHantei(PAGE_S082002, S082002.Length);
                        // The main row takes as many pages as its longer detail list, e.g. j1 = 2
                        // and j2 = 1 gives max = 2.
                        max = SozokuUtility.Biggest(new int[] { j1, j2 });
                        // Both detail blocks are added before the main block; each of the three
                        // arrays grows by max pages for this main row.
                        SetDBMeisai(S082S02, syu, max, (int)DB_ID.S082S02, PAGE_S082S02);
                        SetDBMeisai(S082002, syu, max, (int)DB_ID.S082002, PAGE_S082002);
                        // Adds max main rows, one per page, so the flags and copied columns land
                        // on the right pages.
                        SetDBMain(rS082S01Row, syu, (int)DB_ID.S082S01, max, j1, j2);
                        // Running total across all main rows; it becomes the page count of the
                        // whole printout.
                        MaxPage += max;
                    }
                    // An empty selection leaves these arrays null; they are replaced with empty
                    // arrays so the draw code can check Length without a null test.
                    if (syu.DataRows[(int)DB_ID.S082S01] == null) { syu.DataRows[(int)DB_ID.S082S01] = new DataRow[0]; }
                    if (syu.DataRows[(int)DB_ID.S082S02] == null) { syu.DataRows[(int)DB_ID.S082S02] = new DataRow[0]; }
                    if (syu.DataRows[(int)DB_ID.S082002] == null) { syu.DataRows[(int)DB_ID.S082002] = new DataRow[0]; }
                    // Even with no data, one page is reported.
                    syu.SetMaxPageNo(MaxPage == 0 ? 1 : MaxPage);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends MaxPage_ rows for one main row to the S082S01 array. The first row gets a copy
        /// of the main row with C1 reset to the Page1Out flag. The row on page MaxPage1_ gets
        /// Page2Out and the columns that print there, and the row on page MaxPage2_ gets Page3Out
        /// and its columns. Trace with len = 0, MaxPage_ = 2, MaxPage1_ = 2, MaxPage2_ = 1: row 0
        /// holds Page1Out and Page3Out, and row 1 holds Page2Out.
        /// </summary>
        private void SetDBMain(DB.S082S01Row S082S01Row_,SozokuDrawClass dc_, int DBID_, int MaxPage_, int MaxPage1_, int MaxPage2_)
        {
            int len = 0;
            try
            {
                // len stays 0 on first use; otherwise it is the old length, so the new block
                // starts where the previous main row's block ended.
                if (dc_.DataRows[DBID_] == null)
                {
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_];
                }
                else
                {
                    len = dc_.DataRows[DBID_].Length;
                    Array.Resize(ref dc_.DataRows[DBID_], dc_.DataRows[DBID_].Length + MaxPage_);
                }
                // Every page row starts blank, apart from C12, which is copied onto each page.
                for (int i = len; i < dc_.DataRows[DBID_].Length; i++)
                {
                    dc_.DataRows[DBID_][i] = camelDataTableS082S01.NewRow();
                    dc_.DataRows[DBID_][i]["C12"] = S082S01Row_.C12;
                }
                // The full copy also overwrites C1 with the source value, so C1 is cleared next
                // and then reused as the flag field.
                dc_.DataRows[DBID_][len].ItemArray = (object[])S082S01Row_.ItemArray.Clone();

                // 先頭に以下を付加
                dc_.DataRows[DBID_][len]["C1"] = 0;
                // 出力フラグ(ページNo=1)
                dc_.DataRows[DBID_][len]["C1"] = (int)dc_.DataRows[DBID_][len]["C1"] | (int)FLG.Page1Out;
                // Marks the page that holds the last S082S02 page, then copies there the columns
                // that print on that page.
                dc_.DataRows[DBID_][len + (MaxPage1_ - 1)]["C1"] = (int)dc_.DataRows[DBID_][len + (MaxPage1_ - 1)]["C1"] | (int)FLG.Page2Out;
                dc_.DataRows[DBID_][len + (MaxPage1_ - 1)]["C1101"] = S082S01Row_.C1101;
                dc_.DataRows[DBID_][len + (MaxPage1_ - 1)]["C1351"] = S082S01Row_.C1351;
                dc_.DataRows[DBID_][len + (MaxPage1_ - 1)]["C351"] = S082S01Row_.C351;
                dc_.DataRows[DBID_][len + (MaxPage1_ - 1)]["C2351"] = S082S01Row_.C2351;

                // Marks the page that holds the last S082002 page; when j1 equals j2, both flags
                // are ORed onto the same row.
                dc_.DataRows[DBID_][len + (MaxPage2_ - 1)]["C1"] = (int)dc_.DataRows[DBID_][len + (MaxPage2_ - 1)]["C1"] | (int)FLG.Page3Out;
                dc_.DataRows[DBID_][len + (MaxPage2_ - 1)]["C1101"] = S082S01Row_.C1101;
                dc_.DataRows[DBID_][len + (MaxPage2_ - 1)]["C201"] = S082S01Row_.C201;
                dc_.DataRows[DBID_][len + (MaxPage2_ - 1)]["C202"] = S082S01Row_.C202;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Appends MaxPage_ times PageMeisai_ slots to one detail array and fills the front of the
        /// new block with the given rows. Unused slots stay blank. For example, 4 S082S02 rows with
        /// MaxPage_ 2 and 3 slots per page give 6 slots: 4 real rows and 2 blanks.
        /// </summary>
        private void SetDBMeisai(DataRow[] TargetRow_, SozokuDrawClass dc_, int MaxPage_, int DBID_, int PageMeisai_)
        {
            int len = 0;
            try
            {
                if (dc_.DataRows[DBID_] == null)
                {
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_ * PageMeisai_];
                }
                else
                {
                    len = dc_.DataRows[DBID_].Length;
                    Array.Resize(ref dc_.DataRows[DBID_], dc_.DataRows[DBID_].Length + (MaxPage_ * PageMeisai_));
                }
                // Each new slot gets a blank row from the template that matches the target table.
                for (int i = len; i < dc_.DataRows[DBID_].Length; i++)
                {
                    dc_.DataRows[DBID_][i] = (DBID_ == (int)DB_ID.S082S02) ? camelDataTableS082S02.NewRow() : camelDataTableS082002.NewRow();
                    dc_.DataRows[DBID_][i].ItemArray = (DBID_ == (int)DB_ID.S082S02) ? (object[])camelDataTableS082S02.NewRow().ItemArray.Clone() : (object[])camelDataTableS082002.NewRow().ItemArray.Clone();
                }
                // Copying stops when the rows run out or when the block is full. The real rows are
                // stored as references to the source table's rows, not copies.
                for (int i = 0; i < (MaxPage_ * PageMeisai_); i++)
                {
                    if (TargetRow_.Length <= i)
                    {
                        break;
                    }
                    dc_.DataRows[DBID_][len] = TargetRow_[i];
                    len++;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Renders the S082S0 form. Its two handlers read the S082S01 row for the current page and
        /// use the flag bits in its C1 to decide what to print.
        /// </summary>
        private class DrawS082S0 : SozokuDrawClass
        {
            public DrawS082S0(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) {
                // Delegate.Combine adds these handlers to any already attached instead of
                // replacing them.
                this.onJyokenZero = (JyokenZero)System.Delegate.Combine(this.onJyokenZero, new JyokenZero(Exec_JyokenZero));
                this.onJudgeJyoken = (judgeJyoken)System.Delegate.Combine(this.onJudgeJyoken, new judgeJyoken(Exec_judgeJyoken));
            }
            /// <summary>
            /// For fields whose 要素１ is "1", the record index becomes the current page index, so
            /// those fields read the main row laid out for that page rather than a detail slot.
            /// </summary>
            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                if ((string)outrec_.FieldName.要素１ == "1")
                {
                    recno_ = base.CurPageNo - 1;
                }
                base.OnDataManager(ref outrec_, recno_);
            }
            /// <summary>
            /// Returns true only for the listed fields, and only when the current page's flags and
            /// values meet the case below. Unlisted fields, unmet conditions and any exception all
            /// give false.
            /// </summary>
            public Boolean Exec_JyokenZero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                byte jyoukenhubetsu;
                try
                {
                    // C1 of the current page's main row holds the flags set in SetDBMain; it is
                    // parsed back from text into a byte.
                    jyoukenhubetsu = byte.Parse(base.DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1"].ToString());

                    switch (fieldname_.ToString())
                    {
                        // 相続時精算課税(S082S01)
                        case "S082S0_D_1_C1102":

                        case "S082S0_D_1_C1104":
                        case "S082S0_D_1_C2104":
                        case "S082S0_D_1_C1111":
                        case "S082S0_D_1_C1112":
                        case "S082S0_D_1_C1121":
                        case "S082S0_D_1_C1131":
                        case "S082S0_D_1_C1132":

                        case "S082S0_D_1_C2101":
                        case "S082S0_D_1_C2102":
                        case "S082S0_D_1_C2111":
                        case "S082S0_D_1_C2112":
                        case "S082S0_D_1_C2121":
                        case "S082S0_D_1_C2131":
                        case "S082S0_D_1_C2132":

                        case "S082S0_D_1_C1301":
                        case "S082S0_D_1_C1311":
                        case "S082S0_D_1_C1313":
                        case "S082S0_D_1_C1321":
                        case "S082S0_D_1_C1323":
                        case "S082S0_D_1_C1331":
                        case "S082S0_D_1_C1332":
                        case "S082S0_D_1_C1341":

                        case "S082S0_D_1_C2301":
                        case "S082S0_D_1_C2311":
                        case "S082S0_D_1_C2313":
                        case "S082S0_D_1_C2321":
                        case "S082S0_D_1_C2323":
                        case "S082S0_D_1_C2331":
                        case "S082S0_D_1_C2332":
                        case "S082S0_D_1_C2341":

                            {
                                // On pages that carry the bit tested by mask 2 against
                                // FLG.Page1Out, these fields return whether the main row's C1101
                                // is nonzero.
                                if ((jyoukenhubetsu & 2) == (int)FLG.Page1Out)
                                {
                                    return ((decimal)DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1101"] != decimal.Zero);
                                }
                                break;
                            }
                        case "S082S0_D_1_C101":

                        case "S082S0_D_1_C102":
                        case "S082S0_D_1_C104":
                        case "S082S0_D_1_C111":
                        case "S082S0_D_1_C112":
                        case "S082S0_D_1_C121":
                        case "S082S0_D_1_C131":
                        case "S082S0_D_1_C132":

                        case "S082S0_D_1_C301":
                        case "S082S0_D_1_C311":
                        case "S082S0_D_1_C313":
                        case "S082S0_D_1_C321":
                        case "S082S0_D_1_C323":
                        case "S082S0_D_1_C331":
                        case "S082S0_D_1_C332":
                        case "S082S0_D_1_C341":

                        {
                            // These fields return true purely on the Page1Out bit, whatever their
                            // values.
                            return ((jyoukenhubetsu & 2) == (int)FLG.Page1Out);
                        }

                        // This field and the three below it test their own paired column (C1103,
                        // C1122, C1312, C1322) instead of C1101.
                        case "S082S0_D_1_C2103":
                        {
                            if ((jyoukenhubetsu & 2) == (int)FLG.Page1Out)
                                return ((decimal)DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1103"] != decimal.Zero);
                                break;
                        }
                        case "S082S0_D_1_C2122":
                        {
                            if ((jyoukenhubetsu & 2) == (int)FLG.Page1Out)
                                return ((decimal)DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1122"] != decimal.Zero);
                                break;
                        }
                        case "S082S0_D_1_C2312":
                        {
                            if ((jyoukenhubetsu & 2) == (int)FLG.Page1Out)
                                return ((decimal)DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1312"] != decimal.Zero);
                                break;
                        }
                        case "S082S0_D_1_C2322":
                        {
                            if ((jyoukenhubetsu & 2) == (int)FLG.Page1Out)
                                return ((decimal)DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1322"] != decimal.Zero);
                                break;
                        }
                        // 下部(S082S02)
                        case "S082S0_D_2_C2101":
                        {
                            // The detail field uses recno_ as its index in the S082S02 slots, and
                            // the bounds check avoids reading past the array.
                            if (DataRows[(int)(DB_ID.S082S02)].Length > recno_ && (decimal)DataRows[(int)(DB_ID.S082S02)][recno_]["C1101"] != decimal.Zero)
                                return true;
                            break;
                        }

                        case "S082S0_D_1_C1351":
                        case "S082S0_D_1_C2351":
                        {
                            // C1101 was copied onto the Page2Out row in SetDBMain, so this test
                            // also works on a page that is not the first.
                            if ((jyoukenhubetsu & 4) == (int)FLG.Page2Out && (decimal)DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1101"] != decimal.Zero)
                                return true;
                            break;
                        }
                        case "S082S0_D_1_C351":
                        {
                            return ((jyoukenhubetsu & 4) == (int)FLG.Page2Out);
                        }
                        // These fields follow only the Page3Out bit, the mask 8 test.
                        case "S082S0_D_1_C201":
                        case "S082S0_D_1_C202":
                        {
                            return ((jyoukenhubetsu & 8) == (int)FLG.Page3Out);
                        }
                    }
                }
                catch{}
                return false;
            }
            /// <summary>
            /// Only ever clears IsPrint: it hides fields whose page flag is missing, and hides an
            /// S082002 field when its row is absent or has a zero factor. Exceptions are swallowed,
            /// leaving IsPrint as it was.
            /// </summary>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                byte jyoukenhubetsu;
                try
                {
                    jyoukenhubetsu = byte.Parse(base.DataRows[(int)(DB_ID.S082S01)][base.CurPageNo - 1]["C1"].ToString());

                    switch (outrec_.FieldName.ToString())
                    {
                        case "S08200_D_3_C111":
                            {
                                // The check applies only when the field's condition has 実体なし set.
                                if (outrec_.Jyoken.実体なし == false)
                                    break;
                                if (DataRows[(int)DB_ID.S082002].Length <= recno_) { outrec_.IsPrint = false; break; }
                                // A product of zero means C111 or C112 is zero, and either one
                                // hides the field.
                                if (((int)DataRows[(int)DB_ID.S082002][recno_]["C111"] *
                                    (int)DataRows[(int)DB_ID.S082002][recno_]["C112"]) == 0)
                                { outrec_.IsPrint = false; break; }
                                break;
                            }
                        // 相続時精算課税(S082S01)
                        case "S082S0_D_1_C1101":
                        case "S082S0_D_1_C1102":
                        case "S082S0_D_1_C1111":
                        case "S082S0_D_1_C1112":
                        case "S082S0_D_1_C1121":
                        case "S082S0_D_1_C1122":
                        case "S082S0_D_1_C1131":
                        case "S082S0_D_1_C1132":

                        case "S082S0_D_1_C1301":
                        case "S082S0_D_1_C1311":
                        case "S082S0_D_1_C1312":
                        case "S082S0_D_1_C1313":
                        case "S082S0_D_1_C1321":
                        case "S082S0_D_1_C1322":
                        case "S082S0_D_1_C1323":
                        case "S082S0_D_1_C1331":
                        case "S082S0_D_1_C1332":
                        case "S082S0_D_1_C1341":

                        case "S082S0_D_1_C101":
                        case "S082S0_D_1_C102":
                        case "S082S0_D_1_C111":
                        case "S082S0_D_1_C112":
                        case "S082S0_D_1_C121":
                        case "S082S0_D_1_C122":
                        case "S082S0_D_1_C131":
                        case "S082S0_D_1_C132":

                        case "S082S0_D_1_C301":
                        case "S082S0_D_1_C311":
                        case "S082S0_D_1_C312":
                        case "S082S0_D_1_C313":
                        case "S082S0_D_1_C321":
                        case "S082S0_D_1_C322":
                        case "S082S0_D_1_C323":
                        case "S082S0_D_1_C331":
                        case "S082S0_D_1_C332":
                        case "S082S0_D_1_C341":

                        case "S082S0_D_1_C2101":
                        case "S082S0_D_1_C2102":
                        case "S082S0_D_1_C2111":
                        case "S082S0_D_1_C2112":
                        case "S082S0_D_1_C2121":
                        case "S082S0_D_1_C2122":
                        case "S082S0_D_1_C2131":
                        case "S082S0_D_1_C2132":

                        case "S082S0_D_1_C2301":
                        case "S082S0_D_1_C2311":
                        case "S082S0_D_1_C2312":
                        case "S082S0_D_1_C2313":
                        case "S082S0_D_1_C2321":
                        case "S082S0_D_1_C2322":
                        case "S082S0_D_1_C2323":
                        case "S082S0_D_1_C2331":
                        case "S082S0_D_1_C2332":
                        case "S082S0_D_1_C2341":

                        case "S082S0_D_1_C1103":
                        case "S082S0_D_1_C103":
                        case "S082S0_D_1_C2103":

                        case "S082S0_D_1_C1104":
                        case "S082S0_D_1_C104":
                        case "S082S0_D_1_C2104":
                            {
                                // Fields in this group print only on the Page1Out page; the two
                                // groups below use the Page2Out and Page3Out bits the same way.
                                if ((jyoukenhubetsu & 2) != (int)FLG.Page1Out)
                                    outrec_.IsPrint = false;
                                break;
                            }
                        case "S082S0_D_1_C1351":
                        case "S082S0_D_1_C351":
                        case "S082S0_D_1_C2351":
                            {
                                if ((jyoukenhubetsu & 4) != (int)FLG.Page2Out)
                                    outrec_.IsPrint = false;
                                break;
                            }
                        case "S082S0_D_1_C201":
                        case "S082S0_D_1_C202":
                            {
                                if ((jyoukenhubetsu & 8) != (int)FLG.Page3Out)
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                            }
                    }
                }
                catch { }
            }
        }
    }
}
