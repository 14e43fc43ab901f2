/*
 * Builds the print data for S15000 from the S150001 table: the first matching row goes on the main
 * sheet and any further rows go on continuation sheets. The constructor registers DrawS15000 as
 * drawClasses[0]. The parameterless SetSelectedItems fills that class's single row and, when there
 * are two or more rows, creates and appends a DrawS15001 holding the rest. Each draw class hooks
 * JyokenPrint and Zero into the base events, so field visibility is decided from C801 of the row
 * at recno_ in that class's own DataRows[0].
 */
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// S15000
    /// </summary>
    internal class PrintS15000 : SozokuPrintClass
    {
        public PrintS15000(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Registered first so SetSelectedItems can reach it as drawClasses[0] and fill its
            // rows.
            drawClasses.Add(new DrawS15000("S15000", SozokPrn31dll, dm_));

            //DB名セット
            this.DBID = "S150001";
        }

        /// <summary>
        /// 列指定がなければ通常の抽出を行う
        /// </summary>
        /// <param name="columnNameList"></param>
        /// <param name="valueList"></param>
        public override void SetSelectedItems(List<string> columnNameList, List<int> valueList)
        {
            if (columnNameList == null || columnNameList.Count == 0)
            {
                SetSelectedItems();
                return;
            }
        }

        /// <summary>
        /// 1ページ1表示
        /// </summary>
        public override void SetSelectedItems()
        {
            //請求者≠0の債権者のみ表示する
            string filter = ConfigManager.GetInstance().Setting.SozokSetting.IsTP15_1_1 ? "C1<>0" : "C1<>0 AND (C801<>0 OR C1011<>0 OR C3001<>0 OR C7011<>0)";

            // With IsTP15_1_1 on, every row with C1 nonzero is kept; with it off, a row also needs
            // at least one of C801, C1011, C3001 or C7011 nonzero. Sorting by VIEWIDX fixes which
            // row reaches the main sheet.
            DataRow[] rows = (DataManager.T as DB).S150001.Select(filter, "VIEWIDX");
            SozokuDrawClass d = (SozokuDrawClass)drawClasses[0];

            #region 1ヶ目の描画
            // One row group holding at most one row: with no matching rows the array is empty, yet
            // MaxPageNo is still 1, so the main sheet keeps one page.
            d.DataRows = new DataRow[1][];

            d.DataRows[0] = new DataRow[System.Math.Min(rows.Length, 1)];
            if (rows.Length != 0) d.DataRows[0][0] = rows[0];
            d.MaxPageNo = 1;
            #endregion

            #region 2ヶ目の描画
            //2件目以降は続きの用紙に描画する
            if (rows.Length >= 2)
            {
                SozokuDrawClass d2 = new DrawS15001("S15001", SozokPrn31dll, DataManager);

                d2.DataRows = new DataRow[1][];
                d2.DataRows[0] = new DataRow[rows.Length - 1];
                // Shifts by one so continuation index 0 is rows[1]; DrawS15001's handlers read
                // DataRows[0][recno_] from this shifted array.
                for (int n = 1; n < rows.Length; n++) d2.DataRows[0][n - 1] = rows[n];

                // Two rows per continuation sheet, rounded up: with 6 matching rows, 5 land here
                // and (5 + 2 - 1) / 2 = 3 sheets.
                drawClasses.Add(d2);
                //何シートのプリントが必要か
                d2.MaxPageNo = (rows.Length - 1 + 2 - 1) / 2;
            }
            #endregion
        }

        #region 1件目用
        /// <summary>
        /// 1ページ1表示/　1件目用
        /// </summary>
        class DrawS15000 : SozokuDrawClass
        {
            public DrawS15000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // JyokenPrint sets visibility and text of detail fields, while Zero gives a true
                // or false answer per field name through onJyokenZero.
                this.onJudgeJyoken += JyokenPrint;
                this.onJyokenZero += Zero;
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // The main sheet's group holds at most one row, so recno_ here can only be 0.
                DB.S150001Row row = (DB.S150001Row)this.DataRows[0][recno_];
                bool isZero = row.C801 == 0;    //訴求額が0

                //訴求額が0と0以外できまる部分
                switch (outrec_.FieldName.ToString())
                {
                    // The two C704 variants are told apart by 個別判定要素: 下段 prints only for nonzero
                    // C801 and 一段 only for zero, so exactly one shows; any other value leaves
                    // IsPrint as it was.
                    case "S15000_D_1_C704":
                        if (outrec_.Jyoken.個別判定要素 == "下段")
                        {
                            outrec_.IsPrint = !isZero;
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "一段")
                        {
                            outrec_.IsPrint = isZero;
                        }
                        break;
                    case "S15000_D_1_C801":
                        outrec_.IsPrint = !isZero;
                        #region マイナス値の場合に"-"の位置を正す

                        // Moves the first minus sign to the front of the text wherever formatting
                        // put it, so "   -500" becomes "-   500"; blank text is skipped.
                        if (outrec_.IsPrint && outrec_.Text[0] != string.Empty && outrec_.IsMinus)
                        {
                            int index = outrec_.Text[0].IndexOf("-");
                            if (index >= 0)
                            {
                                outrec_.Text[0] = outrec_.Text[0].Remove(index, 1);
                                outrec_.Text[0] = "-" + outrec_.Text[0];
                            }
                        }
                        #endregion
                        break;
                }
            }

            /// <summary>
            /// ::※処理しない
            /// </summary>
            /// <param name="fieldname_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    #region 債権額
                    // These header fields look at the whole S150001 table, not the filtered rows,
                    // and return true if any row has C801 nonzero.
                    case "S15000_T_1_7_4":
                    case "S15000_T_1_7_11":
                        return (dm_.T as DB).S150001.Select("C801<>0").Length != 0;
                    #endregion

                    case "S15000_T_1_60_11":
                        // True if either of the C values the DataManager holds for the two named
                        // fields is nonzero.
                        return dm_["S15000_T_1_10_11"].C != 0 || dm_["S15000_T_1_30_1"].C != 0;
                    case "S15000_D_1_C704":
                        return ((DB.S150001Row)this.DataRows[0][recno_]).C801 != 0;
                    case "S15000_D_1_C711":
                    case "S15000_D_1_C1011":
                        // True only for a negative C801; zero or positive gives false.
                        return ((DB.S150001Row)this.DataRows[0][recno_]).C801 < 0;
                    case "S15000_D_1_C6011":
                        DB.S150001Row row = (DB.S150001Row)this.DataRows[0][recno_];
                        // True if any of C1011, C3001 or C801 on this row is nonzero.
                        return row.C1011 != 0 || row.C3001 != 0 || row.C801 != 0;
                    // Field names not listed return false.
                    default:
                        return false;
                }
            }

            public override void OnEditData(ref OutRecClass outrec_)
            {
                // In test mode C801 and the 下段 variant of C704 are hidden, the same values
                // JyokenPrint sets when C801 is zero; the 一段 variant is not touched here.
                if (this.IsTest)
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "S15000_D_1_C801": //訴求額
                            outrec_.IsPrint = false;    //ゼロ状態
                            break;
                        case "S15000_D_1_C704":
                            if (outrec_.Jyoken.個別判定要素 == "下段")
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                    }
                }
            }
        }
        #endregion

        #region 2件目以降用
        /// <summary>
        /// 2件目以降用
        /// </summary>
        class DrawS15001 : SozokuDrawClass
        {
            public DrawS15001(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += JyokenPrint;
                this.onJyokenZero += Zero;
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // recno_ counts from rows[1] of the original selection, as copied in
                // SetSelectedItems.
                DB.S150001Row row = (DB.S150001Row)this.DataRows[0][recno_];
                bool isZero = row.C801 == 0;    //訴求額が0

                //訴求額が0と0以外できまる部分
                switch (outrec_.FieldName.ToString())
                {
                    // Same visibility and minus-sign rules as DrawS15000, so a row looks alike on
                    // both sheets.
                    case "S15000_D_1_C704":
                        if (outrec_.Jyoken.個別判定要素 == "下段")
                        {
                            outrec_.IsPrint = !isZero;
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "一段")
                        {
                            outrec_.IsPrint = isZero;
                        }
                        break;
                    case "S15000_D_1_C801":
                        outrec_.IsPrint = !isZero;
                        #region マイナス値の場合に"-"の位置を正す

                        if (outrec_.IsPrint && outrec_.Text[0] != string.Empty && outrec_.IsMinus)
                        {
                            int index = outrec_.Text[0].IndexOf("-");
                            if (index >= 0)
                            {
                                outrec_.Text[0] = outrec_.Text[0].Remove(index, 1);
                                outrec_.Text[0] = "-" + outrec_.Text[0];
                            }
                        }
                        #endregion
                        break;
                }
            }

            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                switch (fieldname_.ToString())
                {
                    // Only detail fields are handled; the header-field cases of DrawS15000 fall to
                    // the default and return false here.
                    case "S15000_D_1_C704":
                        return ((DB.S150001Row)this.DataRows[0][recno_]).C801 != 0;
                    case "S15000_D_1_C711":
                    case "S15000_D_1_C1011":
                        return ((DB.S150001Row)this.DataRows[0][recno_]).C801 < 0;
                    case "S15000_D_1_C6011":
                        DB.S150001Row row = (DB.S150001Row)this.DataRows[0][recno_];
                        return (row.C1011 != 0 || row.C3001 != 0 || row.C801 != 0);
                    default:
                        return false;
                }
            }

            public override void OnEditData(ref OutRecClass outrec_)
            {
                if (this.IsTest)
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "S15000_D_1_C801": //訴求額
                            outrec_.IsPrint = false;    //ゼロ状態
                            break;
                        case "S15000_D_1_C704":
                            if (outrec_.Jyoken.個別判定要素 == "下段")
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                    }
                }
            }
        }
        #endregion

    }

}
