/*
 * Collects the rows for form S03000 and sets how many pages it needs. Rows from S030001 are split
 * into two groups that fill alternating sheets, and KSOZK11 rows with C39=0 form a third group.
 * All three groups go to the one drawing object, and the page count is the largest count any group
 * needs. That drawing object registers two callbacks: JyokenPrint fills the ratio fields through
 * AnbunWariai, and Zero answers per field, using the group row at recno_ or false for other
 * fields.
 */
using System;
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using System.Collections.Generic;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票S03000を印刷するクラスです。	
	/// </summary>
	internal class PrintS03000 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
        /// <summary>
        /// 一枚目で印刷する分割資産件数
        /// </summary>
        private int ROWNUM_PERPAGE_1 = 3;
        /// <summary>
        /// 二枚目で印刷する分割資産件数
        /// </summary>
        private int ROWNUM_PERPAGE_2 = 4;
        /// <summary>
        /// 2ページ目以降で印刷する家屋件数
        /// </summary>
        private int ROWNUM_PERPAGE_KSOZK = 3;

		/// <summary>
		/// SetSelectedItems reads drawClasses[0] and casts it, so this DrawS03000 must be the first
		/// drawing object added.
		/// </summary>
		public PrintS03000(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawS03000(id_, "SozokPrn31.dll", dm_));
			this.DBID = "S030001";// 検索用のDBIDを指定（プレビューなどで使用）
			this.SortCol = "VIEWIDX";// このフォームのソートカラム
		}

		/// <summary>
		/// 選択された項目を印刷用データに反映します。
        /// オーバーライド時はDataRowsプロパティを必ず設定し、MaxPageNoプロパティも必ず設定します。
		/// </summary>
		public override void SetSelectedItems()
		{
            // 分割資産を取得
            string jyoken = ConfigManager.GetInstance().Setting.SozokSetting.IsTP3_1_1 ? "C1<>0" : "C1<>0 AND (C101<>0 OR C102<>0 OR C105<>0)";
            // When IsTP3_1_1 is set, every row with a nonzero C1 is kept; otherwise at least one
            // of C101, C102 or C105 must also be nonzero. The rows are sorted by VIEWIDX, which
            // fixes the order the split below sees.
            DB.S030001Row[] s03_ =
				(DB.S030001Row[])((DB)DataManager.T).S030001.Select(jyoken, "VIEWIDX");
			// 家屋を取得
			DB.KSOZK11Row[] kozk_ =
				(DB.KSOZK11Row[])((DB)DataManager.T).KSOZK11.Select("C39=0", "C1");


            // 分割資産の分別
            List<DB.S030001Row> row1 = new List<DB.S030001Row>();
            // The split works in cycles of seven rows: the first three go to the first sheet's
            // group and the next four to the second's, matching ROWNUM_PERPAGE_1 +
            // ROWNUM_PERPAGE_2.
            List<DB.S030001Row> row2 = new List<DB.S030001Row>();
            for (int i = 0; i < s03_.Length; i++)
            {
                // Example: with 10 rows, indexes 0-2 and 7-9 give i % 7 of 0-2 and go to row1 (6
                // rows), and indexes 3-6 go to row2 (4 rows).
                if ((i % 7) < ROWNUM_PERPAGE_1)
                {
                    row1.Add(s03_[i]);
                }
                else
                {
                    row2.Add(s03_[i]);
                }
            }

			// 印刷クラスを参照
			Print.SozokuDrawClass draw =
				(SozokuDrawClass)drawClasses[0];
			// 印刷クラスにデータをセット
			draw.DataRows = new System.Data.DataRow[3][];
			// The slot order matters: the callbacks use the field name's 要素１ minus one as the
			// slot, so the _D_1_ fields read slot 0 and the _D_2_ fields read slot 1, while
			// KSOZK1_D_3_C25 reads slot 2 directly.
			draw.DataRows[0] = row1.ToArray();
            draw.DataRows[1] = row2.ToArray();
			// The page count is the largest of the three groups' counts; with the 6/4 example and
			// 2 houses, this gives max(2, 1, 1) = 2.
			draw.DataRows[2] = kozk_;

            //ページ数調整
            draw.MaxPageNo = Math.Max(Math.Max(CalcPageNo(row1.Count, ROWNUM_PERPAGE_1), CalcPageNo(row2.Count, ROWNUM_PERPAGE_2)), CalcPageNo(draw.DataRows[2].Length, ROWNUM_PERPAGE_KSOZK));
		}
        /// <summary>
        /// 必要なページ数の計算
        /// </summary>
        /// <param name="recno_">レコード数</param>
        /// <param name="rownumPerPage_">１ページに乗るレコード数</param>
        /// <returns>必要なページ数</returns>
        private int CalcPageNo(int recno_,int rownumPerPage_) 
        {
            int pageNo;
            // A group with no records still counts as one page, so MaxPageNo is never below 1.
            if (recno_ > 0)
            {
                // Rounds up: 7 records at 3 per page give (7 + 2) / 3 = 3 pages.
                pageNo = (recno_ + (rownumPerPage_ - 1)) / rownumPerPage_;
            }
            else
            {
                pageNo = 1;
            }
            return pageNo;
        }


		/// <summary>
		/// 印刷クラス
		/// </summary>
		private class DrawS03000 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
		{
            public DrawS03000(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
			{
				// Hooks both callbacks onto the base class's events; they read DataRows, so they
				// depend on SetSelectedItems having set it first.
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}
			
			/// <summary>
			/// OutRecの作成条件を判定する場合は、ここに記述します。
			/// </summary>
			protected void JyokenPrint(
				ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_,
				Hand.Fendevio.Lambda.DataManager dm_,
				int recno_
				)
			{
				string sTag = outrec_.FieldName.ToString();
				switch (sTag)
				{
					case "S03000_D_1_C202":
					case "S03000_D_2_C202":
						// "S03000_D_2_C202" has 要素１ "2", so it reads DataRows[1][recno_]; recno_
						// must be a valid index within that group.
						DB.S030001Row row_ = (DB.S030001Row)DataRows[int.Parse(outrec_.FieldName.要素１) - 1][recno_];
						// Passes the value of KKIHON_T_1_1_2 as an integer, plus the row's C202,
						// and AnbunWariai writes its result into outrec_ by ref.
						PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, dm_["KKIHON_T_1_1_2"].I, row_.C202);
						break;
				}
			}
			protected bool Zero(
				FieldNameClass fieldname_,
				DataManager dm_,
				int recno_
				)
			{
				string sTag = fieldname_.ToString();
				switch (sTag)
				{
					case "KSOZK1_D_3_C25":
						// For the house group, the answer comes from IsValidKSOZKAgeData on the
						// KSOZK11 row at recno_.
						return PrintSozokuCommonCls.IsValidKSOZKAgeData((DB.KSOZK11Row)DataRows[2][recno_], dm_);
					case "S03000_D_1_C104":
					case "S03000_D_1_C106":
					case "S03000_D_2_C104":
					case "S03000_D_2_C106":
						DB.S030001Row row_ = (DB.S030001Row)DataRows[int.Parse(fieldname_.要素１) - 1][recno_];
						// The C104/C106 fields of either group get true only when C101 + C102 is
						// nonzero for that row.
						return row_.C101 + row_.C102 != 0;
					default:
						// Any other field name gets false.
						return false;
				}
			}
		}

	}
}
