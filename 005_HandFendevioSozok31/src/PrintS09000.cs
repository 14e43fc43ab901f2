/*
 * Prints two lists: S090001 rows up to a VIEWIDX limit, and the S090002 rows flagged F1. The page
 * count is what Biggest returns for the two lists' page counts, each computed at 5 per page.
 * SetSelectedItems stores the S090002 page count in the draw class before printing. The draw
 * class's handlers use it to show the T_1 fields only on pages up to that count and the T_2 fields
 * only on its last page.
 */
namespace Hand.Fendevio.Sozok31 {
    using System.Linq;
    using System.Data;

    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Print;
    using Hand.Fendevio.Sozok31.Print;
    class PrintS09000 : SozokuPrintClass {
        private const int PAGE_S090001 = 5;
        private const int PAGE_S090002 = 5;

        class DrawS09000 : SozokuDrawClass {
            /// <summary>
            /// Page count of the S090002 list. It stays 1 until SetSelectedItems sets it.
            /// </summary>
            public int MaxPage_S090002 = 1;
            public DrawS09000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_) {
                    this.onJyokenZero += new DrawClass.JyokenZero(Exec_JyokenZero);
                    this.onJudgeJyoken += new DrawClass.judgeJyoken(Exec_judgeJyoken);
            }

            /// <summary>
            /// IsPrint判定時に呼ばれるイベント処理
            /// </summary>
            void Exec_judgeJyoken(ref OutRecClass outrec_, DataManager dm_, int recno_) {
                switch (outrec_.FieldName.ToString()) {
                    case "S09000_T_1_1_1":
                    case "S09000_T_1_1_2":
                        // If S090002 fills 2 pages of a 3-page form, these fields print on pages 1
                        // and 2 only.
                        if (this.CurPageNo > MaxPage_S090002) {
                            outrec_.IsPrint = false;
                        }
                        break;
                    case "S09000_T_2_1_1":
                    case "S09000_T_2_2_1":
                    case "S09000_T_2_3_1":
                        // These fields print on exactly one page, the last S090002 page.
                        if (this.CurPageNo != MaxPage_S090002) {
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
                        case "S09000_D_2_C15":	// 私道等の場合
                            // recno_ indexes the S090002 rows. An index past the end, or a C13
                            // that is not decimal, throws and returns false.
                            if ((decimal)DataRows[1][recno_]["C13"] != 0)
                                return true;
                            break;
                        case "S09000_T_2_3_1":
                            // Counts as zero when the C of the S09000_T_2_1_1 entry in dm_ is
                            // nonzero.
                            if (dm_["S09000_T_2_1_1"].C != 0)
                                return true;
                            break;
                    }
                } catch { }
                return false;
            }
        }

        public PrintS09000(string id_, DataManager dm_)
            : base(id_, dm_) {
                this.drawClasses.Add(new DrawS09000(id_, "SozokPrn31.dll", dm_));
                this.DBID = "S090001";	// DBを決める
        }

        public override void SetSelectedItems() {
            int _maxPage = 0;
            int[] _t = new int[2];
            foreach (SozokuDrawClass item in this.drawClasses) {
                item.DataRows = new DataRow[2][];

                // 1:S090001(LIMIT),2:S090002
                _maxPage = this.HanteiVIEWIDX("S090001", null);
                // Only S090001 rows at or below the limit from HanteiVIEWIDX are kept, in VIEWIDX
                // order.
                item.DataRows[0] = ((DB)this.DataManager.T).S090001.Select("VIEWIDX<=" + _maxPage.ToString(), "VIEWIDX");
                _t[0] = PrintSozokuCommonCls.PageHantei(PAGE_S090001, item.DataRows[0].Length);
                // Only rows with F1 true, ordered by C10. This page count is also handed to the
                // draw class for its page checks.
                item.DataRows[1] = ((DB)this.DataManager.T).S090002.Select("F1=true", "C10");
                _t[1] = PrintSozokuCommonCls.PageHantei(PAGE_S090002, item.DataRows[1].Length);
                ((DrawS09000)item).MaxPage_S090002 = _t[1];

                item.SetMaxPageNo(
                        SozokuUtility.Biggest(_t)
                        );

            }

        }
    }

}
