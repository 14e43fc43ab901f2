/*
 * Prints the basic-information form. PrintKKIHON registers one DrawKKIHON using SozokPrn31.dll and
 * names KSOZK11 as its DBID. SetSelectedItems loads the KSOZK11 rows whose VIEWIDX is not 1,
 * sorted by VIEWIDX, into each draw class and derives its page count at five rows per page.
 * Because JyokenPrint and Zero index those rows by recno_, it has to run before they are called.
 * While drawing, JyokenPrint turns stored codes into display text per field, and Zero decides
 * whether a zero is hidden in the age field.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using System.Data;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
    //基本情報印刷定義クラス
    class PrintKKIHON : SozokuPrintClass
    {
        /// <summary>
        /// The draw class is always created with the id "KKIHON", whatever id_ is passed in.
        /// </summary>
        public PrintKKIHON(string id_, DataManager dm_)
            : base(id_, dm_)
        {
            //印刷は、Printで操作するので、印刷設定が必要な時はドロースペックを操作する
            drawClasses.Add(new DrawKKIHON("KKIHON", "SozokPrn31.dll", dm_));
            DBID = "KSOZK11";
        }

        /// <summary>
        /// 指定されたDrawSpecに
        /// 印刷対象のデータをセットする
        /// </summary>
        public override void SetSelectedItems()
        {
            // The foreach casts each entry of drawClasses to SozokuDrawClass.
            foreach (SozokuDrawClass ds in drawClasses)
            {
                ds.DataRows = new DataRow[1][];
                // Rows with VIEWIDX equal to 1 are excluded, and the rest are ordered by VIEWIDX
                // ascending.
                ds.DataRows[0] = (DataManager.T as DB).KSOZK11.Select("VIEWIDX<>1", "VIEWIDX");
                ds.SetMaxPageNo(ds.DataRows[0].Length);
            }
        }

        //帳票名表示クラス
        private class DrawKKIHON : SozokuDrawClass
        {
            public DrawKKIHON(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
            {
                //条件付表示処理用のメソッドデリゲートに登録処理を追加
                onJudgeJyoken += new judgeJyoken(JyokenPrint);
                //ゼロ表示判定用のメソッドデリゲートに処理を追加
                onJyokenZero += new JyokenZero(Zero);
            }

            public override void SetMaxPageNo(int dataCount_)
            {
                // Five rows per page with ceiling division: 12 rows give (12 + 4) / 5 = 3 pages; a
                // count of 0 skips this and leaves MaxPageNo unchanged.
                int rows = 5;
                //最大頁
                if (dataCount_ > 0)
                {
                    //全件を縦項目で
                    MaxPageNo = (dataCount_ + (rows - 1)) / rows;
                }
            }

            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                // str stays empty for any code other than "1" or "0", so such values print blank
                // in every field mapped through str.
                string str = string.Empty;

                switch (outrec_.FieldName.ToString())
                {
                    case "KKIHON_T_1_1_3":
                        // Code "1" prints "有" and "0" prints "無"; KKIHON_T_1_1_4 below uses the
                        // same mapping.
                        switch (outrec_.Text[0].ToString())
                        {
                            case "1":
                                str = "有";
                                break;
                            case "0":
                                str = "無";
                                break;
                        }
                        outrec_.Text[0] = str;
                        break;
                    case "KKIHON_T_1_1_4":
                        switch (outrec_.Text[0].ToString())
                        {
                            case "1":
                                str = "有";
                                break;
                            case "0":
                                str = "無";
                                break;
                        }
                        outrec_.Text[0] = str;
                        break;
                    //中断決定での呼出しにおいても端数表示を正しく出力するように対応
                    case "KKIHON_T_1_1_5":
                        //端数調整
                        outrec_.Text[0] = dm_["KKIHON_T_1_1_5"].I == 1 ? "端数を調整しない" : string.Format("小数点以下{0}桁", dm_["KKIHON_T_1_1_2"].I);
                        // The text comes from DataManager values rather than from outrec_:
                        // KKIHON_T_1_1_5 at 0 with KKIHON_T_1_1_2 at 2 prints "小数点以下2桁".
                        break;
                    case "KSOZK1_D_1_C34":
                    case "KSOZK1_D_1_C35":
                    case "KSOZK1_D_1_C37":
                    case "KSOZK1_D_1_C38":
                    case "KSOZK1_D_1_C39":
                    case "KSOZK1_D_1_C40":
                    case "KSOZK1_D_1_C47":
                    case "KSOZK1_D_1_C41":
                    case "KSOZK1_D_1_C42":
                    case "KSOZK1_D_1_C49":
                    case "KSOZK1_D_1_C51":
                    case "KSOZK1_D_1_C52":
                    case "KSOZK1_D_1_C53":
                        // For these flag columns "1" prints "非該当" and "0" prints "該当".
                        switch (outrec_.Text[0].ToString())
                        {
                            case "1":
                                str = "非該当";
                                break;
                            case "0":
                                str = "該当";
                                break;
                        }
                        outrec_.Text[0] = str;
                        break;
                    case "KSOZK1_D_1_C36":
                        // C36, C50 and C54 of the current row are unboxed as byte, so these
                        // columns must hold byte values. All three at 0 print "該当（管理残額なし）". C36 at
                        // 0 with C50 or C54 at 1 prints "該当（管理残額あり）". Anything else, such as C36
                        // at 1, or C50 at 2 with C54 at 0, prints "非該当".
                        if ((byte)base.DataRows[0][recno_]["C36"] == 0 && (byte)base.DataRows[0][recno_]["C50"] == 0 && (byte)base.DataRows[0][recno_]["C54"] == 0)
                        {
                            str = "該当（管理残額なし）";
                        }
                        else if (((byte)base.DataRows[0][recno_]["C36"] == 0) && ((byte)base.DataRows[0][recno_]["C50"] == 1 || (byte)base.DataRows[0][recno_]["C54"] == 1))
                        {
                            str = "該当（管理残額あり）";
                        }
                        else
                        {
                            str = "非該当";
                        }

                        outrec_.Text[0] = str;
                        break;
                    case "KSOZK1_D_1_C1002":
                        // Non-empty text is wrapped in full-width parentheses; empty text stays
                        // empty, so no bare brackets print.
                        if (outrec_.Text[0] != string.Empty)
                        {
                            outrec_.Text[0] = "（" + outrec_.Text[0] + "）";
                        }
                        break;
                    case "PRINT_PageNo":
                        // This field shows only the current page, not the total.
                        outrec_.Text[0] = CurPageNo.ToString();
                        break;
                }
            }

            /// <summary>
            /// ゼロ表示判定メソッド
            /// </summary>
            /// <param name="fieldname_">出力レコードのデータ名</param>
            /// <param name="dm_">DataManager</param>
            /// <param name="recno_">行番号</param>
            /// <returns>
            /// true =ゼロ非表示,false=ゼロ表示
            /// </returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                bool IsZero = false;

                // KSOZK1_D_1_C25 is the only field that can be hidden; every other field returns
                // false and keeps its zero.
                switch (fieldname_.ToString())
                {
                    case "KSOZK1_D_1_C25":

                        //相続人年齢判定
                        if (PrintSozokuCommonCls.IsValidKSOZKAgeData((DB.KSOZK11Row)base.DataRows[0][recno_], dm_))
                        {
                            IsZero = true;
                        }

                        break;
                }
                return IsZero;
            }
        }
    }
}
