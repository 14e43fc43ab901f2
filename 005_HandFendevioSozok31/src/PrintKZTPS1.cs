/*
 * Prints a multi-page form from table KZTPS11. The constructor fixes three draw classes, and
 * SetSelectedItems adds a fourth, KZTS14, when the first selected row has text in any of C63 to
 * C76. SetSelectedItems then gives every draw class the same selected rows and sets each page
 * count from their number. Each draw class rewrites field C22 to C15 followed by C22.
 */
using System.Collections.Generic;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Windows.Forms;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    class PrintKZTPS1 : SozokuPrintClass
    {
        public PrintKZTPS1(string id_, DataManager dm_) 
            : base(id_, dm_) 
        {
            // The three ids are literals, not id_, so these pages are the same whatever id the
            // print class receives.
            drawClasses.Add(new DrawKZTPS1("KZTPS1", "SozokPrn31.dll", dm_));
            drawClasses.Add(new DrawKZTPS1("KZTS12", "SozokPrn31.dll", dm_));
            drawClasses.Add(new DrawKZTPS1("KZTS13", "SozokPrn31.dll", dm_));

            DBID = "KZTPS11"; 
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
            // With no matching rows the optional page is skipped, and every draw class gets an
            // empty array and SetMaxPageNo(0).
            if (ar_worker.Length != 0)
            {
                // Only the first row after sorting by C1 decides. Example: if three rows match and
                // the first has C70 = "x", four draw classes each get all three rows.
                DB.KZTPS11Row row = (DB.KZTPS11Row)ar_worker[0];
                if (row.C63 != string.Empty ||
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
                row.C75 != string.Empty ||
                row.C76 != string.Empty)
                {
                    drawClasses.Add(new DrawKZTPS1("KZTS14", "SozokPrn31.dll", base.DataManager));
                }
            }

            // Runs after the optional add, so KZTS14 also receives the rows and its page count.
            foreach (SozokuDrawClass dclass in drawClasses)
            {
                dclass.DataRows = new DataRow[1][];
                dclass.DataRows[0] = ar_worker; // 何個でも頁数を計算できる
                dclass.SetMaxPageNo(dclass.DataRows[0].Length);
            }
        }


        class DrawKZTPS1 : SozokuDrawClass
        {
            // constructor
            public DrawKZTPS1(string id_, string printdll_, DataManager dm_) :
                base(id_, printdll_, dm_)
            {
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);   // 追加 （ヘッダー以外）
                onJudgeJyoken += new DrawClass.judgeJyoken(JyokenPrint);
            }

            protected void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // There is no 実体なし check here; the rewrite applies every time this field is
                // judged.
                string s_field = outrec_.FieldName.ToString();
                switch (s_field)
                {
                    case "KZTPS1_D_1_C22":
                        // Example: C15 = "A" and C22 = "12" give "A12". Either (string) cast
                        // throws if its cell is DBNull.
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
