/*
 * Lists the WSELTB1 rows whose C202 is not empty, ordered by VIEWIDX, 16 rows per page, through
 * one draw class. SetSelectedItems fills the draw class's single table and page count; while
 * drawing, the condition handler shows PRINT_Kigou only on records that exist and hides or
 * reformats the C173 amount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
    class PrintS11F2X : SozokuPrintClass
    {
        /// <summary>
        /// 小規模宅地等の明細書表示件数
        /// 実体宅地データ専用
        /// </summary>
        public static int ROWNUM_PERPAGE = 16;	//１ページに表示する行数

        /// <summary>
        /// 出力クラス
        /// </summary>
        private class DrawS11F2X : SozokuDrawClass
        {
            /// <summary>
            /// Registers JyokenPrint so each field of each record passes through it before it is
            /// drawn.
            /// </summary>
            public DrawS11F2X(String id_, String printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken +=
                   new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
            }

            /// <summary>
            /// 条件判定
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.ToString())
                {
                    case "PRINT_Kigou":
                        // PRINT_Kigou prints only when recno_ indexes a row of DataRows[0];
                        // records beyond it lose the field.
                        outrec_.IsPrint = (this.DataRows[0].Length > recno_);
                        break;
                    case "SZAIRI_D_1_C173":
                        // A zero C173 is hidden; any other value is rewritten by StringWariai.
                        if (SozokuUtility.StringToDecimal(outrec_.Text[0]) == 0)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                        break;
                }

            }
        }

        public PrintS11F2X(String id_,DataManager dm_)
            : base(id_,dm_)
        {
            // Adds the one draw class that SetSelectedItems fills, with SozokPrn31.dll as its
            // print dll, and sets DBID to WSELTB1.
            drawClasses.Add(new DrawS11F2X(id_, "SozokPrn31.dll", dm_));
            DBID = "WSELTB1";
        }
        /// <summary>
        /// 全て印刷する(指定なし)
        /// </summary>
        public override void SetSelectedItems()
        {
            SozokuDrawClass drawClass = (SozokuDrawClass)drawClasses[0];
            drawClass.DataRows = new DataRow[1][];

            drawClass.DataRows[0] = ((DB)DataManager.T).WSELTB1.Select("C202<>''", "VIEWIDX");
            if (drawClass.DataRows[0].Length > 0)
            {
                // Ceiling division by ROWNUM_PERPAGE: 16 rows give 1 page, 17 give 2.
                drawClass.MaxPageNo = (drawClass.DataRows[0].Length + ROWNUM_PERPAGE - 1) / ROWNUM_PERPAGE;
            }
            else
            {
                // With no rows the page count is still 1 rather than 0.
                drawClass.MaxPageNo = 1;
            }
        }

        /// <summary>
        /// 印刷対象列指定
        /// </summary>
        /// <param name="columnNameList">
        /// 列名
        /// </param>
        /// <param name="valueList">
        /// 値
        /// </param>
        public override void SetSelectedItems(List<string> columnNameList, List<int> valueList)
        {
            // Column and value filters are ignored; the full selection is used.
            this.SetSelectedItems();
        }

    }
}
