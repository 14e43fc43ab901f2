/*
 * Prints the HHZ0C1 form from the HHZ0401 table, sorted by VIEWIDX, and adds matching HHZ0121 rows
 * by VIEWIDX when items are selected. The draw class hides the C1103 and C1203 lines based on
 * their type label and amount. It also fills the size and formula text from the HHZ0121 C401 size
 * label. Its boolean callback gives true for C1103 and C1203, and the row's F1 flag for the C12xx
 * group.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

using Hand.Fendevio.Sozok31.Print;

using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
	class PrintHHZ0C1 : SozokuPrintClass
    {
		public PrintHHZ0C1(string id_, DataManager dm_) : base(id_, dm_)
		{
			// The draw class takes the id passed in rather than a fixed one, unlike the other
			// forms that name theirs explicitly.
			drawClasses.Add(new DrawHHZ0C1(id_, "SozokPrn31.dll", dm_));
			DBID = "HHZ0401";
			SortCol = "VIEWIDX";
		}

		public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
		{
			base.SetSelectedItems(columnNameList_, valueList_);
			// This is the only appended table, so DataRows[1] holds HHZ0121 rows for the
			// PRINT_Kibo and PRINT_Shiki cases.
			SetSelectedItems_Append(columnNameList_, valueList_, "VIEWIDX", "HHZ0121", (SozokuDrawClass)drawClasses[0]);
		}

		class DrawHHZ0C1 : SozokuDrawClass
		{
			public DrawHHZ0C1(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}

			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				DB.HHZ0401Row row = (DB.HHZ0401Row)(DataRows[0][recno_]);
				string st = outrec_.FieldName.ToString();

				if (st == "HHZ040_D_1_C1103")
				{
					// With no condition key, the line is hidden only when it is the "株式等保有特定会社"
					// type and its amount is zero. With a key, it is hidden whenever C1102 differs
					// from that key.
					if (outrec_.Jyoken.個別判定要素 == "" && row.C1102 == "株式等保有特定会社" && row.C1103 == 0)
					{
						outrec_.IsPrint = false;
					}
					else if(outrec_.Jyoken.個別判定要素 != "" && row.C1102 != outrec_.Jyoken.個別判定要素)
					{
						outrec_.IsPrint = false;
					}
				}
				else if(st == "HHZ040_D_1_C1203")
				{
					// C1203 additionally depends on F1. With no key, a zero amount is hidden when
					// F1 is false or the type is "株式等保有特定会社". With a key, it is hidden on a type
					// mismatch or when F1 is false with a zero amount.
					if (outrec_.Jyoken.個別判定要素 == "" && 
						(!row.F1 || row.C1202 == "株式等保有特定会社") && 
						row.C1203 == 0)
					{
						outrec_.IsPrint = false;
					}
					else if (outrec_.Jyoken.個別判定要素 != "" && row.C1202 != outrec_.Jyoken.個別判定要素)
					{
						outrec_.IsPrint = false;
					}
					else if(outrec_.Jyoken.個別判定要素 != "" && !row.F1 && row.C1203 == 0)
					{
						outrec_.IsPrint = false;
					}
				}
				else if (st == "PRINT_Kibo")
				{
					DB.HHZ0121Row row1_2 = (DB.HHZ0121Row)(DataRows[1][recno_]);
					// The three "中会社" labels collapse to one text, and any label that is not "大会社"
					// or one of those falls to "小会社".
					switch (row1_2.C401)
					{
						case "大会社":
							outrec_.Text[0] = "大会社";
							break;
						case "中会社（0.90）":
						case "中会社（0.75）":
						case "中会社（0.60）":
							outrec_.Text[0] = "中会社";
							break;
						default:
							outrec_.Text[0] = "小会社";
							break;
					}
				}
				else if (st == "PRINT_Shiki")
				{
					DB.HHZ0121Row row1_3 = (DB.HHZ0121Row)(DataRows[1][recno_]);
					// Uses the same C401 grouping as PRINT_Kibo, with each size group getting its
					// own formula text. Unknown labels take the last formula.
					switch (row1_3.C401)
					{
						case "大会社":
							outrec_.Text[0] = "①又は②";
							break;
						case "中会社（0.90）":
						case "中会社（0.75）":
						case "中会社（0.60）":
							outrec_.Text[0] = "①（又は②）×Ｌ＋②（又は③）×（１－Ｌ）";
							break;
						default:
							outrec_.Text[0] = "(①×0.5＋②(又は③)×0.5)又は(②(又は③))";
							break;
					}
				}
			}

			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				DB.HHZ0401Row row1_1 = (DB.HHZ0401Row)(DataRows[0][recno_]);
				string st = fieldname_.ToString();

				switch (st)
				{
					case "HHZ040_D_1_C1103":
						return true;
					case "HHZ040_D_1_C1203":
						return true;
					case "HHZ040_D_1_C1201":
					case "HHZ040_D_1_C1211":
					case "HHZ040_D_1_C1212":
					case "HHZ040_D_1_C1213":
						// For these four fields the result follows the row's F1 flag directly.
						return row1_1.F1;
					default:
						return false;
				}
			}
		}
	}
}
