/*
 * Sets up a print job with one drawing class bound to the S020001 table, sorted by VIEWIDX. The
 * drawing class trims blank rows from the first data set before counting pages. It also hides the
 * C11/C12 fields and the slash for a row when either value is zero. Four total fields are shown
 * blank when their matching total is nonzero.
 */
using System.Windows.Forms;
using System.Drawing.Printing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda;
using C = Hand.Fendevio.Lambda;

using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31;

namespace Hand.Fendevio.Sozok31
{
	class PrintS02000 : SozokuPrintClass
	{
		public PrintS02000(string id_, DataManager dm_)
			: base(id_,dm_)
		{
            //子印刷クラスの登録
            drawClasses.Add(new DrawS02000(id_, "SozokPrn31.dll", dm_));

            DBID = "S020001";
			SortCol = "VIEWIDX";
		}

		class DrawS02000 : SozokuDrawClass
		{
			/// <summary>
			/// Rows placed on one page, used as the divisor when the page count is worked out.
			/// </summary>
			int ROWNUM_PERPAGE = 9;

			///ページレイアウトを決定する
			public DrawS02000(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				//専用パターン切り替えイベント登録
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
                //空文字に置き換えるか
                onJyokenZero += new JyokenZero(Zero);
			}

            /// 最終ページNoの算出処理
			public override void SetMaxPageNo(int dataCount_)
			{
                //空白行を削除して、ブランク行を表示しないかたちに変更する。
				int CDEF_COUNT = PrintSozokuCommonCls.TrimEmptyRow(ref DataRows[0],DataManager.T.S020001);
                // Rounds the page count up, so 10 rows gives (10 + 8) / 9 = 2 pages and 9 rows
                // gives 1 page. With no rows left after trimming, one page still prints.
                int maxpage = ((CDEF_COUNT > 0) ? (((CDEF_COUNT + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE)) : 1);
					
				this.MaxPageNo = maxpage;
			}

			///各欄の印刷判定処理
			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				switch (outrec_.FieldName.ToString())
				{
					case "S02000_D_1_C11":
					case "S02000_D_1_C12":
					case "PRINT_Slash":
						DB.S020001Row dr = (DB.S020001Row)DataRows[0][recno_];
						// The product is zero when either value is zero, so the pair and slash
						// print only when both are nonzero.
						if ((dr.C11 * dr.C12) == 0)
						{
							outrec_.IsPrint = false;
						}
						break;
				}
			}

            /// 空パターン判定処理
            bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
            {
                //空テキストに置き換えるためtrueを返す
                string str = fieldname_.ToString();
                switch (str)
                {
                    case "S02000_T_1_3_1":
                    case "S02000_T_2_1_1":
                        //処理に使う値が0でなければ空表示に置き換える
                        if (DataManager["S02000_T_1_1_1"].C != 0) return true;
                        break;
                    case "S02000_T_1_3_2":
                    case "S02000_T_2_1_2":
                        //処理に使う値が0でなければ空表示に置き換える
                        if (DataManager["S02000_T_1_1_2"].C != 0) return true;
                        break;
                }
                // Any other field, or a listed field whose total is zero, keeps its normal text.
                return false;
            }
        }
	}
}
