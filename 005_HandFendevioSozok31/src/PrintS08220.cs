/*
 * Builds the print data for S08220. For each S082201 row matching a filter, it gathers that row's
 * S082202 rows and S082203 rows and lays all three out in dc.DataRows as three sections aligned
 * page by page. Each target gets as many pages as its longer detail list needs: one main row per
 * page in section 0, and 8 or 3 slots per page in sections 1 and 2, padded with blank rows. C1 of
 * the main rows carries bit flags for the target's first page and for the last page of each detail
 * list. The nested draw class reads the current page's flags and values to decide which fields
 * print. DataRows is filled only by SetSelectedItems, which rebuilds the empty tables before
 * laying out rows.
 */
using System;
using System.Data;
using System.Collections.Generic;

namespace Hand.Fendevio.Sozok31
{
    public class PrintS08220 : Print.SozokuPrintClass
    {
        /// <summary>
        /// Empty copies of S082201, S082202 and S082203 made by MakeDataTable. They only supply
        /// schemas for NewRow, so padding rows get the right columns without being added to the DB
        /// tables.
        /// </summary>
        private System.Data.DataTable _dtableS082201;
        private System.Data.DataTable _dtableS082202;
        private System.Data.DataTable _dtableS082203;
        /// <summary>
        /// S082202: 特別受益者１ページあたりの行数
        /// </summary>
        private const int PAGE_S082202 = 8;

        /// <summary>
        /// S082203:  特別受益者2ページあたりの行数
        /// </summary>
        private const int PAGE_S082203 = 3;

        /// <summary>
        /// Registers the draw class whose DataRows MeisaiSetting fills.
        /// </summary>
        public PrintS08220(string id_,Lambda.DataManager dm_)
            :base(id_,dm_)
        {
            drawClasses.Add(new DrawS08220(id_, "SozokPrn31.dll", dm_));
        }

        /// <summary>
        /// Copy() takes schema and rows, then Rows.Clear() drops the rows. An exception is
        /// swallowed and leaves the fields as they were, which is null until a call succeeds.
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                _dtableS082201 = (DataManager.T as DB).S082201.Copy();
                _dtableS082201.Rows.Clear();

                _dtableS082202 = (DataManager.T as DB).S082202.Copy();
                _dtableS082202.Rows.Clear();

                _dtableS082203 = (DataManager.T as DB).S082203.Copy();
                _dtableS082203.Rows.Clear();
            }
            catch
            {
            }
        }

        /// <summary>
        /// The filter is plain concatenation, so columnName_ must already hold the column and
        /// operator; for example "C1=" with 5 gives "C1=5". MakeDataTable runs first so the blank
        /// rows use current schemas.
        /// </summary>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            MakeDataTable();
            MeisaiSetting(columnName_ + value_.ToString());
        }

        /// <summary>
        /// With an empty filter DataTable.Select returns every S082201 row, so every target is laid
        /// out.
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
        /// DataRows[0][n-1], and each target's detail span starts on a page boundary.
        /// </summary>
        private void MeisaiSetting(string Where_)
        {
            // 各ページごとの印刷回数=Max(各出力先の印刷回数)　　
            int MaxPage = 1;
            // MaxPage is the S082202 page count, MaxPage1 the S082203 page count, and MaxPage2 the
            // larger of them, used for every section of the current target.
            int MaxPage1 = 1;
            int MaxPage2 = 1;

            // 各ページごとの印刷回数
            int TotalDBID = 0;

            // 対象のS082201のDataRow
            DB.S082201Row Target = null;
            // 条件に合ったS082201のDataRowのリスト
            DataRow[] TargetRow = null;
            // 条件に合ったS082202のDataRowのリスト
            DataRow[] S082202Meisai = null;
            // 条件に合ったS082203のDataRowのリスト
            DataRow[] S082203Meisai = null;

            // An exception ends the build silently, keeping the sections filled so far and
            // skipping SetMaxPageNo.
            try
            {
                foreach (Print.SozokuDrawClass dc in this.drawClasses)
                {
                    // Where_条件を指定して、DBからDataRow[]取得
                    TargetRow = (DataManager.T as DB).S082201.Select(Where_, "C10");

                    // Index 0 holds main rows, 1 the S082202 slots and 2 the S082203 slots. Each
                    // starts null so the first SetDB call for it allocates the array.
                    dc.DataRows = new DataRow[3][];

                    for (int i = 0; i < TargetRow.Length; i++)
                    {
                        Target = TargetRow[i] as DB.S082201Row;

                        // 詳細(順位)
                        S082202Meisai = (DataManager.T as DB).S082202.Select("C1=" + Target.C1.ToString() + " AND C102<>0", "C5");
                        // If no S082202 row of this target has a nonzero C102, the row with C5=1
                        // is used instead, when one exists.
                        if (S082202Meisai.Length == 0)
                        {
                            S082202Meisai = (DataManager.T as DB).S082202.Select("C1=" + Target.C1.ToString() + " AND C5=1");
                        }

                        // 詳細(生前贈与額1)を取得
                        S082203Meisai = (DataManager.T as DB).S082203.Select("C1=" + Target.C1.ToString(), "C20");

                        // 各ページの印刷回数 = (対象件数 - 1) / 各ページ数 + 1)
                        MaxPage = PrintSozokuCommonCls.PageHantei(PAGE_S082202, S082202Meisai.Length);
                        MaxPage1 = PrintSozokuCommonCls.PageHantei(PAGE_S082203, S082203Meisai.Length);
                        // For example, if the S082202 rows need 2 pages and the S082203 rows 1
                        // page, MaxPage2 is 2, giving 16 slots in section 1, 6 in section 2 and 2
                        // main rows.
                        MaxPage2 = SozokuUtility.Biggest(MaxPage, MaxPage1);

                        // 各ページの印刷回数分、寿をコピーして、印刷データを保持
                        SetDBMeisai(S082202Meisai, dc, MaxPage2, 1, PAGE_S082202);
                        SetDBMeisai(S082203Meisai, dc, MaxPage2, 2, PAGE_S082203);
                        
                        // SetDBMain takes the total pages, then the S082202 page count as the 0x04
                        // offset, then the S082203 page count as the 0x08 offset.
                        SetDBMain(Target, dc, 0, MaxPage2, MaxPage, MaxPage1);

                        // TotalDBID ends equal to the length of DataRows[0], the total page count
                        // of all targets.
                        TotalDBID += MaxPage2;
                    }


                    // 特定相続人がない
                    if (dc.DataRows[0] == null)
                    {
                        // Empty arrays replace null so the draw handlers can read Length when
                        // nothing matched.
                        dc.DataRows[0] = new DataRow[0];
                    }

                    // 特定相続人(順位)がない
                    if (dc.DataRows[1] == null)
                    {
                        dc.DataRows[1] = new DataRow[0];
                    }

                    // 特定相続人(賞与)がない
                    if (dc.DataRows[2] == null)
                    {
                        dc.DataRows[2] = new DataRow[0];
                    }

                    // At least one page is reported even with no targets; the handlers then find
                    // DataRows[0] empty and their index errors are caught.
                    dc.SetMaxPageNo(TotalDBID == 0 ? 1 : TotalDBID);
                }
            }
            catch
            { }
        }
        //
        // 特別受益者
        //
        private void SetDBMain(
           DB.S082201Row S082201Row_,
           Hand.Fendevio.Sozok31.Print.SozokuDrawClass dc_,
           int DBID_,
           int MaxPage_,
           int MaxPage1_,         // S082202の印刷回数
           int MaxPage2_
           )
        {
            // Appends MaxPage_ main rows for one target to section DBID_, starting at
            // MaxPageCount, which is the old length or 0. Every new row gets the target's C12 and
            // C1=0. The first row then takes a clone of all the target's values with C1 replaced
            // by 0x02. The row at offset MaxPage1_-1 gets 0x04 with C101 and C201, and the row at
            // offset MaxPage2_-1 gets 0x08 with C101 and C351.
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
                    dc_.DataRows[DBID_][i] = _dtableS082201.NewRow();
                    dc_.DataRows[DBID_][i]["C12"] = S082201Row_.C12;
                    // C1 starts at 0 so the flag ORs below begin with no bits set; the (Int32)
                    // casts need C1 to hold an Int32.
                    dc_.DataRows[DBID_][i]["C1"] = 0;
                }
                // S082201レコードをコピー
                // 特別受益
                dc_.DataRows[DBID_][MaxPageCount].ItemArray = (Object[])S082201Row_.ItemArray.Clone();
                // The clone brings the target's own C1, its key in the detail queries, so it is
                // cleared before the first-page flag is set.
                dc_.DataRows[DBID_][MaxPageCount]["C1"] = 0;
                dc_.DataRows[DBID_][MaxPageCount]["C1"] = (Int32)dc_.DataRows[DBID_][MaxPageCount]["C1"] | 0x02;

                // With one page for each list both offsets are 0, so the first row ends with C1 =
                // 2|4|8 = 14. With 2 S082202 pages and 1 S082203 page, row 0 gets 2|8 = 10 and row
                // 1 gets 4.
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C1"] = (Int32)dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C1"] | 0x04;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C101"] = S082201Row_.C101;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage1_ - 1)]["C201"] = S082201Row_.C201;

                dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C1"] = (Int32)dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C1"] | 0x08;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C101"] = S082201Row_.C101;
                dc_.DataRows[DBID_][MaxPageCount + (MaxPage2_ - 1)]["C351"] = S082201Row_.C351;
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
            // with blank rows, using the S082202 schema for section 1 and the S082203 schema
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
                    dc_.DataRows[DBID_][i] = (DBID_ == 1) ? _dtableS082202.NewRow() : _dtableS082203.NewRow();
                    dc_.DataRows[DBID_][i].ItemArray = (DBID_ == 1) ? (Object[])_dtableS082202.NewRow().ItemArray.Clone() : (Object[])_dtableS082203.NewRow().ItemArray.Clone();
                }

                // 件数をmoveして、各印刷回数
                for (int i = 0; i < (MaxPage_ * PageMeisai_); i++)
                {
                    // 合致条件のデータから、詳細欄にあまった時は
                    if (TargetRow_.Length <= i) break;

                    // Source rows are stored by reference. For example, 10 rows in 16 slots fill
                    // indexes 0 to 9 of the span and leave 6 blanks.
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
        private class DrawS08220 : Print.SozokuDrawClass
        {
            public DrawS08220(string id_, string printdll_, Lambda.DataManager dm_) : base(id_, printdll_, dm_)
            {
                this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(Exec_JyokenZero);
                this.onJudgeJyoken += new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken (Exec_judgeJyoken);
            }

            public override void OnDataManager(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, int recno_)
            {
                // Fields whose 要素１ is "1" read the main row of the current page, since CurPageNo
                // is 1-based; other fields keep recno_.
                base.OnDataManager(ref outrec_, (outrec_.FieldName.要素１ == "1") ? this.CurPageNo - 1 : recno_);
            }

            public bool Exec_JyokenZero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    // Byte.Parse holds since the flags combine to at most 14. A page without a
                    // main row, or a value that fails the cast, ends in the catch and returns
                    // false.
                    Byte C1 = Byte.Parse(this.DataRows[0][CurPageNo - 1]["C1"].ToString());

                    switch (fieldname_.ToString())
                    {
                        case "S08220_D_1_C102":
                        case "S08220_D_1_C104":
                        case "S08220_D_1_C111":
                        case "S08220_D_1_C121":
                        case "S08220_D_1_C122":
                        case "S08220_D_1_C131" :
                        case "S08220_D_1_C301" :
                        case "S08220_D_1_C311":
                        case "S08220_D_1_C313":
                        case "S08220_D_1_C331":
                        case "S08220_D_1_C332":
                        case "S08220_D_1_C341":
                            // These first-page fields return true only on the page flagged 0x02
                            // and only when the target's C101 is nonzero.
                            if ((C1 & 0x02) == 0x02)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C101"] != 0;
                            }
                            break;
                        case "S08220_D_1_C201":
                            // Tied to the last page of the S082202 span, where SetDBMain also
                            // copied C101.
                            if ((C1 & 0x04) == 0x04)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C101"] != 0;
                            }
                            break;
                        case "S08220_D_1_C351":
                            // Tied to the last page of the S082203 span, where SetDBMain also
                            // copied C101.
                            if ((C1 & 0x08) == 0x08)
                            {
                                return (Decimal)this.DataRows[0][CurPageNo - 1]["C101"] != 0;
                            }
                            break;
                    }
                }catch
                {}
                return false;
             }

            /// <summary>
            /// Only clears IsPrint, never sets it. An exception leaves IsPrint as it was.
            /// </summary>
            private void Exec_judgeJyoken(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    Byte C1 = Byte.Parse(this.DataRows[0][CurPageNo - 1]["C1"].ToString());

                    switch (outrec_.FieldName.ToString())
                    {
                        case "S08220_D_2_C111":
                            // Runs only after C1 was parsed, so a page with no main row skips this
                            // check. recno_ indexes section 1, the padded S082202 slots, directly.
                            if(outrec_.Jyoken.実体なし) {
                                if (this.DataRows[1].Length <= recno_)
                                {
                                    // 存在しないレコードは表示しない
                                    outrec_.IsPrint = false;
                                } 
                                else if((Int32)this.DataRows[1][recno_]["C111"] * (Int32)this.DataRows[1][recno_]["C112"] == 0)
                                {
                                    // どちらかが0の時非表示
                                    outrec_.IsPrint = false;
                                }
                            }
                            break;
                        case "S08220_D_1_C101":
                        case "S08220_D_1_C102":
                        case "S08220_D_1_C103":
                        case "S08220_D_1_C104":
                        case "S08220_D_1_C111":
                        case "S08220_D_1_C121":
                        case "S08220_D_1_C122":
                        case "S08220_D_1_C131":
                        case "S08220_D_1_C301":
                        case "S08220_D_1_C311":
                        case "S08220_D_1_C312":
                        case"S08220_D_1_C313":
                        case "S08220_D_1_C331":
                        case "S08220_D_1_C332":
                        case "S08220_D_1_C341":
                            // The first-page block therefore prints once per target.
                            if ((C1 & 0x02) != 0x02)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        
                        // S082201
                        case "S08220_D_1_C201":
                            // C201 prints only on the last page of the S082202 span, and C351 only
                            // on the last page of the S082203 span.
                            if ((C1 & 0x04) != 0x04)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        case "S08220_D_1_C351":
                            if ((C1 & 0x08) != 0x08)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                    }
                }catch
                {
                }
            }
        }
    }

}
