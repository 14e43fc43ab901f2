/*
 * Prints the HZYOZY1 table sorted by VIEWIDX, thirteen rows per page. The page trimming and
 * selection filtering follow the same steps as the HYOKIN print, and JyokenPrint hides PRINT_C17,
 * PRINT_C19 and PRINT_C21 when their column is zero.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31 {
	class PrintHZYOZY : SozokuPrintClass {
		/// <summary>
		/// Public static, so this value is shared by every instance and read by all the page
		/// arithmetic below.
		/// </summary>
		public static int ROWNUM_PERPAGE = 13;
		public PrintHZYOZY(string id_, DataManager dm_)
			: base(id_, dm_) {

			drawClasses.Add(new DrawHZYOZY(id_, "SozokPrn31.dll", dm_));

			this.DBID = "HZYOZY1";
			this.SortCol = "VIEWIDX";
		}

		class DrawHZYOZY : SozokuDrawClass {
			public DrawHZYOZY(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_) {
				this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
			}

			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
				// The cast runs before the switch for every field, so recno_ must always be within
				// the row array.
				DB.HZYOZY1Row Hzyozyrow = (DB.HZYOZY1Row)this.DataRows[0][recno_];
				switch (outrec_.FieldName.ToString()) {
					case "PRINT_C17":
						if (Hzyozyrow.C17 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_C19":
						if (Hzyozyrow.C19 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_C21":
						if (Hzyozyrow.C21 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					default:
						break;
				}
			}
		}

		/// <summary>
		/// セル選択によるページ絞込み
		/// </summary>
		public override void SetSelectedItems() {

			base.SetSelectedItems();

			// Pages are the count rounded up over 13, e.g. 27 rows give (27 + 12) / 13 = 3; no
			// rows still give 1 page.
			int maxdatacount = PrintSozokuCommonCls.TrimEmptyRow(ref ((SozokuDrawClass)DrawClasses[0]).DataRows[0], this.DataManager.T.Tables[this.DBID], 
				new string[] { "C1" });
			((SozokuDrawClass)DrawClasses[0]).MaxPageNo = (maxdatacount > 0) ? (maxdatacount + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
		}

		/// <summary>
		/// 印刷条件設定
		/// </summary>
		public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_) {
			if (columnNameList_.Count <= 0) { return; }

			//まず、表示可能ページ数を出す。
			SetSelectedItems();

			//データソースを生成
			List<DB.HZYOZY1Row> TargetRowList = new List<DB.HZYOZY1Row>();
			foreach (System.Data.DataRow dr in ((DrawClass)DrawClasses[0]).DataRows[0]) {
				TargetRowList.Add(dr as DB.HZYOZY1Row);
			}

			//抽出対象ページ番号を列挙
			List<int> TargetPageNoList = new List<int>();
			for (int i = 0; i < columnNameList_.Count; i++) {
				string column = columnNameList_[i].ToString().Replace("=", "");
				int value = valueList_[i];

				for (int j = 0; j < TargetRowList.Count; j++) {
					// Only the first matching row per column/value pair counts, giving page j / 13
					// + 1, e.g. j = 13 is page 2.
					if ((int)TargetRowList[j][column] == value) {
						if (TargetPageNoList.IndexOf((j / ROWNUM_PERPAGE) + 1) < 0) {
							TargetPageNoList.Add((j / ROWNUM_PERPAGE) + 1);
						}
						break;
					}
				}
			}

			//対象外のものを削除
			for (int rownumber = ((SozokuDrawClass)DrawClasses[0]).MaxPageNo; rownumber > 0; rownumber--) {
				if (TargetPageNoList.IndexOf(rownumber) < 0) {
					for (int i = ROWNUM_PERPAGE - 1; i >= 0; i--) {
						if (((rownumber - 1) * ROWNUM_PERPAGE + i) < TargetRowList.Count) {
							TargetRowList.RemoveAt((rownumber - 1) * ROWNUM_PERPAGE + i);
						}
					}
				}
			}

			//パージ
			((SozokuDrawClass)DrawClasses[0]).DataRows[0] = TargetRowList.ToArray();
			// Page count is recomputed from the rows kept.
			int count = ((SozokuDrawClass)DrawClasses[0]).DataRows[0].Length;
			((SozokuDrawClass)DrawClasses[0]).MaxPageNo = (count > 0) ? (count + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
		}
	}
}
