/*
 * Builds the two parallel row arrays behind a paged property statement and answers the per-field
 * callbacks used while it is drawn. SetSelectedItems selects SZAKYO1 rows whose C101 is nonzero,
 * optionally narrowed by caller-supplied conditions, and pairs each one with its SZAIRI1 row
 * through C2 = C1. It pads each C101 group out to whole pages of ROWNUM_PERPAGE rows and then
 * appends the SZAIRI1 rows matching MIBUNKATSU_WHERE, unpadded. The arrays, the page count and, in
 * filtered mode, a page-number dictionary built over all rows are handed to the nested DrawSZAIRI.
 * Its JyokenPrint and Zero handlers then compute page numbers, category names, ratio formatting,
 * visibility and per-C102 totals from those arrays.
 */
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 財産の明細書
    /// </summary>
    class PrintSZAIRI : SozokuPrintClass
    {
        /// <summary>
        /// Page size shared by padding, MaxPageNo, the page-number dictionary and DrawSZAIRI, which
        /// finds the first row of page N at index (N-1)*ROWNUM_PERPAGE.
        /// </summary>
        public static int ROWNUM_PERPAGE = 15; //1ページ出力の行数

        /// <summary>
        /// Schema-only copies of the live tables, kept just so NewRow can produce typed rows that
        /// are never added to any table.
        /// </summary>
        private DataTable camelDataTableSZAIRI1;
        private DataTable camelDataTableSZAKYO1;
        /// <summary>
        /// One detached row instance is reused for every padding slot and for every selected
        /// SZAKYO1 row that has no matching SZAIRI1 row, so a change to it shows up in all of those
        /// slots.
        /// </summary>
        private DB.SZAIRI1Row camelSZAIRI1EmptyRow; //可変行印刷用SZAIRI1空行
        private DB.SZAKYO1Row camelSZAKYO1EmptyRow; //可変行印刷用SZAKYO1空行

        /// <summary>
        /// 未分割財産の審査に利用するWhere条件
        /// </summary>
        public static readonly string MIBUNKATSU_WHERE =
         "(C213<>0) OR (C213=0 AND ((C151=0) OR (C124=0 AND C151<>0 AND C161>0 AND C161<1)) AND " + SozokCommonCls.SZAIRI1_Where + ")";
        
        /// <summary>
        /// Only ever set to true, by the parameterless SetSelectedItems, so after a print-all call
        /// later filtered calls on the same instance also run unfiltered.
        /// </summary>
        public bool PrintAll = false;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_"></param>
        /// <param name="dm_"></param>
        public PrintSZAIRI(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // SetSelectedItems reads this drawer back as drawClasses[0], so it must stay the first
            // entry.
            drawClasses.Add(new DrawSZAIRI(id_, "SozokPrn31.dll", dm_));
        }

        /// <summary>
        /// PrintAll,SetSelectedItemsで使用する前に一時テーブルを作成する。
        /// </summary>
        protected override void MakeDataTable()
        {
            DB db = DataManager.T as DB;
            try
            {
                // Copy followed by Rows.Clear keeps the typed columns and their defaults without
                // any data, so the empty rows below carry default values instead of values from a
                // real record.
                camelDataTableSZAIRI1 = db.SZAIRI1.Copy();
                camelDataTableSZAIRI1.Rows.Clear();
                camelSZAIRI1EmptyRow = camelDataTableSZAIRI1.NewRow() as DB.SZAIRI1Row;

                camelDataTableSZAKYO1 = db.SZAKYO1.Copy();
                camelDataTableSZAKYO1.Rows.Clear();
                camelSZAKYO1EmptyRow = camelDataTableSZAKYO1.NewRow() as DB.SZAKYO1Row;
            }
            catch { }
        }

        /// <summary>
        /// 出力対象を全部印刷用に設定する
        /// </summary>
        public override void SetSelectedItems()
        {
            // Setting the flag first makes the list overload skip both its early return and the
            // column filter, and take in the MIBUNKATSU rows.
            PrintAll = true;
            SetSelectedItems(new List<string>(), new List<int>());
        }

        /// <summary>
        /// 印刷対象を設定する
        /// </summary>
        /// <param name="columnNameList_"></param>
        /// <param name="valueList_"></param>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
        {
            // With no filter and no print-all request, nothing is rebuilt and any DataRows set by
            // an earlier call stay in place.
            if (!PrintAll && columnNameList_.Count <= 0)
                return;

            MakeDataTable();
            DrawSZAIRI pc = drawClasses[0] as DrawSZAIRI;
            string selectWhere;
            if (!PrintAll)
            {
                // 財産の明細ページ位置辞書を作成する
                Dictionary<string, int> pageDictionary = pc.PageDictionary;
                // The dictionary is only rebuilt in filtered mode, and it covers all data rather
                // than the selection, so a filtered printout shows the page numbers those rows
                // would have in the full statement.
                pageDictionary.Clear();
                List<DB.SZAKYO1Row> sz_k1List = new List<DB.SZAKYO1Row>((DB.SZAKYO1Row[])(DataManager.T as DB).SZAKYO1.Select("C101<>0", "C101,C3,C4"));
                int n101prev = -100, i = 0, iPage= 0;
                DB.SZAKYO1Row sz_k1Row = null;
                for (int iKAKU = 0; iKAKU < sz_k1List.Count; iKAKU++)
                {
                    sz_k1Row = sz_k1List[iKAKU];
                    // A new page starts at the first row, when C101 changes, or once 15 rows are
                    // on the current page; the key records C101 and C1 of that page's first row.
                    // Example: 20 rows with C101=1 then 3 with C101=2 give page 1 (rows 1–15),
                    // page 2 (rows 16–20) and page 3 (the C101=2 group).
                    if (n101prev == -100 || (n101prev != -100 && n101prev != sz_k1Row.C101 || i / ROWNUM_PERPAGE >= 1))
                    {
                        i = 0;
                        iPage++;
                        pageDictionary.Add("SZAKYO1_" + sz_k1Row.C101.ToString() + "_" + sz_k1Row.C1.ToString(), iPage);
                    }
                    n101prev = sz_k1Row.C101;
                    i++;
                }

                // 未分割財産と金銭債務のページ位置辞書
                List<DB.SZAIRI1Row> sz_i1MibunkatsuList
                    = new List<DB.SZAIRI1Row>((DB.SZAIRI1Row[])(DataManager.T as DB).SZAIRI1.Select(MIBUNKATSU_WHERE, "C2,C3"));
                // The MIBUNKATSU pages follow the last SZAKYO1 page. Example: 20 such rows give
                // (20+14)/15 = 2 pages keyed by the C1 of rows 0 and 15.
                if (sz_i1MibunkatsuList.Count > 0)
                {
                    iPage++;
                    for (int iSZAIRI = 0; iSZAIRI < ((sz_i1MibunkatsuList.Count + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE); iSZAIRI++)
                    {
                        pageDictionary.Add("SZAIRI1_" + sz_i1MibunkatsuList[iSZAIRI * ROWNUM_PERPAGE].C1.ToString(), iPage);
                        iPage++;
                    }
                }
            }

            // Each name is concatenated directly with its value, so the name string must carry the
            // comparison operator. Example: names "C101=" and "C101=" with values 1 and 3 give
            // "(C101<>0) AND (C101=1 OR C101=3)".
            selectWhere = "(C101<>0)";
            if (!PrintAll)
            {
                for (int i = 0; i < columnNameList_.Count; i++)
                {
                    if (i == 0)
                        selectWhere += " AND (";
                    else
                        selectWhere += " OR ";
                    selectWhere += columnNameList_[i] + valueList_[i].ToString();
                    if (i == columnNameList_.Count - 1)
                        selectWhere += ")";
                }
            }

            // 明細を選択
            List<DB.SZAKYO1Row> sz_k1SelectList
             = new List<DB.SZAKYO1Row>((DB.SZAKYO1Row[])(DataManager.T as DB).SZAKYO1.Select(selectWhere, "C101,C3,C4"));

            // 財産リストをキーで辞書登録
            Dictionary<int, DB.SZAIRI1Row> sz_i1SelectDictionary = new Dictionary<int, DB.SZAIRI1Row>();
            if (sz_k1SelectList.Count > 0)
            {
                for (int i = 0; i < sz_k1SelectList.Count; i++)
                {
                    // Finds the SZAIRI1 rows whose C1 equals this SZAKYO1 row's C2; only the first
                    // row seen for each C1 is kept, so duplicates collapse to one.
                    DB.SZAIRI1Row[] sz_i1 = (DB.SZAIRI1Row[])(DataManager.T as DB).SZAIRI1.Select("C1=" + sz_k1SelectList[i]["C2"].ToString());
                    foreach (DB.SZAIRI1Row sz_i1row in sz_i1)
                    {
                        if (!sz_i1SelectDictionary.ContainsKey(sz_i1row.C1))
                            sz_i1SelectDictionary.Add(sz_i1row.C1, sz_i1row);
                    }
                }
            }

            // 財産リスト一時保管用
            List<DB.SZAIRI1Row> sz_i1List = new List<DB.SZAIRI1Row>();
            // For the first sz_k1SelectList.Count entries, sz_i1List stays index-aligned with
            // sz_k1SelectList; any entries after that are the MIBUNKATSU rows added when PrintAll
            // is set or valueList_ contains -1.
            foreach (DB.SZAKYO1Row sz_k1Select in sz_k1SelectList)
            {
                if (sz_i1SelectDictionary.ContainsKey(sz_k1Select.C2))
                    sz_i1List.Add(sz_i1SelectDictionary[sz_k1Select.C2]);
                else
                    sz_i1List.Add(camelSZAIRI1EmptyRow);
            }

            // 未分割財産と金銭債務を追加する
            if (PrintAll || valueList_.Contains(-1))
                sz_i1List.AddRange((DB.SZAIRI1Row[])(DataManager.T as DB).SZAIRI1.Select(MIBUNKATSU_WHERE, "C2,C3"));

            // 印刷紙を生成する前準備
            List<DB.SZAIRI1Row> sz_i1Rows = new List<DB.SZAIRI1Row>();
            List<DB.SZAKYO1Row> sz_k1Rows = new List<DB.SZAKYO1Row>();

            // 0以上の印刷行でないと財産としてみなされない
            bool bSaved = DataManager.InvokeEvent;
            // InvokeEvent is switched off only while C1 of the shared empty row is set to 0, and
            // the finally block restores the saved value even if the assignment throws.
            try
            {
                DataManager.InvokeEvent = false;
                camelSZAIRI1EmptyRow.C1 = 0;
            }
            finally
            {
                DataManager.InvokeEvent = bSaved;
            }

            // -100 marks "no previous group", so the first row never triggers padding.
            int nKakuPrev = -100, iROWNUM = 0;
            DB.SZAKYO1Row sz_k1 = null;
            for (int iSZAIRI = 0; iSZAIRI < sz_k1SelectList.Count; iSZAIRI++)
            {
                sz_k1 = sz_k1SelectList[iSZAIRI];
                // 番号が進んだら空行で埋める
                if (nKakuPrev != -100 && nKakuPrev != sz_k1.C101)
                {
                    // When C101 changes mid-page, the rest of the page is filled with empty pairs
                    // so each group starts on a fresh page. Example: a 17-row group leaves 17 % 15
                    // = 2 rows on its last page, so 13 empty pairs are added and the next group
                    // starts at index 30.
                    if (iROWNUM % ROWNUM_PERPAGE > 0)
                    {
                        for (int iEMPTY = 0; iEMPTY < ROWNUM_PERPAGE - iROWNUM % ROWNUM_PERPAGE; iEMPTY++)
                        {
                            sz_i1Rows.Add(camelSZAIRI1EmptyRow);
                            sz_k1Rows.Add(camelSZAKYO1EmptyRow);
                        }
                    }
                    // Counting restarts per group, because padding has just realigned the index to
                    // a page boundary.
                    iROWNUM = 0;
                }
                sz_i1Rows.Add(sz_i1List[iSZAIRI]);
                sz_k1Rows.Add(sz_k1);
                nKakuPrev = sz_k1.C101;
                iROWNUM++;
                // リストの終わり
                if (iSZAIRI == sz_k1SelectList.Count - 1 && iROWNUM % ROWNUM_PERPAGE > 0)
                {
                    // The final group is padded the same way. Example: a last group of 3 rows gets
                    // 12 empty pairs, so 17+13+3+12 = 45 rows make exactly 3 pages.
                    for (int iEMPTY = 0; iEMPTY < ROWNUM_PERPAGE - iROWNUM % ROWNUM_PERPAGE; iEMPTY++)
                    {
                        sz_i1Rows.Add(camelSZAIRI1EmptyRow);
                        sz_k1Rows.Add(camelSZAKYO1EmptyRow);
                    }
                }
            }
            // 未分割のみレコードを追加する
            for (int iSZAIRI = sz_k1SelectList.Count; iSZAIRI < sz_i1List.Count; iSZAIRI++)
            {
                // MIBUNKATSU rows are paired with the empty SZAKYO1 row and are not padded per
                // group; DrawSZAIRI treats a page whose first SZAKYO1 row has C101 of 0 as this
                // section.
                sz_i1Rows.Add(sz_i1List[iSZAIRI]);
                sz_k1Rows.Add(camelSZAKYO1EmptyRow);
            }

            // Index 0 holds SZAIRI1 rows and index 1 SZAKYO1 rows; both arrays have the same
            // length, and a record number indexes both. MaxPageNo is then ceil(count/15) with a
            // floor of 1, e.g. 45 rows give 3 and 46 give 4.
            pc.DataRows = new DataRow[2][];
            pc.DataRows[0] = sz_i1Rows.ToArray();
            pc.DataRows[1] = sz_k1Rows.ToArray();

            (drawClasses[0] as DrawSZAIRI).MaxPageNo = sz_i1Rows.Count == 0 ? 1 : (sz_i1Rows.Count + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE;
        }

        /// <summary>
        /// 財産の明細書の描画
        /// </summary>
        private class DrawSZAIRI : SozokuDrawClass
        {
            /// <summary>
            /// 財産の明細ページ位置辞書
            /// </summary>
            public Dictionary<string, int> PageDictionary;

            /// <summary>
            /// Hooks the two handlers into the base drawer's callbacks and starts with an empty
            /// dictionary, so until SetSelectedItems fills it the page number falls back to
            /// CurPageNo.
            /// </summary>
            public DrawSZAIRI(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += this.JyokenPrint;
                this.onJyokenZero += this.Zero;
                PageDictionary = new Dictionary<string, int>();
            }

            // 条件付印刷
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Each case adjusts Text[0] or clears IsPrint for one layout field, reading the
                // current page's first row or record recno_ from DataRows.
                switch (outrec_.FieldName.ToString())
                {
                    // The dictionary key comes from the first row of the current page. Example:
                    // page 3 reads index 30, and MIBUNKATSU pages use the SZAIRI1 key, other pages
                    // the SZAKYO1 key; if no key matches, the text is left as it was.
                    case "PRINT_PageNo":
                        if (PageDictionary.Count > 0)
                        {
                            int iPage = 0;
                            if ((int)DataRows[1][(CurPageNo - 1) * PrintSZAIRI.ROWNUM_PERPAGE]["C101"] == 0)
                            { // 未分割
                                if (PageDictionary.TryGetValue("SZAIRI1_" + DataRows[0][(CurPageNo - 1) * PrintSZAIRI.ROWNUM_PERPAGE]["C1"].ToString(), out iPage))
                                    outrec_.Text[0] = iPage.ToString();
                            }
                            else
                            {
                                if (PageDictionary.TryGetValue("SZAKYO1_" + DataRows[1][(CurPageNo - 1) * PrintSZAIRI.ROWNUM_PERPAGE]["C101"].ToString() + "_" + DataRows[1][(CurPageNo - 1) * PrintSZAIRI.ROWNUM_PERPAGE]["C1"].ToString(), out iPage))
                                    outrec_.Text[0] = iPage.ToString();
                            }
                        }
                        else
                            outrec_.Text[0] = CurPageNo.ToString();
                        break;
                    // Turns the numeric C2 code into a category label; codes 7 and 8 share one
                    // label, and any other value prints blank.
                    case "SZAIRI_D_1_C2":
                        string sC2 = outrec_.Text[0];
                        switch (sC2)
                        {
                            case "1":
                                outrec_.Text[0] = "土地";
                                break;
                            case "2":
                                outrec_.Text[0] = "家屋、構築物";
                                break;
                            case "3":
                                outrec_.Text[0] = "事業用財産";
                                break;
                            case "4":
                                outrec_.Text[0] = "有価証券";
                                break;
                            case "5":
                                outrec_.Text[0] = "現金預貯金等";
                                break;
                            case "6":
                                outrec_.Text[0] = "家庭用財産";
                                break;
                            case "7":
                            case "8":
                                outrec_.Text[0] = "その他の財産";
                                break;
                            default:
                                outrec_.Text[0] = string.Empty;
                                break;
                        }
                        break;
                    case "SZAIRI_D_1_C171":
                    case "SZAIRI_D_1_C172":
                        // Both ratio parts are hidden unless C171 and C172 of this record are
                        // nonzero; the 個別判定要素 marker then chooses a fixed symbol, and otherwise
                        // non-empty text goes through StringWariai.
                        if (SozokuUtility.StringToDecimal(DataRows[0][recno_]["C171"].ToString()) == 0M
                         || SozokuUtility.StringToDecimal(DataRows[0][recno_]["C172"].ToString()) == 0M)
                            outrec_.IsPrint = false;
                        else
                        {
                            if (outrec_.Jyoken.個別判定要素 == "／")
                                outrec_.Text[0] = "／";
                            else if (outrec_.Jyoken.個別判定要素 == "持分")
                                outrec_.Text[0] = "（持分）";
                            else if (outrec_.Text[0] != string.Empty)
                                outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                        }
                        break;
                    case "SZAIRI_D_1_C122":
                        // C122 is hidden when it is zero; for the "×" marker the record must also
                        // have a nonzero C123, otherwise non-empty text is formatted with
                        // StringWariai.
                        if (SozokuUtility.StringToDecimal(DataRows[0][recno_]["C122"].ToString()) == 0M)
                            outrec_.IsPrint = false;
                        else if (outrec_.Jyoken.個別判定要素 == "×")
                        {
                            if (DataRows[0].Length < recno_)
                                outrec_.IsPrint = false;
                            else if (SozokuUtility.StringToDecimal(DataRows[0][recno_]["C122"].ToString()) == 0M
                             || SozokuUtility.StringToDecimal(DataRows[0][recno_]["C123"].ToString()) == 0M) //加重平均
                                outrec_.IsPrint = false;
                        }
                        else if (outrec_.Text[0] != string.Empty)
                            outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                        break;
                    case "SZAIRI_D_1_C123":
                        // Unlike C122, this check uses the field's own text rather than the row
                        // value, and the field is hidden when that text is zero.
                        if (SozokuUtility.StringToDecimal(outrec_.Text[0]) != 0M)
                        {
                            if (outrec_.Text[0] != string.Empty)
                                outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                        }
                        else
                            outrec_.IsPrint = false;
                        break;
                    case "SZAIRI_D_1_C118":
                    case "SZAIRI_D_1_C120":
                        // Zero or empty text is left unchanged; other values are formatted by the
                        // overload that also receives outrec_ by reference.
                        if (SozokuUtility.StringToDecimal(outrec_.Text[0]) != 0M && outrec_.Text[0] != string.Empty)
                            outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false, ref outrec_);
                        break;
                    case "SZAKYO_D_2_C101":
                    case "SZAKYO_D_2_C111":
                        // Printed only on record indexes that are multiples of 15, i.e. the first
                        // row of each page; since groups are padded to page boundaries, that row
                        // identifies the page's group.
                        if (recno_ % PrintSZAIRI.ROWNUM_PERPAGE != 0)
                            outrec_.IsPrint = false;
                        break;
                    case "PRINT_Mibunkatsu":
                        // 未分割財産
                        if (recno_ % PrintSZAIRI.ROWNUM_PERPAGE == 0 && (int)DataRows[1][recno_]["C101"] == 0)
                            outrec_.Text[0] = "未分割財産";
                        else
                            outrec_.IsPrint = false;
                        break;
                    case "SZAIRI_D_1_C213":
                        // フラグの印刷は非未分割財産
                        if ((int)DataRows[1][recno_]["C101"] != 0)
                            outrec_.IsPrint = false;
                        break;
                    case "PRINT_GokeiKingaku":
                    case "PRINT_GokeiKagaku":
                        // 合計値
                        decimal decGokei = 0;
                        // When the next page starts with the same C102, the total is suppressed:
                        // zero formatted with "#,###" gives an empty string, so only the last page
                        // of a C102 run shows a figure.
                        if (CurPageNo != MaxPageNo
                         && (int)DataRows[1][(CurPageNo - 1) * PrintSZAIRI.ROWNUM_PERPAGE]["C102"] == (int)DataRows[1][CurPageNo * PrintSZAIRI.ROWNUM_PERPAGE]["C102"])
                        {
                            outrec_.Text[0] = decGokei.ToString("#,###");
                            break;
                        }
                        // The run is identified by C102 of the current page's first SZAKYO1 row;
                        // zero or less means the MIBUNKATSU section.
                        int n102 = (int)DataRows[1][(CurPageNo - 1) * PrintSZAIRI.ROWNUM_PERPAGE]["C102"];
                        if (outrec_.FieldName.ToString() == "PRINT_GokeiKingaku")
                        {
                            if (n102 > 0)
                            {
                                // Sums C220 only over the rows placed in DataRows, matching each
                                // SZAKYO1 row's C2 to the first SZAIRI1 row in DataRows[0] with
                                // that C1, so a filtered selection totals only what was selected.
                                for (int i = 0; i < DataRows[1].Length; i++)
                                {
                                    DB.SZAKYO1Row row = DataRows[1][i] as DB.SZAKYO1Row;
                                    if (n102 == row.C102)
                                    {
                                        foreach (DB.SZAIRI1Row sz_i1row in DataRows[0])
                                        {
                                            if (sz_i1row.C1 == row.C2)
                                            {
                                                decGokei += sz_i1row.C220;
                                                break;
                                            }
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // DataTable.Compute returns DBNull when no row matches, so the
                                // type test turns an empty match into 0.
                                object ret = (DataManager.T as DB).SZAIRI1.Compute("SUM(C220)", PrintSZAIRI.MIBUNKATSU_WHERE);
                                decGokei += ret.GetType() == typeof(decimal) ? (decimal)ret : 0;
                            }
                        }
                        else if (outrec_.FieldName.ToString() == "PRINT_GokeiKagaku")
                        {
                            object ret = null;
                            // Unlike the amount total, this sums C219 over the whole SZAKYO1 table
                            // for the C102 value, not just over the rows in DataRows.
                            if (n102 > 0)
                                ret = (DataManager.T as DB).SZAKYO1.Compute("SUM(C219)", "C102=" + n102.ToString());
                            else
                                ret = (DataManager.T as DB).SZAIRI1.Compute("SUM(C213)", PrintSZAIRI.MIBUNKATSU_WHERE);

                            decGokei += ret.GetType() == typeof(decimal) ? (decimal)ret : 0;
                        }
                        outrec_.Text[0] = decGokei.ToString("#,###");
                        break;
                }
            }

            /// <summary>
            /// フィールド値が0で印刷するかを判定する
            /// </summary>
            /// <param name="fieldname_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Returns false only for C220 on a record that IsEmptyRow judges empty over C1,
                // C2, C3, C103 and C104, which covers the padding rows; every other field and
                // record returns true.
                switch (fieldname_.ToString())
                {
                    case "SZAIRI_D_1_C220":
                        if (PrintSozokuCommonCls.IsEmptyRow(DataRows[0][recno_], (DataManager.T as DB).SZAIRI1, new string[] { "C1", "C2", "C3", "C103", "C104" }))
                            return false;
                        break;
                    default:
                        break;
                }
                return true;
            }
        }
    }
}
