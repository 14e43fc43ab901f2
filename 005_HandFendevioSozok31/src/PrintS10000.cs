/*
 * Prints two lists: S100001 rows limited by VIEWIDX, and the S100002 rows with F1 true. Each
 * list's page count is computed at 5 per page, and the form length is what Biggest gives for the
 * two. SetSelectedItems copies the S100002 page count into the draw class, and it must be set
 * before printing. The draw class hides the T_1 fields past that page and shows the T_2 fields
 * only on that page.
 */
namespace Hand.Fendevio.Sozok31 {
    using System.Linq;
    using System.Data;

    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.Sozok31.Print;
    class PrintS10000 : SozokuPrintClass {
        private const int PAGE_S100001 = 5;
        private const int PAGE_S100002 = 5;

        class DrawS10000 : SozokuDrawClass {
            /// <summary>
            /// Page count of the S100002 list, assigned in SetSelectedItems; it stays 1 before
            /// that.
            /// </summary>
            public int MaxPage_S100002 = 1;
            public DrawS10000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                    this.onJyokenZero += new DrawClass.JyokenZero(Exec_JyokenZero);
                    this.onJudgeJyoken += new DrawClass.judgeJyoken(Exec_judgeJyoken);
            }

            /// <summary>
            /// IsPrint判定時に呼ばれるイベント処理
            /// </summary>
            void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_) {
                switch (outrec_.FieldName.ToString()) {
                    case "S10000_T_1_1_1":
                    case "S10000_T_1_1_2":
                        // With S100002 on 2 pages of a 3-page form, these fields appear on pages 1
                        // and 2 but not on page 3.
                        if (this.CurPageNo > MaxPage_S100002) {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "S10000_T_2_1_1":
                    case "S10000_T_2_2_1":
                    case "S10000_T_2_3_1":
                        // These fields appear only on the page equal to the S100002 page count.
                        if (this.CurPageNo != MaxPage_S100002) {
                            outrec_.IsPrint = false;
                        }
                        break;
                }
            }
            /// <summary>
            /// ゼロ条件を判定します
            /// </summary>
            private bool Exec_JyokenZero(FieldNameClass fieldname_, DataManager dm_, int recno_) {
                try {
                    switch (fieldname_.ToString()) {
                        case "S10000_D_2_C15":	// 私道等の場合
                            // recno_ indexes the S100002 rows. A record number past the end, or a
                            // C13 that cannot be cast to decimal, throws and yields false.
                            if ((decimal)DataRows[1][recno_]["C13"] != 0)
                                return true;
                            break;
                        case "S10000_T_2_3_1":
                            // Counts as zero when the C of the S10000_T_2_1_1 entry in dm_ is
                            // nonzero.
                            if (dm_["S10000_T_2_1_1"].C != 0)
                                return true;
                            break;
                    }
                } catch { }
                return false;
            }
        }

        public PrintS10000(string id_, DataManager dm_)
            : base(id_, dm_) {
                this.drawClasses.Add(new DrawS10000(id_, "SozokPrn31.dll", dm_));
                this.DBID = "S100001";	// DBを決める
        }

        public override void SetSelectedItems() {
            int _maxPage = 0;
            int[] _t = new int[2];
            foreach (SozokuDrawClass item in this.drawClasses) {
                item.DataRows = new DataRow[2][];

                // 1:S100001(LIMIT),2:S100002
                _maxPage = this.HanteiVIEWIDX("S100001", null);
                // Rows at or below the limit from HanteiVIEWIDX, sorted by VIEWIDX.
                item.DataRows[0] = ((DB)this.DataManager.T).S100001.Select("VIEWIDX<=" + _maxPage.ToString(), "VIEWIDX");
                _t[0] = PrintSozokuCommonCls.PageHantei(PAGE_S100001, item.DataRows[0].Length);
                // Rows with F1 true in C10 order. This list's page count is stored in the draw
                // class as well as being compared for the form length.
                item.DataRows[1] = ((DB)this.DataManager.T).S100002.Select("F1=true", "C10");
                _t[1] = PrintSozokuCommonCls.PageHantei(PAGE_S100002, item.DataRows[1].Length);
                ((DrawS10000)item).MaxPage_S100002 = _t[1];

                item.SetMaxPageNo(
                        SozokuUtility.Biggest(_t)
                        );
            }
        }
    }
}
