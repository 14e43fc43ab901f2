/*
 * Prints form S040F0 from two tables, S040F01 and S040F02, each filtered to positive C1 and sorted
 * by VIEWIDX. Both are laid out side by side at four rows per page, so the longer table sets the
 * page count. The Zero callback gives true for element 3 fields "11", "15" and "17" of each group,
 * but only on rows where that group has data.
 */
using System;
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	///  帳票S040F0を印刷するクラスです。
	/// </summary>
	internal class PrintS040F0 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
        /// <summary>
        /// 1ページあたり印刷する行数
        /// </summary>
        private int ROWNUM_PERPAGE = 4;

		public PrintS040F0(string id_, DataManager dm_) : base(id_, dm_)
		{
			// SetSelectedItems reads this object as drawClasses[0].
			drawClasses.Add(new DrawS040F0(id_, "SozokPrn31.dll", dm_));
			this.DBID = "S040F01";// 検索用のDBIDを指定（プレビューなどで使用）
			this.SortCol = "VIEWIDX";// このフォームのソートカラム
		}

		#region SetSelectedItems
		/// <summary>
		/// 選択された項目を印刷用データに反映します。
		/// </summary>
		public override void SetSelectedItems()
		{
			// 印刷クラスを参照
			Print.SozokuDrawClass draw =
				(SozokuDrawClass)drawClasses[0];
            // 印刷クラスにデータをセット
            draw.DataRows = new System.Data.DataRow[2][];
            // Group 1 fields read slot 0 and group 2 fields read slot 1, matching the 要素１ checks
            // in Zero.
            draw.DataRows[0] = ((DB)DataManager.T).S040F01.Select("C1>0", "VIEWIDX");
            draw.DataRows[1] = ((DB)DataManager.T).S040F02.Select("C1>0", "VIEWIDX");

            // Example: 5 rows and 9 rows give count 9, so (9 + 3) / 4 = 3 pages; if both tables
            // are empty, the page count is 1.
            int count = Math.Max(draw.DataRows[0].Length, draw.DataRows[1].Length);

            // ページ数の再セット
            draw.MaxPageNo = (count > 0 ? (count + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1);
		}

		#endregion
		/// <summary>
		/// 印刷クラス
		/// </summary>
		private class DrawS040F0 : SozokuDrawClass
		{
            public DrawS040F0(string id_, string printdll_, DataManager dm_)
                : base(id_, printdll_, dm_)
			{
				onJyokenZero += new JyokenZero(Zero);
			}
			
			protected bool Zero(
				FieldNameClass fieldname_,
				DataManager dm_,
				int recno_
				)
			{
                try
                {
                    switch (fieldname_.要素１)
                    {
                        case "1":
                            switch (fieldname_.要素３)
                            {
                                case "11":
                                case "15":
                                case "17":
                                    // Checks against the group's own length, so the shorter table
                                    // gets false on the trailing rows where the longer one still
                                    // has data.
                                    if (DataRows[0].Length > recno_)
                                    {
                                        return true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        case "2":
                            switch (fieldname_.要素３) 
                            {
                                case "11":
                                case "15":
                                case "17":
                                    // The same rule as group 1, checked against DataRows[1].
                                    if (DataRows[1].Length > recno_)
                                    {
                                        return true;
                                    }
                                    break;
                                default:
                                    break;
                            }
                            break;
                        default:
                            break;
                    }
                }
                catch
                {
                }

				// Fields that do not match, and exceptions caught above, fall through to false.
				return false;
			}
		}
	}
}
