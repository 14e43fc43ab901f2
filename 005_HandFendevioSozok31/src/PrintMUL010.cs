/*
 * Prints one MUL0101 header with its MUL0102 detail rows for each requested C2 value. Each value
 * produces a front page (MUL010), an optional continuation (MUL011) for detail rows whose C5
 * exceeds 3, and a closing page (MUL012). In every draw class, DataRows[0] holds the header rows
 * and, for MUL010 and MUL011, DataRows[1] holds the detail rows addressed by recno_. Page numbers
 * pass through the static camelPageCounter: MUL010 resets it, MUL011 derives it from its own page,
 * and MUL012 prints what remains. The printed numbers therefore depend on the classes drawing in
 * the order they were added.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    internal class PrintMUL010 : SozokuPrintClass
    {
        /// <summary>
        /// Detail rows with C5 up to 3 belong to the front page. PAGE_MUL011 is the per-page row
        /// count passed to PageHantei for the continuation.
        /// </summary>
        private const int PAGE_MUL010 = 3;
        private const int PAGE_MUL011 = 4;
        /// <summary>
        /// This counter is static, so it is shared by every instance and draw class. It is reset
        /// here on single-value selection and by MUL010's page-number handler.
        /// </summary>
        public static int camelPageCounter = 1;
        /// <summary>
        /// This is overwritten from header column C10031 whenever MUL010 prints its page number.
        /// </summary>
        public static int camelAnbun = 2;

        public PrintMUL010(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // No draw classes are added at construction; both SetSelectedItems overloads create
            // them.
            DBID = "MUL0101";
        }

        /// <summary>
        /// 印刷を行う項目の設定をする シングルver
        /// </summary>
        /// <param name="columnName_">印刷を行う項目</param>
        /// <param name="value_">印刷を行う値</param>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            var sousai = new System.Data.DataRow[] { };
            object count = null;

            try
            {
                // The counter is restarted before a new set of pages is built.
                camelPageCounter = 1;

                drawClasses.Add(new DrawMUL010("MUL010", "SozokPrn31.dll", DataManager)); //表面印刷クラス

                // Counts detail rows for this C2, treating DBNull as 0. For example, a count of 5
                // exceeds 3, so rows with C5 of 4 or more are checked.
                count = (DataManager.T as DB).MUL0102.Compute("COUNT(VIEWIDX)", "C2=" + value_);
                if ((count is DBNull ? 0 : (int)count) > PAGE_MUL010)
                {
                    sousai = (DataManager.T as DB).MUL0102.Select("C2=" + value_ + " AND C5>=" + (PAGE_MUL010 + 1), "C5");
                    // The rows are trimmed in place on the key columns. A positive result is what
                    // makes the continuation page get added.
                    if (PrintSozokuCommonCls.TrimEmptyRow(ref sousai, (DataManager.T as DB).MUL0102, new string[] { "VIEWIDX", "C2", "C5" }) > 0)
                    {
                        drawClasses.Add(new DrawMUL011("MUL011", "SozokPrn31.dll", DataManager)); //裏面印刷クラス
                    }
                }
                // The closing page is added in every case, after the optional continuation, so it
                // draws last.
                drawClasses.Add(new DrawMUL012("MUL012", "SozokPrn31.dll", DataManager)); //裏面印刷クラス

                // Rows are filled by ID after all classes are added, so only classes present in
                // the list receive data.
                for (int i = 0; i < drawClasses.Count; i++)
                {
                    var gd = drawClasses[i] as SozokuDrawClass;
                    switch (gd.ID)
                    {
                        case "MUL010":
                            gd.DataRows = new System.Data.DataRow[2][];
                            gd.DataRows[0] = (DataManager.T as DB).MUL0101.Select("C2=" + value_);

                            // Only detail rows with C5 from 1 to 3, ordered by C5, go on the front
                            // page, and they are then trimmed in place.
                            gd.DataRows[1] = (DataManager.T as DB).MUL0102.Select("C2=" + value_ + " AND C5<=" + PAGE_MUL010, "C5");
                            PrintSozokuCommonCls.TrimEmptyRow(ref gd.DataRows[1], (DataManager.T as DB).MUL0102, new string[] { "VIEWIDX", "C2", "C5" });

                            gd.SetMaxPageNo(1);
                            break;
                        case "MUL011":
                            gd.DataRows = new System.Data.DataRow[2][];
                            gd.DataRows[0] = (DataManager.T as DB).MUL0101.Select("C2=" + value_);

                            // This case exists only when the earlier check returned more than
                            // zero. The recomputed index therefore points at a real element of
                            // sousai.
                            sousai = (DataManager.T as DB).MUL0102.Select("C2=" + value_ + " AND C5>=" + (PAGE_MUL010 + 1), "C5");
                            var c5Index = PrintSozokuCommonCls.TrimEmptyRow(ref sousai, (DataManager.T as DB).MUL0102, new string[] { "VIEWIDX", "C2", "C5" });
                            // The C5 of the trimmed array's element at c5Index - 1 is the upper
                            // bound. For example, if that row has C5 = 9, rows with C5 from 4 to 9
                            // are selected.
                            gd.DataRows[1] = (DataManager.T as DB).MUL0102.Select(
                                "C2=" + value_ +
                                " AND C5>=" + (PAGE_MUL010 + 1) +
                                " AND C5<=" + sousai[c5Index - 1]["C5"],
                                    "C5");
                            // The page count comes from PageHantei with 4 rows per page and the
                            // selected row count.
                            gd.SetMaxPageNo(PrintSozokuCommonCls.PageHantei(PAGE_MUL011, gd.DataRows[1].Length));
                            break;
                        case "MUL012":
                            // The closing page gets only the header rows and exactly one page.
                            gd.DataRows = new System.Data.DataRow[1][];
                            gd.DataRows[0] = (DataManager.T as DB).MUL0101.Select("C2=" + value_);
                            gd.SetMaxPageNo(1);
                            break;
                    }
                }
            }
            catch
            {
            }
        }
        /// <summary>
        /// 印刷を行う項目の設定をする 複数指定ver
        /// </summary>
        /// <param name="columnNameList">印刷を行う項目</param>
        /// <param name="valueList">印刷を行う値</param>
        public override void SetSelectedItems(List<string> columnNameList, List<int> valueList)
        {
            // Each value's front, optional continuation and closing pages are added together, so
            // they stay grouped in drawClasses. Rows are filled right after each class is created.
            // The counter is not reset here; MUL010's page-number handler resets it.
            var sousai = new System.Data.DataRow[] { };
            object count = null;
            SozokuDrawClass drawClass;

            foreach (var i in valueList)
            {
                drawClass = new DrawMUL010("MUL010", "SozokPrn31.dll", DataManager); //表面印刷クラス
                drawClasses.Add(drawClass);
                drawClass.DataRows = new System.Data.DataRow[2][];
                // The header and front detail rows are chosen exactly as in the single-value
                // version, with C5 up to 3.
                drawClass.DataRows[0] = (DataManager.T as DB).MUL0101.Select("C2=" + i);

                drawClass.DataRows[1] = (DataManager.T as DB).MUL0102.Select("C2=" + i + " AND C5<=" + PAGE_MUL010, "C5");
                PrintSozokuCommonCls.TrimEmptyRow(ref drawClass.DataRows[1], (DataManager.T as DB).MUL0102, new string[] { "VIEWIDX", "C2", "C5" });
                drawClass.SetMaxPageNo(1);

                count = (DataManager.T as DB).MUL0102.Compute("COUNT(VIEWIDX)", "C2=" + i);
                // The continuation page follows the same rule: more than 3 detail rows, and a
                // positive trim result for those with C5 of 4 or more.
                if ((count is DBNull ? 0 : (int)count) > PAGE_MUL010)
                {
                    sousai = (DataManager.T as DB).MUL0102.Select("C2=" + i + " AND C5>=" + (PAGE_MUL010 + 1), "C5");
                    if (PrintSozokuCommonCls.TrimEmptyRow(
                            ref sousai,
                            (DataManager.T as DB).MUL0102,
                            new string[] { "VIEWIDX", "C2", "C5" })
                                > 0)
                    {
                        drawClass = new DrawMUL011("MUL011", "SozokPrn31.dll", DataManager); //裏面印刷クラス
                        drawClasses.Add(drawClass);
                        drawClass.DataRows = new System.Data.DataRow[2][];
                        drawClass.DataRows[0] = (DataManager.T as DB).MUL0101.Select("C2=" + i);
                        sousai = (DataManager.T as DB).MUL0102.Select("C2=" + i + " AND C5>=" + (PAGE_MUL010 + 1), "C5");
                        var c5Index = PrintSozokuCommonCls.TrimEmptyRow(ref sousai, (DataManager.T as DB).MUL0102, new string[] { "VIEWIDX", "C2", "C5" });
                        // The bound again comes from element c5Index - 1 of the trimmed rows, so
                        // trailing rows cut by the trim are excluded.
                        drawClass.DataRows[1] = (DataManager.T as DB).MUL0102.Select(
                            "C2=" + i + 
                            " AND C5>=" + (PAGE_MUL010 + 1) + 
                            " AND C5<=" + sousai[c5Index - 1]["C5"],
                                "C5");
                        drawClass.SetMaxPageNo(PrintSozokuCommonCls.PageHantei(PAGE_MUL011, drawClass.DataRows[1].Length));
                    }
                }

                drawClass = new DrawMUL012("MUL012", "SozokPrn31.dll", DataManager); //裏面印刷クラス
                drawClasses.Add(drawClass);
                drawClass.DataRows = new System.Data.DataRow[1][];
                // The closing page for this value holds only its header rows.
                drawClass.DataRows[0] = (DataManager.T as DB).MUL0101.Select("C2=" + i);
                drawClass.SetMaxPageNo(1);
            }
        }

        //MUL010クラス
        private class DrawMUL010 : SozokuDrawClass
        {
            /// <summary>
            /// This is set when the "下段" variant of C704 is evaluated and reused by the "一段"
            /// variant and by C801. It stays on the instance between records, so "下段" must be
            /// judged first for each record.
            /// </summary>
            private bool IsOtherPrint;

            public DrawMUL010(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += JyokenPrint;
                onJyokenZero += Zero;
            }

            /// <summary>
            /// 印刷条件の判定
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                int anbunWariaiMode = 0;
                int dankai = 0;
                bool isSameValue = false;

                decimal otherValue = default(decimal);

                // Any exception, such as a DBNull cast or an index past the rows, is swallowed and
                // leaves outrec_ as the base class gave it.
                try
                {
                    if (outrec_.FieldName == "PRINT_PageNo")
                    {

                        // The counter restarts at 1, this page prints CurPageNo, and the counter
                        // then moves to 2. Without a continuation page, MUL012 therefore prints 2.
                        camelPageCounter = 1;
                        camelAnbun = (int)DataRows[0][0]["C10031"];

                        outrec_.Text[0] = CurPageNo.ToString();

                        camelPageCounter++;
                        return;
                    }

                    if (outrec_.FieldName == "MUL010_D_2_C704")
                    {
                        //下段データがある場合は表示する
                        if (outrec_.Jyoken.個別判定要素 == "下段")
                        {
                            // A non-zero C801 in detail row recno_ shows the "下段" variant and
                            // hides the "一段" one.
                            IsOtherPrint = (decimal)DataRows[1][recno_]["C801"] != decimal.Zero;
                            outrec_.IsPrint = IsOtherPrint;
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "一段")
                        {
                            //下段がない場合は表示する
                            outrec_.IsPrint = !IsOtherPrint;
                        }
                        return;
                    }

                    if (outrec_.FieldName == "MUL010_D_2_C801")
                    {
                        outrec_.IsPrint = IsOtherPrint;
                        return;
                    }

                    //TX2010用の小数点2桁なら整数を表示しないとき用
                    if (outrec_.FieldName == "MUL010_D_1_C10030")
                    {
                        var isPut0 = false;
                        // Trailing zeros of the fraction are dropped only when the text has
                        // exactly one dot. For example, "12.500" becomes "12.5", "1.050" becomes
                        // "1.05", and "3.00" becomes "3".
                        if(outrec_.Text[0].Split('.').Length == 2)
                        {
                        var lhs = outrec_.Text[0].Split('.')[0];  //整数部
                        var rhs = outrec_.Text[0].Split('.')[1];　//小数部
                        var rhsText = string.Empty;

                        // The loop scans from the last digit and skips zeros until the first
                        // non-zero digit. From then on it keeps every digit, building the fraction
                        // in reverse, which is why it is reversed afterwards.
                        for(var i = rhs.Length - 1; i >= 0; i--)
                        {
                            if (rhs.Substring(i, 1) != "0" || isPut0)
                            {
                                isPut0 = true;
                                rhsText += rhs.Substring(i, 1);
                            }
                        }
                        if (rhsText != string.Empty)
                        {
                            char[] sarray = rhsText.ToCharArray();
                            System.Array.Reverse(sarray);
                            rhsText = new string(sarray);
                        }
                        outrec_.Text[0] = lhs + (rhsText != string.Empty ? "." + rhsText : string.Empty );
                        }
                        decimal num = default(decimal);
                        // The field is hidden when the result parses to zero. Text that does not
                        // parse leaves IsPrint unchanged.
                        if (decimal.TryParse(outrec_.Text[0], out num))
                        {
                            outrec_.IsPrint = num == new decimal(0) ? false : true;
                        }
                       return;
                    }

                    //按分割合の段数を取得する
                    if (outrec_.FieldName == "MUL010_D_1_C10204")
                    {
                        // The mode comes from the first header row's C10031. The field name's 要素１
                        // part, minus one, selects the DataRows slot that supplies the C10204
                        // value.
                        anbunWariaiMode = (int)DataRows[0][0]["C10031"];
                        dankai = 0;
                        int.TryParse(outrec_.FieldName.要素１, out dankai);
                        otherValue = (decimal)DataRows[dankai - 1][recno_]["C10204"];
                        // The ternary reduces to a single test: true when the header's C1011 or
                        // C3001 is non-zero.
                        isSameValue = ((decimal)DataRows[0][0]["C1011"] != new decimal(0)  || (decimal)DataRows[0][0]["C3001"] != new decimal(0)) ? true : (decimal)DataRows[0][0]["C3001"] != new decimal(0) ? true : false;
                        PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, anbunWariaiMode, isSameValue, otherValue);
                        return;
                    }

                    //按分割合の段数を取得する
                    if (outrec_.FieldName == "MUL010_D_2_C10204")
                    {
                        anbunWariaiMode = (int)DataRows[0][0]["C10031"];
                        dankai = 0;
                        int.TryParse(outrec_.FieldName.要素１, out dankai);
                        otherValue = (decimal)DataRows[dankai - 1][recno_]["C10204"];
                        // For the detail line, the test uses detail row recno_ and also counts a
                        // negative C801.
                        isSameValue = ((decimal)DataRows[1][recno_]["C1011"] != new decimal(0)
                            || (decimal)DataRows[1][recno_]["C3001"] != new decimal(0)
                            || (decimal)DataRows[1][recno_]["C801"] < new decimal(0)) ? true : false;

                        PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, anbunWariaiMode, isSameValue, otherValue);
                        return;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Decides per field whether a zero value prints. D_1 fields test the header row's
            /// C1011 and C3001. D_2 fields test detail row recno_, including a negative C801.
            /// Unlisted fields and any exception return false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    switch (fieldname_.ToString())
                    {
                        case "MUL010_D_1_C6011":
                        case "MUL010_D_1_C8011":
                        case "MUL010_D_1_C10203":
                        case "MUL010_D_1_C10205":
                        case "MUL010_D_1_C10401":
                        case "MUL010_D_1_C10511":
                            //按分割合が適用しないでなく、403が適用しないでないとき(0のときコント自体が隠れる)
                            if ((decimal)DataRows[0][0]["C1011"] != new decimal(0) || (decimal)DataRows[0][0]["C3001"] != new decimal(0))
                            {
                                return true;
                            }
                            break;
                        case "MUL010_D_2_C6011":
                        case "MUL010_D_2_C8011":
                        case "MUL010_D_2_C10205":
                        case "MUL010_D_2_C10401":
                        case "MUL010_D_2_C10511":
                            if ((decimal)DataRows[1][recno_]["C1011"] != new decimal(0)
                                || (decimal)DataRows[1][recno_]["C3001"] != new decimal(0) || (decimal)DataRows[1][recno_]["C801"] < new decimal(0))
                            {
                                return true;
                            }
                            break;
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        // MUL011クラス
        private class DrawMUL011 : SozokuDrawClass
        {
            /// <summary>
            /// This flag belongs to this instance, so a value set on the front page never reaches
            /// the continuation page.
            /// </summary>
            private bool IsOtherPrint = false;

            public DrawMUL011(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += JyokenPrint;
                onJyokenZero += Zero;
            }

            // 下段判定
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                if (outrec_.FieldName == "PRINT_PageNo")
                {
                    // The counter is built from this page's number plus one. For example, if
                    // CurPageNo is 1, the page prints 2 and the counter becomes 3, which MUL012
                    // then prints.
                    PrintMUL010.camelPageCounter = CurPageNo + 1; // PageNo.Replaceを避けるため

                    outrec_.Text[0] = PrintMUL010.camelPageCounter.ToString();

                    PrintMUL010.camelPageCounter++;
                    return;
                }

                if (outrec_.FieldName == "MUL010_D_2_C704")
                {
                    //下段データがある場合は表示する
                    if (outrec_.Jyoken.個別判定要素 == "下段")
                    {
                        // The same "下段" and "一段" pairing as on the front page applies, using C801
                        // of detail row recno_.
                        IsOtherPrint = (decimal)DataRows[1][recno_]["C801"] != decimal.Zero;
                        outrec_.IsPrint = IsOtherPrint;
                    }
                    else if (outrec_.Jyoken.個別判定要素 == "一段")
                    {
                        outrec_.IsPrint = !IsOtherPrint;
                    }
                    return;
                }

                if (outrec_.FieldName == "MUL010_D_2_C801")
                {
                    outrec_.IsPrint = IsOtherPrint;
                    return;
                }

                //按分割合の表示判定
                if (outrec_.FieldName == "MUL010_D_2_C10204")
                {
                    // The mode, slot and isSameValue are computed exactly as for the front page's
                    // D_2 field. The handler has no try, so an exception here propagates.
                    int anbunWariaiMode = (int)DataRows[0][0]["C10031"];
                    int dankai = 0;
                    int.TryParse(outrec_.FieldName.要素１, out dankai);
                    decimal otherValue = (decimal)DataRows[dankai - 1][recno_]["C10204"];
                    bool isSameValue = ((decimal)DataRows[1][recno_]["C1011"] != new decimal(0) 
                        || (decimal)DataRows[1][recno_]["C3001"] != new decimal(0) || (decimal)DataRows[1][recno_]["C801"] < new decimal(0)) ? true : false;
                    PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, anbunWariaiMode, isSameValue, otherValue);
                    return;
                }
            }
            /// <summary>
            /// Only the D_2 fields are listed, with the same detail-row test as the front page,
            /// minus C10203. Anything else, or any exception, returns false.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    switch (fieldname_.ToString())
                    {
                        case "MUL010_D_2_C6011":
                        case "MUL010_D_2_C8011":
                        case "MUL010_D_2_C10205":
                        case "MUL010_D_2_C10401":
                        case "MUL010_D_2_C10511":
                            if ((decimal)DataRows[1][recno_]["C1011"] != new decimal(0) 
                                || (decimal)DataRows[1][recno_]["C3001"] != new decimal(0) || (decimal)DataRows[1][recno_]["C801"] < new decimal(0))
                            {
                                return true;
                            }
                            break;
                    }
                }
                catch
                {
                }
                return false;
            }
        }

        //MUL012クラス
        private class DrawMUL012 : SozokuDrawClass
        {
            /// <summary>
            /// Only the page-number handler is attached; no zero-display rule applies.
            /// </summary>
            public DrawMUL012(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJudgeJyoken += JyokenPrint;
            }
            // ページ番号の設定
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                if (outrec_.FieldName == "PRINT_PageNo")
                {
                    // The counter left by the pages drawn before is printed without being changed.
                    outrec_.Text[0] = camelPageCounter.ToString();
                }
            }
        }
    }
}
