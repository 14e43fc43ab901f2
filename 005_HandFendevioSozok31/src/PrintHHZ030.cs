/*
 * Prints the HHZ030 sheet from table HHZ0301 with VIEWIDX as sort column, using one DrawHHZ030
 * created in the constructor. SetSelectedItems runs the base selection and then appends for
 * HHZ0101 and HHZ0121. Zero later reads these as DataRows[1] and DataRows[2] at the same recno_ as
 * the main row. JyokenPrint splits amounts into integer and fraction text and hides fields whose
 * driving column is 0. Zero answers per field from the company-size class, from amounts and from a
 * lookup in HHZ0501.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31;
using static Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
	class PrintHHZ030:SozokuPrintClass
	{
		/// <summary>
		/// 印刷クラス(取引相場のない株式の評価明細書)
		/// </summary>
		public PrintHHZ030(string id_, DataManager dm_)
			: base(id_, dm_)
		{
			this.drawClasses.Add(new PrintHHZ030.DrawHHZ030("HHZ030", "SozokPrn31.dll",dm_));
			this.DBID = "HHZ0301";
			this.SortCol = "VIEWIDX";
		}
		public override void SetSelectedItems(string columnName_, int value_)
		{
			base.SetSelectedItems(columnName_, value_);
			//メインテーブルから、主キー加味して取得した時のsortcol値を付加する
			//従たるテーブルをまず最初に置いて、メインテーブルの値がとれたらゴミレコードを除去している
			this.SetSelectedItems_Append(columnName_, value_, "C10", "HHZ0101", (SozokuDrawClass)this.drawClasses[0]);
			// This append must stay after the HHZ0101 one, because the casts in Zero treat
			// DataRows[1] as HHZ0101 rows and DataRows[2] as HHZ0121 rows; swapping the two would
			// break those casts.
			this.SetSelectedItems_Append(columnName_, value_, "VIEWIDX", "HHZ0121", (SozokuDrawClass)this.drawClasses[0]);
		}

		/// <summary>
		/// 取引相場のない株式の評価明細書の個別印刷クラス
		/// </summary>
		private  class DrawHHZ030 : SozokuDrawClass
		{
			public DrawHHZ030(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				this.onJudgeJyoken += new DrawClass.judgeJyoken(this.JyokenPrint);
				this.onJyokenZero += new DrawClass.JyokenZero(this.Zero);
			}
			/// <summary>
			/// 個別項目印字可否共通判定
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				HHZ0301Row row0 = (HHZ0301Row)this.DataRows[0][recno_];
				switch (outrec_.FieldName.ToString())
				{
					// C302, C602, C701, C702 and C710 print one amount in two parts. '小数部'
					// replaces the text with GetSenStrFromKingaku of the raw row value and clears
					// IsMinus. '整数部' keeps the text before the first '.', e.g. "850.25" gives
					// "850", which needs a '.' present. Empty text is untouched.
					case "HHZ030_D_1_C302":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C302);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ030_D_1_C602":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C602);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ030_D_1_C701":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C701);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ030_D_1_C702":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C702);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ030_D_1_C710":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C710);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ030_D_1_C421":
						// 個別判定要素 names the column that decides. The field is hidden when that
						// column is 0, and it is left unchanged when the column is non-zero or the
						// element is not listed.
						switch (outrec_.Jyoken.個別判定要素)
						{
							case "C411":
								if (row0.C411 == 0)
									outrec_.IsPrint = false;
								break;
							case "C511":
								if (row0.C511 == 0)
									outrec_.IsPrint = false;
								break;
							case "C531":
								if (row0.C531 == 0)
									outrec_.IsPrint = false;
								break;
						}
						break;
					case "HHZ030_D_1_C422":
						switch (outrec_.Jyoken.個別判定要素)
						{
							case "C412":
								if (row0.C412 == 0)
									outrec_.IsPrint = false;
								break;
							case "C413":
								if (row0.C413 == 0)
									outrec_.IsPrint = false;
								break;
						}
						break;
					// These field names have no form prefix; each one is hidden when its
					// same-named column is 0.
					case "PRINT_C710":
						if (row0.C710 == 0)
							outrec_.IsPrint = false;
						break;
					case "PRINT_C720":
						if (row0.C720 == 0)
							outrec_.IsPrint = false;
						break;
					case "PRINT_C730":
						if (row0.C730 == 0)
							outrec_.IsPrint = false;
						break;
					case "PRINT_C740":
						if (row0.C740 == 0)
							outrec_.IsPrint = false;
						break;
				}
				//jyokenに判定パターンが入っていたら印字の可否を変える
				try
				{
					// Keyed only by 個別判定要素: HANTEI passes the row's C1 to HyokaPatternHantei, and
					// PATTERN1/PATTERN2 set IsPrint from camelPatternNum, overriding earlier
					// results. Exceptions here are caught and discarded.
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
				HHZ0301Row row0 = (HHZ0301Row)this.DataRows[0][recno_];
				switch (fieldname_.ToString())
				{
					case "HHZ030_D_1_C102":
						// Finds HHZ0501 rows whose C1 equals this row's C1 with a DataTable.Select
						// filter. The result is true only if a match exists and the first match
						// has F1 set, so no match gives false.
						HHZ0501Row[] rows0 = (HHZ0501Row[])this.DataManager.T.Tables["HHZ0501"].Select("C1=" +  row0.C1.ToString());
						if(rows0.Length!=0 && rows0[0].F1)
							return true;
						else
							return false;
					case "HHZ030_D_1_C210":
						// The size class C401 comes from the HHZ0121 row at the same recno_; only
						// the exact text '大会社' gives true.
						if (((HHZ0121Row)this.DataRows[2][recno_]).C401 == "大会社")
							return true;
						else
							return false;
					case "HHZ030_D_1_C211":
					case "HHZ030_D_1_C213":
					case "HHZ030_D_1_C220":
						// Any of the three 中会社 variants gives true, and other classes give false.
						switch (((HHZ0121Row)this.DataRows[2][recno_]).C401)
						{
							case "中会社（0.90）":
							case "中会社（0.75）":
							case "中会社（0.60）":
								return true;
							default:
								return false;
						}
					case "HHZ030_D_1_C221":
					case "HHZ030_D_1_C222":
					case "HHZ030_D_1_C223":
					case "HHZ030_D_1_C230":
						if (((HHZ0121Row)this.DataRows[2][recno_]).C401 == "小会社")
							return true;
						else
							return false;
					case "HHZ030_D_1_C310":
						// True only when C302 is non-zero.
						if (row0.C302 != 0m)
							return true;
						else
							return false;
					case "HHZ030_D_1_C501":
					case "HHZ030_D_1_C503":
					case "HHZ030_D_1_C521":
					case "HHZ030_D_1_C523":
					case "HHZ030_D_1_C541":
					case "HHZ030_D_1_C660":
						DB.HHZ0101Row rowHHZ0101 = (DB.HHZ0101Row)this.DataRows[1][recno_];
						// Uses the HHZ0101 row and is true when either C210 or C310 is 0. For
						// example, C210 = 0 with C310 = 5 gives true, while both non-zero gives
						// false.
						if (rowHHZ0101.C210 == 0 || rowHHZ0101.C310 == 0)
							return true;
						else
							return false;
					default:
						// Fields not listed give false.
						return false;
				}
			}
		}
	}
}
