/*
 * Builds the page data for a print form from the S010S01 and KSOZK11 tables and decides, field by
 * field, whether and what each field prints. SetSelectedItems filters and sorts S010S01 rows. It
 * gives the first draw object those rows plus the KSOZK11 row of the first selected person, and
 * when more persons qualify it adds a DrawS010S1 continuation holding the rest, each paired with
 * its KSOZK11 row. Each draw class hooks its JyokenPrint, Zero and my-number handlers in its
 * constructor. The HANTEI condition of a record stores the current rows in static fields and sets
 * camelPatternNum, and the later conditions of that record read them, so HANTEI must be judged
 * first. Two flags computed once in the constructor also steer the Zero checks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda.Print;
using DB = Hand.Fendevio.Sozok31.DB;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// Print class for the form: the constructor registers the first draw object, and
	/// SetSelectedItems fills its rows and may append a continuation draw object.
	/// </summary>
	class PrintS010S0 : SozokuPrintClass
	{
        /// <summary>
        /// True when at least one KSOZK11 row has C39 equal to 0. Both Zero methods read it to
        /// choose between the 205 and 206 code groups. It is static, so every instance and both
        /// nested classes see the value from the most recent construction.
        /// </summary>
        private static bool isC39= false;
        /// <summary>
        /// True when S085A01 has at least one row whose C23 is 1 or 2; Zero in DrawS010S0 returns
        /// it for the 502, 1502 and 2502 codes on record 0.
        /// </summary>
        private static bool isC49 = false;
        /// <summary>
        /// S010S01 row of the record being judged. The HANTEI condition in either draw class sets
        /// it, and the field handling that follows reads it; it is null when the record index is
        /// past the end of DataRows[0].
        /// </summary>
        private static DB.S010S01Row camelS010S01Row;
        /// <summary>
        /// KSOZK11 row paired with the record, set with the field above; null when DataRows[1] has
        /// no entry or a null entry at that index, which leads to pattern 0.
        /// </summary>
        private static DB.KSOZK11Row camelKSOZK11Row;

		/// <summary>
		/// Registers the first draw object and computes the two static flags from the tables held
		/// by dm_, so those tables must already be filled when a print object is created.
		/// </summary>
		public PrintS010S0(string id_, DataManager dm_)
			: base(id_, dm_)
		{
			drawClasses.Add(new DrawS010S0("S010S0","SozokPrn31.dll", dm_));
			this.DBID = "S010S01";

            // A DBNull result and a count of zero both leave the flag false; for example, 3 rows
            // with C39=0 give a count of 3 and make isC39 true.
            Object hozon = ((DB)dm_.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
            isC39 = (hozon is System.DBNull) ? false : (int)hozon == 0 ? false : true;

            // Same rule for S085A01 rows whose C23 is 1 or 2.
            hozon = ((DB)dm_.T).S085A01.Compute("COUNT(VIEWIDX)", "C23=1 OR C23=2");
            isC49 = (hozon is System.DBNull) ? false : (int)hozon == 0 ? false : true;
		}
		
		/// <summary>
		/// Both lists are ignored; the selection is always rebuilt from the data tables.
		/// </summary>
		public override void SetSelectedItems(System.Collections.Generic.List<string> columnNameList, List<int> valueList)
		{
			SetSelectedItems();
		}

		/// <summary>
		/// Distributes the selected rows over the draw objects: the first page gets rows1 and the
		/// first person of rows2, and any further persons of rows2 go to a DrawS010S1 continuation.
		/// </summary>
		public override void SetSelectedItems()
		{
            // With IsTP1_1_1 set, every row with C2 above 0 qualifies. Otherwise a row also needs
            // a non-zero value in at least one of C101, C102, C105, C1101, C1102 or C1105.
            string condK2 = (ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_1) ? "C2>0" : "C2>0 AND (C101<>0 OR C102<>0 OR C105<>0 OR C1101<>0 OR C1102<>0 OR C1105<>0)";
            // Same filter with C2 above 1, so a row whose C2 is 1 appears in rows1 but never in
            // rows2.
            string condK4 = (ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_1) ? "C2>1" : "C2>1 AND (C101<>0 OR C102<>0 OR C105<>0 OR C1101<>0 OR C1102<>0 OR C1105<>0)";

            // Both selections are sorted by C1, so rows2[0] is the qualifying row with the
            // smallest C1.
            DB.S010S01Row[] rows1 = (DB.S010S01Row[])((DB)this.DataManager.T).S010S01.Select(condK2, "C1");
            DB.S010S01Row[] rows2 = (DB.S010S01Row[])((DB)this.DataManager.T).S010S01.Select(condK4, "C1");

            // KSOZK11 rows keyed by C2, used to pair each selected S010S01 row with its KSOZK11
            // row; Add throws if two KSOZK11 rows share a C2 value.
            Dictionary<int, DB.KSOZK11Row> ksozk11Dic = new Dictionary<int, DB.KSOZK11Row>() ;
            DB.KSOZK11Row ksozk11Row = null;

            ksozk11Dic.Clear();
            foreach (DB.KSOZK11Row row in ((DB)this.DataManager.T).KSOZK11.Rows)
            {
                ksozk11Dic.Add(row.C2, row);
            }

            // The draw object registered in the constructor.
            DrawS010S0 drawObj = (DrawS010S0)drawClasses[0];

            // Index 0 holds S010S01 rows and index 1 holds KSOZK11 rows; the draw class reads both
            // arrays with the same record index.
            drawObj.DataRows = new System.Data.DataRow[2][];

            drawObj.DataRows[0] = rows1;
            // Only the first person of rows2 gets a KSOZK11 row on this page. The dictionary
            // indexer throws if no KSOZK11 row has that C2.
            if (rows2.Length > 0)
            {
                drawObj.DataRows[1] = new System.Data.DataRow[1];
                drawObj.DataRows[1][0] = ksozk11Dic[rows2[0].C2];
            }
            else
            {
                // With rows2 empty, the empty array is stored, so DataRows[1] has length 0 and no
                // record on this page finds a KSOZK11 row.
                drawObj.DataRows[1] = rows2;
            }
            // The first draw object always covers a single page.
            drawObj.MaxPageNo = 1;

            // Persons after the first in rows2 are printed by a continuation draw object, which
            // exists only when rows2 has at least two rows.
            if (rows2.Length >= 2)
            {
                SozokuDrawClass draw = new DrawS010S1("S010S1", "SozokPrn31.dll", this.DataManager);
                draw.DataRows = new System.Data.DataRow[2][];
                // One slot fewer than rows2, since the first person is already on the first page;
                // both arrays stay index-aligned.
                draw.DataRows[0] = new System.Data.DataRow[rows2.Length - 1];
                draw.DataRows[1] = new System.Data.DataRow[rows2.Length - 1];
                int index = 0;
                foreach (DB.S010S01Row row in rows2)
                {
                    // Rows sharing the C2 of rows2[0] are skipped, and index advances only for
                    // stored rows, so the two arrays keep the same order.
                    if (row.C2 != rows2[0].C2)
                    {
                        draw.DataRows[0][index] = row;
                        // A missing KSOZK11 row leaves a null entry, which the HANTEI condition of
                        // DrawS010S1 turns into pattern 0.
                        if (ksozk11Dic.TryGetValue(row.C2, out ksozk11Row))
                        {
                            draw.DataRows[1][index] = ksozk11Row;
                        }
                        else
                        {
                            draw.DataRows[1][index] = null;
                        }
                        index++;
                    }
                }
                // Appended after the first draw object, so it follows it in drawClasses.
                drawClasses.Add(draw);
                // Integer division: 5 rows in rows2 give 4 continuation entries and MaxPageNo 2,
                // while 2 or 3 rows give MaxPageNo 1.
                draw.MaxPageNo = rows2.Length / 2;
            }

		}

        /// <summary>
        /// Draw object for the first page: DataRows[0] holds rows1 and DataRows[1] holds at most
        /// one KSOZK11 row, the one for the first person of rows2.
        /// </summary>
        private class DrawS010S0 : SozokuDrawClass
		{
            /// <summary>
            /// Hooks the per-condition judgment, the zero judgment and the my-number lookup into
            /// the base class events.
            /// </summary>
            public DrawS010S0(string id_,string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
            // 印刷条件判定（条項毎）
                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);
            // 印刷判定（ゼロ判定）

                onJyokenZero += new JyokenZero(Zero);
            // 個人番号取得

                onGetMynumber +=
                new DrawClass.InvokeGetMynumber(PrintSozokuCommonCls.GetMyNumber_Sozok);
			}

			/// <summary>
			/// 印刷判定を行います。
			/// </summary>
			/// <param name="outrec_">条項記載行</param>
			/// <param name="dm_">データ管理クラス</param>
			/// <param name="recno_">データレコードの場所</param>
            private void JyokenPrint(ref  OutRecClass outrec_, DataManager dm_, int recno_)
            {
                /// フィールド名で判断する場合
                /// 
                /// パターン1, 2 判定は
                /// camelPatternNum　が１か２の時パターン１、２の行を印刷する。
                /// パターン３のときは２の行を印刷する。
                /// 
                if (outrec_.Jyoken.個別判定要素 == "HANTEI")
                {
                    //サンプルパターン取得
                    outrec_.IsPrint = false;
                    // Cleared first so a record without rows never reuses the rows of the previous
                    // record.
                    camelS010S01Row = null;
                    camelKSOZK11Row = null;

                    //S010S01Rowは必ず取得　ダミーはしないため
                    if (DataRows[0].Length > recno_)
                    {
                        camelS010S01Row = (DB.S010S01Row)DataRows[0][recno_];
                    }
                    // On this page DataRows[1] has at most one entry, so only record 0 can find a
                    // KSOZK11 row.
                    if (DataRows[1].Length > recno_)
                    {
                        //KSOZK11Rowはダミーがあるので、Nullチェックをする。
                        camelKSOZK11Row = (DB.KSOZK11Row)DataRows[1][recno_];
                    }

                    // Without a KSOZK11 row the pattern is 0, which no PATTERN or 個人番号 condition
                    // accepts, and the rest of this call is skipped for the HANTEI line.
                    if (camelKSOZK11Row == null)
                    {
                        camelPatternNum = 0;
                        return;
                    }
                    else if ((camelKSOZK11Row.C1001 == 0) && (camelKSOZK11Row.C1011 == 0))  //他の方
                    {
                        // C1001 and C1011 both 0 give pattern 1, and C1001 0 with C1011 1 gives
                        // pattern 2. Every other combination, for example C1001 equal to 1, gives
                        // pattern 3.
                        camelPatternNum = 1;
                    }
                    else if ((camelKSOZK11Row.C1001 == 0) && (camelKSOZK11Row.C1011 == 1))
                    {
                        camelPatternNum = 2;
                    }
                    else
                    {
                        camelPatternNum = 3;
                    }
                }
                else if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
                {
                    outrec_.IsPrint = camelPatternNum == 1 ? true : false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "PATTERN2")
                {
                    outrec_.IsPrint = camelPatternNum == 2 ? true : false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "PATTERN3")
                {
                    // PATTERN3 lines print for both pattern 2 and pattern 3, so a pattern 2 record
                    // shows the PATTERN2 and PATTERN3 lines.
                    outrec_.IsPrint = (camelPatternNum == 2 || camelPatternNum == 3) ? true : false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "個人番号")
                {
                    // Printed only for pattern 1. For codes other than バイナリ, the KSOZK11 value
                    // C1100 and the password from CipherD must also be non-empty.
                    outrec_.IsPrint = camelPatternNum == 1 ? true : false;
                    //個人番号
                    if (outrec_.IsPrint && outrec_.Code != DrawCode.バイナリ)
                    {
                        //明示的に印刷対象にならない物は印刷しない。
                        outrec_.IsPrint = (camelKSOZK11Row.C1100 != String.Empty && dm_.CipherD.GetPassword() != String.Empty)
                                          ? true : false;
                    }
                }

                //いつもの特別処理
                switch (((String)outrec_.FieldName))
                {
                    // The second occupation line is appended to the text of the first field.
                    case "X_SHOKUGYO1": // 職業の１行目印刷処理  「$j1」of
                        //２行目に続けて印刷
                        outrec_.Text[0] += dm_["X_SHOKUGYO2"].S;
                        break;
                    // Hidden when the X_SOZOKUDAYyy value is 0.
                    case "X_SOZOKUDAYera": // 相続発生日判定  「M3j1」of
                        //和暦時のみ印刷
                        if (dm_["X_SOZOKUDAYyy"].I == 0)
                            outrec_.IsPrint = false;
                        break;
                }

                // Both 税理士 conditions share one check from the common class. After it, the second
                // phone field is hidden when its value is empty and 実体なし is set, and the address
                // field gets both address parts joined.
                if(outrec_.Jyoken.個別判定要素=="税理士パターン12" || outrec_.Jyoken.個別判定要素=="税理士パターン34")
                {
                    outrec_.IsPrint = PrintSozokuCommonCls.IsPrintZeirishi(outrec_, false, PrintSozokuCommonCls.GetZeirishiPrintPattern(false));
                    if(outrec_.IsPrint
                        && ((String)outrec_.FieldName)=="X_ZEIRISHITELtel2"
                        && dm_["X_ZEIRISHITELtel2"].S==String.Empty
                        && outrec_.Jyoken.実体なし)
                    {
                        outrec_.IsPrint = false;
                    }
                    else if (outrec_.IsPrint
                            && ((String)outrec_.FieldName) == "X_ZEIRISHIADR")
                    {
                        outrec_.Text[0] = dm_["X_ZEIRISHIADR1"].S + dm_["X_ZEIRISHIADR2"].S;
                    }
                }


                //これ以上の処理は、データレコードがあるときしか処理しない。
                if ((camelKSOZK11Row == null || camelS010S01Row == null) && recno_ > 0)
                    return;

                // Reached for record 0 even without rows, and for later records only when both
                // current rows exist.
                switch (((String)outrec_.FieldName))
                {
                    // For pattern 3 these fields follow the IsTP1_1_2 setting; for other patterns
                    // an already printable field stays printable.
                    case "KSOZK1_D_2_C10":
                    case "KSOZK1_D_2_C11":
                        if (outrec_.IsPrint)
                        {
                            //相続人・受遺者パターン判定（以外の方は、入力をさせないので不要）
                            outrec_.IsPrint = (camelPatternNum == 3) ? ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2 : true;
                        }
                        break;
                    //マイナンバー記入欄条件判定
                    case "KSOZK1_D_2_C1012":
                    // Printable fields stay printable under the 個人番号 condition; under any other
                    // condition they follow IsTP1_1_2.
                    case "KSOZK1_D_2_C1014":
                        if (outrec_.IsPrint)
                        {
                            //マイナンバー記入欄がない時の条件
                            outrec_.IsPrint = (outrec_.Jyoken.個別判定要素 == "個人番号") ? true : ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2;
                        }
                        break;
                    //合算割合
                    case "S010S0_D_1_C204":
                    // The combined ratio fields never print on record 0 and are hidden when their
                    // text is empty. Otherwise the S010S01 value of the matching column is passed
                    // with the KKIHON_T_1_1_2 integer to AnbunWariai, which receives the output
                    // record by reference.
                    case "S010S0_D_1_C1204":
                    case "S010S0_D_1_C2204":
                        //0なら印刷しない
                        if (recno_ == 0)
                        {
                            outrec_.IsPrint = false;
                            return;
                        }
                        //もとの割合が０なら印刷しない
                        if (outrec_.Text[0] == String.Empty)
                        {
                            outrec_.IsPrint = false;
                            return;
                        }

                        //元の割合を取得
                        decimal hozon = 0;
                        // Read from DataRows[0] by record index; the indexer throws if recno_ is
                        // past its end.
                        DB.S010S01Row s010s01row = (DB.S010S01Row)DataRows[0][recno_];

                        switch (((String)outrec_.FieldName))
                        {
                            case "S010S0_D_1_C204":
                                hozon = s010s01row.C204;
                                break;
                            case "S010S0_D_1_C1204":
                                hozon = s010s01row.C1204;
                                break;
                            case "S010S0_D_1_C2204":
                                hozon = s010s01row.C2204;
                                break;
                        }

                        PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, dm_["KKIHON_T_1_1_2"].I, hozon);
                        break;
                    // Joins C16 and C17, padded to 3 and 4 by PattingMoji, with a full-width dash;
                    // hidden when both parts are empty.
                    case "KSOZK1_D_2_C16":
                        if (outrec_.IsPrint)
                        {
                            if (camelKSOZK11Row.C16 != String.Empty
                                || camelKSOZK11Row.C17 != String.Empty)
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C16, 3,false," ")
                                                    + "－" +
                                                  PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C17, 4, false, " ");
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    // The postal mark prints only when either part of the C1015/C1016 code is
                    // present, the same rule the next field uses.
                    case "KSOZK1_D_2_C1015":
                        if (outrec_.IsPrint)
                        {
                            if (camelKSOZK11Row.C1015 != String.Empty
                                || camelKSOZK11Row.C1016 != String.Empty)
                            {
                                outrec_.Text[0] = "〒";
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    // Same format as the C16 field, built from C1015 and C1016.
                    case "KSOZK1_D_2_C1016":
                        if (outrec_.IsPrint)
                        {
                            if (camelKSOZK11Row.C1015 != String.Empty
                                || camelKSOZK11Row.C1016 != String.Empty)
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1015, 3, false, " ")
                                                    + "－" +
                                                  PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1016, 4, false, " ");
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C1017":
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text[0] = camelKSOZK11Row.C1017 + camelKSOZK11Row.C1018;
                        }
                        break;
                    // C18 and C19 are joined only under PATTERN1; under other conditions the text
                    // stays as it came in.
                    case "KSOZK1_D_2_C18":
                        if (outrec_.IsPrint)
                        {
                            if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
                            {
                                outrec_.Text[0] = camelKSOZK11Row.C18 + camelKSOZK11Row.C19; 
                            }
                        }
                        break;
                    // Under PATTERN1, C20, C21 and C22 are padded to 6, 4 and 4, joined with " - "
                    // and wrapped in full-width brackets; the field is hidden only when all three
                    // are empty.
                    case "KSOZK1_D_2_C20":
                        if (outrec_.IsPrint)
                        {
                            if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
                            {
                                if (camelKSOZK11Row.C20 != String.Empty
                                    || camelKSOZK11Row.C21 != String.Empty
                                    || camelKSOZK11Row.C22 != String.Empty)
                                {
                                    outrec_.Text[0] = "（"
                                                    + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C20, 6, true, " ")
                                                    + " - " +
                                                      PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C21, 4, true, " ")
                                                    + " - " +
                                                      PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C22, 4, true, " ")
                                                    + "）";
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                            }
                        }
                        break;
                    //生年月日条件
                    case "KSOZK1_D_2_C1006":
                        // Hidden when year, month and day add up to 0. Otherwise a zero part
                        // prints as two spaces: C1006 5, C1007 0 and C1008 12 give the padded
                        // C1005 followed by 5年  月12日相続開始.
                        if ((outrec_.Jyoken.個別判定要素 == "PATTERN1") && outrec_.IsPrint)
                        {
                            if ((camelKSOZK11Row.C1006 + camelKSOZK11Row.C1007 + camelKSOZK11Row.C1008) == 0)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1005, 2,true,"　")
                                                 + (camelKSOZK11Row.C1006 == 0 ? "  " : camelKSOZK11Row.C1006.ToString()) + "年"
                                                 + (camelKSOZK11Row.C1007 == 0 ? "  " : camelKSOZK11Row.C1007.ToString()) + "月"
                                                 + (camelKSOZK11Row.C1008 == 0 ? "  " : camelKSOZK11Row.C1008.ToString()) + "日相続開始";
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C1013":
                        // Under 個人番号 the text becomes C1013, C1014 and a fixed label, and the
                        // common helper then adjusts the output record using ID and RepeatCount.
                        if ((outrec_.Jyoken.個別判定要素 == "個人番号") && outrec_.IsPrint)
                        {
                            outrec_.Text[0] = camelKSOZK11Row.C1013 + " " + camelKSOZK11Row.C1014 + " 個人番号";
                            PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, RepeatCount);
                        }
                        break;
                    case "KSOZK1_D_2_C23":
                        // This always reads row 0 of DataRows[1]. When that array is empty,
                        // nothing is added.
                        if (DataRows[1].Length > 0)
                        {
                            outrec_.Text[0] += (String)DataRows[1][0]["C24"];
                        }
                        break;
                }

            }

            /// <summary>
            /// ゼロ判定を行います。
            /// </summary>
            /// <param name="fieldname_">フィールド名</param>
            /// <param name="dm_">データ管理クラス</param>
            /// <param name="recno_">データレコードの場所</param>
            /// <returns>ゼロ判定</returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                 /// フィールド名で判断
                if (((String)fieldname_) == "KSOZK1_D_2_C25")
                {
                    // C25 is handed to the shared age check with the KSOZK11 row for this record.
                    // That row may be null when DataRows[1] holds null or no entry for it.
                    return PrintSozokuCommonCls.IsValidKSOZKAgeData(DataRows[1].Length > recno_ ? (DB.KSOZK11Row)DataRows[1][recno_] : null, dm_);
                }

                Object hozon = null;

                //dm_[fieldname.要素３].Sではおかしくなる
                int refVal = 0;
                // Other fields carry their code in the third name element; a value that does not
                // parse as an integer returns false.
                if(!int.TryParse(((FieldNameClass)fieldname_).要素３,out refVal))
                {
                    return false;
                }


                // Each list groups codes that share one rule. Only the lists filled for the
                // current record take part, the first list containing the code decides, and a code
                // in none of them returns false.
                List<int> recno0zero = new List<int>();
                List<int> recno0notZero = new List<int>();
                List<int> zeroVal = new List<int>();
                List<int> notZeroVal = new List<int>();
                List<int> notZeroValC39 = new List<int>();
                List<int> zeroValMyNumber = new List<int>();
                List<int> notZeroC511 = new List<int>();
                List<int> notZeroC1511OrC511 = new List<int>();
                List<int> notZeroS085A01 = new List<int>();
                List<int> notZeroKSOZK11120 = new List<int>();
                //データレコード０の時のみ
                if (recno_ == 0)
                {
                    // Record 0 uses only the isC39 pair, the column-lookup codes and the 502
                    // group; codes such as 104 or 701 fall through to false there.
                    recno0zero.AddRange(new int[] { 205, 1205, 2205 });
                    recno0notZero.AddRange(new int[] { 206, 1206, 2206 });
                    notZeroS085A01.AddRange(new int[] { 2101,2102,2103,2104,2105,2106, 
                            2201,2202,2203,2211,2301,2302,2303,2304,2305,2306,2311, 2401,
                            2501,2511,2701,2702,2611});
                    notZeroKSOZK11120.AddRange(new int[] { 1502, 502, 2502 });
                }
                else 
                {
                    // For later records most rules require C1 of the record's S010S01 row to be
                    // above 0.
                    zeroVal.AddRange(new int[] {  104, 1104, 2104, 106, 1106, 2106, 401, 1401, 2401, 511, 1511, 2511});
                    notZeroVal.AddRange(new int[] { 204, 1204, 2204, 205, 1205, 2205 });
                    notZeroValC39.AddRange(new int[] { 206, 1206, 2206 });
                    zeroValMyNumber.AddRange(new int[] { 1701 });
                    notZeroC511.AddRange(new int[] { 701 });
                    notZeroC1511OrC511.AddRange(new int[] { 2701 });
                    notZeroS085A01.AddRange(new int[] { 2101, 2102, 2103, 2105,2211, 
                            2301,2302,2303,2304,2305,2306,2311, 2501,
                            2702,2611});
                    notZeroKSOZK11120.AddRange(new int[] { 1502, 502, 2502 });
                }

                // The indexer throws when recno_ is past the end of DataRows[0].
                DB.S010S01Row row = (DB.S010S01Row)DataRows[0][recno_];

                // On record 0, 205, 1205 and 2205 return true when isC39 is false, and 206, 1206
                // and 2206 return true when it is true.
                if (recno0zero.IndexOf(refVal) >= 0)
                {
                    return (isC39==false);
                }
                else if (recno0notZero.IndexOf(refVal) >= 0)
                {
                    return (isC39==true);
                }
                else if (zeroVal.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0);
                }
                else if (notZeroVal.IndexOf(refVal) >= 0)
                {
                    // These combine the isC39 flag with C1 above 0, mirroring the record 0 pair.
                    return (isC39 == false && row.C1 > 0);
                }
                else if (notZeroValC39.IndexOf(refVal) >= 0)
                {
                    return (isC39 == true && row.C1 > 0);
                }
                else if (zeroValMyNumber.IndexOf(refVal) >= 0)
                {
                    // C1511 or C511 values of 0 pass; only negative values fail.
                    return (row.C1 > 0 && row.C1511 >= 0);
                }
                else if (notZeroC511.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0 && row.C511 >= 0);
                }
                else if (notZeroC1511OrC511.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0 && (row.C1511 >= 0 || row.C511 >= 0));
                }
                else if (notZeroS085A01.IndexOf(refVal) >= 0)
                {
                    // The code minus 1000, formatted to four digits, names the S010S01 column:
                    // 2101 reads C1101 and 2611 reads C1611. Any non-zero value returns true.
                    return (Convert.ToDecimal(row["C" + (refVal-1000).ToString("0000")]) != 0);
                }
                else if (notZeroKSOZK11120.IndexOf(refVal) >= 0)
                {
                    //データレコード０の時のみ
                    if (recno_ == 0)
                    {
                        // Record 0 uses the constructor flag, which counts all S085A01 rows with
                        // C23 of 1 or 2.
                        return isC49;
                    }
                    // Later records count only the S085A01 rows whose C11 equals this row's C2.
                    // For C2 of 3 the filter is C11=3 AND (C23=1 OR C23=2), and at least one match
                    // returns true.
                    hozon = ((DB)dm_.T).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + row.C2.ToString() + " AND (C23=1 OR C23=2)");
                    if (hozon is System.DBNull)
                    {
                        return false;
                    }
                    else if ((int)hozon < 1)
                    {
                        return false;
                    }
                    return true;
                }

                return false;
            }

            /// <summary>
            /// マイナンバーだけ取り出すかどうかを返します。
            /// </summary>
            /// <param name="outrec_">出力クラス</param>
            /// <param name="str_">取得した文字列</param>
            /// <param name="recno_">レコード位置</param>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Forwards to the common helper with this object's ID and RepeatCount.
                PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, str_, recno_, RepeatCount);
            }

		}

        /// <summary>
        /// Continuation draw object: DataRows[0] holds the persons of rows2 after the first, and
        /// DataRows[1] holds their KSOZK11 rows, with null where none matched.
        /// </summary>
        private class DrawS010S1 : SozokuDrawClass
        {
            // Constructor
            public DrawS010S1(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
            {
            // 印刷条件判定（条項毎）

                this.onJudgeJyoken += new judgeJyoken(JyokenPrint);

            // 印刷判定（ゼロ判定）

                onJyokenZero += new JyokenZero(Zero);

            // 個人番号取得

                onGetMynumber += new DrawClass.InvokeGetMynumber(PrintSozokuCommonCls.GetMyNumber_Sozok);
            }

            #region Event Method

            // 印刷条件判定（条項毎）

            /// <summary>
            /// JudgeJyokenのJudgeJyokenイベントを受け取ります。
            /// </summary>
            /// <param name="outrec_">条項判定を行う出力クラス</param>
            /// <param name="dm_">データ管理クラス</param>
            /// <param name="recno_">データレコードの場所</param>
            private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
            {
                /// フィールド名で判断する場合
                /// 
                /// パターン1, 2 判定は
                /// camelPatternNum　が１か２の時パターン１、２の行を印刷する。
                /// パターン３のときは２の行を印刷する。
                /// 
                if (outrec_.Jyoken.個別判定要素 == "HANTEI")
                {
                    //サンプルパターン取得
                    outrec_.IsPrint = false;
                    // Cleared first so a record without rows never reuses the rows of the previous
                    // record or of the first page, since these fields are static.
                    camelS010S01Row = null;
                    camelKSOZK11Row = null;

                    //S010S01Rowは必ず取得　ダミーはしないため
                    if (DataRows[0].Length > recno_)
                    {
                        camelS010S01Row = (DB.S010S01Row)DataRows[0][recno_];
                    }
                    if (DataRows[1].Length > recno_)
                    {
                        //KSOZK11Rowはダミーがあるので、Nullチェックをする。
                        camelKSOZK11Row = (DB.KSOZK11Row)DataRows[1][recno_];
                    }

                    // A null entry in DataRows[1] gives pattern 0, which hides every PATTERN and
                    // 個人番号 line for that person.
                    if (camelKSOZK11Row == null)
                    {
                        camelPatternNum = 0;
                        return;
                    }
                    else if ((camelKSOZK11Row.C1001 == 0) && (camelKSOZK11Row.C1011 == 0))  //他の方
                    {
                        // Same pattern rule as the first page: pattern 1, 2 or 3 from C1001 and
                        // C1011.
                        camelPatternNum = 1;
                    }
                    else if ((camelKSOZK11Row.C1001 == 0) && (camelKSOZK11Row.C1011 == 1))
                    {
                        camelPatternNum = 2;
                    }
                    else
                    {
                        camelPatternNum = 3;
                    }

                }
                else if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
                {
                    outrec_.IsPrint = camelPatternNum == 1 ? true : false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "PATTERN2")
                {
                    outrec_.IsPrint = camelPatternNum == 2 ? true : false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "PATTERN3")
                {
                    outrec_.IsPrint = (camelPatternNum == 2 || camelPatternNum == 3) ? true : false;
                }
                else if (outrec_.Jyoken.個別判定要素 == "個人番号")
                {
                    outrec_.IsPrint = camelPatternNum == 1 ? true : false;
                    //個人番号
                    if (outrec_.IsPrint && outrec_.Code != DrawCode.バイナリ)
                    {
                        //明示的に印刷対象にならない物は印刷しない。
                        outrec_.IsPrint = (camelKSOZK11Row.C1100 != String.Empty && dm_.CipherD.GetPassword() != String.Empty)
                                          ? true : false;
                    }
                }

                switch (((String)outrec_.FieldName))
                {
                    // Hidden when the X_SOZOKUDAYyy value is 0.
                    case "PRINT_HEISEI":
                        //和暦時のみ印刷
                        if (dm_["X_SOZOKUDAYyy"].I == 0)
                            outrec_.IsPrint = false;
                        break;
                }

                //これ以上の処理は、データレコードがあるときしか処理しない。
                if (camelKSOZK11Row == null || camelS010S01Row == null)
                    return;

                // Unlike the first page, any record missing either row stops before this switch,
                // record 0 included.
                switch (((String)outrec_.FieldName))
                {
                    // Here C3 and C10 follow the pattern 3 rule that applies to C10 and C11 on the
                    // first page.
                    case "S010S0_D_1_C3":
                    case "KSOZK1_D_2_C10":
                        if (outrec_.IsPrint)
                        {
                            //相続人・受遺者パターン判定（以外の方は、入力をさせないので不要）
                            outrec_.IsPrint = (camelPatternNum == 3) ? ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2 : true;
                        }
                        break;
                    //マイナンバー記入欄条件判定
                    case "KSOZK1_D_2_C1012":
                    case "KSOZK1_D_2_C1014":
                        if (outrec_.IsPrint)
                        {
                            //マイナンバー記入欄がない時の条件
                            outrec_.IsPrint = (outrec_.Jyoken.個別判定要素 == "個人番号") ? true : ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2;
                        }
                        break;                
                    //合算割合
                    case "S010S0_D_1_C204":
                    // No record 0 exclusion here; the original ratio comes from the current row
                    // field, which holds the same DataRows[0] entry for this record.
                    case "S010S0_D_1_C1204":
                    case "S010S0_D_1_C2204":
                        //もとの割合が０なら印刷しない
                        if (outrec_.Text[0] == String.Empty)
                        {
                            outrec_.IsPrint = false;
                            return;
                        }

                        //元の割合を取得
                        decimal hozon = 0;
                        switch (((String)outrec_.FieldName))
                        {
                            case "S010S0_D_1_C204":
                                hozon = camelS010S01Row.C204;
                                break;
                            case "S010S0_D_1_C1204":
                                hozon = camelS010S01Row.C1204;
                                break;
                            case "S010S0_D_1_C2204":
                                hozon = camelS010S01Row.C2204;
                                break;
                        }

                        PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, dm_["KKIHON_T_1_1_2"].I, hozon);
                        break;
                    case "KSOZK1_D_2_C16":
                        if (outrec_.IsPrint)
                        {
                            if (camelKSOZK11Row.C16 != String.Empty
                                || camelKSOZK11Row.C17 != String.Empty)
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C16, 3, false, " ")
                                                    + "－" +
                                                  PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C17, 4, false, " ");
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C1015":
                        if (outrec_.IsPrint)
                        {
                            if (camelKSOZK11Row.C1015 != String.Empty
                                || camelKSOZK11Row.C1016 != String.Empty)
                            {
                                outrec_.Text[0] = "〒";
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C1016":
                        if (outrec_.IsPrint)
                        {
                            if (camelKSOZK11Row.C1015 != String.Empty
                                || camelKSOZK11Row.C1016 != String.Empty)
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1015, 3, false, " ")
                                                    + "－" +
                                                  PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1016, 4, false, " ");
                            }
                            else
                            {
                                outrec_.IsPrint = false;
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C1017":
                        if (outrec_.IsPrint)
                        {
                            outrec_.Text[0] = camelKSOZK11Row.C1017 + camelKSOZK11Row.C1018;
                        }
                        break;
                    case "KSOZK1_D_2_C18":
                        if (outrec_.IsPrint)
                        {
                            if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
                            {
                                outrec_.Text[0] = camelKSOZK11Row.C18 + camelKSOZK11Row.C19; 
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C20":
                        if (outrec_.IsPrint)
                        {
                            if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
                            {
                                if (camelKSOZK11Row.C20 != String.Empty
                                    || camelKSOZK11Row.C21 != String.Empty
                                    || camelKSOZK11Row.C22 != String.Empty)
                                {
                                    outrec_.Text[0] = "（"
                                                    + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C20, 6, true, " ")
                                                    + " - " +
                                                      PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C21, 4, true, " ")
                                                    + " - " +
                                                      PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C22, 4, true, " ")
                                                    + "）";
                                }
                                else
                                {
                                    outrec_.IsPrint = false;
                                }
                            }
                        }
                        break;
                    //生年月日条件
                    case "KSOZK1_D_2_C1006":
                        if ((outrec_.Jyoken.個別判定要素 == "PATTERN1") && outrec_.IsPrint)
                        {
                            if ((camelKSOZK11Row.C1006 + camelKSOZK11Row.C1007 + camelKSOZK11Row.C1008) == 0)
                            {
                                outrec_.IsPrint = false;
                            }
                            else
                            {
                                outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1005, 2,true,"　")
                                                 + (camelKSOZK11Row.C1006 == 0 ? "  " : camelKSOZK11Row.C1006.ToString()) + "年"
                                                 + (camelKSOZK11Row.C1007 == 0 ? "  " : camelKSOZK11Row.C1007.ToString()) + "月"
                                                 + (camelKSOZK11Row.C1008 == 0 ? "  " : camelKSOZK11Row.C1008.ToString()) + "日相続開始";
                            }
                        }
                        break;
                    case "KSOZK1_D_2_C1013":
                        if ((outrec_.Jyoken.個別判定要素 == "個人番号") && outrec_.IsPrint)
                        {
                            outrec_.Text[0] = camelKSOZK11Row.C1013 + " " + camelKSOZK11Row.C1014 + " 個人番号";
                            PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, RepeatCount);
                        }
                        break;
                    // C24 comes from this record's own KSOZK11 row, which is non-null here because
                    // the check above returns otherwise.
                    case "KSOZK1_D_2_C23":
                        if (DataRows[1].Length > recno_)
                        {
                            outrec_.Text[0] += (String)DataRows[1][recno_]["C24"];
                        }
                        break;
                }

            }

            /// <summary>
            /// ゼロ判定を行います。
            /// </summary>
            /// <param name="fieldname_">フィールド名</param>
            /// <param name="dm_">データ管理クラス</param>
            /// <param name="recno_">データレコードの場所</param>
            /// <returns>ゼロ判定</returns>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                /// フィールド名で判断
                if (((String)fieldname_) == "KSOZK1_D_2_C25")
                {
                    // The entry is read without a length check; DataRows[1] has the same length as
                    // DataRows[0] here, and the entry may be null.
                    return PrintSozokuCommonCls.IsValidKSOZKAgeData((DB.KSOZK11Row)DataRows[1][recno_], dm_);
                }

                Object hozon = null;

                //dm_[fieldname.要素３].Sではおかしくなる
                int refVal = 0;
                // Non-numeric third elements return false.
                if (!int.TryParse(((FieldNameClass)fieldname_).要素３, out refVal))
                {
                    return false;
                }

                  
                List<int> zeroVal = new List<int>();
                List<int> notZeroVal = new List<int>();
                List<int> notZeroValC39 = new List<int>();
                List<int> zeroValMyNumber = new List<int>();
                List<int> notZeroC511 = new List<int>();
                List<int> notZeroC1511OrC511 = new List<int>();
                List<int> notZeroS085A01 = new List<int>();
                List<int> notZeroKSOZK11120 = new List<int>();
                //データ所有者パターン
                zeroVal.AddRange(new int[] {  104, 1104, 2104, 106, 1106, 2106, 401, 1401, 2401, 511, 1511, 2511});
                notZeroVal.AddRange(new int[] { 204, 1204, 2204, 205, 1205, 2205 });
                notZeroValC39.AddRange(new int[] { 206, 1206, 2206 });
                zeroValMyNumber.AddRange(new int[] { 1701 });
                notZeroC511.AddRange(new int[] { 701 });
                notZeroC1511OrC511.AddRange(new int[] { 2701 });
                notZeroS085A01.AddRange(new int[] { 2101, 2102, 2103, 2105,2211, 
                            2301,2302,2303,2304,2305,2306,2311, 2501,
                            2702,2611});
                notZeroKSOZK11120.AddRange(new int[] { 1502, 502, 2502 });

                // Row of this continuation record, at the same index as its KSOZK11 row in
                // DataRows[1].
                DB.S010S01Row row = (DB.S010S01Row)DataRows[0][recno_];

                if (zeroVal.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0);

                }
                else if (notZeroVal.IndexOf(refVal) >= 0)
                {
                    return (isC39 == false && row.C1 > 0);
                }
                else if (notZeroValC39.IndexOf(refVal) >= 0)
                {
                    return (isC39 == true && row.C1 > 0);
                }
                else if (zeroValMyNumber.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0 && row.C1511 >= 0);
                }
                else if (notZeroC511.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0 && row.C511 >= 0);
                }
                else if (notZeroC1511OrC511.IndexOf(refVal) >= 0)
                {
                    return (row.C1 > 0 && (row.C1511 >= 0 || row.C511 >= 0));
                }
                else if (notZeroS085A01.IndexOf(refVal) >= 0)
                {
                    // Same column rule as the first page: 2305 reads C1305.
                    return (Convert.ToDecimal(row["C" + (refVal - 1000).ToString("0000")]) != 0);
                }
                else if (notZeroKSOZK11120.IndexOf(refVal) >= 0)
                {
                    // This always counts S085A01 rows for this person's C2; the constructor flag
                    // isC49 is not used here.
                    hozon = ((DB)dm_.T).S085A01.Compute("COUNT(VIEWIDX)", "C11=" + row.C2.ToString() + " AND (C23=1 OR C23=2)");
                    if (hozon is System.DBNull)
                    {
                        return false;
                    }
                    else if((int)hozon < 1)
                    {
                        return false;
                    }
                    return true;
                }
                // Codes in no list return false.
                return false;
            }

            /// <summary>
            /// マイナンバーだけ取り出すかどうかを返します。
            /// </summary>
            /// <param name="outrec_">出力クラス</param>
            /// <param name="str_">取得した文字列</param>
            /// <param name="recno_">レコード位置</param>
            protected override void onMyNumberPrintIsPrintSetting(ref OutRecClass outrec_, string str_, int recno_)
            {
                // Same forwarding as on the first page.
                PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, str_, recno_, RepeatCount);
            }

            #endregion

        }

    }

}
