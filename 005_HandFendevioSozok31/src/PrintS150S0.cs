/*
 * Prints S150S0 as a list of the S150001 rows, five rows per sheet. The constructor registers
 * DrawS150S0 as drawClasses[0]. The parameterless SetSelectedItems puts every matching row into
 * its single row group and sets the sheet count. The draw class then decides field visibility per
 * row from C801.
 */
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 債権者一覧表(S150S0)
    /// </summary>
    internal class PrintS150S0 : SozokuPrintClass
    {
        /// <summary>
        /// 通常の１シートあたりの表示列数
        /// </summary>
        private int ROWNUM_PERPAGE = 5;

        public PrintS150S0(string id_, DataManager dm_) : base(id_, dm_)
        {
            this.drawClasses.Add(new DrawS150S0(id_, SozokPrn31dll, dm_));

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
                this.SetSelectedItems();
                return;
            }
        }

        /// <summary>
        /// 表示対象の債権者を抽出し、必要なシート数を求める
        /// </summary>
        public override void SetSelectedItems()
        {
            SozokuDrawClass d = (SozokuDrawClass)this.drawClasses[0];

            d.DataRows = new DataRow[1][];
            string filter = ConfigManager.GetInstance().Setting.SozokSetting.IsTP15_1_1 ? "C1<>0" : "C1<>0 AND (C801<>0 OR C1011<>0 OR C3001<>0 OR C7011<>0)";
            // Same filter as PrintS15000: IsTP15_1_1 on keeps every row with C1 nonzero, off also
            // needs one of C801, C1011, C3001 or C7011 nonzero; rows are ordered by VIEWIDX.
            d.DataRows[0] = (this.DataManager.T as DB).S150001.Select(filter, "VIEWIDX");

            // Sheets are rounded up at ROWNUM_PERPAGE rows each: 12 rows give (12 + 4) / 5 = 3
            // sheets, and no rows still give one sheet.
            int rowcount = d.DataRows[0].Length;

            //何シートのプリントが必要か
            ((SozokuDrawClass)DrawClasses[0]).MaxPageNo = rowcount > 0 ? (rowcount + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
        }

        /// <summary>
        /// 「債権者一覧表(S150S0)」用描画クラス
        /// </summary>
        class DrawS150S0 : SozokuDrawClass
        {
            public DrawS150S0(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                this.onJudgeJyoken += this.JyokenPrint;
                this.onJyokenZero += this.Zero;
            }

            /// <summary>
            /// ::帳票表示判定
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // recno_ indexes the single row group that holds every selected row.
                DB.S150001Row row = (DB.S150001Row)this.DataRows[0][recno_];
                bool isZero = row.C801 == 0;    //訴求額が0

                //訴求額が0と0以外できまる部分
                switch (outrec_.FieldName.ToString())
                {
                    // Same two-variant rule as PrintS15000: 下段 shows for nonzero C801, 一段 for
                    // zero.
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
                    // Only visibility is set here; the minus sign stays where formatting placed
                    // it.
                    case "S15000_D_1_C801":
                        outrec_.IsPrint = !isZero;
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
                    case "S15000_T_1_7_4":
                    case "S15000_T_1_7_11":
                        // Checks all rows of the S150001 table, not only those selected for
                        // printing.
                        return dm_.T.Tables["S150001"].Select("C801<>0").Length != 0;
                    #endregion

                    case "S15000_T_1_60_11":
                        return dm_["S15000_T_1_10_11"].C != 0 || dm_["S15000_T_1_30_1"].C != 0;
                    case "S15000_D_1_C704":
                        return ((DB.S150001Row)this.DataRows[0][recno_]).C801 != 0;
                    case "S15000_D_1_C711":
                    case "S15000_D_1_C1011":
                        return ((DB.S150001Row)this.DataRows[0][recno_]).C801 < 0;
                    case "S15000_D_1_C6011":
                    // C8011 shares the C6011 rule: true if any of C1011, C3001 or C801 is nonzero.
                    case "S15000_D_1_C8011":
                        DB.S150001Row row = (DB.S150001Row)this.DataRows[0][recno_];
                        return row.C1011 != 0 || row.C3001 != 0 || row.C801 != 0;
                    default:
                        // Unlisted field names return false.
                        return false;
                }
            }
        }
    }
}
