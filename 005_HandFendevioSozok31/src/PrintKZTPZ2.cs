/*
 * Selects KZTPZ21 rows that match the given column and value conditions, ordered by C1, and gives
 * every draw class the same array. The constructor registers three layouts. KZTZ24 is appended
 * while selecting, only when the first matched row has text in at least one of C62 to C75. The
 * draw classes add no handlers of their own beyond GetDataRowNo.
 */
using System.Collections.Generic;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;


namespace Hand.Fendevio.Sozok31
{
    internal class PrintKZTPZ2 : SozokuPrintClass
    {


        public PrintKZTPZ2(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawKZTPZ2("KZTPZ2", "SozokPrn31.dll", dm_));   //表面印刷クラス
            drawClasses.Add(new DrawKZTPZ2("KZTZ22", "SozokPrn31.dll", dm_));  //裏面印刷クラス
            drawClasses.Add(new DrawKZTPZ2("KZTZ23", "SozokPrn31.dll", dm_));  //裏面印刷クラス

            DBID = "KZTPZ21";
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
            // The filter string comes from MakeConditionStringFromList. No match yields an empty
            // array rather than null.
            dr = DataManager.T.Tables[DBID].Select(s, SortCol);

            if (dr.Length != 0)
            {
                // The decision rests on dr[0] alone, so rows further down never trigger the extra
                // layout.
                var row = (DB.KZTPZ21Row)dr[0];
                if (row.C62 != string.Empty || row.C63 != string.Empty || row.C64 != string.Empty || row.C65 != string.Empty || row.C66 != string.Empty || row.C67 != string.Empty || row.C68 != string.Empty
                 || row.C69 != string.Empty || row.C70 != string.Empty || row.C71 != string.Empty || row.C72 != string.Empty || row.C73 != string.Empty || row.C74 != string.Empty || row.C75 != string.Empty)
                {
                    // The layout is appended before the loop, so it is filled with rows like the
                    // others.
                    drawClasses.Add(new DrawKZTPZ2("KZTZ24", "SozokPrn31.dll", DataManager));   //裏面印刷クラス
                }
            }

            foreach (SozokuDrawClass target in drawClasses)
            {
                // Every layout shares one row set. Its length becomes the maximum page number; for
                // example, 2 matched rows give SetMaxPageNo(2).
                target.DataRows = new System.Data.DataRow[1][];
                target.DataRows[0] = dr;
                target.SetMaxPageNo(target.DataRows[0].Length);
            }

        }

        /** KZTPZ2 **/
        private class DrawKZTPZ2
            : SozokuDrawClass
        {

            /// <summary>
            /// GetDataRowNo is the only handler attached.
            /// </summary>
            public DrawKZTPZ2(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onDataRowNo += GetDataRowNo;
            }
        }
    }
}
