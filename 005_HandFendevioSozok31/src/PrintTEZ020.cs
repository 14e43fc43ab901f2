/*
 * Builds the data behind a batch of printed forms from the TEZ02K1 records. For each selected
 * record, every flag column from C101 to C108 that equals 1 adds one nested draw object to the
 * inherited drawClasses list, and MeisaiSetting fills that object's DataRows sets from the
 * DataManager's tables. The multi-page forms TEZ028, TEZ092 and TEZ091 get page-aligned sets:
 * SetDBMeisai pads two detail lists to whole pages with blank rows taken from the empty schema
 * copies made by MakeDataTable. SetDBMain then writes one main row per page and sets bit flags in
 * C1: 2 on the first page, and 4 and 8 on the pages given by each list's page count. The nested
 * draw classes read those bits, row values and the static camelC39 flag to decide, field by field,
 * what prints and which row a field binds to.
 */
using System;
using System.Collections.Generic;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Data;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Appends to the inherited drawClasses list and writes into each draw object's DataRows. The
    /// two public SetSelectedItems overloads are the entry points, and each one rebuilds the empty
    /// schema tables before it fills anything.
    /// </summary>
    class PrintTEZ020 : SozokuPrintClass
    {
        #region TEZ0281関連

        /// <summary>
        /// Empty copy of TEZ0281 made by MakeDataTable. SetDBMain takes the blank per-page main
        /// rows for the TEZ028 form from it, so those rows share TEZ0281's columns.
        /// </summary>
        private DataTable camelDataTableTEZ0281;
        /// <summary>
        /// Empty copy of TEZ0282. SetDBMeisai takes blank padding rows for detail set 1 of the
        /// TEZ028 form from it.
        /// </summary>
        private DataTable camelDataTableTEZ0282;
        /// <summary>
        /// Empty copy of TEZ0283. SetDBMeisai takes blank padding rows for detail set 2 of the
        /// TEZ028 form from it.
        /// </summary>
        private DataTable camelDataTableTEZ0283;

        /// <summary>
        /// Rows per page of TEZ028 detail set 1. It is used with the row count to get that list's
        /// page count, and it sizes the padded set to pages times 5 slots. The TEZ090 page count
        /// and the TEZ092 set 1 padding also pass this constant.
        /// </summary>
        const int PAGE_TEZ0282 = 5;
        /// <summary>
        /// Rows per page of TEZ028 detail set 2, which gives pages times 3 slots. The TEZ092 set 2
        /// padding also passes this constant.
        /// </summary>
        const int PAGE_TEZ0283 = 3;

        #endregion

        #region TEZ0921関連

        /// <summary>
        /// Empty copy of TEZ0921. It is the source of the blank per-page main rows that SetDBMain
        /// writes for the TEZ092 form.
        /// </summary>
        private DataTable camelDataTableTEZ0921;
        /// <summary>
        /// Empty copy of TEZ0922. It gives the padding rows for TEZ092 detail set 1.
        /// </summary>
        private DataTable camelDataTableTEZ0922;
        /// <summary>
        /// Empty copy of TEZ0923. It gives the padding rows for TEZ092 detail set 2.
        /// </summary>
        private DataTable camelDataTableTEZ0923;

        /// <summary>
        /// Rows per page that MeisaiSetting uses to compute the page count of TEZ092 detail set 1.
        /// </summary>
        const int PAGE_TEZ0922 = 5;
        /// <summary>
        /// Rows per page that MeisaiSetting uses to compute the page count of TEZ092 detail set 2.
        /// </summary>
        const int PAGE_TEZ0923 = 3;      

        #endregion

        const int PAGE_TEZ0902 = 5;

        #region TEZ0911関連


        /// <summary>
        /// Empty copy of TEZ0911. It is the source of the blank per-page main rows for the TEZ091
        /// form.
        /// </summary>
        private DataTable camelDataTableTEZ0911;
        /// <summary>
        /// Empty copy of TEZ0912. It gives the padding rows for TEZ091 detail set 1.
        /// </summary>
        private DataTable camelDataTableTEZ0912;
        /// <summary>
        /// Empty copy of TEZ0913. It gives the padding rows for TEZ091 detail set 2.
        /// </summary>
        private DataTable camelDataTableTEZ0913;

        /// <summary>
        /// Rows per page of TEZ091 detail set 1. It is used both for the page count and for the
        /// padded size, so the set holds pages times 5 slots.
        /// </summary>
        const int PAGE_TEZ0912 = 5;
        /// <summary>
        /// Rows per page of TEZ091 detail set 2. It is used both for the page count and for the
        /// padded size, so the set holds pages times 3 slots.
        /// </summary>
        const int PAGE_TEZ0913 = 3;

        #endregion

        /// <summary>
        /// Static, so every instance shares it and the nested DrawTEZ021 reads it directly. Each
        /// new PrintTEZ020 overwrites it with the state of the current KSOZK11 table.
        /// </summary>
        private static bool camelC39;
        /// <summary>
        /// Set by the constructor in the same way as camelC39, from C49, and shared across
        /// instances in the same way.
        /// </summary>
        private static bool camelC49;

        /// <summary>
        /// Takes the two static flags from the KSOZK11 table once, before any form is built. The
        /// DrawTEZ021 objects created later by this instance therefore see the values computed
        /// here.
        /// </summary>
        public PrintTEZ020(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Holds the raw result of each Compute call, which is tested for DBNull before the
            // cast to int.
            Object o = null;

            //C39（代襲相続人）、C49（包括受遺者）からなるレコードの有無をみて、第１号EXCEL帳票、申告書タイプを判断する
            o = ((DB)base.DataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
            // A DBNull result counts as false. Otherwise the flag is true when at least one row
            // matches. For example, a count of 2 rows with C39 equal to 0 gives true, and a count
            // of 0 gives false.
            camelC39 = o is DBNull ? false : (int)o >= 1;
            // Same count with the filter on C49, reusing the same object variable.
            o = ((DB)base.DataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C49=0");
            camelC49 = o is DBNull ? false : (int)o >= 1;
        }

        /// <summary>
        /// Rebuilds the nine empty schema tables that the padding helpers use as row factories. It
        /// must run before SetDBMain and SetDBMeisai, which call NewRow on these fields.
        /// </summary>
        protected override void MakeDataTable()
        {
            // A failure at any step is caught and ignored. The tables after it then keep whatever
            // the previous call left, or null on the first call.
            try
            {
                // DataTable.Copy duplicates both the structure and the data. Clearing the rows
                // leaves an empty table, so NewRow yields blank rows with the source's columns
                // that are not attached to the DataManager's tables.
                camelDataTableTEZ0281 = ((DB)base.DataManager.T).TEZ0281.Copy();
                camelDataTableTEZ0281.Rows.Clear();
                camelDataTableTEZ0282 = ((DB)base.DataManager.T).TEZ0282.Copy();
                camelDataTableTEZ0282.Rows.Clear();
                camelDataTableTEZ0283 = ((DB)base.DataManager.T).TEZ0283.Copy();
                camelDataTableTEZ0283.Rows.Clear();

                camelDataTableTEZ0911 = ((DB)base.DataManager.T).TEZ0911.Copy();
                camelDataTableTEZ0911.Rows.Clear();
                camelDataTableTEZ0912 = ((DB)base.DataManager.T).TEZ0912.Copy();
                camelDataTableTEZ0912.Rows.Clear();
                camelDataTableTEZ0913 = ((DB)base.DataManager.T).TEZ0913.Copy();
                camelDataTableTEZ0913.Rows.Clear();

                camelDataTableTEZ0921 = ((DB)base.DataManager.T).TEZ0921.Copy();
                camelDataTableTEZ0921.Rows.Clear();
                camelDataTableTEZ0922 = ((DB)base.DataManager.T).TEZ0922.Copy();
                camelDataTableTEZ0922.Rows.Clear();
                camelDataTableTEZ0923 = ((DB)base.DataManager.T).TEZ0923.Copy();
                camelDataTableTEZ0923.Rows.Clear();
            }
            catch { }
        }

        /// <summary>
        /// Builds the forms for one record, found by CalculateCommon.IsTEZ02K1Row from value_. The
        /// column name argument is not used by this body.
        /// </summary>
        public override void SetSelectedItems(string columnName_,int value_)
        {
            try
            {
                // Refreshes the schema copies so that the padding rows match the current tables.
                MakeDataTable();

                // A null result is still wrapped in the array. The cast inside MeisaiSetting then
                // accepts it, and reading its flag columns throws, which is caught there, so no
                // forms are added.
                DB.TEZ02K1Row rowTEZ02K1 = CalculateCommon.IsTEZ02K1Row(base.DataManager, value_);

                // Passing a one-element array lets this overload share the per-record loop with
                // the list overload.
                MeisaiSetting(new DataRow[] { rowTEZ02K1 });
            }
            catch { }
        }

        /// <summary>
        /// Selects TEZ02K1 records through an OR filter built from the two parallel lists, orders
        /// them by C1, and builds every flagged form for each record.
        /// </summary>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_, string sort_)
        {
            // Stays empty when either list is null. DataTable.Select with an empty filter returns
            // every row of TEZ02K1.
            string strWhere = string.Empty;

            try
            {
                MakeDataTable();

                // The lists are read in step by index. If valueList_ is shorter than
                // columnNameList_, the indexer throws, the exception is caught, and no forms are
                // built.
                if(columnNameList_!=null && valueList_!=null)
                    for (int i = 0; i < columnNameList_.Count; i++)
                    {
                        // Joins the terms with OR, so a record matching any one term is selected.
                        if (strWhere != string.Empty)
                            strWhere += " OR ";

                        // Each column name is placed directly in front of its value, so it must
                        // already carry the comparison. For example, ["C3=", "C3="] with [5, 7]
                        // gives "C3=5 OR C3=7".
                        strWhere += columnNameList_[i] + valueList_[i].ToString();
                    }

                // The sort by C1 fixes the order in which the records, and so their forms, reach
                // drawClasses.
                DataRow[] TargetRows_ = ((DB)base.DataManager.T).TEZ02K1.Select(strWhere, "C1");

                // All matching rows go to one MeisaiSetting call, which adds forms for them in
                // that order.
                MeisaiSetting(TargetRows_);
            }
            catch { }
        }

        /// <summary>
        /// For each record, adds and fills one draw object per flag column that equals 1. The order
        /// of the checks below sets the order of forms within a record.
        /// </summary>
        private void MeisaiSetting(DataRow[] TargetRows_)
        {
            DB.TEZ02K1Row rowTEZ02K1 = null;

            try
            {
                // An exception for any record is caught outside the loop, so records after it get
                // no forms.
                for (int i = 0; i < TargetRows_.Length; i++)
                {
                    // The cast requires rows of the typed TEZ02K1 table. Both callers select from
                    // that table.
                    rowTEZ02K1 = (DB.TEZ02K1Row)TargetRows_[i];

                    //第１号です
                    if (rowTEZ02K1.C101 == 1)
                    {
                        // The form name and DLL name are passed to the base draw class. The name
                        // also becomes dc_.ID, which the fill method switches on.
                        drawClasses.Add(new DrawTEZ020("TEZ020", "SozokPrn31.dll", base.DataManager));
                        // The object just added is the last element of drawClasses, so it is
                        // fetched from there and filled before the next check adds another.
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count-1]));
                    }

                    //第２号です
                    if (rowTEZ02K1.C102 == 1)
                    {
                        // The flag C102 selects form TEZ021.
                        drawClasses.Add(new DrawTEZ021("TEZ021", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }

                    //第３号です
                    if (rowTEZ02K1.C103 == 1)
                    {
                        // The flag C103 selects form TEZ022.
                        drawClasses.Add(new DrawTEZ022("TEZ022", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }

                    //第８号です
                    if (rowTEZ02K1.C104 == 1)
                    {
                        // The flag C104 selects form TEZ028, the first of the padded multi-page
                        // forms.
                        drawClasses.Add(new DrawTEZ028("TEZ028", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }

                    //第９２号です
                    if (rowTEZ02K1.C107 == 1)
                    {
                        // C107 is checked before C105 and C106, so TEZ092 is queued ahead of
                        // TEZ090 and TEZ091 for the same record.
                        drawClasses.Add(new DrawTEZ092("TEZ092", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }

                    //第９０号です
                    if (rowTEZ02K1.C105 == 1)
                    {
                        // The flag C105 selects form TEZ090.
                        drawClasses.Add(new DrawTEZ090("TEZ090", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }

                    //第９１号です
                    if (rowTEZ02K1.C106 == 1)
                    {
                        // The flag C106 selects form TEZ091.
                        drawClasses.Add(new DrawTEZ091("TEZ091", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }

                    //第９６号です
                    if (rowTEZ02K1.C108 == 1)
                    {
                        // The flag C108 selects form TEZ096, which is filled like TEZ022.
                        drawClasses.Add(new DrawTEZ096("TEZ096", "SozokPrn31.dll", base.DataManager));
                        MeisaiSetting(rowTEZ02K1, ((SozokuDrawClass)drawClasses[drawClasses.Count - 1]));
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Fills dc_.DataRows and the maximum page number for one record, based on dc_.ID. Forms
        /// that match no case keep the DataRows they already had.
        /// </summary>
        private void MeisaiSetting(DB.TEZ02K1Row TEZ02K1Row_, SozokuDrawClass dc_)
        {
            DB.TEZ0281Row rowTEZ0281 = null;
            DataRow[] rowsMeisai282;
            DataRow[] rowsInheritance283;
            // These counts start at 1 but are overwritten in the padded cases before they are
            // used.
            int pageMax = 1;
            int pageMax1 = 1;
            int pageMax2 = 1;

            DB.TEZ0911Row rowTEZ0911 = null;
            DB.TEZ0921Row rowTEZ0921 = null;

            try
            {
                // An ID that matches no case leaves dc_ as it is, without DataRows or a page
                // number set here.
                switch (dc_.ID)
                {
                    #region 第１号

                    case "TEZ020":

                        // Set 0 holds the form's own rows and set 1 holds one related KSOZK11 row.
                        dc_.DataRows = new DataRow[2][];
                        //TEZ020_1には、レコードのIDで絞り込む
                        dc_.DataRows[0] = base.DataManager.T.Tables[dc_.ID + "1"].Select("C3=" + TEZ02K1Row_.C3.ToString(), "");
                        //TEZ020_2には、相続人レコードの識別番号ｍの値を管理のファイル固有情報（相続人情報参照用通し番号）の値とあわせる
                        dc_.DataRows[1] = new DataRow[] { CalculateCommon.IsKSOZK11Row(base.DataManager, TEZ02K1Row_.C2) };
                        // One page per row in set 0. For example, three matching rows give a
                        // maximum page number of 3.
                        dc_.SetMaxPageNo(dc_.DataRows[0].Length);
                        break;

                    #endregion

                    #region 第２号

                    case "TEZ021":
                        dc_.DataRows = new DataRow[1][];
                        //TEZ021_1には、レコードのIDで絞り込む
                        dc_.DataRows[0] = base.DataManager.T.Tables[dc_.ID + "1"].Select("C3=" + TEZ02K1Row_.C3.ToString(), "");
                        // Same rule as TEZ020, with only the single row set.
                        dc_.SetMaxPageNo(dc_.DataRows[0].Length);
                        break;

                    #endregion

                    #region 第３号・第９６号

                    // Both forms read their own tables, TEZ0221 or TEZ0961 (the ID followed by
                    // "1"), with the same C3 filter and the same one-page-per-row count.
                    case "TEZ022":
                    case "TEZ096":
                        dc_.DataRows = new DataRow[1][];
                        dc_.DataRows[0] = base.DataManager.T.Tables[dc_.ID + "1"].Select("C3=" + TEZ02K1Row_.C3.ToString(), "");
                        dc_.SetMaxPageNo(dc_.DataRows[0].Length);
                        break;

                    #endregion

                    #region 第８号

                    case "TEZ028":

                        // Set 0 gets one main row per page, set 1 the padded detail list, and set
                        // 2 the second padded list. All three start null so the helpers allocate
                        // them fresh.
                        dc_.DataRows = new DataRow[3][];

                        //TEZ0281
                        rowTEZ0281 = CalculateCommon.IsTEZ0281Row(base.DataManager, TEZ02K1Row_.C3);

                        // Detail rows for this record's C4 whose C102 is nonzero, ordered by C5.
                        rowsMeisai282 = ((DB)base.DataManager.T).TEZ0282.Select("C4=" + TEZ02K1Row_.C4.ToString() + " AND C102<>0", "C5");
                        // This runs only when nothing matched. It falls back to rows where any of
                        // C113 to C116 is nonzero, so C102 rows take precedence when both kinds
                        // exist.
                        if (rowsMeisai282.Length == 0) rowsMeisai282 = ((DB)base.DataManager.T).TEZ0282.Select(
                                                        "C4=" + TEZ02K1Row_.C4.ToString() + " AND (C113<>0 OR C114<>0 OR C115<>0 OR C116<>0)", "C5");

                        // Rows for the same C4 whose C21 is nonzero, ordered by C20.
                        rowsInheritance283 = ((DB)base.DataManager.T).TEZ0283.Select("C4=" + TEZ02K1Row_.C4.ToString() + " AND C21<>0", "C20");

                        // Each list's page count is derived from its own rows-per-page value.
                        // These counts later pick the pages that get the 4 and 8 flags.
                        pageMax1 = PrintSozokuCommonCls.PageHantei(PAGE_TEZ0282, rowsMeisai282.Length);
                        pageMax2 = PrintSozokuCommonCls.PageHantei(PAGE_TEZ0283, rowsInheritance283.Length);
                        // The form's page count is the value Biggest returns for the two list
                        // counts. Both detail sets are padded to this count.
                        pageMax = SozokuUtility.Biggest(new[] {pageMax1 ,pageMax2 });

                        // The detail sets must be built before SetDBMain, and each is padded to
                        // pageMax times its own page size. For example, with pageMax 2, set 1 gets
                        // 10 slots and set 2 gets 6 slots.
                        SetDBMeisai(rowsMeisai282, dc_, pageMax, 1, PAGE_TEZ0282);
                        SetDBMeisai(rowsInheritance283, dc_, pageMax, 2, PAGE_TEZ0283);

                        // SetDBMain writes set 0, slot 0 onward. It uses pageMax1 and pageMax2 to
                        // place the end-of-list flags.
                        SetDBMain(rowTEZ0281, dc_, 0, pageMax, pageMax1, pageMax2);

                        // If a helper failed before it allocated its set, the null is replaced
                        // with an empty array, so the draw class always sees three non-null sets.
                        if (dc_.DataRows[0] == null) dc_.DataRows[0] = new DataRow[0];
                        if (dc_.DataRows[1] == null) dc_.DataRows[1] = new DataRow[0];
                        if (dc_.DataRows[2] == null) dc_.DataRows[2] = new DataRow[0];

                        // The page number comes from the combined count, not from the row count of
                        // any single set.
                        dc_.SetMaxPageNo(pageMax);
                        break;

                    #endregion

                    #region 第９２号

                    case "TEZ092":

                        // The same three-set layout as TEZ028, but built from the TEZ092 tables.
                        dc_.DataRows = new DataRow[3][];

                        //TEZ0921	
                        rowTEZ0921 = CalculateCommon.IsTEZ0921Row(base.DataManager, TEZ02K1Row_.C3);

                        // The variable names come from TEZ028, but here they hold TEZ0922 and
                        // TEZ0923 rows. The fallback filter checks only C113 and C114.
                        rowsMeisai282 = ((DB)base.DataManager.T).TEZ0922.Select("C4=" + TEZ02K1Row_.C4.ToString() + " AND C102<>0", "C5");
                        if (rowsMeisai282.Length == 0) rowsMeisai282 = ((DB)base.DataManager.T).TEZ0922.Select(
                                                        "C4=" + TEZ02K1Row_.C4.ToString() + " AND (C113<>0 OR C114<>0)", "C5");

                        // Rows from the second list table that have a nonzero C21, ordered by C20.
                        rowsInheritance283 = ((DB)base.DataManager.T).TEZ0923.Select("C4=" + TEZ02K1Row_.C4.ToString() + " AND C21<>0", "C20");

                        // The page counts use the TEZ0922 and TEZ0923 page sizes, which are 5 and
                        // 3.
                        pageMax1 = PrintSozokuCommonCls.PageHantei(PAGE_TEZ0922, rowsMeisai282.Length);
                        pageMax2 = PrintSozokuCommonCls.PageHantei(PAGE_TEZ0923, rowsInheritance283.Length);
                        pageMax = SozokuUtility.Biggest(new[] { pageMax1, pageMax2 });

                        // The padding sizes come from the TEZ028 constants, which are also 5 and
                        // 3.
                        SetDBMeisai(rowsMeisai282, dc_, pageMax, 1, PAGE_TEZ0282);
                        SetDBMeisai(rowsInheritance283, dc_, pageMax, 2, PAGE_TEZ0283);

                        // The main row is the TEZ0921 row found by C3, which must be a typed
                        // TEZ0921Row for the cast in SetDBMain.
                        SetDBMain(rowTEZ0921, dc_, 0, pageMax, pageMax1, pageMax2);

                        // Every set is made non-null, as for TEZ028.
                        if (dc_.DataRows[0] == null) dc_.DataRows[0] = new DataRow[0];
                        if (dc_.DataRows[1] == null) dc_.DataRows[1] = new DataRow[0];
                        if (dc_.DataRows[2] == null) dc_.DataRows[2] = new DataRow[0];

                        // The page number comes from the combined page count.
                        dc_.SetMaxPageNo(pageMax);
                        break;

                    #endregion

                    #region 第９０号

                    case "TEZ090":
                        // Set 0 holds the form's own rows and set 1 holds a detail list. Neither
                        // set is padded here, unlike the three-set forms.
                        dc_.DataRows = new DataRow[2][];

                        dc_.DataRows[0] = base.DataManager.T.Tables[dc_.ID + "1"].Select("C3=" + TEZ02K1Row_.C3.ToString(), "");

                        // This filter matches the detail table's C4 against the record's C5, not
                        // its C4. Rows need a nonzero C102 and are ordered by C5.
                        dc_.DataRows[1] = base.DataManager.T.Tables[dc_.ID + "2"].Select("C4=" + TEZ02K1Row_.C5.ToString() + " AND C102<>0" , "C5");
                        // When no row has a nonzero C102, this falls back to rows where any of
                        // C113 to C116 is nonzero.
                        if (dc_.DataRows[1].Length == 0) dc_.DataRows[1] = base.DataManager.T.Tables[dc_.ID + "2"].Select(
                                                          "C4=" + TEZ02K1Row_.C5.ToString() + " AND (C113<>0 OR C114<>0 OR C115<>0 OR C116<>0)", "C5");
                        // The page count depends only on the detail list, at 5 rows per page.
                        dc_.SetMaxPageNo(
                        PrintSozokuCommonCls.PageHantei(PAGE_TEZ0282, dc_.DataRows[1].Length));
                        break;

                    #endregion

                    #region 第９１号

                    case "TEZ091":
                        // The same three-set layout as TEZ028, built from the TEZ091 tables.
                        dc_.DataRows = new DataRow[3][];

                        //TEZ0911
                        rowTEZ0911 = CalculateCommon.IsTEZ0911Row(base.DataManager, TEZ02K1Row_.C3);

                        // Detail rows with a nonzero C102, falling back to rows where C113 or C114
                        // is nonzero.
                        rowsMeisai282 = ((DB)base.DataManager.T).TEZ0912.Select("C4=" + TEZ02K1Row_.C4.ToString() + " AND C102<>0", "C5");
                        if (rowsMeisai282.Length == 0) rowsMeisai282 = ((DB)base.DataManager.T).TEZ0912.Select(
                                                        "C4=" + TEZ02K1Row_.C4.ToString() + " AND (C113<>0 OR C114<>0)", "C5");

                        rowsInheritance283 = ((DB)base.DataManager.T).TEZ0913.Select("C4=" + TEZ02K1Row_.C4.ToString() + " AND C21<>0", "C20");

                        pageMax1 = PrintSozokuCommonCls.PageHantei(PAGE_TEZ0912, rowsMeisai282.Length);
                        pageMax2 = PrintSozokuCommonCls.PageHantei(PAGE_TEZ0913, rowsInheritance283.Length);
                        pageMax = SozokuUtility.Biggest(new[] { pageMax1, pageMax2 });

                        // Both padding and page counts use the TEZ0912 and TEZ0913 page sizes
                        // here.
                        SetDBMeisai(rowsMeisai282, dc_, pageMax, 1, PAGE_TEZ0912);
                        SetDBMeisai(rowsInheritance283, dc_, pageMax, 2, PAGE_TEZ0913);

                        SetDBMain(rowTEZ0911, dc_, 0, pageMax, pageMax1, pageMax2);

                        if (dc_.DataRows[0] == null) dc_.DataRows[0] = new DataRow[0];
                        if (dc_.DataRows[1] == null) dc_.DataRows[1] = new DataRow[0];
                        if (dc_.DataRows[2] == null) dc_.DataRows[2] = new DataRow[0];

                        // The page number comes from the combined page count.
                        dc_.SetMaxPageNo(pageMax);

                        break;

                        #endregion
                }
            }
            catch { }
        }

        /// <summary>
        /// Writes the main set for TEZ092, TEZ028 or TEZ091 as one row per page. It flags bit 2 on
        /// the first page, bit 4 on page MaxPage1_ and bit 8 on page MaxPage2_, and copies that
        /// list's closing columns onto the flagged page. Any other ID writes nothing.
        /// </summary>
        private void SetDBMain(DataRow TargetRow_, SozokuDrawClass dc_ ,int DBID_, int MaxPage_, 
                                                                    int MaxPage1_, int MaxPage2_)
        {
            // Zero for a new set. When the set already holds rows, this becomes their count, so
            // the new pages start after them.
            int startPoint = 0;

            #region 第９２号

            // Each branch catches its own exceptions. A failed cast or index therefore stops only
            // the remaining writes for this form.
            if (dc_.ID == "TEZ092")
            {
                try
                {
                    // The cast fails and the writes are skipped unless the caller passed a TEZ0921
                    // row.
                    DB.TEZ0921Row rowTEZ0921 = (DB.TEZ0921Row)TargetRow_;

                    //TEZ0921の各ページに値を入れていく
                    if (dc_.DataRows[DBID_] == null)
                    {
                        // One slot per page.
                        dc_.DataRows[DBID_] = new DataRow[MaxPage_];
                    }
                    else
                    {
                        // The new block begins after the existing rows.
                        startPoint = dc_.DataRows[DBID_].Length;

                        // The receiver of CopyTo is evaluated before the assignment in its
                        // argument. So the old array is copied into the new, longer one that
                        // replaces it, with the old rows first and MaxPage_ empty slots after.
                        dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] =
                                                   new DataRow[dc_.DataRows[DBID_].Length + MaxPage_], 0);
                    }

                    // Only the new slots receive blank rows. Earlier rows are kept.
                    for (int i = startPoint; i < dc_.DataRows[DBID_].Length; i++)
                    {
                        // Blank rows come from the empty TEZ0921 copy, so MakeDataTable must have
                        // run before this call.
                        dc_.DataRows[DBID_][i] = camelDataTableTEZ0921.NewRow();
                    }

                    // The first page of the block gets all of the main row's values. The values
                    // are copied from a cloned array, so later writes do not touch the source row.
                    dc_.DataRows[DBID_][startPoint].ItemArray = (object[])(TargetRow_.ItemArray.Clone());
                    // C1 is reset to 0 before the flag bits are set, so no value copied from the
                    // source row can leave stray bits.
                    dc_.DataRows[DBID_][startPoint]["C1"] = 0;

                    // Bit 2 marks the first page. The draw classes show first-page-only fields
                    // when this bit is set.
                    dc_.DataRows[DBID_][startPoint]["C1"] = (int)dc_.DataRows[DBID_][startPoint]["C1"] | 2;

                    // Bit 4 goes on page MaxPage1_. For example, MaxPage1_ of 2 flags slot
                    // startPoint+1, and MaxPage1_ of 1 puts it on the first page, giving C1 = 2|4
                    // = 6. The cast needs C1 to hold an int on that row.
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C1"] = (int)dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C1"] | 4;
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C201"] = rowTEZ0921.C201;

                    // Bit 8 goes on page MaxPage2_ together with its columns. If both list counts
                    // are 1, the first page ends with C1 = 14.
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1"] = (int)dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1"] | 8;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C351"] = rowTEZ0921.C351;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1351"] = rowTEZ0921.C1351;
                }
                catch { }
            }

            #endregion
            #region 第８号

            else if (dc_.ID == "TEZ028")
            {
                try
                {
                    // The TEZ028 branch mirrors the TEZ092 steps, with blank rows taken from the
                    // TEZ0281 copy.
                    DB.TEZ0281Row rowTEZ0281 = (DB.TEZ0281Row)TargetRow_;

                    //TEZ0281の各ページに値を入れていく
                    if (dc_.DataRows[DBID_] == null)
                    {
                        dc_.DataRows[DBID_] = new DataRow[MaxPage_];
                    }
                    else
                    {
                        startPoint = dc_.DataRows[DBID_].Length;

                        dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] =
                                                   new DataRow[dc_.DataRows[DBID_].Length + MaxPage_], 0);
                    }

                    for (int i = startPoint; i < dc_.DataRows[DBID_].Length; i++)
                    {
                        dc_.DataRows[DBID_][i] = camelDataTableTEZ0281.NewRow();
                    }

                    // The source row's values go onto the first page of the block.
                    dc_.DataRows[DBID_][startPoint].ItemArray = (object[])(TargetRow_.ItemArray.Clone());
                    dc_.DataRows[DBID_][startPoint]["C1"] = 0;
                   
                    dc_.DataRows[DBID_][startPoint]["C1"] = (int)dc_.DataRows[DBID_][startPoint]["C1"] | 2;

                    // Besides the bit-4 flag, the TEZ028 form also copies C202 onto this page.
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C1"] = (int)dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C1"] | 4;
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C201"] = rowTEZ0281.C201;
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C202"] = rowTEZ0281.C202;

                    // The bit-8 page gets C351 and C1351 from the TEZ0281 row.
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1"] = (int)dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1"] | 8;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C351"] = rowTEZ0281.C351;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1351"] = rowTEZ0281.C1351;
                }
                catch { }
            }

            #endregion

            #region 第９１号

            else if (dc_.ID == "TEZ091")
            {
                try
                {
                    // The TEZ091 branch mirrors the others, with blank rows taken from the TEZ0911
                    // copy.
                    DB.TEZ0911Row rowTEZ0911 = (DB.TEZ0911Row)TargetRow_;

                    //TEZ0911の各ページに値を入れていく
                    if (dc_.DataRows[DBID_] == null)
                    {
                        dc_.DataRows[DBID_] = new DataRow[MaxPage_];
                    }
                    else
                    {
                        startPoint = dc_.DataRows[DBID_].Length;

                        dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] =
                                                   new DataRow[dc_.DataRows[DBID_].Length + MaxPage_], 0);
                    }

                    for (int i = startPoint; i < dc_.DataRows[DBID_].Length; i++)
                    {
                        dc_.DataRows[DBID_][i] = camelDataTableTEZ0911.NewRow();
                    }

                    dc_.DataRows[DBID_][startPoint].ItemArray = (object[])(TargetRow_.ItemArray.Clone());
                    dc_.DataRows[DBID_][startPoint]["C1"] = 0;

                    dc_.DataRows[DBID_][startPoint]["C1"] = (int)dc_.DataRows[DBID_][startPoint]["C1"] | 2;

                    // The bit-4 page carries only C201 for this form.
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C1"] = (int)dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C1"] | 4;
                    dc_.DataRows[DBID_][startPoint + MaxPage1_ - 1]["C201"] = rowTEZ0911.C201;

                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1"] = (int)dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1"] | 8;
                    // The bit-8 page receives eight columns, from C350 to C1362, matching the
                    // fields that DrawTEZ091 gates on bit 8.
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C350"] = rowTEZ0911.C350;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C351"] = rowTEZ0911.C351;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C361"] = rowTEZ0911.C361;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C362"] = rowTEZ0911.C362;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1350"] = rowTEZ0911.C1350;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1351"] = rowTEZ0911.C1351;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1361"] = rowTEZ0911.C1361;
                    dc_.DataRows[DBID_][startPoint + MaxPage2_ - 1]["C1362"] = rowTEZ0911.C1362;
                }
                catch { }
            }
            #endregion
        }

        /// <summary>
        /// Pads detail set DBID_ (1 or 2) to MaxPage_ times PageMeisai_ slots of blank rows, then
        /// overwrites the front slots with the selected rows in order. For example, MaxPage_ 2,
        /// PageMeisai_ 5 and 7 rows fill slots 0 to 6, and slots 7 to 9 stay blank.
        /// </summary>
        private void SetDBMeisai(DataRow[] TargetRow_, SozokuDrawClass dc_, int MaxPage_, int DBID_, int PageMeisai_)
        {
            // When the set already exists, this becomes its old length, so the new block is
            // written after the existing rows.
            int startPoint = 0;

            try
            {
                // MeisaiSetting creates the sets as null. The first call therefore takes this
                // branch.
                if (dc_.DataRows[DBID_] == null)
                {
                    // Whole pages of slots, so a partly filled last page still holds the full
                    // number of rows.
                    dc_.DataRows[DBID_] = new DataRow[MaxPage_ * PageMeisai_];
                }
                else
                {
                    startPoint = dc_.DataRows[DBID_].Length;

                    // The receiver is evaluated before the assignment, so the old rows are copied
                    // to the front of the enlarged array.
                    dc_.DataRows[DBID_].CopyTo(dc_.DataRows[DBID_] =
                                               new DataRow[dc_.DataRows[DBID_].Length + (MaxPage_ * PageMeisai_)], 0);
                }

                // Fills every new slot with a blank row from the empty table that belongs to this
                // form and set.
                for (int i = startPoint; i < dc_.DataRows[DBID_].Length; i++)
                {
                    switch (dc_.ID)
                    {
                        case "TEZ028":
                            // DBID_ 1 takes rows from the first detail copy, and any other value
                            // takes rows from the second.
                            dc_.DataRows[DBID_][i] = DBID_ == 1 ? camelDataTableTEZ0282.NewRow() : camelDataTableTEZ0283.NewRow();
                            // Replaces the new row's values with a cloned copy of another blank
                            // row's values from the same table.
                            dc_.DataRows[DBID_][i].ItemArray = DBID_ == 1 ? (object[])(camelDataTableTEZ0282.NewRow().ItemArray.Clone()) : (object[])(camelDataTableTEZ0283.NewRow().ItemArray.Clone());
                            break;
                        case "TEZ092":
                            dc_.DataRows[DBID_][i] = DBID_ == 1 ? camelDataTableTEZ0922.NewRow() : camelDataTableTEZ0923.NewRow();
                            dc_.DataRows[DBID_][i].ItemArray = DBID_ == 1 ? (object[])(camelDataTableTEZ0922.NewRow().ItemArray.Clone()) : (object[])(camelDataTableTEZ0923.NewRow().ItemArray.Clone());
                            break;
                        case "TEZ091":
                            dc_.DataRows[DBID_][i] = DBID_ == 1 ? camelDataTableTEZ0912.NewRow() : camelDataTableTEZ0913.NewRow();
                            dc_.DataRows[DBID_][i].ItemArray = DBID_ == 1 ? (object[])(camelDataTableTEZ0912.NewRow().ItemArray.Clone()) : (object[])(camelDataTableTEZ0913.NewRow().ItemArray.Clone());
                            break;
                        // For any other form ID, the slots stay null.
                        default:
                            continue;
                    }
                }

                // At most MaxPage_ times PageMeisai_ source rows are placed. Rows past that are
                // not added.
                for (int i = 0; i < (MaxPage_ * PageMeisai_); i++)
                {
                    // Stops at the end of the source rows, which leaves the remaining slots as
                    // blank padding.
                    if (TargetRow_.Length <= i) break;
                    // The slot now holds the DataManager's own row object, not a copy, starting at
                    // startPoint.
                    dc_.DataRows[DBID_][startPoint] = TargetRow_[i];
                    startPoint++;
                }
            }
            catch { }
        }

        #region 描画クラス
        
        //第１号
        private class DrawTEZ020 : SozokuDrawClass
        {
            /// <summary>
            /// Copies of the configuration switches, loaded by ConfigSet. Only camelIsTP1_2_5 is
            /// read in this class, and it stays false until ConfigSet has run.
            /// </summary>
            private bool camelIsTP1_2_2;
            private bool camelIsTP1_2_3;
            private bool camelIsTP1_2_4;
            private bool camelIsTP1_2_5;

            /// <summary>
            /// Hooks this object's handlers onto the base class's events. When they run is up to
            /// the base class.
            /// </summary>
            public DrawTEZ020(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Row-number lookup is delegated to the inherited GetDataRowNo.
                onDataRowNo += new DataRowNo(GetDataRowNo);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                // The My Number lookup is delegated to the shared PrintSozokuCommonCls helper.
                onGetMynumber += new InvokeGetMynumber(PrintSozokuCommonCls.GetMyNumber_Sozok);
            }


            /// <summary>
            /// Adjusts visibility or text for individual fields by name. Any exception is caught,
            /// which leaves outrec_ as it was.
            /// </summary>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        case "PRINT_HANTEI":
                            // The configuration is loaded only when the PRINT_HANTEI field is
                            // processed on page 1. The phone fields depend on this having happened
                            // earlier.
                            if (base.CurPageNo != 1) break;
                            ConfigSet();
                            break;
                        case "X_ZEIRISHINM": //税理士署名捺印
                        case "X_ZEIRISHITYOKUSETUZYUNIN": //税理士直接捺印
                        case "X_ZEIRISHIKATAGAKI": //税理士屋号名
                        case "X_ZEIRISHIJIMUSYONM": //税理士補助者
                            // All four tax-accountant fields share one print decision from the
                            // common helper, using the pattern it returns.
                            outrec_.IsPrint = PrintSozokuCommonCls.IsPrintZeirishi(outrec_, false, PrintSozokuCommonCls.GetZeirishiPrintPattern_1or2or34());
                            break;
                        //税理士電話番号
                        case "X_ZEIRISHITELtel1":
                        case "X_ZEIRISHITELtel2":
                        case "X_ZEIRISHITELtel3":
                            // The phone fields print only when the loaded switch is on.
                            outrec_.IsPrint = camelIsTP1_2_5;
                            // The middle phone part is also hidden when its DataManager value is
                            // empty and the field's 実体なし condition holds.
                            if (camelIsTP1_2_5 && outrec_.FieldName.ToString() == "X_ZEIRISHITELtel2" && base.DataManager["X_ZEIRISHITELtel2"].S == string.Empty && outrec_.Jyoken.実体なし)
                            {
                                outrec_.IsPrint = false;
                            }
                            break;
                        //支払者住所
                        case "PRINT_ADDER":
                            // Joins C18 and C19 from the first row of set 0. If either value is
                            // not a string, the cast throws, the exception is caught, and the text
                            // stays unchanged.
                            outrec_.Text[0] = (string)base.DataRows[0][0]["C18"] + (string)base.DataRows[0][0]["C19"];
                            break;
                        
                        case "TEZ020_D_1_C32":
                            // Replaces the text with what GetNengo returns for it.
                            outrec_.Text[0] = PrintSozokuCommonCls.GetNengo(outrec_.Text[0]);
                            break;                        

                    }
                }
                catch { }
            }

            /// <summary>
            /// Reads the current Sozok settings from the ConfigManager singleton into the four
            /// fields.
            /// </summary>
            private void ConfigSet()
            {
                Hand.Fendevio.FendevioCommon2.ConfigSettingSozok configset = ConfigManager.GetInstance().Setting.SozokSetting;

                camelIsTP1_2_2 = configset.IsTP1_2_2;
                camelIsTP1_2_3 = configset.IsTP1_2_3;
                camelIsTP1_2_4 = configset.IsTP1_2_4;
                camelIsTP1_2_5 = configset.IsTP1_2_5;
            }

            /// <summary>
            /// Forwards to the shared My Number setting, adding this form's ID and the base's
            /// RepeatCount.
            /// </summary>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(base.ID, ref outrec_, str_, recno_, base.RepeatCount);
            }
        }
        
        //第２号
        private class DrawTEZ021 : SozokuDrawClass
        {
            /// <summary>
            /// Registers handlers for the zero check, the per-field judgement and the row number.
            /// </summary>
            public DrawTEZ021(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onDataRowNo += new DataRowNo(GetDataRowNo);
            }

            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Used only by the 502 cases.
                object o = null;

                // Only fields of the data kind are checked. Every other kind, and every code not
                // listed, returns false.
                if (fieldname_._データ種類 == DataKind.フィールド)
                {
                    switch (fieldname_.要素３)
                    {
                        // Fields 205 and 1205 return true when camelC39 is false. Fields 206 and
                        // 1206 do the reverse, so exactly one of each pair returns true.
                        case "1205":
                        case "205":
                            if (!PrintTEZ020.camelC39) return true;
                            break;
                        case "1206":
                        case "206":
                            if (PrintTEZ020.camelC39) return true;
                            break;
                        case "1502":
                        case "502":
                            try
                            {
                                // Counts S085A01 rows whose C11 equals this row's C2 and whose C23
                                // is 1 or 2. A failure is caught here, and the case falls through
                                // to false.
                                o = ((DB)base.DataManager.T).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + base.DataRows[0][recno_]["C2"].ToString() + " AND (C23=1 OR C23=2)");
                                return o is DBNull ? false : (int)o >= 1;
                            }
                            catch { }

                            break;
                        case "1701":
                            // The test is greater than or equal to zero, so a value of 0 also
                            // returns true and only negative values fall through to false. This
                            // cast is not guarded in this method, so a failure reaches the caller.
                            if (((decimal)base.DataRows[0][recno_]["C1511"]) >= 0)
                            {
                                //印刷する
                                return true;
                            }

                            break;
                        case "701":
                            // The same rule as above, applied to C511.
                            if (((decimal)base.DataRows[0][recno_]["C511"]) >= 0)
                            {
                                //印刷する
                                return true;
                            }

                            break;
                    }
                }

                // Reached by unlisted codes and by cases whose condition failed.
                return false;
            }

            #endregion


            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Exceptions from either branch are caught, which leaves outrec_ as it was.
                try
                {
                    // Fixed strings are matched by their whole name, and data fields are matched
                    // by 要素３.
                    switch (outrec_.FieldName._データ種類)
                    {
                        case DataKind.固定文字列:
                            switch (outrec_.FieldName.ToString())
                            {
                                case "X_SOZOKUDAYera":
                                    // The era field prints only when the year field is nonzero.
                                    outrec_.IsPrint = base.DataManager["X_SOZOKUDAYyy"].I != 0;
                                    break;
                            }
                            break;
                        case DataKind.フィールド:
                            switch (outrec_.FieldName.要素３)
                            {
                                case "1204":
                                case "204":
                                    // The text is reformatted by StringWariai with the integer
                                    // from KKIHON_T_1_1_2 and the negated camelC39 flag, so its
                                    // result follows the same flag as the 205 and 206 pairs.
                                    outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], base.DataManager["KKIHON_T_1_1_2"].I, !PrintTEZ020.camelC39);
                                    break;
                            }
                            break;
                    }
                }
                catch { }
            }

            #endregion
        }

        //第３号
        private class DrawTEZ022 : SozokuDrawClass
        {
            /// <summary>
            /// Registers the same three handlers as DrawTEZ021.
            /// </summary>
            public DrawTEZ022(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onDataRowNo += new DataRowNo(GetDataRowNo);
            }

            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Has no try block, so an exception from StringWariai reaches the caller.
                switch (outrec_.FieldName.ToString())
                {
                    case "TEZ022_D_1_C202":
                    case "TEZ022_D_1_C1202":
                        // Always passes true as the last argument, unlike DrawTEZ021, which passes
                        // the negated camelC39 flag.
                        outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], base.DataManager["KKIHON_T_1_1_2"].I, true);
                        break;
                }
            }

            #endregion


            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // A failed decimal cast is caught, and the method returns false.
                try
                {
                    if (fieldname_._データ種類 == DataKind.フィールド)
                    {
                        switch (fieldname_.要素３)
                        {
                            case "1104":
                            case "1106":
                                // A field returns true when the two columns do not sum to zero.
                                // For example, 300 and -300 sum to 0 and give false, while 300 and
                                // 0 give true.
                                if ((decimal)base.DataRows[0][recno_]["C1101"] + (decimal)base.DataRows[0][recno_]["C1102"] != 0)
                                {
                                    return true;
                                }
                                break;
                            case "104":
                            case "106":
                                // The same sum test, applied to C101 and C102.
                                if ((decimal)base.DataRows[0][recno_]["C101"] + (decimal)base.DataRows[0][recno_]["C102"] != 0)
                                {
                                    return true;
                                }
                                break;
                        }
                    }
                }
                catch { }
                // Reached by unlisted codes, by zero sums and by failed casts.
                return false;
            }

            #endregion
        }

        //第８号
        private class DrawTEZ028 : SozokuDrawClass
        {
            /// <summary>
            /// Registers the zero check, the judgement and the row number, like the other padded
            /// forms.
            /// </summary>
            public DrawTEZ028(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onDataRowNo += new DataRowNo(GetDataRowNo);
            }

            #region データ格納

            /// <summary>
            /// Fields whose 要素１ is "1" bind to the row at CurPageNo - 1, so page n reads the nth
            /// per-page row written by SetDBMain. All other fields keep recno_.
            /// </summary>
            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                base.OnDataManager(ref outrec_, outrec_.FieldName.要素１ == "1" ? base.CurPageNo - 1 : recno_);
            }

            #endregion

            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Every branch depends on the current page's C1 flags. If C1 cannot be parsed, the
                // exception is caught and the result is false.
                try
                {
                    // C1 holds at most 2|4|8 = 14, so it fits in a byte.
                    byte page = byte.Parse(base.DataRows[0][base.CurPageNo - 1]["C1"].ToString());

                    if (fieldname_._データ種類 == DataKind.フィールド)
                    {
                        switch (fieldname_.要素３)
                        {
                            #region 取得遺産一覧

                            case "101":
                            case "102":
                            case "104":
                            case "111":
                            case "112":
                            case "121":
                            case "131":
                            case "132":
                            case "301":
                            case "311":
                            case "313":
                            case "321":
                            case "323":
                            case "331":
                            case "332":
                            case "341":
                                // These fields print only on the first page of the form.
                                return (page & 0x02) == 0x02;
                            case "1102":
                            case "1104":
                            case "1111":
                            case "1112":
                            case "1121":
                            case "1131":
                            case "1132":
                            case "1301":
                            case "1311":
                            case "1313":
                            case "1321":
                            case "1323":
                            case "1331":
                            case "1332":
                            case "1341":
                                if ((page & 0x02) == 0x02)
                                {
                                    // On the first page, the result depends on that page's C1101
                                    // being nonzero. On any other page, the case falls through to
                                    // false.
                                    return (decimal)base.DataRows[0][base.CurPageNo - 1]["C1101"] != 0;
                                }
                                break;

                            #endregion

                            #region 相続権を失った代襲相続人参照

                            case "201":
                            case "202":
                                // These fields print only on the page flagged with bit 4 by
                                // SetDBMain.
                                return (page & 0x04) == 0x04;

                            #endregion

                            #region 包括遺贈受遺者参照

                            case "1351":
                                if ((page & 0x08) == 0x08)
                                {
                                    // This reads C1101 from slot 0, the first page, whichever page
                                    // the bit-8 flag is on.
                                    return (decimal)base.DataRows[0][0]["C1101"] != 0;
                                }
                                break;

                            case "351":
                                // This field prints on the page flagged with bit 8.
                                return (page & 0x08) == 0x08;

                            #endregion
                        }
                    }
                }
                catch { }
                // Reached by unlisted codes, by other field kinds and by failed lookups.
                return false;
            }

            #endregion

            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_">OutRecClassを受け取る</param>
            /// <param name="dm_"></param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Sets IsPrint from the page flags, or from whether a detail row exists. On an
                // exception, IsPrint keeps whatever it held before.
                try
                {
                    // Parsed the same way as in Exec_JyokenZero.
                    byte page = byte.Parse(base.DataRows[0][base.CurPageNo - 1]["C1"].ToString());

                    switch (outrec_.FieldName.ToString())
                    {
                        // This field applies to the detail rows of set 1 and is checked only when
                        // its 実体なし condition holds.
                        case "TEZ028_D_2_C111":

                            if (outrec_.Jyoken.実体なし)
                            {
                                // A record index past the end of set 1 hides the field. For
                                // example, with 10 slots, recno_ 10 gives 9 < 10, so the field is
                                // hidden.
                                if (base.DataRows[1].Length - 1 < recno_)
                                {
                                    outrec_.IsPrint = false;
                                }
                                else
                                {
                                    // A row whose C103 is empty, such as a padding row, also hides
                                    // the field.
                                    if ((string)base.DataRows[1][recno_]["C103"] == string.Empty)
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                            }
                            break;

                        #region 取得遺産一覧
                        case "TEZ028_D_1_C1102":
                        case "TEZ028_D_1_C1104":
                        case "TEZ028_D_1_C1111":
                        case "TEZ028_D_1_C1112":
                        case "TEZ028_D_1_C1121":
                        case "TEZ028_D_1_C1131":
                        case "TEZ028_D_1_C1132":
                        case "TEZ028_D_1_C1301":
                        case "TEZ028_D_1_C1311":
                        case "TEZ028_D_1_C1313":
                        case "TEZ028_D_1_C1321":
                        case "TEZ028_D_1_C1323":
                        case "TEZ028_D_1_C1331":
                        case "TEZ028_D_1_C1332":
                        case "TEZ028_D_1_C1341":
                            // Restricted to the first page, matching the first-page gate in
                            // Exec_JyokenZero.
                            outrec_.IsPrint = (page & 0x02) == 0x02;
                            break;
                        #endregion

                        #region 相続権を失った代襲相続人参照
                        case "TEZ028_D_1_C201":
                        case "TEZ028_D_1_C202":
                            // Restricted to the page flagged with bit 4.
                            outrec_.IsPrint = (page & 0x04) == 0x04;
                            break;
                        #endregion

                        #region 包括遺贈受遺者参照
                        case "TEZ028_D_1_C351":
                        case "TEZ028_D_1_C1351":
                            // Restricted to the page flagged with bit 8.
                            outrec_.IsPrint = (page & 0x08) == 0x08;
                            break;
                        #endregion
                    }
                }
                catch { }
            }

            #endregion
        }

        //第９２号
        private class DrawTEZ092 : SozokuDrawClass
        {
            /// <summary>
            /// Registers handlers in the same way as DrawTEZ028.
            /// </summary>
            public DrawTEZ092(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onDataRowNo += new DataRowNo(GetDataRowNo);
            }

            #region データ格納

            /// <summary>
            /// Uses the same per-page binding as DrawTEZ028 for fields whose 要素１ is "1".
            /// </summary>
            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                base.OnDataManager(ref outrec_, outrec_.FieldName.要素１ == "1" ? base.CurPageNo - 1 : recno_);
            }

            #endregion

            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    // Reads the current page's flag byte, and any failure returns false.
                    byte page = byte.Parse(base.DataRows[0][base.CurPageNo - 1]["C1"].ToString());

                    if (fieldname_._データ種類 == DataKind.フィールド)
                    {
                        switch (fieldname_.要素３)
                        {
                            #region 取得遺産一覧

                            // A shorter list of first-page-only fields than the TEZ028 form has.
                            case "101":
                            case "102":
                            case "104":
                            case "111":
                            case "121":
                            case "131":
                            case "301":
                            case "311":
                            case "313":
                            case "331":
                            case "332":
                            case "341":
                                return (page & 0x02) == 0x02;
                            // On the first page, the result requires a nonzero C1101.
                            case "1102":
                            case "1104":
                            case "1111":
                            case "1121":
                            case "1131":
                            case "1301":
                            case "1311":
                            case "1313":
                            case "1331":
                            case "1332":
                            case "1341":
                                if ((page & 0x02) == 0x02)
                                {
                                    return (decimal)base.DataRows[0][base.CurPageNo - 1]["C1101"] != 0;
                                }
                                break;

                            #endregion

                            #region 相続権を失った代襲相続人参照

                            // Printed only on the page flagged with bit 4.
                            case "201":
                                return (page & 0x04) == 0x04;

                            #endregion

                            #region 包括遺贈受遺者参照

                            case "1351":
                                if ((page & 0x08) == 0x08)
                                {
                                    // This reads C1101 from the first page's row, as in the TEZ028
                                    // form.
                                    return (decimal)base.DataRows[0][0]["C1101"] != 0;
                                }
                                break;

                            case "351":
                                return (page & 0x08) == 0x08;

                            #endregion
                        }
                    }
                }
                catch { }
                return false;
            }

            #endregion

            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_">OutRecClassを受け取る</param>
            /// <param name="dm_"></param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                try
                {
                    // The flag byte for the page being drawn.
                    byte page = byte.Parse(base.DataRows[0][base.CurPageNo - 1]["C1"].ToString());
                    // Only data fields are handled, and they are matched by 要素３.
                    if (outrec_.FieldName._データ種類 == DataKind.フィールド)
                    {
                        switch (outrec_.FieldName.要素３)
                        {
                            #region 相続人（20）

                            // Hides this field when there is no set 1 row at recno_, or when that
                            // row's C103 is empty. This applies only while the 実体なし condition
                            // holds.
                            case "111":

                                if (outrec_.Jyoken.実体なし)
                                {
                                    // The index is outside set 1.
                                    if (base.DataRows[1].Length - 1 < recno_)
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                    else
                                    {
                                        if ((string)base.DataRows[1][recno_]["C103"] == string.Empty)
                                        {
                                            outrec_.IsPrint = false;
                                        }
                                    }

                                }
                                break;

                            #endregion

                            #region 取得遺産一覧

                            // Printed only on the first page.
                            case "1102":
                            case "1104":
                            case "1111":
                            case "1121":
                            case "1131":
                            case "1301":
                            case "1311":
                            case "1331":
                            case "1332":
                            case "1341":
                                outrec_.IsPrint = (page & 0x02) == 0x02;
                                break;

                            #endregion

                            #region 相続権を失った代襲相続人参照

                            // Printed only on the page flagged with bit 4.
                            case "201":
                                outrec_.IsPrint = (page & 0x04) == 0x04;
                                break;

                            #endregion

                            #region 包括遺贈受遺者参照

                            // Printed only on the page flagged with bit 8.
                            case "1351":
                            case "351":
                                outrec_.IsPrint = (page & 0x08) == 0x08;
                                break;

                            #endregion
                        }
                    }
                }
                catch { }
            }

            #endregion
        }

        //第９０号
        private class DrawTEZ090 : SozokuDrawClass
        {
            /// <summary>
            /// Registers only the zero check and the judgement handlers. No row-number handler is
            /// added.
            /// </summary>
            public DrawTEZ090(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
            }

            #region バインド

            /// <summary>
            /// On forms with more than one page, fields whose 要素１ is "1" bind by page. Single-page
            /// forms keep the usual record index.
            /// </summary>
            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                // MaxPageNo is the count that MeisaiSetting set from the detail list's pages.
                if (base.MaxPageNo != 1 && outrec_.FieldName._データ種類 == DataKind.フィールド && outrec_.FieldName.要素１ == "1")
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        // These two fields always bind to the first row.
                        case "TEZ090_D_1_C201":
                        case "TEZ090_D_1_C202":
                            base.OnDataManager(ref outrec_, 0);
                            break;
                        default:
                            // Every other field of this kind binds to the row at the current page.
                            base.OnDataManager(ref outrec_, base.CurPageNo - 1);
                            break;
                    }
                }
                else
                {
                    // Also reached when there is only one page, so every field uses recno_.
                    base.OnDataManager(ref outrec_, recno_);
                }
            }
            #endregion

            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    // Only data fields whose 要素１ is "1" are checked. All others return false.
                    if (fieldname_._データ種類 == DataKind.フィールド)
                    {
                        if (fieldname_.要素１ == "1")
                        {
                            switch (fieldname_.要素３)
                            {
                                #region 取得遺産一覧

                                case "1102":
                                case "1104":
                                case "1111":
                                case "1112":
                                case "1121":
                                case "1131":               
                                case "1132":
                                case "1301":
                                case "1311":
                                case "1313":
                                case "1321":
                                case "1323":
                                case "1331":
                                case "1332":
                                case "1341":
                                    // A record index past the end of set 0 returns false at once.
                                    if (base.DataRows[0].Length > recno_)
                                    {
                                        // Within range, the result is true only for a nonzero
                                        // C1101, and a zero falls through to false.
                                        if ((decimal)base.DataRows[0][recno_]["C1101"] != 0) return true;
                                    }
                                    else
                                    {
                                        // The index is outside set 0.
                                        return false;
                                    }
                                    break;

                                    #endregion
                            }
                        }
                    }
                }
                catch { }
                return false;
            }

            #endregion

            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_">OutRecClassを受け取る</param>
            /// <param name="dm_"></param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                try
                {
                    switch (outrec_.FieldName.ToString())
                    {
                        // The same set 1 existence check that the TEZ028 form uses.
                        case "TEZ090_D_2_C111":

                            if (outrec_.Jyoken.実体なし)
                            {
                                // Hidden when recno_ is past the end of set 1, or when the row's
                                // C103 is empty.
                                if (base.DataRows[1].Length - 1 < recno_)
                                {
                                    outrec_.IsPrint = false;
                                }
                                else
                                {
                                    if ((string)base.DataRows[1][recno_]["C103"] == string.Empty)
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                            }
                            break;
                    }
                }
                catch { }
            }

            #endregion
        }

        //第９１号
        private class DrawTEZ091 : SozokuDrawClass
        {
            /// <summary>
            /// Registers handlers in the same way as DrawTEZ028.
            /// </summary>
            public DrawTEZ091(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onDataRowNo += new DataRowNo(GetDataRowNo);
            }

            #region データ格納

            /// <summary>
            /// Same per-page binding as DrawTEZ028.
            /// </summary>
            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                base.OnDataManager(ref outrec_, outrec_.FieldName.要素１ == "1" ? base.CurPageNo - 1 : recno_);
            }

            #endregion

            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    // The flag byte for the current page. Any failure returns false.
                    byte page = byte.Parse(base.DataRows[0][base.CurPageNo - 1]["C1"].ToString());

                    if (fieldname_._データ種類 == DataKind.フィールド)
                    {
                        switch (fieldname_.要素３)
                        {
                            #region 取得遺産一覧

                            // These fields print only on the first page.
                            case "101":
                            case "102":
                            case "104":
                            case "111":
                            case "121":
                            case "131":
                            case "301":
                            case "311":
                            case "313":
                            case "331":
                            case "332":
                            case "341":
                                return (page & 0x02) == 0x02;
                            // On the first page, the result requires a nonzero C1101 on that page.
                            case "1102":
                            case "1104":
                            case "1111":
                            case "1121":
                            case "1131":
                            case "1301":
                            case "1311":
                            case "1313":
                            case "1331":
                            case "1332":
                            case "1341":
                                if ((page & 0x02) == 0x02)
                                {
                                    return (decimal)base.DataRows[0][base.CurPageNo - 1]["C1101"] != 0;
                                }
                                break;

                            #endregion

                            #region 相続権を失った代襲相続人参照

                            // Printed only on the page flagged with bit 4.
                            case "201":
                                return (page & 0x04) == 0x04;

                            #endregion

                            #region 包括遺贈受遺者参照

                            // This form gates 350 and 1350 rather than 351 and 1351. It reads
                            // C1101 from the first page.
                            case "1350":
                                if ((page & 0x08) == 0x08)
                                {
                                    return (decimal)base.DataRows[0][0]["C1101"] != 0;
                                }
                                break;

                            // Printed on the page flagged with bit 8.
                            case "350":
                                return (page & 0x08) == 0x08;

                            #endregion
                        }
                    }
                }
                catch { }
                return false;
            }

            #endregion

            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_">OutRecClassを受け取る</param>
            /// <param name="dm_"></param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                try
                {
                    // The flag byte for the page being drawn. Any failure leaves IsPrint
                    // unchanged.
                    byte page = byte.Parse(base.DataRows[0][base.CurPageNo - 1]["C1"].ToString());

                    switch (outrec_.FieldName.ToString())
                    {
                        #region 相続人（20）

                        // The set 1 existence check, the same as in the other padded forms.
                        case "TEZ091_D_2_C111":

                            if (outrec_.Jyoken.実体なし)
                            {
                                if (base.DataRows[1].Length - 1 < recno_)
                                {
                                    outrec_.IsPrint = false;
                                }
                                else
                                {
                                    if ((string)base.DataRows[1][recno_]["C103"] == string.Empty)
                                    {
                                        outrec_.IsPrint = false;
                                    }
                                }
                            }

                            break;

                        #endregion

                        // Printed only on the first page.
                        case "TEZ091_D_1_C1102":
                        case "TEZ091_D_1_C1104":
                        case "TEZ091_D_1_C1111":
                        case "TEZ091_D_1_C1121":
                        case "TEZ091_D_1_C1131":
                        case "TEZ091_D_1_C1301":
                        case "TEZ091_D_1_C1311":
                        case "TEZ091_D_1_C1313":
                        case "TEZ091_D_1_C1331":
                        case "TEZ091_D_1_C1332":
                        case "TEZ091_D_1_C1341":
                            outrec_.IsPrint = (page & 0x02) == 0x02;
                            break;
                        // Printed only on the page flagged with bit 4.
                        case "TEZ091_D_1_C201":
                            outrec_.IsPrint = (page & 0x04) == 0x04;
                            break;
                        // The eight columns that SetDBMain copies onto the bit-8 page, printed
                        // only on that page.
                        case "TEZ091_D_1_C350":
                        case "TEZ091_D_1_C351":
                        case "TEZ091_D_1_C361":
                        case "TEZ091_D_1_C362":
                        case "TEZ091_D_1_C1350":
                        case "TEZ091_D_1_C1351":
                        case "TEZ091_D_1_C1361":
                        case "TEZ091_D_1_C1362":
                            outrec_.IsPrint = (page & 0x08) == 0x08;
                            break;
                    }
                }
                catch { }
            }

            #endregion
        }

        //第９６号
        private class DrawTEZ096 : SozokuDrawClass
        {
            /// <summary>
            /// Registers handlers whose bodies add no field-specific rules.
            /// </summary>
            public DrawTEZ096(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                onJyokenZero += new JyokenZero(Exec_JyokenZero);
                onJudgeJyoken += new judgeJyoken(Exec_judgeJyoken);
                onDataRowNo += new DataRowNo(GetDataRowNo);
            }

            #region 表示条件チェック

            /// <summary>
            /// データが０の場合は印刷しない
            /// </summary>
            /// <param name="fieldname_">フィールドの解析</param>
            /// <param name="dm_">データマネージャー</param>
            /// <param name="recno_">DataRowIndex</param>
            /// <returns>TRUE：０ FALSE：１以上</returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Returns false for every field.
                return false;
            }

            #endregion

            #region 出力判定条件

            /// <summary>
            /// 出力判定条件を独自実装する
            /// </summary>
            /// <param name="outrec_">OutRecClassを受け取る</param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
            }

            #endregion

        }
        #endregion
    }
}
