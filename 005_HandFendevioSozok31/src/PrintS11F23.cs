/*
 * Builds the print data for form S11F23 and draws it. The data comes from two linked tables: one
 * header row per key in S11F231, and detail rows for that key in S11F232. Each SetSelectedItems
 * overload first calls MakeDataTable, which leaves empty copies of both tables. It then builds two
 * parallel arrays of rows: index 0 holds one header row per page, and index 1 holds two detail
 * slots per page, with blank rows as padding. It hands these arrays and the page total to every
 * draw class. The nested DrawS11F23 uses the current page number to pick that page's header row.
 * It also trims and joins some field texts as they are printed.
 */
using System;

using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;


using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Keeps the two empty schema tables as state shared between MakeDataTable and both row
    /// builders. MakeDataTable must run before either builder, because every output row is created
    /// with NewRow on these tables.
    /// </summary>
    class PrintS11F23 : SozokuPrintClass
    {
        //S11F231共通データテーブル
        private DataTable camelDataTableS11F231 = null;
        //S11F232共通データテーブル
        private DataTable camelDataTableS11F232 = null;

        /// <summary>
        /// Sets how many detail slots one printed page holds. Each page reserves this many entries
        /// in rows[1], filled or blank.
        /// </summary>
        private const int PAGE_S11F232 = 2;

        //インスタンス作成時
        public PrintS11F23(string id_, DataManager dm_) : base(id_, dm_)
        {
            // Only one draw class is registered, so each loop over drawClasses in this class runs
            // once.
            drawClasses.Add(new DrawS11F23(id_, "SozokPrn31.dll", dm_));
            DBID = "S11F231";
        }

        protected override void MakeDataTable()
        {
            try
            {
                // Copy brings the typed schema along with the rows, and Rows.Clear then empties
                // it. Clones made later can take item arrays of the same shape. If this throws,
                // the error is swallowed and later NewRow calls fail inside the builders' own
                // catch blocks.
                camelDataTableS11F231 = ((DB)DataManager.T).S11F231.Copy();
                camelDataTableS11F231.Rows.Clear();
                camelDataTableS11F232 = ((DB)DataManager.T).S11F232.Copy();
                camelDataTableS11F232.Rows.Clear();
            }
            catch { }
        }

        //こちらは、印刷処理クラス提供元であるLambda側から、デフォルトで呼出されるメソッド
        public override void SetSelectedItems()
        {
            int MaxPage = 0;
            try
            {
                MakeDataTable();

                foreach (SozokuDrawClass drawClass in drawClasses)
                {
                    // MaxPage is passed by reference and added to. A second draw class would
                    // therefore get a running total rather than its own count.
                    drawClass.DataRows = IsSetRow_S11F232(ref MaxPage);
                    drawClass.SetMaxPageNo(MaxPage);
                }
            }
            catch { }
        }

        //印刷プレビュー：単票印刷用，個別印刷用
        public override void SetSelectedItems(string columnName_, int value_)
        {
            int MaxPage = 0;
            try
            {
                MakeDataTable();
                foreach (SozokuDrawClass drawClass in drawClasses)
                {
                    drawClass.DataRows = IsSetRow_S11F232(ref MaxPage, value_);
                    drawClass.SetMaxPageNo(MaxPage);
                }
            }
            catch { }
        }

        //存在のチェック
        private DataRow[][] IsSetRow_S11F232(ref int MaxPage_)
        {
            DB.SELECT1Row selectRow1 = null;
            DB.S11F231Row dataRowS11F231 = null;

            DataRow[] dataRowS11F232T = null;

            // Index 0 holds one header row per printed page. Index 1 holds PAGE_S11F232 detail
            // rows per page, in the same page order.
            DataRow[][] rows = new DataRow[2][];

            int page = 0;
            int n = 0;
            int t = 0;

            // Events are suspended while the rows are read and built. The finally block restores
            // the saved value even when an exception is swallowed.
            bool focuse = DataManager.InvokeEvent;

            try
            {
                DataManager.InvokeEvent = false;

                // Walks the SELECT1 rows whose C1 equals 2, sorted by C2. Each row's C233 is the
                // key that links its header row to its detail rows.
                foreach (DataRow dataRow1 in ((DB)DataManager.T).SELECT1.Select(((DB)DataManager.T).SELECT1.C1Column.ColumnName + "=2", ((DB)DataManager.T).SELECT1.C2Column.ColumnName))
                {
                    selectRow1 = (DB.SELECT1Row)dataRow1;
                    dataRowS11F231 = CalculateCommon.IsS11F231Row(DataManager, selectRow1.C233);
                    // Gets only the details for this key whose F1 is true, sorted by C2. The key
                    // is inserted as plain text into the filter expression.
                    dataRowS11F232T = ((DB)DataManager.T).S11F232.Select(((DB)DataManager.T).S11F232.C1Column.ColumnName + "=" + selectRow1.C233.ToString()
                        + " AND " + ((DB)DataManager.T).S11F232.F1Column.ColumnName + "=true", ((DB)DataManager.T).S11F232.C2Column.ColumnName);
                    // Returns the number of pages this key needs, given its detail count and two
                    // slots per page.
                    page = PrintSozokuCommonCls.PageHantei(PAGE_S11F232, dataRowS11F232T.Length);

                    if (dataRowS11F231 != null)
                    {
                        if (rows[0] == null)
                        {
                            rows[0] = new DataRow[page];
                        }
                        else
                        {
                            // The receiver rows[0] is evaluated before the argument replaces it.
                            // The old contents are therefore copied to the front of a larger
                            // array. Example: 3 header rows already built and page = 2 give a new
                            // length of 5, with n continuing at index 3.
                            rows[0].CopyTo(rows[0] = new DataRow[rows[0].Length + page], 0);
                        }
                        for (int i = 0; i < page; i++)
                        {
                            // Only a key's first page gets a full clone of its header row. Its
                            // continuation pages carry just C10 and C11, so the draw class still
                            // has those two values on every page.
                            if (i == 0)
                            {
                                rows[0][n] = camelDataTableS11F231.NewRow();
                                rows[0][n].ItemArray = (object[])dataRowS11F231.ItemArray.Clone();
                            }
                            else
                            {
                                rows[0][n] = camelDataTableS11F231.NewRow();
                                rows[0][n][((DB)DataManager.T).S11F231.C10Column.ColumnName] = dataRowS11F231.C10;
                                rows[0][n][((DB)DataManager.T).S11F231.C11Column.ColumnName] = dataRowS11F231.C11;
                            }
                            n++;
                        }
                    }

                    // Detail slots are reserved only when a header row exists for this heir, so
                    // rows[0] and rows[1] keep lining up page for page.
                    if (dataRowS11F231 == null)
                    {
                        continue;
                    }
                    if (rows[1] == null)
                    {
                        rows[1] = new DataRow[page * PAGE_S11F232];
                    }
                    else
                    {
                        rows[1].CopyTo(rows[1] = new DataRow[rows[1].Length + page * PAGE_S11F232], 0);
                    }

                    // The loop fills exactly page × 2 slots. For example, 3 details on 2 pages
                    // give 3 copied rows and 1 blank row. Details past page × 2 are not copied.
                    for (int i = 0; i < page * PAGE_S11F232; i++)
                    {
                        if (dataRowS11F232T.Length > i)
                        {
                            rows[1][t] = camelDataTableS11F232.NewRow();
                            rows[1][t].ItemArray = (object[])dataRowS11F232T[i].ItemArray.Clone();
                        }
                        else
                        {
                            rows[1][t] = camelDataTableS11F232.NewRow();
                        }
                        t++;
                    }
                    // The page total grows only for keys that have a header row, matching the
                    // arrays.
                    MaxPage_ += page;
 
                    
                }
                // With no matching keys, both arrays are replaced with empty arrays instead of
                // null. The page count is then raised to 1, so an empty report still has one page.
                if (rows[0] == null)
                {
                    rows[0] = new DataRow[0];
                }      
                if (rows[1] == null)
                {
                    rows[1] = new DataRow[0];
                }

                MaxPage_ = MaxPage_ == 0 ? 1 : MaxPage_;
            }
            catch { }
            finally
            {
                DataManager.InvokeEvent = focuse;
            }

            return rows;
        }

        //印刷プレビュー：単票印刷用，個別印刷用
        private DataRow[][] IsSetRow_S11F232(ref int MaxPage_, int Key_)
        {
            DB.S11F231Row dataRowS11F231 = null;

            DataRow[] dataRowS11F232 = null;

            DataRow[][] rows = new DataRow[2][];

            int page = 0;
            int n = 0;
            int t = 0;

            bool focuse = DataManager.InvokeEvent;

            try
            {
                DataManager.InvokeEvent = false;

                dataRowS11F231 = CalculateCommon.IsS11F231Row(DataManager, Key_);
                dataRowS11F232 = ((DB)DataManager.T).S11F232.Select(((DB)DataManager.T).S11F232.C1Column.ColumnName + "=" + Key_.ToString()
                    + " AND " + ((DB)DataManager.T).S11F232.F1Column.ColumnName + "=true", ((DB)DataManager.T).S11F232.C2Column.ColumnName);
                page = PrintSozokuCommonCls.PageHantei(PAGE_S11F232, dataRowS11F232.Length);

                if (dataRowS11F231 != null)
                {
                    // rows is new in this method, so only the first branch can run. Each index
                    // starts at zero.
                    if (rows[0] == null)
                    {
                        rows[0] = new DataRow[page];
                    }
                    else
                    {
                        rows[0].CopyTo(rows[0] = new DataRow[rows[0].Length + page], 0);
                    }
                    for (int i = 0; i < page; i++)
                    {
                        if (i == 0)
                        {
                            rows[0][n] = camelDataTableS11F231.NewRow();
                            rows[0][n].ItemArray = (object[])dataRowS11F231.ItemArray.Clone();
                        }
                        else
                        {
                            rows[0][n] = camelDataTableS11F231.NewRow();
                            rows[0][n][((DB)DataManager.T).S11F231.C10Column.ColumnName] = dataRowS11F231.C10;
                            rows[0][n][((DB)DataManager.T).S11F231.C11Column.ColumnName] = dataRowS11F231.C11;
                        }
                        n++;
                    }
                }

                if (rows[1] == null)
                {
                    rows[1] = new DataRow[page * PAGE_S11F232];
                }
                else
                {
                    rows[1].CopyTo(rows[1] = new DataRow[rows[1].Length + page * PAGE_S11F232], 0);
                }

                for (int i = 0; i < page * PAGE_S11F232; i++)
                {
                    if (dataRowS11F232.Length > i)
                    {
                        rows[1][t] = camelDataTableS11F232.NewRow();
                        rows[1][t].ItemArray = (object[])dataRowS11F232[i].ItemArray.Clone();
                    }
                    else
                    {
                        rows[1][t] = camelDataTableS11F232.NewRow();
                    }
                    t++;
                }
                MaxPage_ += page;
            }
            catch { }
            finally
            {
                DataManager.InvokeEvent = focuse;
            }

            return rows;
        }

        /// <summary>
        /// S11F23 印刷用描画クラス
        /// </summary>
        private class DrawS11F23 : SozokuDrawClass
        {
            public DrawS11F23(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(Exec_judgeJyoken);
            }

            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                // On reports with more than one page, fields of kind F whose element is "1" read
                // record CurPageNo − 1. On page 3, for example, they read rows[0][2], the header
                // row built for that page. All other fields keep the record number they were
                // given.
                if (MaxPageNo != 1 && outrec_.FieldName._データ種類 == DataKind.F && outrec_.FieldName.要素１ == "1")
                {
                    base.OnDataManager(ref outrec_, CurPageNo - 1);
                }
                else
                {
                    base.OnDataManager(ref outrec_, recno_);
                }
            }

            /// <summary>
            /// Runs for each output field through the onJudgeJyoken hook attached in the
            /// constructor. It changes outrec_.Text[0] in place before the field prints.
            /// </summary>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_)
            {
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "S11F23_D_1_C12":
                        case "S11F23_D_1_C21":
                        case "S11F23_D_1_C22":
                        case "S11F23_D_1_C24":
                        case "S11F23_D_1_C25":
                        case "S11F23_D_1_C26":
                        case "S11F23_D_1_C27":
                        case "S11F23_D_2_C21":
                        case "S11F23_D_2_C22":
                        case "S11F23_D_2_C24":
                        case "S11F23_D_2_C25":
                        case "S11F23_D_2_C26":
                        case "S11F23_D_2_C27":
                        case "S11F23_D_2_C41":
                        case "S11F23_D_2_C42":
                        case "S11F23_D_2_C43":
                        case "S11F23_D_2_C44":
                        case "S11F23_D_2_C46":
                        case "S11F23_D_2_C61":
                        case "S11F23_D_2_C62":
                        case "S11F23_D_2_C64":
                        case "S11F23_D_2_C65":
                        case "S11F23_D_2_C66":
                        case "S11F23_D_2_C67":
                            // Each listed header or detail field is passed to StringCut with 15,
                            // together with the field record itself.
                            outrec_.Text[0] = SozokuUtility.StringCut(outrec_.Text[0], 15, false, ref outrec_);
                            break;
                        case "S11F23_D_1_C10":
                            // Appends C11 to the C10 text, using the header row of the current
                            // page. The cast works because these rows come from the copied S11F231
                            // table. On pages after a key's first, the row holds only C10 and C11,
                            // which is enough here.
                            outrec_.Text[0] += ((DB.S11F231Row)DataRows[0][CurPageNo - 1]).C11;
                            break;
                        default:
                            break;
                    }
                }
                catch { }
            }
        }
    }
}
