/*
 * Prints KZYUZO1 records, five per page, each beside up to four KTOKUT1 rows. Matching joins the
 * record's C2 to KTOKUT1 C3, with C4 running from 1 to 4. MakeDataTable builds a blank KTOKUT1 row
 * from an emptied copy of the table. SetSelectedItems then fills five parallel row arrays: index 0
 * holds the records, and 1 to 4 hold the matched or blank row for each slot. The same recno_
 * therefore addresses one record across all five arrays. The draw class prints the page number,
 * turns the "1" flag into text, and hides C19 fields past the last record or when C11 is empty.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Sozok31;

namespace Hand.Fendevio.Sozok31
{
    internal class PrintKZYUZO : SozokuPrintClass
    {
        /// <summary>
        /// 1ページあたりの印字行数
        /// </summary>
        static int ROWNUM_PERPAGE = 5;

        //受贈者マスタテーブル
        private DB.KTOKUT1DataTable camelDataTableKTOKUT1;
        //空行データ行
        private DB.KTOKUT1Row camelKTOKUT1EmptyRow;


        public PrintKZYUZO(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKZYUZO(id_, "SozokPrn31.dll", dm_));

            DBID = "KZYUZO1";
        }

        /// <summary>
        /// テーブル操作用の文字列を作成する
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                // Copy followed by Rows.Clear keeps the columns without the data. Any exception is
                // caught and ignored.
                camelDataTableKTOKUT1 = (DB.KTOKUT1DataTable)(DataManager.T as DB).KTOKUT1.Copy();
                camelDataTableKTOKUT1.Rows.Clear();
                camelKTOKUT1EmptyRow = (DB.KTOKUT1Row)camelDataTableKTOKUT1.NewRow();
            }
            catch { }
        }


        /// <summary>
        /// 印刷を行う項目の設定をする
        /// </summary>
        public override void SetSelectedItems()
        {
            // This must run before the loop, so the blank row exists when it is used as filler.
            MakeDataTable();

            foreach (DrawKZYUZO target in drawClasses)
            {
                // There are five slots: the records, then one per KTOKUT1 C4 value from 1 to 4.
                target.DataRows = new System.Data.DataRow[5][];

                // An empty filter selects every KZYUZO1 row, sorted by C1.
                target.DataRows[0] = (DataManager.T as DB).KZYUZO1.Select("", "C1");

                DB.KTOKUT1Row[] dataRowKTOKUT = (DataManager.T as DB).KTOKUT1.Select() as DB.KTOKUT1Row[];

                Dictionary<string, DB.KTOKUT1Row> dicSeibetsu = new Dictionary<string, DB.KTOKUT1Row>();

                foreach (DB.KTOKUT1Row itemKTOKUT1 in dataRowKTOKUT)
                {
                    // The key is C3, an underscore, then C4; for example, C3 = 7 and C4 = 2 give
                    // "7_2". Two rows with the same pair make Dictionary.Add throw.
                    dicSeibetsu.Add(itemKTOKUT1.C3.ToString() + "_" + itemKTOKUT1.C4.ToString(), itemKTOKUT1);
                }

                //配分割合ボタン
                List<DataRow>[] tmpRate = new List<DataRow>[] { new List<DataRow>(), new List<DataRow>(), new List<DataRow>(), new List<DataRow>() };

                foreach (DB.KZYUZO1Row itemKZYUZO in target.DataRows[0])
                {
                    //受贈者情報
                    DB.KTOKUT1Row rowKTOKUT1 = null;

                    // Each record adds exactly one row to every list, so each list stays as long
                    // as DataRows[0]. A record with C2 = 7 looks up "7_1" through "7_4".
                    for (int i = 0; i < 4; i++)
                    {
                        // 受贈者情報を設定する
                        if (dicSeibetsu.TryGetValue(itemKZYUZO.C2.ToString() + "_" + (i + 1).ToString(), out rowKTOKUT1))
                        {
                            tmpRate[i].Add(rowKTOKUT1);
                        }
                        else
                        {
                            tmpRate[i].Add(camelKTOKUT1EmptyRow);
                        }

                    }
                }

                // List i goes to slot i + 1, after the records in slot 0.
                target.DataRows[1] = tmpRate[0].ToArray();
                target.DataRows[2] = tmpRate[1].ToArray();
                target.DataRows[3] = tmpRate[2].ToArray();
                target.DataRows[4] = tmpRate[3].ToArray();

                // Pages are rounded up. With 11 records, (11 + 4) / 5 = 3 pages; with none, 1 page
                // is still set. DrawClasses[0] is the only draw class added.
                int isOthu = target.DataRows[0].Length;

                ((SozokuDrawClass)DrawClasses[0]).MaxPageNo = isOthu > 0 ? (isOthu + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;

            }
        }


        /** KZYUZO **/
        private class DrawKZYUZO : SozokuDrawClass
        {
            public DrawKZYUZO(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += JyokenPrint;
            }

            // 印刷条件の判定
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {

                if (outrec_.FieldName == "PRINT_PageNo")
                {
                    // The page number is printed from the current page, and no other checks run
                    // for this field.
                    outrec_.Text[0] = CurPageNo.ToString();
                    return;
                }

                if (outrec_.FieldName == "KZYUZO_D_1_C93")
                {
                    // Positions past the last record, such as padding lines on the final page,
                    // print empty text. Otherwise "1" prints 適用する, and any other value prints
                    // 適用しない.
                    if (DataRows[0].Length > recno_)
                    {
                        if (outrec_.Text[0].ToString() == "1")
                        {
                            outrec_.Text[0] = "適用する";
                        }
                        else
                        {
                            outrec_.Text[0] = "適用しない";
                        }
                    }
                    else
                    {
                        outrec_.Text[0] = string.Empty;
                    }
                    return;
                }

                if (outrec_.FieldName == "KTOKUT_D_2_C19" || outrec_.FieldName == "KTOKUT_D_3_C19"
                    || outrec_.FieldName == "KTOKUT_D_4_C19" || outrec_.FieldName == "KTOKUT_D_5_C19")
                {
                    // The field name's 要素１ part, parsed as an integer minus one, picks the row
                    // slot. The field is hidden when recno_ is past the records or that slot's C11
                    // is an empty string.
                    if (DataRows[0].Length <= recno_ || (string)DataRows[Int32.Parse(outrec_.FieldName.要素１) - 1][recno_]["C11"] == string.Empty)
                    {
                        outrec_.IsPrint = false;
                    }
                    return;
                }

            }
        }
    }
}
