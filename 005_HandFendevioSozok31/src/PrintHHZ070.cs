/*
 * Prints another calculation form from the HHZ0701 row at each record position, with HHZ0101 rows
 * appended by the same filter so DrawHHZ070 reads both slots at the same recno_. JyokenPrint picks
 * the stored amount for a listed field, splits it into integer and fractional text, and applies
 * the HANTEI and pattern checks. Zero answers per field from the HHZ0701 amounts and, for four
 * fields, from the HHZ0101 C42 value.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using System;

    /// <summary>
    /// 類似業種比準方式で計算させる相続財産価額の計算の印刷イベントを定義します。
    /// </summary>
    internal class PrintHHZ070 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
    {
        /// <summary>
        /// 類似業種比準方式で計算させる相続財産価額の計算を初期化します。
        /// </summary>
        /// <param name="id_">Sozoku_PrtMngG_2.xlis 用の印刷ID</param>
        /// <param name="dm_">印刷対象となるデータがある DataManager クラスのオブジェクト</param>
        public PrintHHZ070(string id_, Lambda.DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawHHZ070("HHZ070", "SozokPrn31.dll", dm_));
            this.DBID = "HHZ0701";
            this.SortCol = "VIEWIDX";
        }




        /// <summary>
        /// 計算対象の画面のカレントレコードセットを更新して、印刷イベントに受け渡します。帳票印刷対象のグリッドコントロールの行選択毎にイベントが発生します。
        /// </summary>
        /// <param name="columnName_">主キー項目または印刷作成コード項目等の別名</param>
        /// <param name="value_">選択行のレコードの主キー値</param>
        public override void SetSelectedItems(string columnName_, int value_)
        {
            base.SetSelectedItems(columnName_, value_);

            // Appends HHZ0101 rows sorted by C10 after the base load. Zero reads them as slot 1.
            SetSelectedItems_Append(columnName_, value_, "C10", "HHZ0101", (Hand.Fendevio.Sozok31.Print.SozokuDrawClass)drawClasses[0]);
        }



        /// <summary>
        /// 類似業種比準方式で計算させる相続財産価額の計算のイベントクラスです。
        /// </summary>
        private class DrawHHZ070 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
        {

            /// <summary>
            /// SozokuDrawClassを初期化します。
            /// </summary>
            /// <param name="id_">帳票印刷を定義した Sozoku_PrtMngG_2.xls の印刷ID</param>
            /// <param name="printdll_">印刷時の位置座標データ（.xml）が保存された帳票分離ファイルの名前の既定値</param>
            /// <param name="dm_">印刷対象となるデータがあるデータマネージャ（DataManager）クラスのオブジェクト</param>
            public DrawHHZ070(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                // Attaches both handlers once per draw object.
                this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
                this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(Zero);
            }

            private void JyokenPrint(ref Lambda.Print.OutRecClass outrec_, Lambda.DataManager dm_, int recno_)
            {
                // Read before anything else and outside the try block, so slot 0 needs an entry at
                // recno_ for every field drawn.
                var row = (DB.HHZ0701Row)this.DataRows[0][recno_];
                // Holds the amount used for the fractional text. Fields not listed in the switch
                // keep 0, so a "小数部" condition on such a field formats zero.
                decimal dblVal2 = 0;
                switch (outrec_.FieldName.ToString())
                {
                    case "HHZ070_D_1_C201":
                        dblVal2 = row.C201;
                        break;
                    case "HHZ070_D_1_C202":
                        dblVal2 = row.C202;
                        break;
                    case "HHZ070_D_1_C203":
                        dblVal2 = row.C203;
                        break;
                    case "HHZ070_D_1_C541":
                        dblVal2 = row.C541;
                        break;
                    case "HHZ070_D_1_C551":
                        dblVal2 = row.C551;
                        break;
                    case "HHZ070_D_1_C591":
                        dblVal2 = row.C591;
                        break;
                    case "HHZ070_D_1_C641":
                        dblVal2 = row.C641;
                        break;
                    case "HHZ070_D_1_C651":
                        dblVal2 = row.C651;
                        break;
                    case "HHZ070_D_1_C691":
                        dblVal2 = row.C691;
                        break;
                    case "HHZ070_D_1_C701":
                        dblVal2 = row.C701;
                        break;
                    case "HHZ070_D_1_C802":
                        dblVal2 = row.C802;
                        break;
                    case "HHZ070_D_1_C902":
                        dblVal2 = row.C902;
                        break;
                }

                // Blank text returns at once and stays blank. Under "小数部" the text becomes
                // GetSenStrFromKingaku of the chosen amount and IsMinus is cleared. Under "整数部"
                // only the text before the first "." is kept, so "98.7" becomes "98"; this
                // requires a "." in the text.
                if (outrec_.Jyoken.個別判定要素 == "小数部")
                {
                    if (outrec_.Text[0] == string.Empty)
                        return;

                    outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(dblVal2);
                    outrec_.IsMinus = false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "整数部")
                {
                    if (outrec_.Text[0] == string.Empty)
                        return;

                    outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
                }

                // HANTEI passes the row's C1 to HyokaPatternHantei, and PATTERN1 and PATTERN2
                // print only for camelPatternNum 1 or 2. Any exception is swallowed.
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
            /// Unlisted fields return true, unlike the Zero handlers for HHZ050 and HHZ060. Listed
            /// fields return true only when their test holds.
            /// </summary>
            private bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_)
            {
                var row = (DB.HHZ0701Row)this.DataRows[0][recno_];
                switch (fieldname_.ToString())
                {
                    case "HHZ070_D_1_C542":
                    case "HHZ070_D_1_C543":
                    case "HHZ070_D_1_C562":
                    case "HHZ070_D_1_C563":
                    case "HHZ070_D_1_C571":
                    case "HHZ070_D_1_C591":
                        // These six fields return true when C501 is non-zero.
                        if (row.C501 != 0)
                        {
                            return true;
                        }
                        break;
                    case "HHZ070_D_1_C642":
                    case "HHZ070_D_1_C643":
                    case "HHZ070_D_1_C662":
                    case "HHZ070_D_1_C663":
                    case "HHZ070_D_1_C671":
                    case "HHZ070_D_1_C691":
                        // Same rule as above for six further fields, tested against C601.
                        if (row.C601 != 0)
                        {
                            return true;
                        }
                        break;
                    case "HHZ070_D_1_C810":
                        if (row.C802 != 0)
                        {
                            return true;
                        }
                        break;

                    case "HHZ070_D_1_C541":
                    case "HHZ070_D_1_C561":
                        var row01 = (DB.HHZ0101Row)this.DataRows[1][recno_];
                        // Requires both a non-zero C501 and an HHZ0101 C42 equal to 1; for
                        // example, C501 = 5 with C42 = 2 returns false. Slot 1 is read only in
                        // this case and the next one.
                        if (row.C501 != 0 && row01.C42 == 1)
                        {
                            return true;
                        }
                        break;
                    case "HHZ070_D_1_C641":
                    case "HHZ070_D_1_C661":
                        // Same two-part test as above, using C601 in place of C501.
                        if (row.C601 != 0 && ((DB.HHZ0101Row)this.DataRows[1][recno_]).C42 == 1)
                        {
                            return true;
                        }
                        break;
                    default:
                        return true;
                }
                return false;
            }
        }
    }
}
