/*
 * Selects KZTPZ11 rows that match the given column and value conditions, sorts them by C1, and
 * hands the same row array to every draw class. The constructor adds three layouts. A fourth
 * layout, KZTZ14, is added during selection only when the first matched row has text in any of C63
 * to C76. Each draw class hooks only the inherited GetDataRowNo handler.
 */
using System.Collections.Generic;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;


namespace Hand.Fendevio.Sozok31
{
    internal class PrintKZTPZ1 : SozokuPrintClass
    {


        public PrintKZTPZ1(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKZTPZ1("KZTPZ1", "SozokPrn31.dll", dm_));   //表面印刷クラス
            drawClasses.Add(new DrawKZTPZ1("KZTZ12", "SozokPrn31.dll", dm_));  //裏面印刷クラス
            drawClasses.Add(new DrawKZTPZ1("KZTZ13", "SozokPrn31.dll", dm_));  //裏面印刷クラス

            DBID = "KZTPZ11";
            SortCol = "C1";
        }

        /// <summary>
        /// 印刷を行う項目の設定をする 複数指定ver
        /// </summary>
        /// <param name="columnNameList_">印刷を行う項目</param>
        /// <param name="valueList_">印刷を行う値</param>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            System.Data.DataRow[] dr = null;

            // 印刷対象のデータ行を作成する
            string s = MakeConditionStringFromList(columnNameList_, valueList_);
            // When nothing matches, Select returns an empty array. The extra layout is then
            // skipped, and each draw class receives zero rows.
            dr = DataManager.T.Tables[DBID].Select(s, SortCol);


            if (dr.Length != 0)
            {
                // Only the first row, in C1 order, decides whether the extra layout is needed.
                var row = (DB.KZTPZ11Row)dr[0];
                if (row.C63 != string.Empty || row.C64 != string.Empty || row.C65 != string.Empty || row.C66 != string.Empty || row.C67 != string.Empty || row.C68 != string.Empty || row.C69 != string.Empty
                 || row.C70 != string.Empty || row.C71 != string.Empty || row.C72 != string.Empty || row.C73 != string.Empty || row.C74 != string.Empty || row.C75 != string.Empty || row.C76 != string.Empty)
                {
                    // This is added before the loop below, so it receives the same rows and page
                    // count as the other layouts.
                    drawClasses.Add(new DrawKZTPZ1("KZTZ14", "SozokPrn31.dll", DataManager));  //裏面印刷クラス
                }
            }

            foreach (SozokuDrawClass target in drawClasses)
            {
                // Each draw class gets a single row set holding all matched rows. The row count is
                // passed as the maximum page number, so 3 matched rows give SetMaxPageNo(3).
                target.DataRows = new System.Data.DataRow[1][];
                target.DataRows[0] = dr;
                target.SetMaxPageNo(target.DataRows[0].Length);
            }

        }

        /** KZTPZ1 **/
        private class DrawKZTPZ1
            : SozokuDrawClass
        {

            /// <summary>
            /// The extra draw class is built with the print's DataManager property rather than a
            /// constructor argument, but it is otherwise identical to the three added at
            /// construction.
            /// </summary>
            public DrawKZTPZ1(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onDataRowNo += GetDataRowNo;
            }
        }
    }
}
