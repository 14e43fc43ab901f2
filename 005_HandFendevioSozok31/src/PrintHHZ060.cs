/*
 * Prints a calculation form from the HHZ0601 row at each record position, hiding or reformatting
 * fields by that row's amounts and by a category text in HHZ0201.C800. PrintHHZ060 lets the base
 * class load the main rows and then appends HHZ0101 and HHZ0201 rows selected with the same
 * filter, so DrawHHZ060 reads three slots at the same recno_. JyokenPrint splits decimal amounts
 * into integer and fractional text, hides zero-valued fields and applies the pattern checks. Zero
 * answers per field from the category text, the HHZ0101 amounts or a lookup in HHZ0501.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using System;
    using System.Data;

    /// <summary>
    /// 類似業種比準方式で計算させる相続財産価額の計算の印刷イベントを定義します。
    /// </summary>
    internal class PrintHHZ060 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
    {
        /// <summary>
        /// 類似業種比準方式で計算させる相続財産価額の計算を初期化します。
        /// </summary>
        /// <param name="id_">Sozoku_PrtMngG_2.xlis 用の印刷ID</param>
        /// <param name="dm_">印刷対象となるデータがある DataManager クラスのオブジェクト</param>
        public PrintHHZ060(string id_, Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawHHZ060("HHZ060", "SozokPrn31.dll", dm_));
            this.DBID = "HHZ0601";
            this.SortCol = "VIEWIDX";
        }

        /// <summary>
        /// 計算対象の画面のカレントレコードセットを更新して、印刷イベントに受け渡します。帳票印刷対象のグリッドコントロールの行選択毎にイベントが発生します。
        /// </summary>
        /// <param name="columnName_">主キー項目または印刷作成コード項目等の別名</param>
        /// <param name="value_">選択行のレコードの主キー値</param>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            // The base load runs first. Zero casts DataRows[1] to HHZ0101 rows and DataRows[2] to
            // HHZ0201 rows, so the two appends below must keep this order.
            base.SetSelectedItems(columnName_, value_);

            SetSelectedItems_Append(columnName_, value_, "C10", "HHZ0101", (Hand.Fendevio.Sozok31.Print.SozokuDrawClass)drawClasses[0]);
            SetSelectedItems_Append(columnName_, value_, "VIEWIDX", "HHZ0201", (Hand.Fendevio.Sozok31.Print.SozokuDrawClass)drawClasses[0]);
        }



        /// <summary>
        /// 類似業種比準方式で計算させる相続財産価額の計算のイベントクラスです。
        /// </summary>
        private class DrawHHZ060 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
        {
            /// <summary>
            /// SozokuDrawClassを初期化します。
            /// </summary>
            /// <param name="id_">帳票印刷を定義した Sozoku_PrtMngG_2.xls の印刷ID</param>
            /// <param name="printdll_">印刷時の位置座標データ（.xml）が保存された帳票分離ファイルの名前の既定値</param>
            /// <param name="dm_">印刷対象となるデータがあるデータマネージャ（DataManager）クラスのオブジェクト</param>
            public DrawHHZ060(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Attaches both handlers once; the base draw class raises them for output fields.
                this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
                this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(Zero);
            }

            private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
            {
                // The HHZ0601 row at recno_ is read before any field test and outside the try
                // block, so slot 0 needs an entry at that index for every field drawn.
                var row = (DB.HHZ0601Row)this.DataRows[0][recno_];

                switch (outrec_.FieldName.ToString())
                {
                    // An amount field with blank text stays blank. Under "小数部" the text is
                    // replaced with GetSenStrFromKingaku of the stored amount and IsMinus is
                    // cleared. Under "整数部" only the text before the first "." is kept, so
                    // "1234.56" becomes "1234"; this requires the text to contain a ".".
                    case "HHZ060_D_1_C302":
                        {
                            if (outrec_.Text[0] == string.Empty)
                                break;

                            if (outrec_.Jyoken.個別判定要素 == "小数部")
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row.C302);
                                outrec_.IsMinus = false;
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "整数部")
                            {
                                outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
                            }
                        }
                        break;
                    // Applies the same integer and fractional split to C602. The following cases
                    // repeat it for C701, C702 and C710, each using its own column.
                    case "HHZ060_D_1_C602":
                        {
                            if (outrec_.Text[0] == string.Empty)
                                break;

                            if (outrec_.Jyoken.個別判定要素 == "小数部")
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row.C602);
                                outrec_.IsMinus = false;
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "整数部")
                            {
                                outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
                            }
                        }
                        break;
                    case "HHZ060_D_1_C701":
                        {
                            if (outrec_.Text[0] == string.Empty)
                                break;

                            if (outrec_.Jyoken.個別判定要素 == "小数部")
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row.C701);
                                outrec_.IsMinus = false;
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "整数部")
                            {
                                outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
                            }
                        }
                        break;
                    case "HHZ060_D_1_C702":
                        {
                            if (outrec_.Text[0] == string.Empty)
                                break;

                            if (outrec_.Jyoken.個別判定要素 == "小数部")
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row.C702);
                                outrec_.IsMinus = false;
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "整数部")
                            {
                                outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
                            }
                        }
                        break;
                    case "HHZ060_D_1_C710":
                        {
                            if (outrec_.Text[0] == string.Empty)
                                break;

                            if (outrec_.Jyoken.個別判定要素 == "小数部")
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row.C710);
                                outrec_.IsMinus = false;
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "整数部")
                            {
                                outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
                            }
                        }
                        break;
                    // Hides the C421 field when the column named by the condition (C411, C511 or
                    // C531) is zero. Any other condition leaves the field printed.
                    case "HHZ060_D_1_C421":
                        {
                            switch (outrec_.Jyoken.個別判定要素)
                            {
                                case "C411":
                                    if (row.C411 == 0) { outrec_.IsPrint = false; }
                                    break;
                                case "C511":
                                    if (row.C511 == 0) { outrec_.IsPrint = false; }
                                    break;
                                case "C531":
                                    if (row.C531 == 0) { outrec_.IsPrint = false; }
                                    break;
                                default:
                                    break;
                            }
                        }
                        break;
                    // Same rule as above for the C422 field, tested against C412 or C413 depending
                    // on the condition.
                    case "HHZ060_D_1_C422":
                        {
                             if(outrec_.Jyoken.個別判定要素 =="C412")
                            {
                                if (row.C412 == 0)
                                    outrec_.IsPrint = false;
                            }
                            else if (outrec_.Jyoken.個別判定要素 == "C413")
                            {
                                if (row.C413 == 0)
                                    outrec_.IsPrint = false;
                            }
                        }
                        break;

                    // Each PRINT_ field is hidden when its matching column is zero; for example, a
                    // C710 of 0 hides PRINT_C710.
                    case "PRINT_C710":
                        if (row.C710 == 0)
                            outrec_.IsPrint = false;
                        break;

                    case "PRINT_C720":
                        if (row.C720 == 0)
                            outrec_.IsPrint = false;
                        break;

                    case "PRINT_C730":
                        if (row.C730 == 0)
                            outrec_.IsPrint = false;
                        break;

                    case "PRINT_C740":
                        if (row.C740 == 0)
                            outrec_.IsPrint = false;
                        break;
                    default:
                        break;
                }

                // This switch runs for every field after the one above. HANTEI passes the row's C1
                // to HyokaPatternHantei, and PATTERN1 and PATTERN2 print only for camelPatternNum
                // 1 or 2. Any exception is swallowed.
                try
                {
                    switch (outrec_.Jyoken.個別判定要素)
                    {
                        case "HANTEI":
                            {
                                HyokaPatternHantei(row.C1);
                            }
                            break;
                        case "PATTERN1":
                            {
                                outrec_.IsPrint = camelPatternNum == 1 ? true : false;
                            }
                            break;
                        case "PATTERN2":
                            {
                                outrec_.IsPrint = camelPatternNum == 2 ? true : false;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }
            }

            /// <summary>
            /// Mostly answers by exact string match on C800 of the HHZ0201 row. Listed fields whose
            /// test fails, and all unlisted fields, return false.
            /// </summary>
            private bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_)
            {
                var row = (DB.HHZ0601Row)this.DataRows[0][recno_];
                // Both rows are cast before the switch, so slots 0 and 2 need entries at recno_
                // even for fields the switch does not list.
                var row02 = (DB.HHZ0201Row)this.DataRows[2][recno_];
                switch (fieldname_.ToString())
                {
                    case "HHZ060_D_1_C101":
                        // Returns true for either of two category texts. Any other text, including
                        // a different spelling, returns false.
                        if (row02.C800 == "比準要素数１の会社" || row02.C800 == "株式等保有特定会社")
                        {
                            return true;
                        }
                        break;
                    case "HHZ060_D_1_C102":
                        // Queries the DataManager's HHZ0501 table directly, not the draw slots,
                        // for rows with the same C1. Returns true only when at least one row is
                        // found and the first one has F1 set.
                        DB.HHZ0501Row[] hhz0501Rows = (DB.HHZ0501Row[])this.DataManager.T.Tables["HHZ0501"].Select("C1=" + row.C1.ToString());
                        if (hhz0501Rows.Length != 0 && hhz0501Rows[0].F1)
                        {
                            return true;
                        }
                        break;

                    // These four fields share one test against a single category text.
                    case "HHZ060_D_1_C201":
                    case "HHZ060_D_1_C202":
                    case "HHZ060_D_1_C203":
                    case "HHZ060_D_1_C210":
                        if (row02.C800 == "比準要素数１の会社")
                        {
                            return true;
                        }
                        break;
                    case "HHZ060_D_1_C220":
                        if (row02.C800 == "株式等保有特定会社")
                        {
                            return true;
                        }
                        break;
                    case "HHZ060_D_1_C230":
                        if (row02.C800 == "土地保有特定会社")
                        {
                            return true;
                        }
                        break;
                    case "HHZ060_D_1_C240":
                        if (row02.C800 == "開業後３年未満の会社" || row02.C800 == "比準要素数０の会社")
                        {
                            return true;
                        }
                        break;
                    case "HHZ060_D_1_C250":
                        if (row02.C800 == "開業前又は休業中の会社")
                        {
                            return true;
                        }
                        break;
                    // The C310 field returns true whenever C302 is non-zero, whether positive or
                    // negative.
                    case "HHZ060_D_1_C310":
                        if (row.C302 != 0)
                        {
                            return true;
                        }
                        break;
                    // These six fields return true when the HHZ0101 row in slot 1 has C210 or C310
                    // equal to zero, unless C800 is "開業前又は休業中の会社". For example, C210 = 0 with that
                    // text returns false. Slot 1 is read only for these fields.
                    case "HHZ060_D_1_C501":
                    case "HHZ060_D_1_C503":
                    case "HHZ060_D_1_C521":
                    case "HHZ060_D_1_C523":
                    case "HHZ060_D_1_C541":
                    case "HHZ060_D_1_C660":
                        var row01 = (DB.HHZ0101Row)this.DataRows[1][recno_];
                        if (row01.C210 == 0 || row01.C310 == 0)
                        {
                            if (row02.C800 != "開業前又は休業中の会社")
                                return true;
                        }
                        break;
                    default:
                        return false;
                }
                return false;
            }
        }
    }
}
