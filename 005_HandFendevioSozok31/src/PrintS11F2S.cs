/*
 * Collects SZAKYO1 rows linked to SZAIRI1 rows with C201=1 and lays them out two ways for one draw
 * class: a flat detail list numbered from 1, and a grid with two slots for each of the four
 * KUBUNMEI categories per page, padded with a blank row. SetSelectedItems builds both tables, the
 * page count and TakuchiNoList, which holds for each grid slot the 1-based position of that row in
 * the flat list. During drawing the condition handler reads these by record number: it numbers
 * detail rows, copies the matching numbers into grid slots, hides zero amounts, shortens long
 * numeric text and moves the fourth category's slots down. SetSelectedItems therefore has to run
 * before drawing, since the handler indexes DataRows and TakuchiNoList.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using DB = Hand.Fendevio.Sozok31.DB;
using DBInfo = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Print definition with one DrawS11F2S; the rows it hands over come from SZAKYO1, chosen
    /// through the SZAIRI1 rows named by DBID.
    /// </summary>
    class PrintS11F2S : SozokuPrintClass
    {
        /// <summary>
        /// 小規模宅地特例
        /// 実体宅地データ専用
        /// </summary>
        /// <remarks>
        /// 修正NO.147443対応
        /// </remarks>
        public static string[] KUBUNMEI = { "特定事業用宅地等", "特定同族会社事業用宅地等", "貸付事業用宅地等", "特定居住用宅地等" };
        /// <summary>
        /// Detail rows per page; SetSelectedItems divides the detail row count by this, e.g. 11
        /// rows give (11-1)/5+1 = 3 pages.
        /// </summary>
        public static int ROWNUM_PERPAGE_21 = 5;	//１ページに表示する行数
        /// <summary>
        /// Grid slots per category per page, so one page block of DataRows[1] holds 4 × 2 = 8
        /// slots; the layout check in JyokenPrint uses the same 8.
        /// </summary>
        public static int ROWNUM_PERKUBUN_22 = 2;	//区分ごとの表示行数

        /// <summary>
        /// 出力クラス
        /// </summary>
        private class DrawS11F2S : SozokuDrawClass
        {
            /// <summary>
            /// 取才用一行に２行出るので一クラスから出ない場合は見栄えが悪くなる。
            /// 調整用リスト
            /// </summary>
            public List<string> TakuchiNoList
            {
                get;
                set;
            }

            /// <summary>
            /// TakuchiNoList is created empty before JyokenPrint is registered, so its Count can be
            /// read even before SetSelectedItems fills it.
            /// </summary>
            public DrawS11F2S(String id_, String printdll_, Hand.Fendevio.Lambda.DataManager dm_)
                : base(id_, printdll_, dm_)
            {
                /// 条件判定リストに追加
                TakuchiNoList = new List<string>();
                // JyokenPrint runs for each output field of each record and may change the field's
                // text, visibility and drawing rectangle.
                this.onJudgeJyoken +=
                   new Hand.Fendevio.Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
            }
            /// <summary>
            /// 条件判定
            /// </summary>
            /// <param name="outrec_"></param>
            /// <param name="dm_"></param>
            /// <param name="recno_"></param>
            /// <remarks>
            /// 2017/02/20 修正No.131510対応
            /// </remarks>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                int iPos = 0;
                string convStr = string.Empty;

                // Detail cases treat recno_ as an index into DataRows[0]; PRINT_TakuchiNo2 treats
                // it as an index into TakuchiNoList, which is filled in the same order as
                // DataRows[1].
                switch (outrec_.FieldName.ToString())
                {
                    case "PRINT_TakuchiNo1":
                        // The detail number is the record index plus one, e.g. recno_ 0 prints 1;
                        // records at or past the end of DataRows[0] are hidden.
                        if (this.DataRows[0].Length > recno_)
                        {
                            outrec_.Text[0] = (recno_ + 1).ToString();
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        
                        break;
                    case "PRINT_TakuchiNo2":
                        // Slot recno_ gets the detail number of the row placed there, or an empty
                        // string for a padding row or a slot beyond the list.
                        if (recno_ < TakuchiNoList.Count)
                        {
                            outrec_.Text[0] = TakuchiNoList[recno_];
                        }
                        else
                        {
                            outrec_.Text[0] = string.Empty;
                        }
                        break;
                    case "SZAKYO_D_1_C214":
                        // Past the end of the detail rows the text is left untouched and only the
                        // layout check below still applies.
                        if (this.DataRows[0].Length <= recno_) break;

                        // A zero amount is hidden and skips the reformatting.
                        if (SozokuUtility.StringToDecimal(outrec_.Text[0]) == 0)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }

                        convStr = outrec_.Text[0];

                        iPos = convStr.IndexOf('.');
                        if (iPos >= 0)
                        {
                            // With a decimal point, an integer part longer than 8 characters is
                            // shown as a whole number with thousands separators and the fraction
                            // dropped, e.g. 123456789 prints as 123,456,789; shorter values go
                            // through StringWariai and are cut to 11 characters.
                            if (convStr.Substring(0, iPos).Length > 8)
                            {
                                convStr = SozokuUtility.StringToDecimal(convStr.Substring(0, iPos)).ToString("###,###,###,###,###,###,##0");
                            }
                            else
                            {
                                convStr = SozokuUtility.StringWariai(convStr);
                                if (convStr.Length > 11)
                                {
                                    convStr = convStr.Substring(0, 11);
                                    iPos = convStr.IndexOf('.');
                                    // If the cut leaves the point as the last character, the point
                                    // is removed too, so a cut value does not end in '.'.
                                    if (convStr.Length - 1 == iPos)
                                    {
                                        convStr = convStr.Substring(0, convStr.Length - 1);
                                    }
                                }
                            }
                            outrec_.Text[0] = convStr;
                        }
                        else
                        {
                            // Without a point the whole text goes through StringWariai without any
                            // cut.
                            outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                        }
                        break;
                    case "SZAKYO_D_1_C216":
                    case "SZAKYO_D_2_C216":
                        // Both C216 fields follow one rule: zero is hidden, any other value is
                        // rewritten by StringWariai.
                        if (SozokuUtility.StringToDecimal(outrec_.Text[0]) == 0)
                        {
                            outrec_.IsPrint = false;
                            break;
                        }
                        outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                        break;
           		    case "S11F21_T_1_1_2":
                    case "S11F21_T_1_1_1":
                    case "S11F21_T_1_1_7":
                    case "S11F21_T_1_1_4":
                    case "S11F21_T_1_1_8":
                        // 個別判定要素 chooses between two variants of these fields by S11F21_T_1_1_6:
                        // variant "1" prints only when it is zero, variant "2" only when it is
                        // non-zero; other values skip this test.
                        switch (outrec_.Jyoken.個別判定要素)
                        {
                            case "1":
                                if (this.DataManager["S11F21_T_1_1_6"].C != 0)
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                            case "2":
                                if (this.DataManager["S11F21_T_1_1_6"].C == 0)
                                {
                                    outrec_.IsPrint = false;
                                }
                                break;
                        }
                        // A zero amount hides the field whichever variant applies.
                        if (SozokuUtility.StringToDecimal(outrec_.Text[0]) == 0)
                        {
                            outrec_.IsPrint = false;
                        }
                        // 2014/12/31 〆切問題対応
                        if (outrec_.IsPrint)
                        {
                            // Commas are stripped first so they do not count toward the limits,
                            // which here are 10 integer characters and 13 characters after
                            // StringWariai, wider than in the C214 case.
                            convStr = outrec_.Text[0].Replace(",", string.Empty);

                            iPos = convStr.IndexOf('.');

                            if (iPos >= 0)
                            {
                                if (convStr.Substring(0, iPos).Length > 10)
                                {
                                    convStr = SozokuUtility.StringToDecimal(convStr.Substring(0, iPos)).ToString("###,###,###,###,###,###,##0");
                                }
                                else
                                {
                                    convStr = SozokuUtility.StringWariai(convStr);
                                    if (convStr.Length > 13)
                                    {
                                        convStr = convStr.Substring(0, 13);
                                        iPos = convStr.IndexOf('.');
                                        if (convStr.Length - 1 == iPos)
                                        {
                                            convStr = convStr.Substring(0, convStr.Length - 1);
                                        }
                                    }
                                }

                                outrec_.Text[0] = convStr;
                            }
                            else
                            {
                                outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
                            }
                        }
                        break;
                }

                // Second-slot fields, PRINT_TakuchiNo2 and any field whose 要素１ is "2", are placed
                // by the position of recno_ inside its 8-slot page block (4 categories × 2 slots).
                if (  outrec_.FieldName.ToString() == "PRINT_TakuchiNo2" 
                    || outrec_.FieldName.要素１ == "2")
                {
                    // レイアウト調整
                    if (recno_ % (KUBUNMEI.Length * ROWNUM_PERKUBUN_22) >= 6)
                    {
                        // Positions 6 and 7 of each block are the fourth category's slots, e.g.
                        // recno_ 14 gives 14 % 8 = 6; their rectangle is moved 0.6 down with its
                        // size kept.
                        RectangleF printRect = new RectangleF(outrec_.Range.X, outrec_.Range.Y + (float)0.6, outrec_.Range.Width, outrec_.Range.Height);
                        outrec_.Range = printRect;
                    }
                }

            }
        }

        /// <summary>
        /// Adds the single draw class that SetSelectedItems later fills, with SozokPrn31.dll as its
        /// print dll, and sets DBID to SZAIRI1.
        /// </summary>
        public PrintS11F2S(String id_, DataManager dm_)
            : base(id_, dm_)
        {
            drawClasses.Add(new DrawS11F2S(id_, "SozokPrn31.dll", dm_));
            DBID = "SZAIRI1";
        }

        /// <summary>
        /// 全て印刷する(指定なし)
        /// </summary>
        public override void SetSelectedItems()
        {
            int i;
            int takuchiNoMax;
            DB.SZAIRI1Row[] szairi1Rows;
            List<DB.SZAKYO1Row> szakyo1Rows;
            // Category count, 4 with the current KUBUNMEI, used to size and fill the grid table.
            int kubunLength = KUBUNMEI.GetUpperBound(0) + 1 /*4*/;

            // 調整用テーブル作成
            Hashtable szakyo1Tables = new Hashtable();
            // One list per category name, used to count, pad and lay out that category's rows; a
            // category with no rows keeps an empty list.
            foreach (string namae in KUBUNMEI)
            {
                szakyo1Tables.Add(namae, new List<DB.SZAKYO1Row>());
            }

            // 取り出し
            szairi1Rows = ((DB)this.DataManager.T).SZAIRI1.Select("C201=1", "C211") as DB.SZAIRI1Row[];

            // For each SZAIRI1 row with C201=1, in C211 order, its SZAKYO1 rows with C2 equal to
            // its C1 are taken in C5 order, and only those whose C211 is a KUBUNMEI entry are
            // kept; this order fixes the detail numbers printed later.
            szakyo1Rows = new List<DB.SZAKYO1Row>();
            foreach (DB.SZAIRI1Row szairi1Row in szairi1Rows)
            {
                DB.SZAKYO1Row[] szakyo1RowOut = ((DB)this.DataManager.T).SZAKYO1.Select("C2=" + szairi1Row.C1, "C5") as DB.SZAKYO1Row[];

                foreach(DB.SZAKYO1Row szakyo1Row in szakyo1RowOut)
                {
                    if (Array.IndexOf(KUBUNMEI, szakyo1Row.C211) >= 0)
                    {
                        szakyo1Rows.Add(szakyo1Row);
                        ((List<DB.SZAKYO1Row>)szakyo1Tables[szakyo1Row.C211]).Add(szakyo1Row);
                    }
                }
            }

            // 表作成
            SozokuDrawClass drawClass = (SozokuDrawClass)drawClasses[0];
            drawClass.DataRows = new DataRow[2][];

            drawClass.DataRows[0] = new DataRow[szakyo1Rows.Count];
            // DataRows[0] holds the flat list; its 1-based positions are the numbers shown by
            // PRINT_TakuchiNo1.
            drawClass.DataRows[0] = szakyo1Rows.ToArray();
            // Five rows per page rounded up: 0 rows give (-1)/5+1 = 1 page because integer
            // division truncates toward zero, 5 rows give 1, 6 rows give 2.
            drawClass.MaxPageNo = (szakyo1Rows.Count - 1) / ROWNUM_PERPAGE_21 + 1;


            //土地に付された番号のページ（影響なし）
            takuchiNoMax = 1;
            foreach (string namae in KUBUNMEI)
            {
                // Pages needed by the fullest category at two slots per page, e.g. 3 rows need
                // (3-1)/2+1 = 2; starting from 1 keeps at least one page when every list is empty.
                takuchiNoMax = Math.Max((((List<DB.SZAKYO1Row>)szakyo1Tables[namae]).Count - 1) / 2 + 1, takuchiNoMax);
            }

            // One 8-slot block per page, e.g. takuchiNoMax 2 gives 16 slots.
            drawClass.DataRows[1] = new DataRow[takuchiNoMax * kubunLength * ROWNUM_PERKUBUN_22];


            // The copied and cleared table supplies a detached row with the SZAKYO1 columns; this
            // one row object fills every padding slot and is not in szakyo1Rows, so its lookup
            // below gives an empty number.
            DB.SZAKYO1DataTable temp = (DB.SZAKYO1DataTable)this.DataManager.T.Tables["SZAKYO1"].Copy();
            temp.Rows.Clear();
            DB.SZAKYO1Row dummyRow = (DB.SZAKYO1Row)temp.NewRow();


            // The final page count covers whichever is longer, the detail list or the category
            // grid.
            if (takuchiNoMax > drawClass.MaxPageNo)
            {
                drawClass.MaxPageNo = takuchiNoMax;
            }
            // ダミー列挿入
            foreach (string namae in KUBUNMEI)
            {
                // Each list is padded to (takuchiNoMax+1) × 2 entries, more than the fill loop
                // reads, so index (page-1) × 2 + i stays in range; e.g. takuchiNoMax 2 with 3 rows
                // adds 3 dummies for 6 entries.
                for (int tnp = (takuchiNoMax + 1) * ROWNUM_PERKUBUN_22 - ((List<DB.SZAKYO1Row>)szakyo1Tables[namae]).Count; tnp > 0; tnp--)
                {
                    ((List<DB.SZAKYO1Row>)szakyo1Tables[namae]).Add(dummyRow);
                }
            }

            //おくり方の１行目 --------------------------------------------------

            //各列にダミー作成
            for (int page = 1; page <= takuchiNoMax; page++)
            {
                // klm is the first slot of this page's block, and slot k × 2 + i inside it holds
                // row i of category k for this page, e.g. page 2, k 3, i 1 gives 8 + 6 + 1 = 15.
                int klm = ROWNUM_PERKUBUN_22 * kubunLength * (page - 1);
                for (int k = 0; k <= KUBUNMEI.GetUpperBound(0); k++)
                {
                    //１「土地に付した番号」
                    for (i = 0; i < ROWNUM_PERKUBUN_22; i++)
                    {
                        DB.SZAKYO1Row szakyo1Row = ((List<DB.SZAKYO1Row>)szakyo1Tables[KUBUNMEI[k]])[(page - 1) * ROWNUM_PERKUBUN_22 + i];
                        drawClass.DataRows[1][klm + k * ROWNUM_PERKUBUN_22 + i] = szakyo1Row;

                        // IndexOf gives the first matching position in the flat list, stored
                        // 1-based to match PRINT_TakuchiNo1; each entry is added in the same order
                        // as the DataRows[1] slots so JyokenPrint can index both by recno_.
                        if (szakyo1Rows.IndexOf(szakyo1Row) >= 0)
                        {
                            ((DrawS11F2S)drawClass).TakuchiNoList.Add((szakyo1Rows.IndexOf(szakyo1Row) + 1).ToString());
                        }
                        else
                        {
                            ((DrawS11F2S)drawClass).TakuchiNoList.Add(string.Empty);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 印刷対象列指定
        /// </summary>
        /// <param name="columnNameList">
        /// 列名
        /// </param>
        /// <param name="valueList">
        /// 値
        /// </param>
        public override void SetSelectedItems(List<string> columnNameList, List<int> valueList)
        {
            // Column and value filters are ignored; this overload prints the same full selection.
            this.SetSelectedItems();
        }

    }
}
