/*
 * Builds the print data for S0822S. For each S0822S1 row matching a filter, it gathers that row's
 * S0822S2 rows and S082202 rows and lays the three out in dc.DataRows as page-aligned sections.
 * Each target gets as many pages as its longer detail list needs: one main row per page in section
 * 0, and 3 or 7 slots per page in sections 1 and 2, padded with blank rows. C1 of the main rows
 * carries flags for the first page and for the last page of each detail list. The nested draw
 * class reads the current page's flags and values to decide which fields print. DataRows is filled
 * only by SetSelectedItems, which rebuilds the empty tables first.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Hand.Fendevio.Sozok31
{
    internal class PrintS0822S : Print.SozokuPrintClass
    {
        /// <summary>
        /// Empty copies of S0822S1, S0822S2 and S082202 made by MakeDataTable. They only supply
        /// schemas for NewRow, so padding rows get the right columns without being added to the DB
        /// tables.
        /// </summary>
        private System.Data.DataTable _dtableS0822S1;
        private System.Data.DataTable _dtableS0822S2;
        private DataTable _dtableS082202;
        /// <summary>
        /// SO82002: 1ページあたりの代襲相続行数　寄与分と共通)
        /// </summary>
        private const int PAGE_S082002 =7;
        /// <summary>
        /// S0822S2: 代襲相続受取分 1ページあたりの相続行数
        /// </summary>
        private const int PAGE_S0822S2 = 3;

        /// <summary>
        /// Registers the draw class whose DataRows MeisaiSetting fills.
        /// </summary>
        public PrintS0822S(string id_,Lambda.DataManager dm_)
            : base(id_,dm_)
        {
            drawClasses.Add(new DrawS0822S(id_, "SozokPrn31.dll", dm_));
        }

        /// <summary>
        /// Copy() takes schema and rows and Rows.Clear() drops the rows. An exception is swallowed
        /// and leaves the fields as they were, null until a call succeeds.
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                _dtableS0822S1 = (DataManager.T as DB).S0822S1.Copy();
                _dtableS0822S1.Rows.Clear();

                _dtableS082202 = (DataManager.T as DB).S082202.Copy();
                _dtableS082202.Rows.Clear();

                _dtableS0822S2 = (DataManager.T as DB).S0822S2.Copy();
                _dtableS0822S2.Rows.Clear();

            }
            catch
            {
            }
        }

        /// <summary>
        /// The filter is plain concatenation, so columnName_ must already hold the column and
        /// operator; for example "C1=" with 5 gives "C1=5". MakeDataTable runs first so blank rows
        /// use current schemas.
        /// </summary>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            MakeDataTable();
            MeisaiSetting(columnName_ + value_.ToString());
        }

        /// <summary>
        /// With an empty filter DataTable.Select returns every S0822S1 row.
        /// </summary>
        public override void SetSelectedItems()
        {
            MakeDataTable();
            MeisaiSetting(string.Empty);
        }

        /// <summary>
        /// Rebuilds the three sections of each draw class from scratch, taking targets in C10
        /// order. For each target, sections 1 and 2 grow by MaxPage2 times their rows per page and
        /// section 0 grows by MaxPage2. As a result, the main row for print page n is
        /// DataRows[0][n-1], and every target's detail span starts on a page boundary.
        /// </summary>
        private void MeisaiSetting(string Where_)
        {
            // 各ページごとの印刷回数=Max(各出力先の印刷回数)　　
            int MaxPage = 1;
            // MaxPage counts S0822S2 pages, MaxPage1 counts S082202 pages, and MaxPage2, their
            // maximum, is the page count of the whole target.
            int MaxPage1 = 1;
            int MaxPage2 = 1;

            // 各ページごとの印刷回数
            int TotalDBID = 0;

            // 対象のS0822S1のDataRow
            DB.S0822S1Row Target = null;
            // 条件に合ったS0822S1のDataRowのリスト
            DataRow[] TargetRow = null;
            // 条件に合ったS0822S1の受取分のDataRowリスト
            DataRow[] S0822S1Meisai = null;
            // 条件に合ったS082002のDataRowのリスト
            DataRow[] S082002Meisai = null;

            // An exception ends the build silently, keeping the sections filled so far and
            // skipping SetMaxPageNo.
            try
            {
                foreach (Print.SozokuDrawClass dc in this.drawClasses)
                {
                    // Where_条件を指定して、DBからDataRow[]取得
                    TargetRow = (this.DataManager.T as DB).S0822S1.Select(Where_, "C10");
                    // Index 0 holds main rows, 1 the S0822S2 slots and 2 the S082202 slots. Each
                    // starts null so the first SetDB call for it allocates the array.
                    dc.DataRows = new DataRow[3][];
                    for (int i = 0; i < TargetRow.Length; i++)
                    {
                        Target = TargetRow[i] as DB.S0822S1Row;

                        // 代襲相続受取分
                        S0822S1Meisai = (this.DataManager.T as DB).S0822S2.Select("C1=" + Target.C1.ToString(), "C20");

                        // 寄与分
                        S082002Meisai = (this.DataManager.T as DB).S082202.Select("C1=" + Target.C1.ToString() + " AND C102<>0", "C5");
                        // If no S082202 row of this target has a nonzero C102, the row with C5=1
                        // is used instead, when one exists.
                        if (S082002Meisai.Length == 0)
                        {
                            S082002Meisai = (this.DataManager.T as DB).S082202.Select("C1=" + Target.C1.ToString() + " AND C5=1");
                        }

                        // 各ページの印刷回数を計算
                        MaxPage = PrintSozokuCommonCls.PageHantei(PAGE_S0822S2, S0822S1Meisai.Length);
                        MaxPage1 = PrintSozokuCommonCls.PageHantei(PAGE_S082002, S082002Meisai.Length);
                        // Parsing the text of Math.Max gives back the same int. For example, if
                        // the S0822S2 rows need 1 page and the S082202 rows 2, MaxPage2 is 2,
                        // giving 6 slots in section 1, 14 in section 2 and 2 main rows.
                        MaxPage2 = Int32.Parse(Math.Max(MaxPage, MaxPage1).ToString());

                        // 各ページの印刷回数分、jyuzokuをコピーして、印刷データを保持
                        SetDBMeisai(S0822S1Meisai, dc, MaxPage2, 1, 3);
                        // The literals 3 and 7 equal PAGE_S0822S2 and PAGE_S082002, which drive
                        // the page counts above. If the two ever differ, the slot spans no longer
                        // match the pages.
                        SetDBMeisai(S082002Meisai, dc, MaxPage2, 2, 7);

                        // SetDBMain takes the total pages, then the S0822S2 page count as the 0x04
                        // offset, then the S082202 page count as the 0x08 offset.
                        SetDBMain(Target, dc, 0, MaxPage2, MaxPage, MaxPage1);

                        // TotalDBID ends equal to the length of DataRows[0], the total page count
                        // of all targets.
                        TotalDBID += MaxPage2;
                    }

                    // 代襲相続人がない
                    if (dc.DataRows[0] == null)
                    {
                        // Empty arrays replace null so the draw handlers can read Length when
                        // nothing matched.
                        dc.DataRows[0] = new DataRow[0];
                    }
                    
                    // 代襲相続受取分がない
                    if (dc.DataRows[1] == null)
                    {
                        dc.DataRows[1] = new DataRow[0];
                    }

                    // 特別受益（前回）
                    if (dc.DataRows[2] == null)
                    {
                        dc.DataRows[2] = new DataRow[0];
                    }

                    // set PrintClassesの最大印刷回数(画面)
                    dc.SetMaxPageNo(TotalDBID == 0 ? 1 : TotalDBID);
                }
            }
            catch
            {
            }
        }

        //
        // 代襲相続
        //
        private void SetDBMain(
           DB.S0822S1Row S0822S1Row_,
           Hand.Fendevio.Sozok31.Print.SozokuDrawClass dc_,
           int DBID_,
           int MaxPage_,
           int MaxPage1_,         // S0822S1の印刷回数
           int MaxPage2_
           )
        {
            // Appends MaxPage_ main rows for one target to section DBID_, starting at
            // MaxPageCount, which is the old length or 0. New rows carry only the target's C12.
            // The first row then takes a clone of all the target's values with C1 replaced by
            // 0x02. The row at offset MaxPage1_-1 gets 0x04 plus C1101, C1351, C351 and C2351, and
            // the row at offset MaxPage2_-1 gets 0x08 plus C1101 and C201.
            int MaxPageCount = 0;
            try
            {

                if (dc_.DataRows[DBID_] == null)
                {
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_];
                }
                else
                {
                    MaxPageCount = dc_.DataRows[DBID_].Length;
                    // The old array is read before the larger one is assigned, so CopyTo keeps
                    // earlier targets' rows at their indexes and this target's rows start at
                    // MaxPageCount.
                    dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] = new DataRow[dc_.DataRows[DBID_].Length + MaxPage_], 0);
                }
                for (int i = MaxPageCount; i < dc_.DataRows[DBID_].Length; i++)
                {
                    dc_.DataRows[DBID_][i] = _dtableS0822S1.NewRow();
                    dc_.DataRows[DBID_][i]["C12"] = S0822S1Row_.C12;
                }
                // S0822S1レコードをコピー
                // 相続税支払分
                dc_.DataRows[DBID_][MaxPageCount].ItemArray = (Object[])S0822S1Row_.ItemArray.Clone();
                // The clone brings the target's own C1, its key in the detail queries, so it is
                // cleared before the first-page flag is ORed in.
                dc_.DataRows[DBID_][MaxPageCount]["C1"] = 0;
                dc_.DataRows[DBID_][MaxPageCount]["C1"] = (Int32)dc_.DataRows[DBID_][MaxPageCount]["C1"] | 0x02;

                // With one page for each list both offsets are 0 and the first row ends with C1 =
                // 2|4|8 = 14. With 1 S0822S2 page and 2 S082202 pages, row 0 gets 2|4 = 6 and row
                // 1 gets the 0x08 flag.
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C1"] = (Int32)dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C1"] | 0x04;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C1101"] = S0822S1Row_.C1101;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C1351"] = S0822S1Row_.C1351;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C351"] = S0822S1Row_.C351;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C2351"] = S0822S1Row_.C2351;

                dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C1"] = (Int32)dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C1"] | 0x08;
                // C1101 is copied here as well, so handlers that test C1101 on this page read the
                // target's value.
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C1101"] = S0822S1Row_.C1101;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C201"] = S0822S1Row_.C201;
            }
            catch
            { }
        }

        //
        // 詳細
        //
        private void SetDBMeisai(
            DataRow[] TargetRow_,
            Hand.Fendevio.Sozok31.Print.SozokuDrawClass dc_,
            int MaxPage_,
            int DBID_,
            int PageMeisai_         // meisai印刷回数
            )
        {
            // Appends MaxPage_ * PageMeisai_ slots for one target to section DBID_ and fills them
            // with blank rows, using the S0822S2 schema for section 1 and the S082202 schema
            // otherwise. It then overwrites them from the front with TargetRow_; rows past the
            // slot count are not stored.
            int MaxPageCount = 0;

            try
            {
                if (dc_.DataRows[DBID_] == null)
                {
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_ * PageMeisai_];
                }
                else
                {
                    MaxPageCount = dc_.DataRows[DBID_].Length;
                    dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] = new DataRow[dc_.DataRows[DBID_].Length + (MaxPage_ * PageMeisai_)], 0);
                }

                // 配列のサイズ分、JYUZOKUのレコードを作る
                for (int i = MaxPageCount; i < dc_.DataRows[DBID_].Length; i++)
                {
                    dc_.DataRows[DBID_][i] = (DBID_ == 1) ? _dtableS0822S2.NewRow() : _dtableS082202.NewRow();
                    dc_.DataRows[DBID_][i].ItemArray = (DBID_ == 1) ? (Object[])_dtableS0822S2.NewRow().ItemArray.Clone() : (Object[])_dtableS082202.NewRow().ItemArray.Clone();
                }

                // 件数をmoveして、各印刷回数
                for (int i = 0; i < (MaxPage_ * PageMeisai_); i++)
                {
                    // 合致条件のデータから、詳細欄にあまった時は
                    if (TargetRow_.Length <= i) break;

                    // Source rows are stored by reference. For example, 2 rows in 6 slots fill
                    // indexes 0 and 1 of the span and leave 4 blanks.
                    dc_.DataRows[DBID_][MaxPageCount] = TargetRow_[i];
                    MaxPageCount++;
                }
            }
            catch
            { }
        }

        /// <summary>
        /// Both handlers read C1 of the current page's main row, DataRows[0][CurPageNo-1], and
        /// decide per field name.
        /// </summary>
        private class DrawS0822S : Print.SozokuDrawClass
        {
            public DrawS0822S(string id_, string printdll_, Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(Exec_JyokenZero);
                this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(Exec_judgeJyoken);
            }

            public override void OnDataManager(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, int recno_)
            {
                // Fields whose 要素１ is "1" read the main row of the current page, since CurPageNo
                // is 1-based; other fields keep recno_.
                base.OnDataManager(ref outrec_, (outrec_.FieldName.要素１ == "1") ? this.CurPageNo - 1 : recno_);
            }

            /// <summary>
            /// Returns true only for listed fields on a page whose flags and values match. Anything
            /// else returns false, including a page without a main row or a value that fails the
            /// cast.
            /// </summary>
            public bool Exec_JyokenZero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    // Byte.Parse holds since the flags combine to at most 14.
                    Byte C1 = Byte.Parse(this.DataRows[0][CurPageNo - 1]["C1"].ToString());

                    switch (fieldname_.ToString())
                    {
                        case "S0822S_D_1_C1102":
                        case "S0822S_D_1_C1104":
                        case "S0822S_D_1_C1111":
                        case "S0822S_D_1_C1112":
                        case "S0822S_D_1_C1121":
                        case "S0822S_D_1_C1131":
                        case "S0822S_D_1_C2101":
                        case "S0822S_D_1_C2102":
                        case "S0822S_D_1_C2104":
                        case "S0822S_D_1_C2111":
                        case "S0822S_D_1_C2121":
                        case "S0822S_D_1_C2131":
                        case "S0822S_D_1_C1301":
                        case "S0822S_D_1_C1311":
                        case "S0822S_D_1_C1313":
                        case "S0822S_D_1_C1331":
                        case "S0822S_D_1_C1332":
                        case "S0822S_D_1_C1341":
                        case "S0822S_D_1_C2301":
                        case "S0822S_D_1_C2311":
                        case "S0822S_D_1_C2313":
                        case "S0822S_D_1_C2331":
                        case "S0822S_D_1_C2332":
                        case "S0822S_D_1_C2341":
                            // These first-page fields also need the target's C1101 to be nonzero.
                            if ((C1 & 0x02) == 0x02)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C1101"] != 0;
                            }
                            break;
                        case "S0822S_D_1_C101":
                        case "S0822S_D_1_C102":
                        case "S0822S_D_1_C104":
                        case "S0822S_D_1_C111":
                        case "S0822S_D_1_C121":
                        case "S0822S_D_1_C131":
                        case "S0822S_D_1_C301":
                        case "S0822S_D_1_C311":
                        case "S0822S_D_1_C313":
                        case "S0822S_D_1_C331":
                        case "S0822S_D_1_C332":
                        case "S0822S_D_1_C341":
                            // These fields need only the first-page flag, with no value check.
                            return (C1 & 0x2) == 0x02;
                        case "S0822S_D_1_C2103":
                            // C2103, C2122, C2312 and C2322 each test their matching main-row
                            // value: C1103, C1122, C1312 and C1322.
                            if ((C1 & 0x02) == 0x02)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C1103"] != 0;
                            }
                            break;
                        case "S0822S_D_1_C2122":
                            if ((C1 & 0x02) == 0x02)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C1122"] != 0;
                            }
                            break;
                        case "S0822S_D_1_C2312":
                            if ((C1 & 0x02) == 0x02)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C1312"] != 0;
                            }
                            break;
                        case "S0822S_D_1_C2322":
                            if ((C1 & 0x02) == 0x02)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C1322"] != 0;
                            }
                            break;
                        case "S0822S_D_2_C2101":
                            // Reads section 1, the S0822S2 slots, at recno_ after a length check.
                            // It is reached only if C1 was parsed.
                            if (this.DataRows[1].Length > recno_ && (Decimal)this.DataRows[1][recno_]["C1101"] != 0)
                            {
                                return true;
                            }
                            break;
                        case "S0822S_D_1_C1351":
                        case "S0822S_D_1_C2351":
                            // Tied to the last page of the S0822S2 span, where SetDBMain copied
                            // C1101.
                            if ((C1 & 0x04) == 0x04 && (Decimal)this.DataRows[0][CurPageNo - 1]["C1101"] != 0)
                            {
                                return true;
                            }
                            break;
                        case "S0822S_D_1_C351":
                            // C351 needs only the 0x04 page and C201 only the 0x08 page.
                            return (C1 & 0x04) == 0x04;
                        case "S0822S_D_1_C201":
                            return (C1 & 0x08) == 0x08;
                    }
                }
                catch
                {
                }

                return false;
            }

            /// <summary>
            /// Only clears IsPrint, never sets it. An exception, such as a page with no main row,
            /// leaves IsPrint unchanged.
            /// </summary>
            private void Exec_judgeJyoken(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    Byte C1 = Byte.Parse(this.DataRows[0][CurPageNo - 1]["C1"].ToString());

                    switch (outrec_.FieldName.ToString())
                    {
                        case "S08220_D_3_C111":
                            // recno_ indexes section 2, the padded S082202 slots. The check runs
                            // only when 実体なし is set and C1 was parsed.
                            if (outrec_.Jyoken.実体なし)
                            {
                                if (this.DataRows[2].Length <= recno_)
                                {
                                    // 存在しないレコードは表示しない
                                    outrec_.IsPrint = false;
                                }
                                else if ((Int32)this.DataRows[2][recno_]["C111"] * (Int32)this.DataRows[2][recno_]["C112"] == 0)
                                {
                                    // どちらかが0の時非表示
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        case "S0822S_D_1_C1101":
                        case "S0822S_D_1_C1102":
                        case "S0822S_D_1_C1103":
                        case "S0822S_D_1_C1104":
                        case "S0822S_D_1_C1111":
                        case "S0822S_D_1_C1121":
                        case "S0822S_D_1_C1122":
                        case "S0822S_D_1_C1131":
                        case "S0822S_D_1_C1301":
                        case "S0822S_D_1_C1311":
                        case "S0822S_D_1_C1312":
                        case "S0822S_D_1_C1313":
                        case "S0822S_D_1_C1331":
                        case "S0822S_D_1_C1332":
                        case "S0822S_D_1_C1341":
                        case "S0822S_D_1_C101":
                        case "S0822S_D_1_C102":
                        case "S0822S_D_1_C103":
                        case "S0822S_D_1_C104":
                        case "S0822S_D_1_C111":
                        case "S0822S_D_1_C121":
                        case "S0822S_D_1_C122":
                        case "S0822S_D_1_C131":
                        case "S0822S_D_1_C301":
                        case "S0822S_D_1_C311":
                        case "S0822S_D_1_C312":
                        case "S0822S_D_1_C313":
                        case "S0822S_D_1_C331":
                        case "S0822S_D_1_C332":
                        case "S0822S_D_1_C341":
                        case "S0822S_D_1_C2101":
                        case "S0822S_D_1_C2102":
                        case "S0822S_D_1_C2103":
                        case "S0822S_D_1_C2104":
                        case "S0822S_D_1_C2111":
                        case "S0822S_D_1_C2121":
                        case "S0822S_D_1_C2122":
                        case "S0822S_D_1_C2131":
                        case "S0822S_D_1_C2301":
                        case "S0822S_D_1_C2311":
                        case "S0822S_D_1_C2312":
                        case "S0822S_D_1_C2313":
                        case "S0822S_D_1_C2331":
                        case "S0822S_D_1_C2332":
                        case "S0822S_D_1_C2341":
                            // The whole first-page block prints once per target, on the page
                            // flagged 0x02.
                            if ((C1 & 0x02) != 0x02)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "S0822S_D_1_C1351":
                        case "S0822S_D_1_C351":
                        case "S0822S_D_1_C2351":
                            // These print only on the last page of the S0822S2 span.
                            if ((C1 & 0x04) != 0x04)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "S0822S_D_1_C201":
                            // C201 prints only on the last page of the S082202 span.
                            if ((C1 & 0x08) != 0x08)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
