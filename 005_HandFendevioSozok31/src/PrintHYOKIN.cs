/*
 * Prints the HYOKIN1 table sorted by VIEWIDX, twelve rows per page, through a single DrawHYOKIN.
 * Its JyokenPrint composes a date from C15 to C18 and reformats C21. SetSelectedItems() trims
 * empty rows and sets the page count. The overload taking column/value lists calls it first, then
 * keeps only the pages holding a matching row and recomputes the page count.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31 {
	class PrintHYOKIN : SozokuPrintClass {
		/// <summary>
		/// Used both for the page count and for mapping a row index to its page.
		/// </summary>
		private const int ROWNUM_PERPAGE = 12;
		public PrintHYOKIN(string id_, DataManager dm_)
			: base(id_, dm_) {

			drawClasses.Add(new DrawHYOKIN(id_, "SozokPrn31.dll", dm_));

			this.DBID = "HYOKIN1";
			this.SortCol = "VIEWIDX";
		}

		class DrawHYOKIN : SozokuDrawClass {
			public DrawHYOKIN(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_) {
				this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
			}

			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
				// Any exception while formatting is swallowed, leaving the field as it stood.
				try {
					switch (outrec_.FieldName.ToString()) {
						case "HYOKIN_D_1_C15":
							// A recno_ past the end of the row array hides the field instead of
							// indexing out of range.
							if (this.DataRows[0].Length > recno_) {
								DB.HYOKIN1Row Hyokinrow = this.DataRows[0][recno_] as DB.HYOKIN1Row;

								// When any of C15 to C18 is set, the text is C15 (or padding when
								// empty), then C16, C17 and C18, each padded to width 2 and
								// followed by 年, 月 and 日. A zero part becomes blank padding.
								if (Hyokinrow.C15 != String.Empty ||
									Hyokinrow.C16 != 0 ||
									Hyokinrow.C17 != 0 ||
									Hyokinrow.C18 != 0) {
									outrec_.Text[0] =
										(Hyokinrow.C15 == String.Empty ? PrintSozokuCommonCls.PattingMoji(String.Empty, 2, true, "　") : Hyokinrow.C15) +
										PrintSozokuCommonCls.PattingMoji((Hyokinrow.C16 == 0 ? String.Empty : Hyokinrow.C16.ToString()), 2, false, " ") + "年" +
										PrintSozokuCommonCls.PattingMoji((Hyokinrow.C17 == 0 ? String.Empty : Hyokinrow.C17.ToString()), 2, false, " ") + "月" +
										PrintSozokuCommonCls.PattingMoji((Hyokinrow.C18 == 0 ? String.Empty : Hyokinrow.C18.ToString()), 2, false, " ") + "日";
								}
								else {
									outrec_.IsPrint = false;
								}
							}
							else {
								outrec_.IsPrint = false;
							}
							break;
						case "HYOKIN_D_1_C21":
							if (outrec_.Text[0] != String.Empty) {
								outrec_.Text[0] = SozokuUtility.StringToDecimalFormat(outrec_.Text[0]);
							}
							break;
						default:
							break;
					}
				}
				catch { }
			}
		}

		/// <summary>
		/// セル選択によるページ絞込み
		/// </summary>
		public override void SetSelectedItems() {

			base.SetSelectedItems();

			// TrimEmptyRow is keyed on C1 and returns the remaining count; pages are that count
			// rounded up over 12, e.g. 25 rows give (25 + 11) / 12 = 3, and no rows still give 1
			// page.
			int maxdatacount = PrintSozokuCommonCls.TrimEmptyRow(ref ((SozokuDrawClass)DrawClasses[0]).DataRows[0], this.DataManager.T.Tables[this.DBID], 
				new string[] { "C1" });
			((SozokuDrawClass)DrawClasses[0]).MaxPageNo = (maxdatacount > 0) ? (maxdatacount + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
		}

		/// <summary>
		/// 印刷条件設定
		/// </summary>
		public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_) {
			// An empty selection returns without trimming or filtering.
			if (columnNameList_.Count <= 0) { return; }

			//まず、表示可能ページ数を出す。
			SetSelectedItems();

			//データソースを生成
			List<DB.HYOKIN1Row> TargetRowList = new List<DB.HYOKIN1Row>();
			foreach (System.Data.DataRow dr in ((DrawClass)DrawClasses[0]).DataRows[0]) {
				TargetRowList.Add(dr as DB.HYOKIN1Row);
			}

			//抽出対象ページ番号を列挙
			List<int> TargetPageNoList = new List<int>();
			for (int i = 0; i < columnNameList_.Count; i++) {
				// The "=" is stripped to get the column name, and the value is cast to int, so the
				// column must hold int.
				string column = columnNameList_[i].ToString().Replace("=", "");
				int value = valueList_[i];

				// Only the first matching row per column/value pair counts, giving page j / 12 +
				// 1, e.g. j = 13 is page 2.
				for (int j = 0; j < TargetRowList.Count; j++) {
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
