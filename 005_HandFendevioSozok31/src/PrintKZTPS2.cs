/*
 * Prints a multi-page form from table KZTPS21. Three draw classes are set up in the constructor,
 * and SetSelectedItems adds KZTS24 when the first selected row has text in any of C62 to C75. All
 * draw classes then share the selected rows and take their page count from the row count. Each
 * draw class prints field C22 as C15 joined with C22.
 */
using System.Collections.Generic;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Windows.Forms;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    class PrintKZTPS2 : SozokuPrintClass
    {
        public PrintKZTPS2(string id_, DataManager dm_) 
            : base(id_, dm_) 
        {
            // These ids are fixed literals and do not depend on id_.
            drawClasses.Add(new DrawKZTPS2("KZTPS2", "SozokPrn31.dll", dm_));
            drawClasses.Add(new DrawKZTPS2("KZTS22", "SozokPrn31.dll", dm_));
            drawClasses.Add(new DrawKZTPS2("KZTS23", "SozokPrn31.dll", dm_));

            DBID = "KZTPS21"; 
            SortCol = "C1";
        }
        //*************************************************************
        //
        // main Form からリストを受けて、描画データを設定
        //
        //*************************************************************
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            // 条件文章作成
            string condition = MakeConditionStringFromList(columnNameList_, valueList_);

            // データ抜き出し(条件、ソート) お客様が見たいのデーター
            DataRow[] ar_worker = base.DataManager.T.Tables[DBID].Select(condition, SortCol);
            // An empty selection never adds KZTS24 and leaves each draw class with zero rows and
            // SetMaxPageNo(0).
            if (ar_worker.Length != 0)
            {
                // Only the first sorted row is checked. Example: two matching rows where the first
                // has C62 = "y" give four draw classes, each holding both rows.
                DB.KZTPS21Row row = (DB.KZTPS21Row)ar_worker[0];
                if (row.C62 != string.Empty ||
                row.C63 != string.Empty ||
                row.C64 != string.Empty ||
                row.C65 != string.Empty ||
                row.C66 != string.Empty ||
                row.C67 != string.Empty ||
                row.C68 != string.Empty ||
                row.C69 != string.Empty ||
                row.C70 != string.Empty ||
                row.C71 != string.Empty ||
                row.C72 != string.Empty ||
                row.C73 != string.Empty ||
                row.C74 != string.Empty ||
                row.C75 != string.Empty)
                {
                    drawClasses.Add(new DrawKZTPS2("KZTS24", "SozokPrn31.dll", base.DataManager));
                }
            }

            // Placed after the optional add, so the added draw class gets the same rows and page
            // count.
            foreach (SozokuDrawClass dclass in drawClasses)
            {
                dclass.DataRows = new DataRow[1][];
                dclass.DataRows[0] = ar_worker; // 何個でも頁数を計算できる
                dclass.SetMaxPageNo(dclass.DataRows[0].Length);
            }
        }


        class DrawKZTPS2 : SozokuDrawClass
        {
            // constructor
            public DrawKZTPS2(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_)
            {
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);   // 追加 （ヘッダー以外）
                onJudgeJyoken += new DrawClass.judgeJyoken(JyokenPrint);
            }

            protected void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // No 実体なし test: the C22 rewrite runs whenever this field is judged.
                string s_field = outrec_.FieldName.ToString();
                switch (s_field)
                {
                    case "KZTPS2_D_1_C22":
                        // Example: C15 = "B" and C22 = "7" print "B7"; a DBNull in either cell
                        // makes the (string) cast throw.
                        outrec_.Text[0] =
                            (string)this.DataRows[0][recno_]["C15"] +
                            (string)this.DataRows[0][recno_]["C22"];     
                        break;
                    default:
                        break;
                }
            }

        }
    }
}
