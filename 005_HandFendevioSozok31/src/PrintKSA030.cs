/*
 * Builds the KSA030 print job for keys whose KZYUZO1 row has C31 equal to "修正". For each matching
 * KSA0301 header, SetSelectedItems adds a DrawKSA030 page holding the header and its KSA0302
 * details, one detail per page. It follows that page with a DrawKSA031 page that carries only the
 * header: always outside Betuan mode, and in Betuan mode only when one of several header columns
 * is filled. DrawKSA030 caches, for the header's C2, whether KSA0102 and KSA0202 rows carry C110
 * text, filling those flags when PRINT_JYOKEN is handled for record 0. Its Zero hook reads them to
 * decide header and detail fields. DrawKSA031 answers its Zero hook from the header's own columns
 * and from KSA0111.
 */
using System;
using System.Collections.Generic;
using System.Data;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using EMode = Hand.Fendevio.Sozok31.Print.PrintByFormType;

namespace Hand.Fendevio.Sozok31
{
    class PrintKSA030 : Print.SozokuPrintClass
    {
        /// <summary>
        /// C2 keys of KZYUZO1 rows whose C31 is "修正", gathered once in the constructor; only
        /// requested values in this list get pages.
        /// </summary>
        private List<int> KZYUZO1_OK_C2_List = new List<int>();

        /// <param name="id_">DBのテーブル名</param>
        /// <param name="dm_">データマネージャ</param>
        public PrintKSA030(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // The filter compares the string column C31; a C2 listed more than once does not
            // change the IndexOf test.
            foreach (DB.KZYUZO1Row kzyuzo1 in (DataManager.T as DB).KZYUZO1.Select("C31='修正'"))
            {
                KZYUZO1_OK_C2_List.Add(kzyuzo1.C2);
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
            // onto its value to make the filter, so the name has to carry its comparison operator.
            for (int colno = 0; colno < columnNameList_.Count; colno++)
            {
                // A key outside the list adds no pages.
                if (KZYUZO1_OK_C2_List.IndexOf(valueList_[colno]) >= 0)
                {
                    //ヘッダーと明細を取得
                    DB.KSA0301Row[] ksa0301Rows = (DataManager.T as DB).KSA0301.Select(columnNameList_[colno] + valueList_[colno].ToString(), "C1") as DB.KSA0301Row[];
                    // Headers are ordered by C1, which sets the order of the pages added below;
                    // details are fetched once and divided per header by C2.
                    DB.KSA0302Row[] ksa0302Rows = (DataManager.T as DB).KSA0302.Select(columnNameList_[colno] + valueList_[colno].ToString()) as DB.KSA0302Row[];

                    //検索行分繰り返す。
                    for (int j = 0; j < ksa0301Rows.Length; j++)
                    {
                        DB.KSA0301Row k = ksa0301Rows[j];

                        //1ページ目
                        int no = drawClasses.Add(new DrawKSA030("KSA030", "SozokPrn31.dll", DataManager));
                        DrawClass drawClass = drawClasses[no] as DrawClass;
                        drawClass.DataRows = new DataRow[2][];
                        drawClass.DataRows[0] = new DataRow[1];
                        // Group 0 holds just this header; JyokenPrint and Zero read it as
                        // DataRows[0][0].
                        drawClass.DataRows[0][0] = ksa0301Rows[j];
                        List<DB.KSA0302Row> ksa0302_List = new List<DB.KSA0302Row>();
                        foreach (DB.KSA0302Row ksa0302 in ksa0302Rows)
                        {
                            // A detail belongs to the header with the same C2.
                            if (ksa0302.C2 == k.C2)
                            {
                                ksa0302_List.Add(ksa0302);
                            }
                        }
                        // Ascending by C4, so the detail pages follow C4 order.
                        ksa0302_List.Sort(delegate(DB.KSA0302Row ksa0302_1, DB.KSA0302Row ksa0302_2) { return ksa0302_1.C4 - ksa0302_2.C4; });
                        drawClass.DataRows[1] = new DataRow[ksa0302_List.Count];
                        drawClass.DataRows[1] = ksa0302_List.ToArray();
                        // The page count uses the matched count directly, with no trimming step;
                        // at ROWNUM_PERPAGE 1 it equals the count, so 4 details give (4+0)/1 = 4
                        // pages, and none still gives 1.
                        int ksa0302_cnt = ksa0302_List.Count;
                        (drawClass as DrawKSA030).MaxPageNo = ksa0302_cnt > 0 ? (ksa0302_cnt + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;

                        //2ページ目を必ず作る場合
                        if (PrintBy != EMode.Betuan)
                        {
                            // Outside Betuan mode the second page is always added right after the
                            // first, holding only the header in a single row group.
                            no = drawClasses.Add(new DrawKSA031("KSA031", "SozokPrn31.dll", DataManager));
                            drawClass = drawClasses[no] as DrawClass;
                            drawClass.DataRows = new DataRow[1][];
                            drawClass.DataRows[0] = new DataRow[1];
                            drawClass.DataRows[0][0] = k;
                        }

                        //これらの項目が１つでも実体を持つ場合、２ページ目を作る
                        else if ((k.C1104 != string.Empty)
                            || (k.C1190 != 0)
                            || (k.C1204 != string.Empty)
                            || (k.C1290 != 0)
                            || (k.C1302 != 0)
                            || (k.C1303 != 0)
                            || (k.C1311 != 0)
                            || (k.C1401 != 0)
                            || (k.C1402 != 0)
                            || (k.C1490 != 0)
                            || (k.C1501 != 0)
                            || (k.C1502 != 0)
                            || (k.C1322 != 0)
                             )
                        {
                            // In Betuan mode this page appears only when C1104 or C1204 has text
                            // or one of the listed numeric columns is nonzero; with all of them
                            // empty or zero the header gets only its first page.
                            no = drawClasses.Add(new DrawKSA031("KSA031", "SozokPrn31.dll", DataManager));
                            drawClass = drawClasses[no] as DrawClass;
                            drawClass.DataRows = new DataRow[1][];
                            drawClass.DataRows[0] = new DataRow[1];
                            drawClass.DataRows[0][0] = k;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 1ページに印字する最大行数
        /// </summary>
        public static int ROWNUM_PERPAGE = 1;

        /// <summary>
        /// 　描画クラス
        /// </summary>
        private class DrawKSA030 : Print.SozokuDrawClass
        {
            /// <summary>
            /// Set by HanteiSet: true when KSA0102 has a row for the header's C2 with non-empty
            /// C110. Stays false until PRINT_JYOKEN has been handled for record 0.
            /// </summary>
            private bool KSA010_D_2_C110_Exists_ByC2;
            /// <summary>
            /// The same test against KSA0202, read by Zero for the C201, C202 and C301 header
            /// fields.
            /// </summary>
            private bool KSA020_D_2_C110_Exists_ByC2;

            /// <summary>
            /// 印刷判定用辞書
            /// </summary>
            private Dictionary<int, bool> Dic_KSA020_D_2_C110_KOBETU = new Dictionary<int, bool>();

            /// <param name="id_"></param>
            /// <param name="printdll_"></param>
            /// <param name="dm_"></param>
            public DrawKSA030(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //判定抽象化
                onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
                //０データが合っても実体化判断
                onJyokenZero += new DrawClass.JyokenZero(Zero);
                //ページ毎のキーがどうしても欲しいかったので。
                onDataRowNo += new DrawClass.DataRowNo(GetDataRowNo);
            }

            /// <summary>
            /// 判定クラスの実装（JyokenPrintは印刷判定問わない）
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Any exception in these cases is swallowed, leaving outrec_ as far as it was
                // changed.
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "PRINT_JYOKEN":
                            // recno_ 0 limits HanteiSet to one run per page; Zero sees the flags
                            // and the dictionary as false or empty until this has run.
                            if (recno_ == 0)
                            {
                                HanteiSet((int)DataRows[0][0]["C2"]);
                            }
                            break;
                        case "KSA030_D_1_C17":
                            // The text is replaced with the header's own C17 value, whatever the
                            // field text was.
                            outrec_.Text[0] = (DataRows[0][0] as DB.KSA0301Row).C17;
                            break;

                    }
                }
                catch
                {

                }
            }

            /// <summary>
            /// 印刷判定用bool項目に値をセットする
            /// </summary>
            /// <param name="C2_">レコードの通しNo</param>
            private void HanteiSet(int C2_)
            {
                // COUNT over VIEWIDX serves as a row count; a DBNull result counts as zero.
                object ret = null;
                DataRow[] foundrows = null;
                try
                {
                    // For C2_ of 15 the filter reads "C2=15 AND C110<>''", so rows with an empty
                    // C110 are not counted.
                    ret = (DataManager.T as DB).KSA0102.Compute("COUNT(VIEWIDX)", "C2=" + C2_.ToString() + " AND C110<>''");
                    // A count of 2 gives true; 0 or DBNull gives false.
                    KSA010_D_2_C110_Exists_ByC2 = (((ret is DBNull) ? 0 : (int)ret) > 0) ? true : false;
                    ret = (DataManager.T as DB).KSA0202.Compute("COUNT(VIEWIDX)", "C2=" + C2_.ToString() + " AND C110<>''");
                    KSA020_D_2_C110_Exists_ByC2 = (((ret is DBNull) ? 0 : (int)ret) > 0) ? true : false;

                    // KTOKUT1 rows whose C3 is this header's C2 and whose C11 is filled, ordered
                    // by C4.
                    foundrows = (DataManager.T as DB).KTOKUT1.Select("C3=" + C2_.ToString() + " AND C11<>''", "C4");
                    for (int i = 0; i < foundrows.Length; i++)
                    {
                        // Counts KSA0202 rows for the pair, matching KTOKUT1 C3 to KSA0202 C2 and
                        // KTOKUT1 C2 to KSA0202 C3.
                        ret = (DataManager.T as DB).KSA0202.Compute("COUNT(VIEWIDX)", "C2=" + (foundrows[i] as DB.KTOKUT1Row).C3.ToString() + " AND C3=" + (foundrows[i] as DB.KTOKUT1Row).C2.ToString() + " AND C110<>''");
                        // Keyed by KTOKUT1 C2, which Zero compares with a detail row's C3.
                        // Dictionary.Add throws on a key already present, as when HanteiSet runs a
                        // second time on the same instance; the catch then ends the loop, so later
                        // entries are not added.
                        Dic_KSA020_D_2_C110_KOBETU.Add((foundrows[i] as DB.KTOKUT1Row).C2, (((ret is DBNull) ? 0 : (int)ret) > 0) ? true : false);
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// 実体がなくても判断するように治具
            /// </summary>
            /// <param name="fieldname_">フィールド名</param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                DB.KSA0301Row ksa0301 = DataRows[0][0] as DB.KSA0301Row;
                try
                {
                    // Exceptions in the cases below are swallowed and the method returns false.
                    switch (fieldname_.ToString())
                    {
                        case "KSA030_D_1_C101":
                        case "KSA030_D_1_C107":
                        case "KSA030_D_1_C109":
                        case "KSA030_D_1_C112":
                            // For the three fields other than C101, a nonzero header C101 or C111
                            // returns true.
                            if ((fieldname_.ToString() != "KSA030_D_1_C101") && ((ksa0301.C101 != 0 || ksa0301.C111 != 0)))
                            {
                                return true;
                            }
                            // Otherwise true when KSA0102 has C110 text for this header and C1190
                            // is nonzero; this is the only path that returns true for C101.
                            if (KSA010_D_2_C110_Exists_ByC2 && ksa0301.C1190 != 0)
                            {
                                return true;
                            }
                            break;
                        case "KSA030_D_1_C201":
                        case "KSA030_D_1_C202":
                            // C202 follows C201: a nonzero header C201 returns true for C202 only.
                            if ((fieldname_.ToString() == "KSA030_D_1_C202") && (ksa0301.C201 != 0))
                            {
                                return true;
                            }
                            // Both fields then return true when KSA0202 has C110 text for this
                            // header and C1190 is nonzero.
                            if (KSA020_D_2_C110_Exists_ByC2 && ksa0301.C1190 != 0)
                            {
                                return true;
                            }
                            break;
                        case "KSA030_D_1_C301":
                            if (ksa0301.C1190 != 0)
                            {
                                // True when C1190 is nonzero and either table has C110 text for
                                // this header, so a KSA0202 match alone is enough.
                                if (KSA010_D_2_C110_Exists_ByC2 || KSA020_D_2_C110_Exists_ByC2)
                                {
                                    return true;
                                }
                            }
                            break;
                        case "KSA030_D_2_C101":
                        case "KSA030_D_2_C201":
                        case "KSA030_D_2_C202":
                        case "KSA030_D_2_C203":
                        case "KSA030_D_2_C204":
                        case "KSA030_D_2_C304":
                            // Detail fields are decided per detail row recno_ in group 1; all but
                            // C101 return true when that row's C101 is nonzero.
                            if ((fieldname_.ToString() != "KSA030_D_2_C101") && ((DataRows[1][recno_] as DB.KSA0302Row).C101 != 0))
                            {
                                return true;
                            }
                            // Then true when the dictionary has a true entry for the row's C3 and
                            // the header's C1190 is nonzero; a C3 with no entry gives false.
                            if (Dic_KSA020_D_2_C110_KOBETU.ContainsKey((int)DataRows[1][recno_]["C3"]) && Dic_KSA020_D_2_C110_KOBETU[(int)DataRows[1][recno_]["C3"]] && ksa0301.C1190 != 0)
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

        /// <summary>
        /// 　描画クラス
        /// </summary>
        private class DrawKSA031 : Print.SozokuDrawClass
        {

            /// <param name="id_"></param>
            /// <param name="printdll_"></param>
            /// <param name="dm_"></param>
            public DrawKSA031(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                //０データが合っても実体化判断
                onJyokenZero += new DrawClass.JyokenZero(Zero);
            }

            /// <summary>
            /// 実体がなくても判断するように治具
            /// </summary>
            /// <param name="fieldname_">フィールド名</param>
            /// <returns></returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Only the header in group 0 is read; there is no try block here, so a failing
                // cast or lookup is not turned into false.
                switch (fieldname_.ToString())
                {
                    case "KSA030_D_1_C1302":
                        // Looks up KSA0111 by the header's C2; with no match the field gets false.
                        DB.KSA0111Row[] ksa0111b = (dm_.T.Tables["KSA0111"].Select("C2=" + DataRows[0][0]["C2"].ToString())) as DB.KSA0111Row[];
                        if (ksa0111b.Length != 0 && ksa0111b[0].C602 != 0)
                        {
                            return true;
                        }
                        break;
                    case "KSA030_D_1_C1322":
                        DB.KSA0111Row[] ksa0111ue = (dm_.T.Tables["KSA0111"].Select("C2=" + DataRows[0][0]["C2"].ToString())) as DB.KSA0111Row[];
                        if (ksa0111ue.Length != 0 && ksa0111ue[0].C612 != 0)
                        {
                            return true;
                        }
                        break;
                    case "KSA030_D_1_C1311":
                        // The header columns are read as decimals here, so a nonzero C1302 returns
                        // true for C1311.
                        if ((decimal)DataRows[0][0]["C1302"] != 0)
                        {
                            return true;
                        }
                        break;
                    case "KSA030_D_1_C1401":
                    case "KSA030_D_1_C1501":
                        if ((decimal)DataRows[0][0]["C1190"] != 0)
                        {
                            return true;
                        }
                        break;
                    case "KSA030_D_1_C1402":
                    case "KSA030_D_1_C1502":
                        if ((decimal)DataRows[0][0]["C1290"] != 0)
                        {
                            return true;
                        }
                        break;
                    case "KSA030_D_1_C1490":
                        // True only when C1190 is nonzero and both C1401 and C1402 are zero: C1190
                        // of 5 with C1401 and C1402 at 0 gives true, while C1401 of 2 gives false.
                        if (((decimal)DataRows[0][0]["C1190"] != 0) && ((decimal)DataRows[0][0]["C1401"] == 0)
                            && ((decimal)DataRows[0][0]["C1402"] == 0))
                        {
                            return true;
                        }
                        break;
                }
                return false;
            }
        }
    }
}
