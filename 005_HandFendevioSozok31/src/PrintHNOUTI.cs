/*
 * Prints the HNOUTI form from the HNOUTI1 table, sorted by C10. The draw class registers text,
 * boolean and row-number callbacks. The text callback trims C14 and shows the ratio line only when
 * both ratio parts are non-zero. The boolean callback depends on C22 and C31.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;

using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
	class PrintHNOUTI : SozokuPrintClass
    {
		public PrintHNOUTI(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawHNOUTI(id_,"SozokPrn31.dll",dm_));
			DBID = "HNOUTI1";
			SortCol = "C10";
		}

		class DrawHNOUTI : SozokuDrawClass
		{
			public DrawHNOUTI(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
				onDataRowNo += new DataRowNo(GetDataRowNo);
			}

			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				string st = outrec_.FieldName.ToString();

				if (st == "HNOUTI_D_1_C14")
				{
					// Only the first text slot is trimmed, and other fields pass through
					// untouched.
					outrec_.Text[0] = outrec_.Text[0].Trim();
				}
				else if (st == "PRINT_Wariai")
				{
					DB.HNOUTI1Row row = (DB.HNOUTI1Row)(DataRows[0][recno_]);

					// The two parts are multiplied, so either one being zero hides the line. For
					// example, C133 "1" and C134 "0" give 0, so IsPrint becomes false.
					if (SozokuUtility.StringToDecimal(row.C133)* SozokuUtility.StringToDecimal(row.C134) != 0)
					{
						st = outrec_.Jyoken.個別判定要素;
						// The "Title" variant keeps its text as is, and only the "Data" variant is
						// rewritten to the "<C133>／<C134>" form.
						if (st == "Title")
						{

						}
						else if (st == "Data")
						{
							outrec_.Text[0] = SozokuUtility.StringWariai(row.C133) + "／" + SozokuUtility.StringWariai(row.C134);
						}
					}
					else
					{
						outrec_.IsPrint = false;
					}
				}
			}

			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				DB.HNOUTI1Row row1_2 = null;
				string st = fieldname_.ToString();
				if (st == "HNOUTI_D_1_C136")
				{
					row1_2 = (DB.HNOUTI1Row)(DataRows[0][recno_]);
					// True when either C22 or C31 is positive. Every other field, and this field
					// when both are zero or negative, returns false.
					if (row1_2.C22 > 0 || row1_2.C31 > 0)
					{
						return true;
					}
					else
					{
						return false;
					}
				}
				return false;
			}
		}
	}
}
