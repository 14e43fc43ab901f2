/*
 * Prepares TEA0681 printing by taking rows up to the last one that meets the entry condition and
 * spreading them over two forms. The first five rows go on the form with this print's ID and any
 * rest go on TEA069. All the work is in the parameterless SetSelectedItems, which builds plain
 * SozokuDrawClass instances; the column-list overload does nothing.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 要領調書２
    /// TEA0681 ４枚目：被相続人が所有していた市場性のある株式等が記載されている調書
    /// </summary>
    class PrintTEA068 : SozokuPrintClass
    {
        public PrintTEA068(string id_, DataManager dm_) : base(id_, dm_)
        {
            //DB名セット
            this.DBID = "TEA0681";
        }

        /// <summary>
        /// 表示行を抽出し、５行を超える分は続きの帳票に振り分ける
        /// </summary>
        public override void SetSelectedItems()
        {
            object maxviewidx = null;
            DataRow[] rows = null;
            List<DataRow> rows1 = null, rows2 = null;
            int i = 0;
            string filter = string.Empty;
            SozokuDrawClass d = null;

            try
            {
                //株式明細で真偽の入力されているデータを抽出し
                //最後の行（ＶＩＥＷＩＤＸ最大値）を取得してその値以下の行数を
                //画面に表示する。（未入力時はＶＩＥＷＩＤＸ最大値=５とする）
                maxviewidx = (DataManager.T as DB).TEA0681.Compute("MAX(VIEWIDX)", "C11<>'' OR C12<>'' OR C13<>'無' OR C14<>'無' OR C15<>'無'");
                // Compute returns DBNull when no row meets the condition, which falls back to
                // VIEWIDX<=5; with a maximum of 8, rows with VIEWIDX up to 8 are taken, including
                // unfilled rows before that one.
                filter = maxviewidx is DBNull ? "VIEWIDX<=5" : "VIEWIDX<=" + maxviewidx.ToString();
                rows = (DataManager.T as DB).TEA0681.Select(filter, "VIEWIDX");

                // More than five rows are split: with 8 rows, indices 0 to 4 go to the first form
                // and 5 to 7 to TEA069.
                if (rows.Length > 5)
                {
                    rows1 = new List<DataRow>();
                    rows2 = new List<DataRow>();
                    foreach (DataRow row in rows)
                    {
                        if (i > 4) rows2.Add(row);
                        else rows1.Add(row);
                        ++i;
                    }
                    // Both forms get base SozokuDrawClass instances, so no per-field handlers from
                    // this file apply to them.
                    d = new SozokuDrawClass(this.ID, this.SozokPrn31dll, this.DataManager);
                    d.DataRows = new DataRow[1][];
                    d.DataRows[0] = rows1.ToArray();
                    this.drawClasses.Add(d);

                    d = new SozokuDrawClass("TEA069", this.SozokPrn31dll, this.DataManager);
                    d.DataRows = new DataRow[1][];
                    d.DataRows[0] = rows2.ToArray();
                    this.drawClasses.Add(d);
                }
                else
                {
                    // Five rows or fewer, including none, all go on the single form.
                    d = new SozokuDrawClass(this.ID, this.SozokPrn31dll, this.DataManager);
                    d.DataRows = new DataRow[1][];
                    d.DataRows[0] = rows;
                    this.drawClasses.Add(d);
                }
            }
            catch { }
        }

        /// <summary>
        /// 何もしない
        /// </summary>
        /// <param name="columnNameList_"></param>
        /// <param name="valueList_"></param>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        { }

        /// <summary>
        /// ページ番号がかくアイテムの印刷処理用
        /// </summary>
        class DrawTEA068 : SozokuDrawClass
        {
            public DrawTEA068(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += JyokenPrint;
                this.onDataRowNo += this.GetDataRowNo;
            }

            /// <summary>
            /// ::暫定
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                //現状未使用
            }
        }
    }
}
