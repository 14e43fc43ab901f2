/*
 * Builds form S030S0 from two tables, S030S01 (filtered by a setting) and all of S080S01, each
 * sorted by C1. The first drawing object takes at most the first two rows of each table and always
 * prints one page. If either table has more than two rows, a second drawing object (DrawS030S1) is
 * made and added. It gets the rows from index 2 onward, prints two per page, and uses ID S030S1 or
 * S030S3 depending on this form's ID. Each drawing object has its own JyokenPrint, which fills
 * ratio fields through AnbunWariai, and its own Zero, which gives its per-field answers from the
 * row at recno_.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    ///  帳票S030S0を印刷するクラスです。
    /// </summary>
	internal class PrintS030S0 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{

		public PrintS030S0(string id_, DataManager dm_)
			: base(id_, dm_)
		{
			// This first-page drawing object is drawClasses[0]; SetSelectedItems may append the
			// continuation object after it.
			drawClasses.Add(new DrawS030S0(id_, "SozokPrn31.dll", dm_));
		}

        /// <summary>
        /// 選択された項目を印刷用データに反映します。
        /// オーバーライド時はDataRowsプロパティを必ず設定し、必要に応じてMaxPageNoプロパティも設定します。
        /// </summary>
        public override void SetSelectedItems()
        {
            // 対象土地を取得
            string jyoken = ConfigManager.GetInstance().Setting.SozokSetting.IsTP3_1_1 ? "C1>=0" : "C1>=0 AND (C101<>0 OR C102<>0 OR C105<>0 OR C1101<>0 OR C1102<>0 OR C1105<>0)";
            // With IsTP3_1_1 set, every row with C1>=0 is kept; otherwise one of C101, C102, C105,
            // C1101, C1102 or C1105 must also be nonzero.
            DB.S030S01Row[] s030S0_ = (DB.S030S01Row[])((DB)DataManager.T).S030S01.Select(jyoken, "C1");
            
            // 対象家屋を取得
            DB.S080S01Row[] s080S0_ = (DB.S080S01Row[])((DB)DataManager.T).S080S01.Select("", "C1");

            // 印刷クラスを参照
            SozokuDrawClass draw =
                (SozokuDrawClass)drawClasses[0];
            // 印刷クラスにデータをセット・ページ数を調整
            draw.DataRows = new DataRow[2][];

            draw.DataRows[0] = s030S0_;
            draw.DataRows[1] = s080S0_;
            // 0件でなければ、複数ページを印刷する
            if (s030S0_.Length > 0) 
            {
                // The first page holds at most two rows per table: 1 row gives a one-slot array,
                // and 5 rows give [row0, row1].
                draw.DataRows[0] = new DataRow[s030S0_.Length == 1 ? 1 : 2];
                draw.DataRows[0][0] = s030S0_[0];

                if (s030S0_.Length > 1)
                {
                    draw.DataRows[0][1] = s030S0_[1];
                }
            }
            else 
            {
                // When no rows are selected, the first page gets the empty array unchanged.
                draw.DataRows[0] =  s030S0_;
            }

            if (s080S0_.Length > 0)
            {
                // The S080S01 rows are capped at two for the first page, the same way as the
                // S030S01 rows above.
                draw.DataRows[1] = new DataRow[s080S0_.Length == 1 ? 1 : 2];
                draw.DataRows[1][0] =  s080S0_[0];

                if (s080S0_.Length > 1)
                {
                    draw.DataRows[1][1] = s080S0_[1];
                }
            }
            else
            {
                draw.DataRows[1] = s080S0_;
            }

            // The first drawing object is always one page; any overflow pages belong to draw2.
            draw.MaxPageNo = 1;

            // The continuation object is needed as soon as either table has a third row.
            if (s030S0_.Length > 2 || s080S0_.Length >2) 
            {
                SozokuDrawClass draw2 =
                new DrawS030S1(this.ID == "S030S0" ? "S030S1" : "S030S3", "SozokPrn31.dll", DataManager);

                draw2.DataRows = new DataRow[2][];

                draw2.DataRows[0] = s030S0_;
                draw2.DataRows[1] = s080S0_;

                // Each remainder array's length is clamped at zero: 5 land rows and 1 house row
                // give lengths 3 and 0.
                draw2.DataRows[0] = new DataRow[s030S0_.Length - 2< 0 ? 0 : s030S0_.Length - 2];
                draw2.DataRows[1] = new DataRow[s080S0_.Length - 2 < 0 ? 0 : s080S0_.Length - 2];

                if (s030S0_.Length > 2)
                {
                    // Copies from index 2 onward, so no row appears on both the first page and the
                    // continuation pages.
                    Array.Copy(s030S0_, 2, draw2.DataRows[0], 0, s030S0_.Length - 2);
                }

                if (s080S0_.Length > 2)
                {
                    Array.Copy(s080S0_, 2, draw2.DataRows[1], 0, s080S0_.Length - 2);
                }

                // The table with the longer remainder decides the page count.
                int maxrow = Math.Max(s030S0_.Length - 2, s080S0_.Length - 2);

                // Two rows per continuation page, rounded up: 7 land rows and 2 house rows give
                // maxrow 5, so (5 + 1) / 2 = 3 pages.
                draw2.MaxPageNo = maxrow > 0 ? (maxrow + 1) / 2 : 1;

                // The continuation object becomes drawClasses[1].
                drawClasses.Add(draw2);
            }
        }

		/// <summary>
		/// 第一頁印刷クラス
		/// </summary>
		private class DrawS030S0 : SozokuDrawClass
		{
			public DrawS030S0(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}
			
			/// <summary>
			/// OutRecの作成条件を判定する場合は、ここに記述します。
			/// </summary>
			protected void JyokenPrint(
				ref OutRecClass outrec_,
				DataManager dm_,
				int recno_
				)
			{
				string tag_ = outrec_.FieldName.ToString();
				switch (tag_)
				{
					case "S030S0_D_1_C1202":
					case "S030S0_D_1_C202":
					case "S030S0_D_1_C2202":
						// On row 0 (the first row of the first page), the ratio fields are hidden;
						// later rows get the amount from the column the field name selects.
						if (recno_ == 0)
						{
							outrec_.IsPrint = false;
							break;
						}
						DB.S030S01Row row_ = (DB.S030S01Row)DataRows[0][recno_];
						int denbun_max = dm_["KKIHON_T_1_1_2"].I;

						decimal amount = 0;
                        tag_ = outrec_.FieldName.ToString();
						switch (tag_)
						{
							case "S030S0_D_1_C1202":
								amount = row_.C1202;
								break;
							case "S030S0_D_1_C202":
								amount = row_.C202;
								break;
							case "S030S0_D_1_C2202":
								amount = row_.C2202;
								break;
							default:
								break;
						}

						// The amount chosen above and the value of KKIHON_T_1_1_2 go to
						// AnbunWariai, which writes its result into outrec_.
						PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, denbun_max, amount);
						break;

					case "S030S0_D_1_C3":
						// Row 0 also hides C3.
						if (recno_ == 0)
						{
							outrec_.IsPrint = false;
						}
						break;
					default:
						break;
				}
			}
			protected bool Zero(
				FieldNameClass fieldname_,
				DataManager dm_,
				int recno_
				)
			{
                DB.S030S01Row row_ = null;
                DB.S080S01Row row_1 = null;
                // Only the table named by タグ名 has its row loaded: S030S0 fields read row_ from
                // DataRows[0], and S080S0 fields read row_1 from DataRows[1].
                switch(fieldname_.タグ名) 
                {
                    case "S030S0" :
                        row_ = (DB.S030S01Row)DataRows[0][recno_];
                        break;
                    case "S080S0":
                        row_1 = (DB.S080S01Row)DataRows[1][recno_];
                        break;
                }
				switch (fieldname_.ToString())
				{
					case "S030S0_D_1_C2101":
						return row_.C1101 != 0;
					case "S030S0_D_1_C2102":
						return row_.C1102 != 0;
					case "S030S0_D_1_C2103":
						return row_.C1103 != 0;
					case "S030S0_D_1_C2104":
						// C2104, C2106 and C2207 get true for every row after the first; on row 0
						// they need the matching C1xxx column to be nonzero.
						if (recno_ > 0 || (recno_ == 0 && row_.C1104 != 0))
						{
							return true;
						}
						break;
					case "S030S0_D_1_C2105":
						return row_.C1105 != 0;
					case "S030S0_D_1_C2106":
						if (recno_ > 0 || (recno_ == 0 && row_.C1106 != 0))
						{
							return true;
						}
						break;
					case "S030S0_D_1_C2204":
						return row_.C1204 != 0;
					case "S030S0_D_1_C2205":
						return row_.C1205 != 0;
					case "S030S0_D_1_C2206":
						return row_.C1206 != 0;
					case "S030S0_D_1_C2207":
						if (recno_ > 0 || (recno_ == 0 && row_.C1207 != 0))
						{
							return true;
						}
						break;
					case "S030S0_D_1_C1104":
					case "S030S0_D_1_C104":
					case "S030S0_D_1_C1106":
					case "S030S0_D_1_C106":
					case "S030S0_D_1_C1207":
					case "S030S0_D_1_C207":
						// These C1xx and C2xx fields get true whenever the row's C1 is nonzero.
						if (row_.C1 != 0)
						{
							return true;
						}
						break;
                    case "S080S0_D_2_C2101":
                        return row_1.C1101 != 0;
                    case "S080S0_D_2_C2102":
                        return row_1.C1102 != 0;
                    case "S080S0_D_2_C2201":
                        return row_1.C1201 != 0;
                    case "S080S0_D_2_C2202":
                        return row_1.C1202 != 0;
                    case "S080S0_D_2_C2203":
                        return row_1.C1203 != 0;
                    case "S080S0_D_2_C1204":
                        return row_1.C1101 != 0;
                    case "S080S0_D_2_C204":
                    case "S080S0_D_2_C2204":
                        return row_1.C101 != 0;
					default:
						break;
				}
				// Any field not matched, or matched but failing its test, gets false.
				return false;
			}
		}
		/// <summary>
		/// 第二頁印刷クラス
		/// </summary>
		private class DrawS030S1 : SozokuDrawClass
		{
			public DrawS030S1(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}

			/// <summary>
			/// OutRecの作成条件を判定する場合は、ここに記述します。
			/// </summary>
			protected void JyokenPrint(
				ref OutRecClass outrec_,
				DataManager dm_,
				int recno_
				)
			{
				// Unlike the first page, this version hides nothing on row 0, because every
				// continuation row is a regular row.
				string tag_ = outrec_.FieldName.ToString();
				switch (tag_)
				{
					case "S030S0_D_1_C1202":
					case "S030S0_D_1_C202":
					case "S030S0_D_1_C2202":
							DB.S030S01Row row_ = (DB.S030S01Row)DataRows[0][recno_];
							int denbun_max = dm_["KKIHON_T_1_1_2"].I;

							decimal amount = 0;
							tag_ = outrec_.FieldName.ToString();
							switch (tag_)
							{
								case "S030S0_D_1_C1202":
									amount = row_.C1202;
									break;
								case "S030S0_D_1_C202":
									amount = row_.C202;
									break;
								case "S030S0_D_1_C2202":
									amount = row_.C2202;
									break;
								default:
									break;
							}

							// As on the first page, the column the field name selects is passed
							// with the value of KKIHON_T_1_1_2 to AnbunWariai.
							PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, denbun_max, amount);
						break;
					default:
						break;
				}
			}

			protected bool Zero(
				FieldNameClass fieldname_,
				DataManager dm_,
				int recno_
				)
			{
                DB.S030S01Row row_ = null;
                DB.S080S01Row row_1 = null;
                switch (fieldname_.タグ名)
                {
                    case "S030S0":
                        row_ = (DB.S030S01Row)DataRows[0][recno_];
                        break;
                    case "S080S0":
                        row_1 = (DB.S080S01Row)DataRows[1][recno_];
                        break;
                }
                // This has a smaller set of cases than the first-page version, with no
                // recno_-based cases; fields not listed fall to false.
                switch (fieldname_.ToString())
				{
					case "S030S0_D_1_C2101":
						return row_.C1101 != 0;
					case "S030S0_D_1_C2102":
						return row_.C1102 != 0;
					case "S030S0_D_1_C2103":
						return row_.C1103 != 0;
					case "S030S0_D_1_C2105":
						return row_.C1105 != 0;
					case "S030S0_D_1_C2201":
						return row_.C1201 != 0;
					case "S030S0_D_1_C2205":
						return row_.C1205 != 0;
					case "S030S0_D_1_C2206":
						return row_.C1206 != 0;
                    case "S080S0_D_2_C2101":
                        return row_1.C1101 != 0;
                    case "S080S0_D_2_C2102":
                        return row_1.C1102 != 0;
                    case "S080S0_D_2_C2201":
                        return row_1.C1201 != 0;
                    case "S080S0_D_2_C2202":
                        return row_1.C1202 != 0;
                    case "S080S0_D_2_C2203":
                        return row_1.C1203 != 0;
                    case "S080S0_D_2_C1204":
                        return row_1.C1101 != 0;
                    case "S080S0_D_2_C204":
                    case "S080S0_D_2_C2204":
                        return row_1.C101 != 0;
					default:
						break;
				}
				return false;
			}
		}

	}
}
