/*
 * Builds the KSA020 print job: the constructor collects the C2 keys of KZYUZO1 rows with C92 equal
 * to 1. SetSelectedItems turns each requested key in that set into one DrawKSA020 per matching
 * KSA0201 header row. Each draw class holds two row groups: the header alone in DataRows[0] and
 * its KSA0202 details in DataRows[1]. Its page count comes from the detail count at ROWNUM_PERPAGE
 * rows a page. While drawing, the hooks registered with the base class let JyokenPrint and Zero
 * reformat text, hide values or answer the zero-data check from those groups and from lookups in
 * KZYUZO1 and KSA0111. OnEditData changes fields only when IsTest is set, filling sample values.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
    class PrintKSA020 : Print.SozokuPrintClass
    {
        /// <summary>
        /// C2 keys of the KZYUZO1 rows whose C92 is 1; SetSelectedItems skips any requested value
        /// not in this list, which is filled once in the constructor, so later changes to KZYUZO1
        /// are not seen.
        /// </summary>
        private List<int> KZYUZO1_OK_C2_List = new List<int>();

        /// <param name="id_">DBのテーブル名</param>
        /// <param name="dm_">データマネージャ</param>
        public PrintKSA020(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Select takes a DataTable filter expression; a key is added once per matching row, so
            // a repeated C2 does not change the IndexOf test below.
            foreach (DB.KZYUZO1Row row in (DataManager.T as DB).KZYUZO1.Select("C92=1"))
            {
                KZYUZO1_OK_C2_List.Add(row.C2);
            }
        }

        /// <summary>
        /// 指定したキーの値による印刷対象を追加する処理
        /// </summary>
        /// <param name="columnNameList_">列名</param>
        /// <param name="valueList_">検索列値</param>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            // The two lists are read in step by index, and each column name is joined straight
            // onto its value to form the filter, so the name has to carry its comparison: a name
            // of "C2=" and a value of 15 give "C2=15".
            for (int colno = 0; colno < columnNameList_.Count; colno++)
            {
                // A value with no flagged KZYUZO1 row adds no draw class at all.
                if (KZYUZO1_OK_C2_List.IndexOf(valueList_[colno]) >= 0)
                {
                    // Headers come back ordered by C1 then C4, which fixes the order in which draw
                    // classes, and so pages, are added; details are fetched once per key and split
                    // per header below.
                    var ksa0201 = (DataManager.T as DB).KSA0201.Select(columnNameList_[colno] + valueList_[colno].ToString(), "C1, C4") as DB.KSA0201Row[];
                    var ksa0202Rows = (DataManager.T as DB).KSA0202.Select(columnNameList_[colno] + valueList_[colno].ToString()) as DB.KSA0202Row[];
                    // When no header matches, nothing is added for this key even if KSA0202 rows
                    // exist.
                    if (ksa0201.Length != 0)
                    {
                        for (int j = 0; j < ksa0201.Length; j++)
                        {
                            var k = ksa0201[j];

                            // Each header gets its own draw class; Add returns its index, which is
                            // used to fetch it back for setup.
                            int no = drawClasses.Add(new DrawKSA020("KSA020", "SozokPrn31.dll", DataManager));
                            DrawClass drawClass = drawClasses[no] as DrawClass;
                            // Group 0 holds just the header row and group 1 its details;
                            // JyokenPrint and Zero index into these two groups.
                            drawClass.DataRows = new DataRow[2][];
                            drawClass.DataRows[0] = new DataRow[1];
                            drawClass.DataRows[0][0] = ksa0201[j];
                            List<DB.KSA0202Row> ksa0202_List = new List<DB.KSA0202Row>();
                            foreach (DB.KSA0202Row ksa0202 in ksa0202Rows)
                            {
                                // A detail belongs to this header when its C3 equals the header's
                                // C3.
                                if (ksa0202.C3 == k.C3)
                                {
                                    ksa0202_List.Add(ksa0202);
                                }
                            }
                            // Ascending by C5: a row with C5 of 2 sorts before one with C5 of 5,
                            // since the comparer returns -3.
                            ksa0202_List.Sort(delegate(DB.KSA0202Row ksa0202_1, DB.KSA0202Row ksa0202_2) { return ksa0202_1.C5 - ksa0202_2.C5; });
                            drawClass.DataRows[1] = new DataRow[ksa0202_List.Count];
                            drawClass.DataRows[1] = ksa0202_List.ToArray();
                            // TrimEmptyRow gets the detail array by ref, so it can replace it,
                            // along with the KSA0202 table and KSA0202_EXCLUSION_COLS; its return
                            // value, not the list count, sets the page count. Pages are the
                            // ceiling of count over ROWNUM_PERPAGE: 7 rows give (7+2)/3 = 3, 6
                            // give 2, and 0 still gives 1.
                            int ksa0202_cnt = PrintSozokuCommonCls.TrimEmptyRow(ref drawClass.DataRows[1], DataManager.T.Tables["KSA0202"], KSA0202_EXCLUSION_COLS);
                            (drawClass as DrawKSA020).MaxPageNo = ksa0202_cnt > 0 ? (ksa0202_cnt + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Adds a DrawKSA020 with no DataRows set and returns drawClasses[0], which is that new
        /// class only when the list was empty before the call.
        /// </summary>
        public DrawClass CreateEmptyDrawClass()
        {
            drawClasses.Add(new DrawKSA020("KSA020", "SozokPrn31.dll", DataManager));
            return drawClasses[0] as DrawClass;
        }


        /// <summary>
        /// 1ページに印字する明細行数
        /// </summary>
        public static int ROWNUM_PERPAGE = 3;

        /// <summary>
        /// Column names handed to TrimEmptyRow with each header's KSA0202 details.
        /// </summary>
        public static string[] KSA0202_EXCLUSION_COLS = new string[] { "C2", "C3", "C5" };

        /// <summary>
        /// 　描画クラス
        /// </summary>
        private class DrawKSA020 : Print.SozokuDrawClass
        {
            /// <param name="id_"></param>
            /// <param name="printdll_"></param>
            /// <param name="dm_"></param>
            public DrawKSA020(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //判定抽象化
                onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
                //０データが合っても実体化判断
                onJyokenZero += new DrawClass.JyokenZero(Zero);
            }

            /// <summary>
            /// 判定クラスの実装（JyokenPrintは印刷判定問わない）
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Reached through onJudgeJyoken with the field being output; each case edits
                // outrec_ in place, and fields not listed pass through unchanged.
                switch (outrec_.FieldName.ToString())
                {
                    case "PRINT_SYUSEI":
                        // DataRows.Length counts row groups, so this tests that the groups were
                        // set, not that group 0 holds rows.
                        if (DataRows.Length != 0)
                        {
                            // Finds the KZYUZO1 rows for the header's C2; the first match decides,
                            // its C31 equal to "修正" printing the marker and any other value
                            // blanking the field.
                            DB.KZYUZO1Row[] kzyuzo1row = base.DataManager.T.Tables["KZYUZO1"].Select("C2=" + (DataRows[0][recno_] as DB.KSA0201Row).C2.ToString()) as DB.KZYUZO1Row[];
                            outrec_.Text[0] = (kzyuzo1row[0].C31 == "修正" ? "（修正）" : "");
                        }
                        else
                        {
                            outrec_.Text[0] = "";
                        }
                        break;
                    case "KSA020_D_1_C20":
                        // The text is replaced by Convert_ZokugaraNum's result for this field
                        // name.
                        outrec_.Text[0] = PrintSozokuCommonCls.Convert_ZokugaraNum(outrec_.Text[0], outrec_.FieldName.ToString());
                        break;
                    case "KSA020_D_1_C15":
                        // GengoNo turns the text into an era number; a zero or negative result
                        // blanks the field instead of printing a number.
                        int iGengouNo = Utility.GengoNo(outrec_.Text[0]);
                        outrec_.Text[0] = (iGengouNo > 0) ? iGengouNo.ToString() : "";
                        break;
                    case "KSA020_D_1_C16":
                    case "KSA020_D_1_C17":
                    case "KSA020_D_1_C18":
                        int result = 0;
                        // Hides the field unless the text parses as a nonzero integer: "0" and ""
                        // are hidden, "12" prints. These cases only ever set IsPrint to false,
                        // never back to true.
                        if (int.TryParse(outrec_.Text[0], out result))
                        {
                            if (result == 0)
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "KSA020_D_2_C118":
                        // Wraps only printed, non-empty text, so "abc" becomes "(abc)".
                        if (outrec_.IsPrint && (outrec_.Text[0] != string.Empty))
                        {
                            outrec_.Text[0] = "(" + outrec_.Text[0] + ")";
                        }
                        break;
                    case "KSA020_D_2_C119":
                    case "KSA020_D_2_C121":
                    case "KSA020_D_2_C123":
                        if (outrec_.IsPrint && (outrec_.Text[0] != string.Empty))
                        {
                            // StringWariai gets false and outrec_ by ref, so it can change more of
                            // the output record than the text.
                            outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false, ref outrec_);
                        }
                        break;
                }
            }

            /// <summary>
            /// 実体がなくても判断するように治具
            /// </summary>
            /// <param name="fieldname_">フィールド名</param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Answers the onJyokenZero hook; true comes back only in the cases below, and
                // false for every other field or condition.
                switch (fieldname_.ToString())
                {
                    case "KSA020_D_2_C128":
                        // Detail row recno_ in group 1 is read as a string; any non-empty C110
                        // returns true.
                        if ((string)DataRows[1][recno_]["C110"] != string.Empty)
                        {
                            return true;
                        }
                        break;
                    case "KSA020_D_1_C101":
                    case "KSA020_D_1_C201":
                    case "KSA020_D_1_C202":
                    case "KSA020_D_1_C203":
                    case "KSA020_D_1_C204":
                    case "KSA020_D_1_C304":
                        // For the five fields other than C101, a nonzero header C101 is enough to
                        // return true.
                        if ((fieldname_.ToString() != "KSA020_D_1_C101") && ((decimal)DataRows[0][0]["C101"] != 0))
                        {
                            return true;
                        }

                        // Otherwise, when the first detail row has text in C110, the KSA0111 rows
                        // for the header's C2 decide: true when the first match has a nonzero
                        // C190.
                        if (DataRows.Length >= 2 && DataRows[1].Length != 0 && (string)DataRows[1][0]["C110"] != string.Empty)
                        {
                            // Joining a one-element array with " AND " yields just that clause,
                            // such as "C2=15".
                            var s = new [] { "C2=" + DataRows[0][0]["C2"].ToString() };
                            DB.KSA0111Row[] ksa0111 = (dm_.T.Tables["KSA0111"].Select(string.Join(" AND ", s)) as DB.KSA0111Row[]);
                            if (ksa0111.Length != 0 && ksa0111[0].C190 != 0)
                            {
                                return true;
                            }
                        }
                        break;
                }
                return false;
            }

            public override void OnEditData(ref OutRecClass outrec_)
            {
                // 「書式設計」モードの場合
                if (IsTest)
                {
                    // Runs only when IsTest is set; outside that mode OnEditData leaves every
                    // field as it is.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "PRINT_SYUSEI":
                            outrec_.IsPrint = false;
                            break;
                        case "KSA020_D_2_C119":
                        case "KSA020_D_2_C121":
                        case "KSA020_D_2_C122":
                            // Fixed sample digits replace the data for these amount fields.
                            outrec_.Text[0] = "999,999,999";
                            break;
                        case "KSA020_D_2_C123":
                            outrec_.Text[0] = "999,999";
                            break;
                        case "KSA020_D_1_C6":
                            outrec_.Text[0] = " 9";
                            break;
                        case "KSA020_D_1_C10":
                            // Moves the left edge 0.7 left and widens by 1.5, so the right edge
                            // ends 0.8 further right; the height is set to 0.
                            outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.Location.X - 0.7f, outrec_.Range.Location.Y, outrec_.Range.Width + 1.5f, 0);
                            outrec_.Text[0] = "□□□□□□□□□□□□□□□";
                            break;
                    }
                }
            }
        }

    }
}
