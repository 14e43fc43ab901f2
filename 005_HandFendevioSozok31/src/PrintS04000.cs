/*
 * Prints form S04000 from S040001 rows whose C1 is positive, sorted by VIEWIDX, at four rows per
 * page. The drawing object's Zero callback gives true for group 1 fields with element 3 of "11" or
 * "15", but only on rows that actually hold data.
 */
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	///  帳票S04000を印刷するクラスです。
	/// </summary>
	internal class PrintS04000 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
        /// <summary>
        /// 1ページあたり印刷する行数
        /// </summary>
        private int ROWNUM_PERPAGE = 4;
		
        public PrintS04000(string id_, DataManager dm_) : base(id_, dm_)
		{
			// SetSelectedItems casts drawClasses[0] to this object.
			drawClasses.Add(new DrawS04000(id_, "SozokPrn31.dll", dm_));
			this.DBID = "S040001";// 検索用のDBIDを指定（プレビューなどで使用）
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
			draw.DataRows = new System.Data.DataRow[1][];
            draw.DataRows[0] = ((DB)DataManager.T).S040001.Select("C1>0", "VIEWIDX");

			// Rounds up, with a minimum of one page: 9 rows give (9 + 3) / 4 = 3 pages, and 0 rows
			// give 1.
			int count = draw.DataRows[0].Length;
            // ページ数の再セット
            draw.MaxPageNo = (count > 0 ? (count + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1);
		}

		#endregion
		/// <summary>
		/// 印刷クラス
		/// </summary>
		private class DrawS04000 : SozokuDrawClass
		{
            public DrawS04000(string id_, string printdll_, DataManager dm_)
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
                    // Element 1 "1" selects the only data group; element 3 "11" or "15" selects
                    // the field.
                    switch (fieldname_.要素１)
                    {
                        case "1":
                            switch (fieldname_.要素３) 
                            {
                                case "11":
                                case "15":
                                    // Empty slots at the end of the last page (recno_ past the
                                    // data) get false.
                                    if (DataRows[0].Length > recno_)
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

				// A field that does not match, or an exception caught above, ends here as false.
				return false;
			}
		}
	}
}
