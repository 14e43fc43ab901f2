/*
 * Prints the HHZ040 sheet from table HHZ0401 with VIEWIDX as sort column, using one DrawHHZ040
 * made in the constructor, and appends for HHZ0101 and HHZ0121 on selection. JyokenPrint first
 * handles the fraction or integer text of twelve amount fields by 個別判定要素. It then hides C121 and
 * C122 variants whose driving column is 0, and then applies the pattern rules. Zero reads the
 * HHZ0401 and HHZ0101 rows at recno_, and for some fields a matching HHZ0201 row. Unlike the other
 * forms, it returns true for any field it does not list.
 */
using System;
using static Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
	class PrintHHZ040:SozokuPrintClass
	{
		/// <summary>
		/// 印刷クラス(取引相場のない株式の評価明細書)
		/// </summary>
		public PrintHHZ040(string id_, DataManager dm_)
			: base(id_, dm_)
		{
			this.drawClasses.Add(new PrintHHZ040.DrawHHZ040("HHZ040", "SozokPrn31.dll",dm_));
			this.DBID = "HHZ0401";
			this.SortCol = "VIEWIDX";
		}

		public override void SetSelectedItems(string columnName_, int value_)
		{
			base.SetSelectedItems(columnName_, value_);
			//メインテーブルから、主キー加味して取得した時のsortcol値を付加する
			//従たるテーブルをまず最初に置いて、メインテーブルの値がとれたらゴミレコードを除去している
			this.SetSelectedItems_Append(columnName_,value_,"C10","HHZ0101",(SozokuDrawClass)this.drawClasses[0]);
			// Zero casts DataRows[1] to HHZ0101 rows, which matches the HHZ0101 append coming
			// first.
			this.SetSelectedItems_Append(columnName_, value_, "VIEWIDX", "HHZ0121", (SozokuDrawClass)this.drawClasses[0]);
		}

		/// <summary>
		/// 取引相場のない株式の評価明細書の個別印刷クラス
		/// </summary>
		private class DrawHHZ040 : SozokuDrawClass
		{
			public DrawHHZ040(string id_, string printdll_,DataManager dm_) : base(id_, printdll_,dm_)
			{
				this.onJudgeJyoken += new DrawClass.judgeJyoken(this.JyokenPrint);
				this.onJyokenZero += new DrawClass.JyokenZero(this.Zero);
			}
			/// <summary>
			/// 個別項目印字可否共通判定
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				DB.HHZ0401Row row0 = (DB.HHZ0401Row)this.DataRows[0][recno_];
				// Empty text returns from the whole method, so the C121/C122 rules and the pattern
				// step are skipped for that field as well.
				if (outrec_.Jyoken.個別判定要素 == "小数部")
				{
					if (outrec_.Text[0] == string.Empty)
						return;
					switch (outrec_.FieldName.ToString())
					{
						case "HHZ040_D_1_C281":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C281);
							break;
						case "HHZ040_D_1_C282":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C282);
							break;
						case "HHZ040_D_1_C291":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C291);
							break;
						case "HHZ040_D_1_C541":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C541);
							break;
						case "HHZ040_D_1_C551":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C551);
							break;
						case "HHZ040_D_1_C591":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C591);
							break;
						case "HHZ040_D_1_C641":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C641);
							break;
						case "HHZ040_D_1_C651":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C651);
							break;
						case "HHZ040_D_1_C691":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C691);
							break;
						case "HHZ040_D_1_C701":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C701);
							break;
						case "HHZ040_D_1_C802":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C802);
							break;
						case "HHZ040_D_1_C902":
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C902);
							break;
					}
					// IsMinus is cleared for any field with '小数部', including names not listed
					// above, whose text stays as it was.
					outrec_.IsMinus = false;
				}
				else if (outrec_.Jyoken.個別判定要素 == "整数部")
				{
					if (outrec_.Text[0] == string.Empty)
						return;
					switch (outrec_.FieldName.ToString())
					{
						case "HHZ040_D_1_C281":
						case "HHZ040_D_1_C282":
						case "HHZ040_D_1_C291":
						case "HHZ040_D_1_C541":
						case "HHZ040_D_1_C551":
						case "HHZ040_D_1_C591":
						case "HHZ040_D_1_C641":
						case "HHZ040_D_1_C651":
						case "HHZ040_D_1_C691":
						case "HHZ040_D_1_C701":
						case "HHZ040_D_1_C802":
						case "HHZ040_D_1_C902":
							// Keeps the text before the first '.', e.g. "3.50" gives "3"; the text
							// must contain a '.'.
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
							break;
					}
				}
				switch (outrec_.FieldName.ToString())
				{
					case "HHZ040_D_1_C121":
						// 個別判定要素 names the column that decides. The field is hidden when that
						// column is 0, and an unlisted element leaves IsPrint alone.
						switch (outrec_.Jyoken.個別判定要素)
						{
							case "C111":
								if (row0.C111 == 0)
									outrec_.IsPrint = false;
								break;
							case "C211":
								if (row0.C211 == 0)
									outrec_.IsPrint = false;
								break;
							case "C231":
								if (row0.C231 == 0)
									outrec_.IsPrint = false;
								break;
							case "C251":
								if (row0.C251 == 0)
									outrec_.IsPrint = false;
								break;
							case "C311":
								if (row0.C311 == 0)
									outrec_.IsPrint = false;
								break;
							case "C331":
								if (row0.C331 == 0)
									outrec_.IsPrint = false;
								break;
							case "C351":
								if (row0.C351 == 0)
									outrec_.IsPrint = false;
								break;
							case "C411":
								if (row0.C411 == 0)
									outrec_.IsPrint = false;
								break;
							case "C431":
								if (row0.C431 == 0)
									outrec_.IsPrint = false;
								break;
						}
						break;
					case "HHZ040_D_1_C122":
						switch (outrec_.Jyoken.個別判定要素)
						{
							case "C112":
								if (row0.C112 == 0)
									outrec_.IsPrint = false;
								break;
							case "C113":
								if (row0.C113 == 0)
									outrec_.IsPrint = false;
								break;
						}
						break;
				}
				//jyokenに判定パターンが入っていたら印字の可否を変える
				try
				{
					// Keyed only by 個別判定要素, after the rules above. HANTEI passes C1 to
					// HyokaPatternHantei, and PATTERN1/PATTERN2 overwrite IsPrint from
					// camelPatternNum. Exceptions are caught and discarded.
					switch (outrec_.Jyoken.個別判定要素)
					{
						case "HANTEI":
							this.HyokaPatternHantei(row0.C1);
							break;
						case "PATTERN1":
							outrec_.IsPrint = (this.camelPatternNum == 1 ? true : false);
							break;
						case "PATTERN2":
							outrec_.IsPrint = (this.camelPatternNum == 2 ? true : false);
							break;
						default:
							break;
					}
				}
				catch
				{
				}
			}
			
			/// <summary>
			/// ゼロなら印字を止めるかどうかの判定
			/// </summary>
			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				DB.HHZ0401Row row0 = (DB.HHZ0401Row)this.DataRows[0][recno_];
				// Fetched for every field, so DataRows[1] needs a row at recno_ even when the
				// field does not use it.
				DB.HHZ0101Row rowHHZ0101 = (DB.HHZ0101Row)this.DataRows[1][recno_];
				switch (fieldname_.ToString())
				{
					case "HHZ040_D_1_C201":
					case "HHZ040_D_1_C203":
					case "HHZ040_D_1_C221":
					case "HHZ040_D_1_C223":
					case "HHZ040_D_1_C261":
					case "HHZ040_D_1_C281":
					case "HHZ040_D_1_C291":
						// True only when C42 of the HHZ0101 row is 1.
						if(rowHHZ0101.C42==1)
							return	true;
						return false;
					case "HHZ040_D_1_C241":
					case "HHZ040_D_1_C243":
					case "HHZ040_D_1_C262":
					case "HHZ040_D_1_C282":
						// Looks up HHZ0201 rows with the same C1; with no match the result is
						// false.
						System.Data.DataTable t0 = this.DataManager.T.Tables["HHZ0201"];
						DB.HHZ0201Row[] rows = 
							(DB.HHZ0201Row[])t0.Select("C1=" + row0.C1);
						if (rows.Length != 0)
						{
							// True only when all of these hold: the first match has C320 of 0, 1,
							// 3, 5 or 7; it has C510 of 0 or 1; C42 is 1; and IsZeroHantei accepts
							// C281, C381 and C481 with arguments 2 and false. For example, C320 =
							// 2 gives false without checking the rest.
							switch (rows[0].C320)
							{
								case 0:
								case 1:
								case 3:
								case 5:
								case 7:
									if (rows[0].C510 == 0 || rows[0].C510 == 1)
									{
										if (rowHHZ0101.C42 == 1 && CalculateHHZ000.IsZeroHantei(new decimal[] { row0.C281, row0.C381, row0.C481 }, 2, false))
											return true;
									}
									break;
							}
						}
						return false;
					case "HHZ040_D_1_C321":
						// True when any of C322 to C325 is non-zero; C321 itself is not counted
						// here. C326 and C382 below also count C321, so C321 = 7 with the others 0
						// gives false here and true for C326.
						if (row0.C322 != 0 || row0.C323 != 0 ||
							row0.C324 != 0 || row0.C325 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C341":
						// Same pattern for C341: its own value is left out here and counted for
						// C346.
						if (row0.C342 != 0 || row0.C343 != 0 ||
							row0.C344 != 0 || row0.C345 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C326":
					case "HHZ040_D_1_C382":
						if (row0.C321 != 0 || row0.C322 != 0 || row0.C323 != 0 ||
							row0.C324 != 0 || row0.C325 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C346":
						if (row0.C341 != 0 || row0.C342 != 0 || row0.C343 != 0 ||
							row0.C344 != 0 || row0.C345 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C423":
					case "HHZ040_D_1_C482":
						// True when C421 or C422 is non-zero.
						if (row0.C421 != 0 || row0.C422 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C542":
					case "HHZ040_D_1_C543":
					case "HHZ040_D_1_C562":
					case "HHZ040_D_1_C563":
					case "HHZ040_D_1_C571":
					case "HHZ040_D_1_C591":
						// These fields follow C501, the next group follows C601, and C810 follows
						// C802.
						if (row0.C501 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C642":
					case "HHZ040_D_1_C643":
					case "HHZ040_D_1_C662":
					case "HHZ040_D_1_C663":
					case "HHZ040_D_1_C671":
					case "HHZ040_D_1_C691":
						if (row0.C601 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C810":
						if (row0.C802 != 0)
							return true;
						else
							return false;
					case "HHZ040_D_1_C541":
					case "HHZ040_D_1_C561":
						// Needs both a non-zero C501 and C42 = 1, so C501 = 100 with C42 = 0 gives
						// false; C641 and C661 pair C601 with C42 the same way.
						if (row0.C501 != 0 && rowHHZ0101.C42 ==1)
							return true;
						else
							return false;
					case "HHZ040_D_1_C641":
					case "HHZ040_D_1_C661":
						if (row0.C601 != 0 && rowHHZ0101.C42 == 1)
							return true;
						else
							return false;
					default:
						// Every field not listed gives true.
						return true;
				}
			}
		}
	}
}
