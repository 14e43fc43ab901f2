/*
 * Builds three row sets for one print form and decides, field by field, what is printed.
 * SetSelectedItems first calls MakeDataTable to get an empty table with the S112001 columns. It
 * then sets the draw class's DataRows: [0] holds S112001 rows padded to whole pages, [1] filtered
 * S112002 rows, and [2] S112003 rows up to a view index. The draw class's max page comes from the
 * three page counts. While printing, the nested draw class's handlers read those same DataRows by
 * record number to set IsPrint and the text, and every step swallows its exceptions in an empty
 * catch.
 */
using Hand.Fendevio.Sozok31.Print;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 遺産分割協議一覧表
    /// </summary>
    class PrintS11200 : SozokuPrintClass
    {
        /// <summary>
        /// Empty copy of the S112001 table, set by MakeDataTable; IsSetRow_S112001 builds its
        /// padded rows from it, so it must exist before that call.
        /// </summary>
        private System.Data.DataTable camelDataTableS112001;
        /// <summary>
        /// Page size given to PageHantei for the S112001 rows, and also the multiplier that pads
        /// DataRows[0] to whole pages.
        /// </summary>
        private const int PAGE_S112001 = 6;
        private const int PAGE_S112002 = 4;
        private const int PAGE_S112003 = 6;

        /// <summary>
        /// Registers the draw class; SetSelectedItems later hands rows to each registered draw
        /// class.
        /// </summary>
        public PrintS11200(string id_, Hand.Fendevio.Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            //汎用クラス
            drawClasses.Add(new DrawS11200(id_, "SozokPrn31.dll", dm_)); //汎用

            this.DBID = "S112001";
        }

        /// <summary>
        /// 印刷用のデータテーブルを作成する
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                // DataTable.Copy copies both schema and rows, and clearing the rows leaves an
                // empty table whose NewRow has S112001's columns. If this throws, the field keeps
                // its prior value and nothing reports the failure.
                this.camelDataTableS112001 = ((DB)DataManager.T).S112001.Copy();
                this.camelDataTableS112001.Rows.Clear();
            }
            catch
            {
            }
        }
        /// <summary>
        /// Its handlers are hooked up in the constructor and called per field and record while
        /// printing. They index DataRows in the layout SetSelectedItems builds: 0 is S112001 and 1
        /// is S112002.
        /// </summary>
        class DrawS11200 : SozokuDrawClass
        {
            public DrawS11200(string id_, string printdll_, Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
            }

            private void Exec_judgeJyoken(ref OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    // Only table fields are handled: 要素１ picks the row set ("1" reads DataRows[0])
                    // and 要素３ picks the column.
                    if (outrec_.FieldName._データ種類 == DataKind.Table)
                    {
                        switch (outrec_.FieldName.要素１)
                        {
                            case "1":
                                switch (outrec_.FieldName.要素３)
                                {
                                    case "11":
                                        // A recno_ past the end of the padded rows means there is
                                        // nothing to print.
                                        if (DataRows[0].Length > recno_)
                                        {
                                            // C11 is unboxed as int, so the column must hold
                                            // Int32. A failed cast jumps to the empty catch and
                                            // leaves IsPrint unchanged. Padding rows have C11 = 0,
                                            // so they are hidden.
                                            outrec_.IsPrint =
                                                (int)DataRows[0][recno_]["C11"] == 0 ? false : true;
                                            // This break leaves the inner switch, so hidden rows
                                            // skip building the text.
                                            if (!outrec_.IsPrint) break;
                                            // The text is C9, then C11 passed to MojiLeftSpaceAdd
                                            // with width 2, then the suffix. For example, C11 = 5
                                            // gives C9 followed by that call's result for "5" and
                                            // then "年分".
                                            outrec_.Text[0] =
                                                (string)DataRows[0][recno_]["C9"] +
                                                SozokuUtility.MojiLeftSpaceAdd(
                                                    DataRows[0][recno_]["C11"].ToString(), 2)
                                                + "年分";
                                        }
                                        else
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                        break;
                                    case "12":
                                        // Acts only when the field's condition has 実体なし set;
                                        // otherwise IsPrint is left as the caller set it.
                                        if (!outrec_.Jyoken.実体なし) break;
                                        if (DataRows[0].Length > recno_)
                                        {
                                            // Prints only when C12 is a non-empty string, so
                                            // padding rows (string.Empty) are hidden.
                                            outrec_.IsPrint = ((string)DataRows[0][recno_]["C12"]) != "" ? true : false;
                                        }
                                        else
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                        break;
                                }
                                break;
                            case "3":
                                switch (outrec_.FieldName.要素３)
                                {
                                    case "21":
                                        outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false);
                                        break;
                                }
                                break;
                        }
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Unlisted names, too-short row sets and any exception all return false.
            /// </summary>
            private bool Exec_JyokenZero(FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    switch (fieldname_.ToString())
                    {
                        case "S11200_D_1_C14":
                            if (this.DataRows[0].Length > recno_)
                            {
                                // True only when this record's C11 is non-zero, so padding rows
                                // give false.
                                return (int)DataRows[0][recno_]["C11"] == 0 ? false : true;
                            }
                            break;
                        case "S11200_T_1_2_1":
                            // This case tests another field's C value rather than a row.
                            if (this.DataManager["S11200_T_1_1_1"].C != 0)
                                return true;
                            break;
                        case "S11200_D_2_C12":
                            if (this.DataRows[1].Length > recno_)
                            {
                                // Here C11 is unboxed as decimal, not int as with DataRows[0].
                                if ((decimal)DataRows[1][recno_]["C11"] != 0)
                                    return true;
                            }
                            break;
                    }
                }
                catch
                {
                    return false;
                }
                return false;
            }
        }


        /// <summary>
        /// 対象データテーブルの印刷対象行を決定する
        /// </summary>
        public override void SetSelectedItems()
        {
            int pagecountS1120 = 1;
            int[] allpagecountS1120 = new int[3];
            try
            {
                // Must run first, because IsSetRow_S112001 creates its rows from the table this
                // sets.
                MakeDataTable();

                foreach (SozokuDrawClass drawClass in this.drawClasses)
                {
                    // One row set per table; the handlers depend on these positions.
                    drawClass.DataRows = new DataRow[3][];
                    //非表示でないデータテーブルだけを印刷Rowに設定する
                    drawClass.DataRows[0] = this.IsSetRow_S112001(ref allpagecountS1120[0]);
                    // S112002 rows with C2 non-zero, in C1 order, used without padding.
                    drawClass.DataRows[1] =
                        ((DB)DataManager.T).S112002.Select("C2<>0", "C1");
                    
                    allpagecountS1120[1] = PrintSozokuCommonCls.PageHantei(PAGE_S112002,
                        drawClass.DataRows[1].Length);

                    // HanteiVIEWIDX's result caps the S112003 rows taken; for example, 3 builds
                    // the filter "VIEWIDX<=3".
                    pagecountS1120 = this.HanteiVIEWIDX("S112003", null);
                    drawClass.DataRows[2] =
                        ((DB)DataManager.T).S112003.Select("VIEWIDX<=" + pagecountS1120.ToString(), "VIEWIDX");
                    allpagecountS1120[2] = PrintSozokuCommonCls.PageHantei(
                        PAGE_S112003, drawClass.DataRows[2].Length);

                    // The first count came back through IsSetRow_S112001's ref argument. All three
                    // counts go to SozokuUtility.Biggest, whose result becomes the max page.
                    drawClass.SetMaxPageNo(SozokuUtility.Biggest(allpagecountS1120));
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 表示対象データのみを取り出す
        /// </summary>
        private System.Data.DataRow[] IsSetRow_S112001(ref int Page_)
        {
            System.Data.DataRow[] DataRow = null;
            System.Data.DataRow[] DataRow_tmp = null;
            DB.S112001Row DR_ = null;
            int rowcountmax = 0;

            // Event raising on DataManager is off while rows are built and is restored in finally,
            // even after an exception.
            bool tmp = DataManager.InvokeEvent;
            try
            {
                DataManager.InvokeEvent = false;
                DataRow = ((DB)DataManager.T).S112001.Select(
                    "C1<>0", "C10");
                // PageHantei's result is used as a page count, so rowcountmax is a whole number of
                // six-row pages. For example, a result of 2 gives 12 slots.
                rowcountmax = PrintSozokuCommonCls.PageHantei(PAGE_S112001, DataRow.Length) *
                    PAGE_S112001;
                    
                for (int i = 0; i < rowcountmax; i++)
                {
                    // Slots past the source rows get a null DR_ and are filled with zeros and
                    // empty strings as blank lines.
                    DR_ = DataRow.Length > i ? DataRow[i] as DB.S112001Row : null;
                    // SetRow is called once per slot, and its result is then indexed at i, so each
                    // call must return an array with an entry at i.
                    DataRow_tmp = PrintSozokuCommonCls.SetRow(
                        camelDataTableS112001, DataRow_tmp);
                    DataRow_tmp[i]["C1"] = DR_ == null ? 0 : DR_.C1;
                    DataRow_tmp[i]["C2"] = DR_ == null ? 0 : DR_.C2;
                    DataRow_tmp[i]["C3"] = DR_ == null ? string.Empty : DR_.C3;

                    DataRow_tmp[i]["C9"] = DR_ == null ? string.Empty : DR_.C9;
                    // C10 is renumbered 1..rowcountmax by slot instead of being copied from the
                    // source, so blank lines are numbered too.
                    DataRow_tmp[i]["C10"] = i + 1;
                    DataRow_tmp[i]["C11"] = DR_ == null ? 0 : DR_.C11;
                    DataRow_tmp[i]["C12"] = DR_ == null ? string.Empty : DR_.C12;

                    DataRow_tmp[i]["C13"] = DR_ == null ? 0 : DR_.C13;
                    DataRow_tmp[i]["C14"] = DR_ == null ? 0 : DR_.C14;
                    DataRow_tmp[i]["C15"] = DR_ == null ? 0 : DR_.C15;
                }
                // If rowcountmax is 0, DataRow_tmp is still null here. Reading Length then throws
                // into the catch, Page_ keeps its incoming value, and null is returned.
                Page_ = PrintSozokuCommonCls.PageHantei(PAGE_S112001, DataRow_tmp.Length);
            }
            catch
            {
            }
            finally
            {
                DataManager.InvokeEvent = tmp;
            }
            return DataRow_tmp;
        }

        /// <summary>
        /// 表示対象データのみを取り出す
        /// </summary>
        private System.Data.DataRow[] IsSetRow_S112003(ref int Page_)
        {
            System.Data.DataRow[] DataRow = null;
            System.Data.DataRow[] DataRow_tmp = null;
            DB.S112002Row DR_ = null;
            int rowcountmax = 0;
            bool tmp = DataManager.InvokeEvent;
            bool hantei_flg = false;
            try
            {
                DataManager.InvokeEvent = false;
                DataRow = ((DB)DataManager.T).S112003.Select(
                    "C2<>0", "C1");
                for (int i = 0; i < DataRow.Length; i++)
                {
                    hantei_flg = false;
                    DR_ = DataRow[i] as DB.S112002Row;
                    // The first six source rows are kept regardless of C1; later rows only if C1
                    // is non-zero.
                    if (i < 6)
                    {
                        hantei_flg = true;
                    }
                    else if (DR_.C1 != 0)
                    {
                        hantei_flg = true;
                    }
                    if (hantei_flg)
                    {
                        if (DataRow_tmp == null)
                        {
                            DataRow_tmp = new DataRow[1];
                        }
                        else
                        {
                            // Grows the array by one: the receiver is evaluated before the
                            // argument assigns the longer array, so the old entries are copied
                            // into it.
                            DataRow_tmp.CopyTo(
                                DataRow_tmp = new DataRow[DataRow_tmp.Length + 1], 0);
                        }
                        // Each kept row is a new, detached row of the empty copy, with values
                        // copied through a clone of ItemArray.
                        DataRow_tmp[rowcountmax] = this.camelDataTableS112001.NewRow();
                        DataRow_tmp[rowcountmax].ItemArray = (object[])DR_.ItemArray.Clone();
                        rowcountmax++;
                    }
                }
                Page_ = PrintSozokuCommonCls.PageHantei(PAGE_S112001, DataRow_tmp.Length);
            }
            catch
            {
            }
            finally
            {
                DataManager.InvokeEvent = tmp;
            }
            return DataRow_tmp;
        }
    }
}
