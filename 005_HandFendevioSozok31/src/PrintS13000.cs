/*
 * Gathers rows for three lists on one multi-page form and controls two page-end fields.
 * SetSelectedItems makes empty schema copies, then builds DataRows[0] and DataRows[1] from S130001
 * and S130002 rows up to a VIEWIDX bound, each source row followed by one extra row per matching
 * S130004 entry. DataRows[2] takes the S130003 rows with C11 nonzero. The largest of the three
 * page counts becomes the form's page count, and the first two counts are stored in the static
 * PAGE_MAX. The nested draw class reads PAGE_MAX to print S13000_T_1_1_1 and S13000_T_2_1_1 only
 * on the last page of their lists.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Data;
using System.Linq;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 様式31の５（　債 務 及 び 葬 式 費 用 の 明 細 書）印刷クラス
    /// </summary>
    internal class PrintS13000 : SozokuPrintClass
    {
        #region フィールド
        /// <summary>
        /// Empty copy of the S130001 columns set by MakeDataTable; every row Get_S130001 adds,
        /// including the blank fallback, is created from its schema.
        /// </summary>
        private DataTable camelDataTableS130001;
        private DataTable camelDataTableS130002;
        #endregion

        #region 定数
        /// <summary>
        /// 一明細書ごとの行数のキー(〔S130001…債務の明細書〕)
        /// </summary>
        private const int PAGE_S130001 = 6;
        /// <summary>
        /// 一明細書ごとの行数のキー(〔S130002…葬式費用の明細書〕)
        /// </summary>
        private const int PAGE_S130002 = 6;
        /// <summary>
        /// 一明細書ごとの行数のキー(〔S130003…特例適用に係る葬式費用の明細書〕)
        /// </summary>
        private const int PAGE_S130003 = 4;
        /// <summary>
        /// ネストしている表組（DataRow配列）を持つ明細のページ数を格納しておく配列の要素数
        /// </summary>
        private static int[] PAGE_MAX = new int[2];
        /// <summary>
        /// 不明があるかどうかを示す配列
        /// </summary>
        private string[] NOLIST_S130001 = new string[] { "C1", "C2" };
        /// <summary>
        /// Each of these arrays is passed with its table name to HanteiVIEWIDX, and the result caps
        /// the VIEWIDX of the rows that are printed.
        /// </summary>
        private string[] NOLIST_S130002 = new string[] { "C1", "C2" };
        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="id_">ユーザID</param>
        /// <param name="dm_">DataManager</param>
        public PrintS13000(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            // Only one draw object is registered, so the SetSelectedItems loop runs once and fills
            // PAGE_MAX a single time.
            this.drawClasses.Add(new DrawS13000(id_, "SozokPrn31.dll", dm_));
            this.DBID = "S130001";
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
                // Copy followed by Rows.Clear keeps only the columns; an exception is swallowed
                // and leaves the fields as they were.
                this.camelDataTableS130001 = (this.DataManager.T as DB).S130001.Copy();
                this.camelDataTableS130001.Rows.Clear();

                this.camelDataTableS130002 = (this.DataManager.T as DB).S130002.Copy();
                this.camelDataTableS130002.Rows.Clear();
            }
            catch { }
        }
        #endregion

        #region 画面の画替え等取得
        /// <summary>
        /// 画面の画替え等取得(単一印刷)
        /// </summary>
        public override void SetSelectedItems()
        {
            // Holds the page counts of the three lists in DataRows order; their maximum becomes
            // the form's page count.
            int[] MaxPageNo = new int[3];

            // 不明文字等、ページをまたがせない場合の対策(対象行を取得する)
            int CurIdx = 1;

            try
            {
                // DataTable作成
                this.MakeDataTable();

                // 用紙の組数だけループ
                foreach (var item in this.drawClasses)
                {
                    // 出力用のDataRowを初期化
                    item.DataRows = new DataRow[3][];

                    // 債務の明細書(一覧表)
                    CurIdx = HanteiVIEWIDX("S130001", NOLIST_S130001);
                    // Rows with VIEWIDX up to the bound, ordered by VIEWIDX, are expanded by
                    // Get_S130001 before the page count is taken, so the added S130004 rows count
                    // toward the pages.
                    item.DataRows[0] = this.Get_S130001((this.DataManager.T as DB).S130001.Select("VIEWIDX<=" + CurIdx.ToString(), "VIEWIDX"));
                    MaxPageNo[0] = PrintSozokuCommonCls.PageHantei(PAGE_S130001, item.DataRows[0].Length);

                    // 葬式費用の明細書(一覧表)
                    CurIdx = HanteiVIEWIDX("S130002", NOLIST_S130002);
                    item.DataRows[1] = this.Get_S130002((this.DataManager.T as DB).S130002.Select("VIEWIDX<=" + CurIdx.ToString(), "VIEWIDX"));
                    MaxPageNo[1] = PrintSozokuCommonCls.PageHantei(PAGE_S130002, item.DataRows[1].Length);

                    // 特例適用に係る葬式費用（一覧表）
                    // 参照すべきDataRowを取得
                    item.DataRows[2] = (this.DataManager.T as DB).S130003.Select("C11<>0", "C10");
                    // Only S130003 rows with C11 nonzero, ordered by C10, are listed, at
                    // PAGE_S130003 (4) rows per page.
                    MaxPageNo[2] = PrintSozokuCommonCls.PageHantei(PAGE_S130003, item.DataRows[2].Length);

                    // Example: list page counts of 2, 1 and 3 give a three-page form, and the draw
                    // handler then prints S13000_T_1_1_1 on page 2 and S13000_T_2_1_1 on page 1.
                    item.SetMaxPageNo(SozokuUtility.Biggest(MaxPageNo));

                    // グローバルへ持ち回り
                    PAGE_MAX[0] = MaxPageNo[0];
                    // PAGE_MAX is static, so these values are shared by every PrintS13000 and the
                    // last write wins; the draw handler reads them at print time.
                    PAGE_MAX[1] = MaxPageNo[1];
                }
            }
            catch { }
        }

        /// <summary>
        /// 債務に関して必要な行を埋める
        /// </summary>
        /// <returns></returns>
        private DataRow[] Get_S130001(DataRow[] TargetRow_)
        {
            // Each target row is followed by one extra row for every S130004 entry whose C2 equals
            // the target's C1, with C3 '債務', C11 nonzero and C5 above 1, ordered by C5. The extra
            // row copies C12 into C26 and C15 into C28. For example, two debts where the first has
            // two such entries give four rows: debt 1, its two extras, then debt 2.
            DataRow[] rowA = null;
            DataRow[] rowB = null;
            bool Curinv = this.DataManager.InvokeEvent;
            try
            {
                this.DataManager.InvokeEvent = false;

                for (int i = 0; i < TargetRow_.Length; i++)
                {
                    // ここではすでに欠番がないので何も考えずに抽出
                    rowA = PrintSozokuCommonCls.SetRow(this.camelDataTableS130001, rowA, TargetRow_[i]);

                    // 債務を回して負担額を抽出
                    rowB = (this.DataManager.T as DB).S130004.Select("C2=" + TargetRow_[i]["C1"].ToString() + " AND C3='債務'" + " AND C11<>0 AND C5>1", "C5");
                    for (int j = 0; j < rowB.Length; j++)
                    {
                        // The row just added by SetRow is taken as the last element of the
                        // returned array, and the next two lines fill it.
                        rowA = PrintSozokuCommonCls.SetRow(this.camelDataTableS130001, rowA);
                        rowA[rowA.Length - 1]["C26"] = rowB[j]["C12"];
                        rowA[rowA.Length - 1]["C28"] = rowB[j]["C15"];
                    }
                }
            }
            catch { }
            finally
            {
                // With no target rows, or an exception before the first row, a single blank row is
                // returned, so callers can take Length without a null check.
                if (rowA == null)
                {
                    rowA = new DataRow[1];
                    rowA[rowA.Length - 1] = this.camelDataTableS130001.NewRow();
                    rowA[rowA.Length - 1].ItemArray = (object[])this.camelDataTableS130001.NewRow().ItemArray.Clone();
                }
                this.DataManager.InvokeEvent = Curinv;
            }

            return rowA;
        }

        /// <summary>
        /// 葬式費用に関して必要な行を埋める
        /// </summary>
        /// <returns></returns>
        private DataRow[] Get_S130002(DataRow[] TargetRow_)
        {
            // Same build as Get_S130001, but for S130002, matching S130004 entries whose C3 is
            // '葬式費用'.
            DataRow[] rowA = null;
            DataRow[] rowB = null;
            bool Curinv = this.DataManager.InvokeEvent;
            try
            {
                this.DataManager.InvokeEvent = false;

                for (int i = 0; i < TargetRow_.Length; i++)
                {
                    rowA = PrintSozokuCommonCls.SetRow(this.camelDataTableS130002, rowA, TargetRow_[i]);

                    // 葬式費用の方を回す
                    rowB = (this.DataManager.T as DB).S130004.Select("C2=" + TargetRow_[i]["C1"].ToString() + " AND C3='葬式費用'" + " AND C11<>0 AND C5>1", "C5");
                    for (int j = 0; j < rowB.Length; j++)
                    {
                        rowA = PrintSozokuCommonCls.SetRow(this.camelDataTableS130002, rowA);
                        rowA[rowA.Length - 1]["C26"] = rowB[j]["C12"];
                        rowA[rowA.Length - 1]["C28"] = rowB[j]["C15"];
                    }
                }
            }
            catch { }
            finally
            {
                if (rowA == null)
                {
                    rowA = new DataRow[1];
                    rowA[rowA.Length - 1] = this.camelDataTableS130002.NewRow();
                    rowA[rowA.Length - 1].ItemArray = (object[])this.camelDataTableS130002.NewRow().ItemArray.Clone();
                }
                this.DataManager.InvokeEvent = Curinv;
            }

            return rowA;
        }

        #endregion

        /// <summary>
        /// 様式31の５ 印刷
        /// </summary>
        private class DrawS13000 : SozokuDrawClass
        {
            #region イベント登録、削除

            public DrawS13000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // イベント登録
                this.onJudgeJyoken += this.Exec_judgeJyoken;
            }
            #endregion

            /// <summary>
            /// 出力判定処理(各出力項目個別前処理)
            /// </summary>
            /// <param name="outrec_">OUTRECCLS</param>
            /// <param name="recno_ ">出力データ（グリッドコントロール）のレコード番号(1～、非対象ページ時は-1)</param>
            private void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // （債務の明細書）のケース外し
                // グローバルから受け取る
                try
                {
                    // IsPrint becomes true only on the last page of the related list, using the
                    // counts stored in PAGE_MAX; all other fields are left untouched, and an
                    // exception leaves IsPrint as it was.
                    switch (outrec_.FieldName.ToString())
                    {
                        case "S13000_T_1_1_1":
                            outrec_.IsPrint = (this.CurPageNo == PAGE_MAX[0]) ? true : false;
                            break;
                        case "S13000_T_2_1_1":
                            outrec_.IsPrint = (this.CurPageNo == PAGE_MAX[1]) ? true : false;
                            break;
                    }
                }
                catch
                {
                }
            }
        }
    }
}
