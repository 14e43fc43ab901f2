/*
 * Prints form S04020 from all S040002 rows sorted by VIEWIDX, with empty rows trimmed and the page
 * count taken from PageHantei with 3. The drawing object's JyokenPrint fills three year fields
 * from entered values. Each is shown as the two characters of an era name plus a year number, or
 * hidden when the year is zero or the era code is not 4 or 5.
 */
using Hand.Fendevio.Lambda;
using DB=Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;
using static Hand.Fendevio.Lambda.Print.DrawClass;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票S04020を印刷するクラスです。	
	/// </summary>
	internal class PrintS04020 : Hand.Fendevio.Sozok31.Print.SozokuPrintClass
	{
		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="id_">印刷ID</param>
		/// <param name="dm_">DataManagerクラス</param>
		public PrintS04020(string id_, DataManager dm_) : base(id_, dm_)
		{
			// SetSelectedItems reads this object as drawClasses[0].
			drawClasses.Add(new DrawS04020(id_, "SozokPrn31.dll", dm_));
			this.DBID = "S040002";// 検索用のDBIDを指定（プレビューなどで使用）
			this.SortCol = "VIEWIDX";// このフォームのソートカラム
		}


		#region menu action
		/// <summary>
		/// 選択された項目を印刷用データに反映します。
		/// </summary>
		public override void SetSelectedItems()
		{
            // Any exception here is caught and ignored; DataRows and the page count keep whatever
            // was set before the failure.
            try
            {
                // 印刷クラスを参照
                Print.SozokuDrawClass draw =
                    (SozokuDrawClass)drawClasses[0];
                // 印刷クラスにデータをセット
                draw.DataRows = new System.Data.DataRow[1][];
                // These rows are then trimmed in place by TrimEmptyRow, and the trimmed length
                // goes to PageHantei to size the page count.
                draw.DataRows[0] = ((DB)DataManager.T).S040002.Select("", "VIEWIDX");

                // 全空白行を除去
                PrintSozokuCommonCls.TrimEmptyRow(ref draw.DataRows[0], ((DB)DataManager.T).S040002, new string[]{});
                // 必要ページ数を計算
                draw.SetMaxPageNo(PrintSozokuCommonCls.PageHantei(3, draw.DataRows[0].Length));

            }
            catch 
            {
            }
		}

		#endregion

		/// <summary>
		/// 印刷クラス
		/// </summary>
		private class DrawS04020 : Hand.Fendevio.Sozok31.Print.SozokuDrawClass
		{
			public DrawS04020(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);	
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
					// Year 1 uses S04020_T_1_1_2 as the year and S04020_T_1_1_1 as the era code:
					// code 4 with year 3 gives {"平", "成", "3"}, code 5 gives the 令和 pair, and any
					// other code hides the field.
					case "PRINT_NENBUN1":
						if (dm_["S04020_T_1_1_2"].I != 0)
						{
							switch (dm_["S04020_T_1_1_1"].I)
							{
								case 4:
									outrec_.Text = new string[] { "平", "成", dm_["S04020_T_1_1_2"].S };
									break;
								case 5:
									outrec_.Text = new string[] { "令", "和", dm_["S04020_T_1_1_2"].S };
									break;
								default:
									outrec_.IsPrint = false;
									break;
							}
						}
						else
						{
							// A year of zero hides the field whatever the era code.
							outrec_.IsPrint = false;
						}
						break;
					// Years 2 and 3 follow the same rule, using the _1_2_ and _1_3_ entries.
					case "PRINT_NENBUN2":
						if (dm_["S04020_T_1_2_2"].I != 0)
						{
							switch (dm_["S04020_T_1_2_1"].I)
							{
								case 4:
									outrec_.Text = new string[] { "平", "成", dm_["S04020_T_1_2_2"].S };
									break;
								case 5:
									outrec_.Text = new string[] { "令", "和", dm_["S04020_T_1_2_2"].S };
									break;
								default:
									outrec_.IsPrint = false;
									break;
							}
						}
						else
						{
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_NENBUN3":
						if (dm_["S04020_T_1_3_2"].I != 0)
						{
							switch (dm_["S04020_T_1_3_1"].I)
							{
								case 4:
									outrec_.Text = new string[] { "平", "成", dm_["S04020_T_1_3_2"].S };
									break;
								case 5:
									outrec_.Text = new string[] { "令", "和", dm_["S04020_T_1_3_2"].S };
									break;
								default:
									outrec_.IsPrint = false;
									break;
							}
						}
						else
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
