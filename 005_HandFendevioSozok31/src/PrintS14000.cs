/*
 * Chooses the layout by inheritance date and prepares four row lists for one multi-page form. The
 * constructor gives the draw object ID S14001 for dates before 平成31年4月 and the caller's ID
 * otherwise. SetSelectedItems pads the S140001 rows to full pages of four, takes S140002 rows with
 * C2 nonzero, and takes S140003 and S140004 rows up to their VIEWIDX bounds at two per page. Each
 * list's page count goes into the static camelMaxPage. Its largest entry becomes the page count,
 * and its last two entries tell the draw handler where two page-end fields print.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Data;
using System.Linq;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 様式31の７（　債務控除額計算書等　）印刷クラス
    /// </summary>
    internal class PrintS14000 : SozokuPrintClass
    {
        #region イベント・メソッド

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_">ユーザID</param>
        /// <param name="dm_">DataManager</param>
        public PrintS14000(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // 相続日が平成31年4月以降はそのまま、それより前はS14001の様式で出力する
            if (dm_["X_SOZOKUDAYera"].S == "令和" || (dm_["X_SOZOKUDAYera"].S == "平成" && dm_["X_SOZOKUDAYyy"].I >= 32) ||
                (dm_["X_SOZOKUDAYera"].S == "平成" && dm_["X_SOZOKUDAYyy"].I == 31 && dm_["X_SOZOKUDAYmm"].I >= 4))
            {
                // Examples: any 令和 date, 平成32 or later, and 平成31 in month 4 or later all keep id_,
                // while 平成31 month 3 falls to S14001.
                this.drawClasses.Add(new DrawS14000(id_, "SozokPrn31.dll", dm_));
            }
            else
            {
                this.drawClasses.Add(new DrawS14000("S14001", "SozokPrn31.dll", dm_));
            }
            this.DBID = "S140001";
        }
        #endregion
        #region DataTableの用意
        /// <summary>
        /// DataTableの用意(DataTableのカラムの実体を作成する。なるべく、印刷時は参照のみとする)
        /// </summary>
        protected override void MakeDataTable()
        {
            try
            {
                // Copy followed by Rows.Clear leaves an empty table with S140001's columns; an
                // exception is swallowed and leaves the field as it was.
                this.camelDataTabelS140001 = (this.DataManager.T as DB).S140001.Copy();
                this.camelDataTabelS140001.Rows.Clear();
            }
            catch { }
        }
        #endregion
        #region 選択された印刷対象の取得
        /// <summary>
        /// 選択された印刷対象のDataRowを求める
        /// </summary>
        public override void SetSelectedItems()
        {
            int Hantei = 1;
            try
            {
                // DataTable作成
                this.MakeDataTable();

                // 用紙の組数だけループ
                foreach (var item in this.drawClasses)
                {
                    // 出力用のDataRowを初期化
                    item.DataRows = new DataRow[4][];

                    // 行返し
                    Hantei = HanteiVIEWIDX("S140001", NOLIST_S140001);
                    // IsSetRow_S140001 pads the list to whole pages of four, so the page count
                    // below is taken from the padded list.
                    item.DataRows[0] = this.IsSetRow_S140001((this.DataManager.T as DB).S140001.Select("VIEWIDX<=" + Hantei.ToString(), "VIEWIDX"));
                    camelMaxPage[0] = PrintSozokuCommonCls.PageHantei(4, item.DataRows[0].Length);

                    // 計算対象増やす
                    item.DataRows[1] = (this.DataManager.T as DB).S140002.Select("C2<>0", "C1");
                    // Only S140002 rows with C2 nonzero, ordered by C1, are listed, at four rows
                    // per page.
                    camelMaxPage[1] = PrintSozokuCommonCls.PageHantei(4, item.DataRows[1].Length);

                    // 計算対象増やす
                    Hantei = HanteiVIEWIDX("S140003", null);
                    // HanteiVIEWIDX gets no column list for S140003 or S140004; its result bounds
                    // VIEWIDX, and these two lists run at two rows per page.
                    item.DataRows[2] = (this.DataManager.T as DB).S140003.Select("VIEWIDX<=" + Hantei.ToString(), "VIEWIDX");
                    camelMaxPage[2] = PrintSozokuCommonCls.PageHantei(2, item.DataRows[2].Length);

                    // 計算対象増やす
                    Hantei = HanteiVIEWIDX("S140004",null);
                    item.DataRows[3] = (this.DataManager.T as DB).S140004.Select("VIEWIDX<=" + Hantei.ToString(), "VIEWIDX");
                    camelMaxPage[3] = PrintSozokuCommonCls.PageHantei(2, item.DataRows[3].Length);

                    // Example: counts of 3, 1, 2 and 1 give a three-page form, with S14000_T_3_1_1
                    // printing on page 2 and S14000_T_5_1_1 on page 1.
                    item.SetMaxPageNo(SozokuUtility.Biggest(camelMaxPage));
                }
            }
            catch { }
        }

        /// <summary>
        /// S140001から行の調整
        /// </summary>
        /// <param name="rows_"></param>
        /// <returns></returns>
        private DataRow[] IsSetRow_S140001(DataRow[] rows_)
        {
            // Builds pages × 4 rows: the source rows in order, then dummy rows, with C10
            // renumbered 1, 2, … across all slots. For example, five source rows spread over two
            // pages give eight rows, the last three of them dummies, with C10 running from 1 to 8.
            // A page count of 0 leaves the loop unrun, and null is returned.
            bool Curinv = this.DataManager.InvokeEvent;
            DataRow[] rowA = null;
            DB.S140001Row rowB = null;

            int MaximumPage = PrintSozokuCommonCls.PageHantei(4, rows_.Length);
            try
            {
                // イベント停止
                this.DataManager.InvokeEvent = false;

                for (int i = 0; i < MaximumPage * 4; i++)
                {
                    // The as cast gives null for a row that is not an S140001Row, and such a row
                    // is replaced by a dummy just like a missing one.
                    rowB = rows_.Length > i ? rows_[i] as DB.S140001Row : null;
                    rowA = rowB != null ? PrintSozokuCommonCls.SetRow(this.camelDataTabelS140001, rowA, rowB) : PrintSozokuCommonCls.SetRow(this.camelDataTabelS140001, rowA); // nullの場合はDummyを挿入する
                    rowA[rowA.Length - 1]["C10"] = i + 1;
                }
            }
            finally
            {
                // Restoring the saved InvokeEvent in finally brings back the caller's setting even
                // if building the rows throws.
                this.DataManager.InvokeEvent = Curinv;
            }

            return rowA;
        }

        #endregion

        #endregion

        #region フィールド
        private DataTable camelDataTabelS140001;

        /// <summary>
        /// 一明細書ごとの行数のキー(〔S140001…債務の金額の明細書〕)
        /// </summary>
        private const int PAGE_S140001 = 4;
        /// <summary>
        /// 一明細書ごとの行数のキー(〔S140002…葬式費用の金額の明細書〕)
        /// </summary>
        private const int PAGE_S140002 = 4;
        /// <summary>
        /// 一明細書ごとの行数のキー(〔S140003…特別債務の明細書〕)
        /// </summary>
        private const int PAGE_S140003 = 2;
        /// <summary>
        /// 一明細書ごとの行数のキー(〔S140004…裁判所に納める費用の明細書〕)
        /// </summary>
        private const int PAGE_S140004 = 2;
        /// <summary>
        /// Passed with S140001 to HanteiVIEWIDX, whose result caps the VIEWIDX of the S140001 rows
        /// that are printed.
        /// </summary>
        private string[] NOLIST_S140001 = new string[] { "C10" };
        #endregion

        #region DrawS14000

        /// <summary>
        /// S14000 描画クラス
        /// </summary>
        private class DrawS14000 : SozokuDrawClass
        {
            #region イベント登録、削除
            #region コンストラクタ

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="id_">ユーザID</param>
            /// <param name="printdll_">印刷DLL名</param>
            /// <param name="dm_">DataManager</param>
            public DrawS14000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // イベント登録
                this.onJyokenZero += this.Exec_JyokenZero;
                // Both handlers read DataRows and camelMaxPage, which the outer SetSelectedItems
                // must set before printing.
                this.onJudgeJyoken += this.Exec_judgeJyoken;
            }
            #endregion

            #endregion

            #region イベント処理
            /// <summary>
            /// ゼロ抑止ハンドル
            /// </summary>
            /// <param name="fieldname_">FIELDNAMECLS</param>
            /// <param name="dm_">データマネージャ</param>
            /// <param name="recno_">レコード番号(1～、非対象ページ時は-1)</param>
            /// <returns>
            /// true:ゼロ抑止 false:印字
            /// </returns>
            public bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                // Returns true to suppress: section 1 field 26 when the record's C24 is nonzero,
                // section 2 field 11 when the record's C10 is non-empty, and the 置換 field
                // S14000_T_1_1_1 when S14000_T_2_1_3 has text. Every other field prints.
                switch (fieldname_._データ種類)
                {
                    case DataKind.データ部:
                        switch (fieldname_.要素１)
                        {
                            case "1":
                                switch (fieldname_.要素３)
                                {
                                    case "26":
                                        // The length check skips records beyond DataRows[0], so
                                        // empty slots on a page fall through to printing.
                                        if (DataRows[0].Length - 1 >= recno_ && (decimal)DataRows[0][recno_]["C24"] != 0)
                                            return true;
                                        break;
                                }
                                break;
                            case "2":
                                switch (fieldname_.要素３)
                                {
                                    case "11":
                                        string strTemp = string.Empty;
                                        if (DataRows[1].Length - 1 >= recno_)
                                        {
                                            strTemp = (string)DataRows[1][recno_]["C10"];
                                        }

                                        if (strTemp != string.Empty)
                                            return true;
                                        break;
                                }
                                break;
                        }
                        break;
                    case DataKind.置換:
                        if (fieldname_.ToString() == "S14000_T_1_1_1")
                        {
                            if (dm_["S14000_T_2_1_3"].S != string.Empty)
                            {
                                return true;
                            }
                        }
                        break;
                }
                return false;
            }

            /// <summary>
            /// 出力判定処理(各出力項目個別前処理)
            /// </summary>
            /// <param name="outrec_">OUTRECCLS</param>
            /// <param name="recno_ ">出力データ（グリッドコントロール）のレコード番号(1～、非対象ページ時は-1)</param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // （債務の金額等の明細書）のケース外し
                // グローバルから受け取る
                try
                {
                    // Three fields have their text rewritten by StringWariai, two page-end fields
                    // print only on the last page of their list, and any exception leaves the
                    // field as it was.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "S14000_D_1_C22":
                        case "S14000_D_3_C15":
                        case "S14000_D_4_C18":
                            outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0], false, ref outrec_);
                            break;

                        // 債務等ケース外し
                        case "S14000_T_3_1_1":
                            // Length - 2 is index 2, the page count of the S140003 list.
                            outrec_.IsPrint = (this.CurPageNo == camelMaxPage[camelMaxPage.Length - 2]) ? true : false;
                            break;

                        // 判定対象増やす
                        case "S14000_T_5_1_1":
                            // Length - 1 is index 3, the page count of the S140004 list.
                            outrec_.IsPrint = (this.CurPageNo == camelMaxPage[camelMaxPage.Length - 1]) ? true : false;
                            break;
                    }
                }
                catch
                {
                }
            }
            #endregion
        }
        #endregion
        /// <summary>
        /// Starts at one page per list; because it is static, SetSelectedItems writes it,
        /// DrawS14000 reads it, and the values persist between print runs.
        /// </summary>
        private static int[] camelMaxPage = new int[] { 1, 1, 1, 1 };
    }
}
