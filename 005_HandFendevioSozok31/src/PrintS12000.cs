/*
 * Builds the data behind a multi-page printed form and decides, field by field, what is printed.
 * SetSelectedItems first calls MakeDataTable for empty copies of the SZAKYO1 and S120001 tables.
 * It then fills DataRows[0] with sorted detail rows from S12000_SORT1 and DataRows[1] with one
 * S120001 row per page, where only the last page of each key gets the full row. The page count
 * from the detail rows sizes DataRows[1] and is passed to the draw object. The nested DrawS12000
 * handlers hide a C1201 or C1202 label equal to the previous row's, read amount fields from the
 * current page's S120001 row and gate brackets on total rows.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System;
using System.Collections.Generic;
using System.Data;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 様式31の４（居住用財産の譲渡所得の特別控除に関する明細書）印刷クラス
    /// </summary>
    internal class PrintS12000 : SozokuPrintClass
    {
        #region フィールド
        /// <summary>
        /// Empty copy of the SZAKYO1 columns set by MakeDataTable; it serves only as the factory
        /// for the detached blank row that DummyClone returns.
        /// </summary>
        private DataTable camelDataTableSZAKYO1;
        /// <summary>
        /// Empty copy of the S120001 columns set by MakeDataTable; every per-page row of both
        /// Get_S120001 overloads is created from it, so MakeDataTable must run before them.
        /// </summary>
        private DataTable camelDataTableS120001;
        #endregion

        #region 定数
        /// <summary>
        /// 一明細書ごとの行数のキー
        /// </summary>
        private const int PAGE_S120001 = 16;
        #endregion

        public PrintS12000(string id_, DataManager D)
            : base(id_, D)
        {
            // Only one draw object is registered, so the loops in both SetSelectedItems overloads
            // run once per call.
            this.drawClasses.Add(new DrawS12000(id_, "SozokPrn31.dll", D));
            this.DBID = "S120001";
        }

        #region DataTableの用意
        /// <summary>
        /// DataTableの用意(DataTableのカラムの実体を作成する。なるべく、印刷時は参照のみとする)
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                // Copy takes both columns and rows, and Rows.Clear then drops the rows so only the
                // schema remains; any exception, such as T not casting to DB and the member access
                // failing, is swallowed and leaves the fields as they were.
                this.camelDataTableSZAKYO1 = (this.DataManager.T as DB).SZAKYO1.Copy();
                this.camelDataTableSZAKYO1.Rows.Clear();

                this.camelDataTableS120001 = (this.DataManager.T as DB).S120001.Copy();
                this.camelDataTableS120001.Rows.Clear();
            }
            catch { }
        }
        #endregion

        /// <summary>
        /// 検索キーから印刷データ取得(単一印刷)
        /// </summary>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            int MaxPageNo = 0;

            // DataTable作成
            this.MakeDataTable();

            // 用紙の組数だけループ
            foreach (var item in this.drawClasses)
            {
                // 出力用のDataRowを初期化
                item.DataRows = new DataRow[2][];

                // ArrayをSORT1の順でソートしたものに変更
                item.DataRows[0] = SozokCommonCls.S12000_SORT1(this.DataManager, this.camelDataTableSZAKYO1, value_, true);

                // When S12000_SORT1 gives null the form still gets one page, holding a single
                // blank detail row, so the S120001 amounts still have a page to print on.
                if (item.DataRows[0] == null)
                {
                    MaxPageNo = 1;
                    item.DataRows[0] = this.DummyClone(item.DataRows[0]);
                }
                else
                {
                    // The page count comes from the detail row count at PAGE_S120001 (16) rows per
                    // page, and it also sizes the DataRows[1] array built next.
                    MaxPageNo = PrintSozokuCommonCls.PageHantei(PAGE_S120001, item.DataRows[0].Length);
                }

                // 受取人データをセットする
                item.DataRows[1] = this.Get_S120001(value_,MaxPageNo);
                // This page count has to agree with DataRows[1].Length, because the draw handlers
                // index DataRows[1] with CurPageNo - 1.
                item.SetMaxPageNo(MaxPageNo);
            }
        }

        /// <summary>
        /// ダミーの空白データをセットする
        /// </summary>
        /// <param name="Rows_"></param>
        /// <returns></returns>
        private DataRow[] DummyClone(DataRow[] Rows_)
        {
            // The incoming array is ignored; the result is a new one-element array holding a
            // detached blank SZAKYO1 row. InvokeEvent is saved here and restored in finally, so
            // creating the row raises no DataManager events and the caller's setting comes back
            // even after an exception.
            bool Curinv = this.DataManager.InvokeEvent;
            try
            {
                this.DataManager.InvokeEvent = false;
                // 1行分のデータをセットする
                Rows_ = new DataRow[1];
                Rows_[Rows_.Length - 1] = this.camelDataTableSZAKYO1.NewRow();
                // The row's values are replaced with the defaults of a second fresh row, so the
                // dummy carries column defaults only.
                Rows_[Rows_.Length - 1].ItemArray = (object[])this.camelDataTableSZAKYO1.NewRow().ItemArray.Clone();
            }
            catch { }
            finally
            {
                this.DataManager.InvokeEvent = Curinv;
            }
            return Rows_;
        }

        /// <summary>
        /// 検索キーから印刷データを一括複数印刷(リストで比較、ソートはINTで行う)
        /// </summary>
        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_, string sort_)
        {
            // list_page is filled by S12000_SORT1 through ref and later read by Get_S120001 as the
            // page count of each key, in valueList_ order.
            List<int> list_page = new List<int>();
            int MaxPageNo = 0;

            // DataTable作成
            this.MakeDataTable();

            // 用紙の組数だけループ
            foreach (var item in this.drawClasses)
            {
                // 出力用のDataRowを初期化
                item.DataRows = new DataRow[2][];

                // ArrayをSORT1の順でソートしたものに変更
                item.DataRows[0] = SozokCommonCls.S12000_SORT1(this.DataManager, this.camelDataTableSZAKYO1, valueList_, PAGE_S120001, ref list_page);

                if (item.DataRows[0] == null)
                {
                    // With no detail rows one page per key is assumed, so MaxPageNo equals the
                    // number of keys while DataRows[0] holds a single blank row.
                    MaxPageNo = valueList_.Count;
                    item.DataRows[0] = this.DummyClone(item.DataRows[0]);
                }
                else
                {
                    MaxPageNo = PrintSozokuCommonCls.PageHantei(PAGE_S120001, item.DataRows[0].Length);
                }

                // 受取人データをセットする
                item.DataRows[1] = this.Get_S120001(valueList_, list_page, MaxPageNo);
                item.SetMaxPageNo(MaxPageNo);
            }
        }

        /// <summary>
        /// 様式１受取人DataRowを取得
        /// </summary>
        /// <param name="value_"></param>
        /// <param name="MaxPage_"></param>
        /// <returns></returns>
        private DataRow[] Get_S120001(int value_, int MaxPage_)
        {
            // Builds MaxPage_ rows for one key: earlier pages get a blank row with only C3 copied,
            // and the last page gets a full copy of the S120001 row. For example, MaxPage_ = 3
            // gives rows[0] and rows[1] blank except C3, and rows[2] equal to the stored row. If
            // IsS120001Row finds nothing, every entry stays null.
            DB.S120001Row S120001DRow = null;
            DataRow[] rows = new DataRow[MaxPage_];
            try
            {
                S120001DRow = CalculateCommon.IsS120001Row(this.DataManager, value_);
                if (S120001DRow != null)
                {
                    // InvokeEvent is switched off before each row is written and set to true after
                    // it, rather than back to the value it had before the call.
                    for (int i = 0; i < MaxPage_; i++)
                    {
                        // イベント削除(DataTableの値を直接使用するため)
                        this.DataManager.InvokeEvent = false;

                        // 最終ページのみ金額等をセット
                        if (i == MaxPage_ - 1)
                        {
                            // 一行分のデータをセット
                            rows[i] = camelDataTableS120001.NewRow();
                            rows[i].ItemArray = (object[])S120001DRow.ItemArray.Clone();
                        }
                        else
                        {
                            // 空データ
                            rows[i] = camelDataTableS120001.NewRow();
                            // The row starts from column defaults and then receives C3, so that
                            // value appears on every page of the key, not just the last.
                            rows[i].ItemArray = (object[])camelDataTableS120001.NewRow().ItemArray.Clone();
                            // C3関連だけ設定
                            rows[i]["C3"] = S120001DRow.C3;
                        }

                        // イベント復帰
                        this.DataManager.InvokeEvent = true;
                    }
                }
            }
            catch { }

            // Entries are null when no S120001 row was found or when a caught exception ended the
            // loop early.
            return rows;
        }

        /// <summary>
        /// ページまたぎ対応の受取人DataRowを取得
        /// </summary>
        /// <param name="value_"></param>
        /// <param name="Page_"></param>
        /// <param name="MaxPage_"></param>
        /// <returns></returns>
        private DataRow[] Get_S120001(List<int> value_, List<int> Page_, int MaxPage_)
        {
            // Writes Page_[i] consecutive slots for each key i, with the same last-page rule as
            // the single-key overload and j as the running slot index. For example, keys A, B and
            // C with Page_ = {2, 1, 3} and no row for B give: slot 0 blank with A's C3, slot 1
            // full A row, slot 2 null, slots 3 and 4 blank with C's C3, and slot 5 the full C row.
            DB.S120001Row S120001DRow = null;
            // The array is sized by MaxPage_; if Page_ asks for more slots, the out-of-range write
            // throws, the catch ends the loop and the remaining slots stay null.
            DataRow[] rows = new DataRow[MaxPage_];
            int j = 0;
            try
            {
                for (int i = 0; i < value_.Count; i++)
                {
                    // A key with no S120001 row still takes up its pages here, and those slots
                    // stay null.
                    S120001DRow = CalculateCommon.IsS120001Row(this.DataManager, value_[i]);
                    if (S120001DRow != null)
                    {
                        for (int s = 0; s < Page_[i]; s++)
                        {
                            // イベント削除(DataTableの値を直接使用するため)
                            this.DataManager.InvokeEvent = false;

                            // 最終ページのみ金額等をセット
                            if (s == Page_[i] - 1)
                            {
                                // 一行分のデータをセット
                                rows[j] = camelDataTableS120001.NewRow();
                                rows[j].ItemArray = (object[])S120001DRow.ItemArray.Clone();
                            }
                            else
                            {
                                // 空データ
                                rows[j] = camelDataTableS120001.NewRow();
                                rows[j].ItemArray = (object[])camelDataTableS120001.NewRow().ItemArray.Clone();
                                // C3関連だけ設定
                                rows[j]["C3"] = S120001DRow.C3;
                            }

                            // イベント復帰
                            this.DataManager.InvokeEvent = true;

                            // 次へ
                            j++;
                        }
                    }
                    else
                    {
                        // Skipping this key's slots keeps every later key aligned with its own
                        // pages.
                        j += Page_[i];
                    }
                }
            }
            catch { }

            return rows;
        }

        #region DrawS12000
        /// <summary>
        /// S12000 描画クラス
        /// </summary>
        private class DrawS12000 : SozokuDrawClass
        {
            /// <summary>
            /// C1201の前行一致判定結果
            /// </summary>
            private bool camelIsHanteiC1201;
            /// <summary>
            /// C1202の前行一致判定結果
            /// </summary>
            private bool camelIsHanteiC1202;

            #region イベント登録、削除

            /// <summary>
            /// onJyokenZero decides zero suppression and onJudgeJyoken decides per-field printing;
            /// both handlers read the DataRows that the outer SetSelectedItems has set.
            /// </summary>
            public DrawS12000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // イベント登録
                this.onJyokenZero += this.Exec_JyokenZero;
                this.onJudgeJyoken += this.Exec_judgeJyoken;
            }
            #endregion

            /// <summary>
            /// DataManager処理(各出力項目共通前処理)
            /// 印字対象ページ時のみ対象DataRow[0]のレコード番号(1～)、非対象ページ時は-1で当処理は呼ばれる
            /// </summary>
            /// <param name="outrec_">OUTRECCLS</param>
            /// <param name="recno_">レコード番号(1～、非対象ページ時は-1)</param>
            public override void OnDataManager(ref OutRecClass outrec_, int recno_)
            {
                // データ部分
                if ((this.MaxPageNo != 1))
                {
                    // On a form of more than one page, data section 2 fields are resolved with
                    // CurPageNo - 1 instead of recno_, the same page index DataRows[1] is built
                    // on; a single-page form passes recno_ unchanged.
                    if (outrec_.FieldName._データ種類 == DataKind.データ部 && outrec_.FieldName.要素１ == "2")
                    {
                        base.OnDataManager(ref outrec_, this.CurPageNo - 1);
                        return;
                    }
                }
                
                // その他は標準にゆだねる
                base.OnDataManager(ref outrec_, recno_);
            }


            #region イベント処理
            /// <summary>
            /// ゼロ抑止ハンドル
            /// [戻り値]
            /// true:ゼロ抑止 false:印字
            /// </summary>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                try
                {
                    // Only section 2 fields 23 and 25 are considered, and they are suppressed when
                    // C21 or C24 of the current page's S120001 row is nonzero. Any exception, such
                    // as a null entry for the page, is caught and the field prints.
                    if ((fieldname_._データ種類 == DataKind.データ部) && (fieldname_.要素１ == "2"))
                    {
                        switch (fieldname_.要素３)
                        {
                            // ※計はCHAR型なのでmoneyの「0.00」は表示させない。
                            case "23":
                                if ((decimal)this.DataRows[1][this.CurPageNo - 1]["C21"] != 0)
                                    return true;
                                break;
                            case "25":
                                if ((decimal)this.DataRows[1][this.CurPageNo - 1]["C24"] != 0)
                                    return true;
                                break;
                        }
                    }
                }
                catch { }
                return false;
            }

            /// <summary>
            /// 出力判定処理(各出力項目個別前処理)
            /// </summary>
            /// <param name="outrec_">OUTRECCLS</param>
            /// <param name="recno_ ">レコード番号(1～、非対象ページ時は-1)</param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_,DataManager dm_, int recno_)
            {
                // Data section fields go to the helper for 要素１ "1" or "2"; data fields with any
                // other 要素１ are left as they arrived.
                if (outrec_.FieldName._データ種類 == DataKind.データ部)
                {
                    switch (outrec_.FieldName.要素１)
                    {
                        case "1":
                            this.EXEC_S120001_1(ref outrec_, dm_, recno_);
                            break;
                        case "2":
                            this.EXEC_S120001_2(ref outrec_, dm_, recno_);
                            break;
                    }
                }
                else if (outrec_.FieldName._データ種類 == DataKind.括弧)
                {
                    // PRINT_KAKKO fields print only on rows whose C1202 contains 計, and then only
                    // when the column picked by 個別判定要素 (C1217, C1219 or C1220) is nonzero. Any
                    // other 個別判定要素 leaves IsPrint unchanged.
                    if (outrec_.FieldName.ToString() == "PRINT_KAKKO")
                    {
                        if ((this.DataRows[0][recno_]["C1202"] as string).IndexOf("計") >= 0)
                        {
                            switch (outrec_.Jyoken.個別判定要素)
                            {
                                case "1":
                                    outrec_.IsPrint = ((decimal)this.DataRows[0][recno_]["C1217"] != 0);
                                    break;
                                case "2":
                                    outrec_.IsPrint = ((decimal)this.DataRows[0][recno_]["C1219"] != 0);
                                    break;
                                case "3":
                                    outrec_.IsPrint = ((decimal)this.DataRows[0][recno_]["C1220"] != 0);
                                    break;
                            }
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                    }
                }
            }

            /// <summary>
            /// Exec_judgeJyoken様式1データ部機能(二段書き部分) 
            /// </summary>
            /// <param name="outrec_">OUTRECCLS</param>
            /// <param name="recno_">レコード番号(1～、非対象ページ時は-1)</param>
            private void EXEC_S120001_1(ref OutRecClass outrec_,DataManager dm_, int recno_)
            {
                switch (outrec_.FieldName.要素３)
                {
                    // 計の1201、1202だけ個別判定
                    case "1201":
                        // The 実体なし twin reuses the flag stored while the real field was handled,
                        // so it prints exactly when the real field was hidden; this relies on the
                        // real field being processed first for the same record.
                        if (outrec_.Jyoken.実体なし)
                        {
                            outrec_.IsPrint = camelIsHanteiC1201;
                        }
                        else
                        {
                            // A label is hidden only when it equals the previous row's label, both
                            // are non-empty, the record is not 0 and the modulo test below is
                            // nonzero.
                            camelIsHanteiC1201 = false;

                            if (recno_ != 0)
                            {
                                // The divisor is 16 on pages 1 and 2 and 16 × (CurPageNo − 1)
                                // after that. For example, recno_ 16 on page 2 gives 16 % 16 = 0,
                                // so there is no comparison and the label prints; recno_ 17 on
                                // page 2 gives 1 and is compared with record 16.
                                if (recno_ % (PAGE_S120001 * (CurPageNo > 1 ? CurPageNo - 1 : CurPageNo)) != 0)
                                {
                                    // Records past the end of DataRows[0] keep the flag false, so
                                    // they are treated as not repeating.
                                    if (DataRows[0].Length > recno_)
                                    {
                                        if ((string)DataRows[0][recno_]["C1201"] != string.Empty && (string)DataRows[0][recno_ - 1]["C1201"] != string.Empty)
                                        {
                                            camelIsHanteiC1201 = string.Compare((string)DataRows[0][recno_]["C1201"], (string)DataRows[0][recno_ - 1]["C1201"]) == 0;
                                        }
                                    }
                                }
                            }

                            // 出力、非出力の逆転判定
                            outrec_.IsPrint = !camelIsHanteiC1201;

                            // 出力
                            if (!camelIsHanteiC1201)
                                this.ChangeText(ref outrec_);
                        }

                        break;
                    case "1202":
                        // Same rule as field 1201, applied to C1202, except that the printed text
                        // is never rewritten.
                        if (outrec_.Jyoken.実体なし)
                        {
                            outrec_.IsPrint = camelIsHanteiC1202;
                        }
                        else
                        {
                            camelIsHanteiC1202 = false;

                            if (recno_ != 0)
                            {
                                if (recno_ % (PAGE_S120001 * (CurPageNo > 1 ? CurPageNo - 1 : CurPageNo)) != 0)
                                {
                                    if (DataRows[0].Length > recno_)
                                    {
                                        if (DataRows[0].Length > recno_)
                                        {
                                            if ((string)DataRows[0][recno_]["C1202"] != string.Empty && (string)DataRows[0][recno_ - 1]["C1202"] != string.Empty)
                                            {
                                                camelIsHanteiC1202 = string.Compare((string)DataRows[0][recno_]["C1202"], (string)DataRows[0][recno_ - 1]["C1202"]) == 0;
                                            }
                                        }
                                    }
                                }
                            }

                            // 出力、非出力の逆転判定
                            outrec_.IsPrint = !camelIsHanteiC1202;
                        }
                        break;
                }
            }

            /// <summary>
            /// Exec_judgeJyoken様式1データ部機能(金額の面) 
            /// </summary>
            /// <param name="outrec_">OUTRECCLS</param>
            /// <param name="recno_">レコード番号(1～、非対象ページ時は-1)</param>
            private void EXEC_S120001_2(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // Field 10 prints, with its text passed through StringWariai, when C1 of the
                // current page's S120001 row is nonzero, and is hidden otherwise. Fields 11 to 25
                // are only switched on by the same test and otherwise keep the IsPrint they
                // arrived with.
                switch (outrec_.FieldName.要素３)
                {
                    case "10":
                        if ((int)this.DataRows[1][this.CurPageNo - 1]["C1"] != 0)
                        {
                            outrec_.IsPrint = true;
                            outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false);
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "11":
                    case "12":
                    case "21":
                    case "22":
                    case "23":
                    case "24":
                    case "25":
                        if ((int)this.DataRows[1][this.CurPageNo - 1]["C1"] != 0)
                        {
                            outrec_.IsPrint = true;
                        }
                        break;
                }
            }

            /// <summary>
            /// 出力文字を変更(計を出力時)
            /// </summary>
            /// <param name="outrec_">対象OUTRECCLS</param>
            private void ChangeText(ref OutRecClass outrec_)
            {
                //変更対象の文字列
                if (outrec_.Text[0] == "そ\u3000\u3000の\u3000\u3000他")
                {
                    //出力文字を変更する
                    if (ID == "S12000")
                    {
                        // Only a label exactly equal to the spaced text above is replaced; the
                        // draw ID chooses the replacement, and ID S12000 gets this one.
                        outrec_.Text[0] = "その他の農地等";
                    }
                    else
                    {
                        outrec_.Text[0] = "都市営農農地等及び市街化区域内農地等以外";
                    }
                }
            }
            #endregion
        }
        #endregion
    }
}
