/*
 * Prints form S050F1 at nine rows per page. The drawing object overrides SetMaxPageNo to trim
 * empty rows from DataRows[0] and count the pages itself, ignoring the count it is passed. Its
 * JyokenPrint picks table 1 or table 3 headings from the S05000_T_0_0_1 flag and hides the slash
 * and the C11/C12 values on rows where C11 times C12 is zero.
 */
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票S050F1を印刷するクラスです。	
	/// </summary>
	internal class PrintS050F1 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
		public PrintS050F1(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawS050F1(id_, "SozokPrn31.dll", dm_));
			this.DBID = "S050F11";// 検索用のDBIDを指定（プレビューなどで使用）
			this.SortCol = "VIEWIDX";// このフォームのソートカラム
		}
		private class DrawS050F1 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
		{
			private int ROWNUM_PERPAGE = 9;
			public DrawS050F1(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
			}
            /// <summary>
            /// dataCount_ is not used; the count comes from DataRows[0], which must already be set,
            /// after the trim.
            /// </summary>
            public override void SetMaxPageNo(int dataCount_)
            {
                // Trims first, so rows removed here count toward neither the page total nor the
                // row indexes used by JyokenPrint.
                PrintSozokuCommonCls.TrimEmptyRow(ref this.DataRows[0], ((DB)DataManager.T).S050F11, new string[]{});

                int count = this.DataRows[0].Length;
                // Rounds up, with a minimum of one page: 20 rows left after trimming give (20 + 8)
                // / 9 = 3 pages.
                this.MaxPageNo = (count > 0 ? (count + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1);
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
                switch (outrec_.FieldName.ToString())
                {
                    case "S050F1_T_1_1_1":
                    case "S050F1_T_1_3_1":
                    case "S050F1_T_2_1_1":
                    case "S050F1_D_1_C13":
                    case "S050F1_D_1_C14":
                        // A "1表" field prints when the S05000_T_0_0_1 flag is false, and a "3表"
                        // field prints when it is true; any other 個別判定要素 leaves IsPrint as it was.
                        if (outrec_.Jyoken.個別判定要素 == "1表")
                        {
                            outrec_.IsPrint = !dm_["S05000_T_0_0_1"].B;
                        }
                        else if (outrec_.Jyoken.個別判定要素 == "3表")
                        {
                            outrec_.IsPrint = dm_["S05000_T_0_0_1"].B;
                        }
                        break;
                    case "PRINT_Slash":
                    case "S050F1_D_1_C11":
                    case "S050F1_D_1_C12":
                        DB.S050F11Row row_ = (DB.S050F11Row)DataRows[0][recno_];
                        // The slash and both values are hidden if either C11 or C12 is zero,
                        // because their product is then zero.
                        if (row_.C11* row_.C12 == 0) 
                        {
                            outrec_.IsPrint = false;
                        }
                        break;
                    default:
                        break;
                }
			}
		}
	}
}
