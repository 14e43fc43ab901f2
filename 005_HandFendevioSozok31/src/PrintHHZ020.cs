/*
 * Prints the HHZ020 sheet. The print object sets HHZ0201 as its table with VIEWIDX as sort column,
 * and on selection it adds a DrawHHZ020 and calls SetSelectedItems_Append for C10 of HHZ0101. The
 * draw object registers two handlers on its base. JyokenPrint adjusts the text, sign flag or
 * visibility of one output field for record recno_, and Zero returns a per-field yes/no answer.
 * Both read the HHZ0201 row at recno_ in DataRows[0] and choose their rule by the field-name
 * string.
 */
using System;
using static Hand.Fendevio.Sozok31.DB;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31
{
	class PrintHHZ020:SozokuPrintClass
	{
		/// <summary>
		/// 印刷クラス(取引相場のない株式の評価明細書)
		/// </summary>
		public PrintHHZ020(string id_, DataManager dm_)
			: base(id_, dm_)
		{
			this.DBID = "HHZ0201";
			this.SortCol = "VIEWIDX";
		}
		public override void SetSelectedItems(string columnName_, int value_)
		{
			// A new draw object is added on each call, before the base call; the append below
			// always targets drawClasses[0], the first one added.
			this.drawClasses.Add(new PrintHHZ020.DrawHHZ020("HHZ020", "SozokPrn31.dll", this.DataManager));
			base.SetSelectedItems(columnName_, value_);
			//メインテーブルから、主キー加味して取得した時のsortcol値を付加する
			this.SetSelectedItems_Append(columnName_, value_, "C10", "HHZ0101", (SozokuDrawClass)this.drawClasses[0]);
		}

		/// <summary>
		/// 取引相場のない株式の評価明細書の個別印刷クラス
		/// </summary>
		private class DrawHHZ020 : SozokuDrawClass
		{
			public DrawHHZ020(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				this.onJudgeJyoken += new DrawClass.judgeJyoken(this.JyokenPrint);
				this.onJyokenZero += new DrawClass.JyokenZero(this.Zero);
			}
			/// <summary>
			/// 個別項目印字可否共通判定
			/// </summary>
			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				HHZ0201Row row0 = (HHZ0201Row)this.DataRows[0][recno_];
				switch (outrec_.FieldName.ToString())
				{
					// C101, C111 and C501 print one amount in two parts. '小数部' replaces the text
					// with GetSenStrFromKingaku of the raw row value and clears IsMinus. '整数部'
					// keeps what precedes the first '.', so "1234.56" becomes "1234"; that cut
					// needs a '.' in the text. Empty text is left as it is.
					case "HHZ020_D_1_C101":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C101);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ020_D_1_C111":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C111);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					case "HHZ020_D_1_C501":
						if (outrec_.Text[0] == string.Empty)
							break;
						if (outrec_.Jyoken.個別判定要素 == "小数部")
						{
							outrec_.Text[0] = PrintSozokuCommonCls.GetSenStrFromKingaku(row0.C501);
							outrec_.IsMinus = false;
						}
						else if (outrec_.Jyoken.個別判定要素 == "整数部")
						{
							outrec_.Text[0] = outrec_.Text[0].Substring(0, outrec_.Text[0].IndexOf("."));
						}
						break;
					// Shown only when A_C410 is 2, and any other value hides it; C610 and C620
					// below use the same rule.
					case "HHZ020_D_1_C410":
						if (row0.A_C410 == 2)
							break;
						outrec_.IsPrint = false;
						break;
					case "HHZ020_D_1_C610":
						if (row0.A_C610 == 2)
							break;
						outrec_.IsPrint = false;
						break;
					case "HHZ020_D_1_C620":
						if (row0.A_C620 == 2)
							break;
						outrec_.IsPrint = false;
						break;
					case "HHZ020_D_1_C220":
						// Hidden first, then shown again for one variant only: C220 = 1 shows the
						// '非該当' field, C220 = 2 shows the '該当' field, and any other value shows
						// neither.
						outrec_.IsPrint = false;
						switch (row0.C220)
						{
							case 1:
								if (outrec_.Jyoken.個別判定要素 == "非該当")
								{
									outrec_.IsPrint = true;
								}
								break;
							case 2:
								if (outrec_.Jyoken.個別判定要素 == "該当")
								{
									outrec_.IsPrint = true;
								}
								break;
							default:
								break;
						}
						break;
					case "HHZ020_D_1_C1219":
						break;
				}
				//jyokenに判定パターンが入っていたら印字の可否を変える
				try
				{
					// Runs for every field after the switch above, so a PATTERN1 or PATTERN2
					// element overwrites any IsPrint set there; exceptions thrown here are caught
					// and discarded.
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
				HHZ0201Row row0 = (HHZ0201Row)this.DataRows[0][recno_];
				switch (fieldname_.ToString())
				{
					case "HHZ020_D_1_C101":
					case "HHZ020_D_1_C102":
					case "HHZ020_D_1_C103":
					case "HHZ020_D_1_C111":
					case "HHZ020_D_1_C112":
					case "HHZ020_D_1_C113":
						// True for the three listed C800 company types, false for any other text.
						switch (row0.C800)
						{
							case "一般の評価会社":
							case "比準要素数１の会社":
							case "株式等保有特定会社":
								return true;
							default:
								return false;
						}
					case "HHZ020_D_1_C202":
					case "HHZ020_D_1_C203":
						switch (row0.C800)
						{
							case "一般の評価会社":
							case "比準要素数１の会社":
								return true;
							default:
								return false;
						}
					case "HHZ020_D_1_C302":
					case "HHZ020_D_1_C303":
						if (row0.C301 != 0m)
							return true;
						else
							return false;
					case "HHZ020_D_1_C501":
					case "HHZ020_D_1_C502":
					case "HHZ020_D_1_C503":
						// All four flags must equal 1, and a single other value gives false;
						// fields not listed also give false.
						if (row0.C410 == 1 && row0.C610 == 1 && row0.C620 == 1 && row0.C710 == 1)
							return true;
						else
							return false;
					default:
						return false;
				}
			}
		}
	}
}
