/*
 * Prints the HSANRI list from the HSANRI1 table, sorted by VIEWIDX, at 14 rows per page. The
 * parameterless selection trims empty rows, keyed on C1, and sets the page count. The list
 * overload runs that first, then keeps only the whole pages that contain a row matching a selected
 * column/value pair. Afterwards it recounts the pages. The draw class hides C232 and C233 fields
 * when their value is zero.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
	class PrintHSANRI : SozokuPrintClass
    {
		private int ROWNUM_PERPAGE = 14;
		public PrintHSANRI(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawHSANRI(id_, "SozokPrn31.dll", dm_));
			DBID = "HSANRI1";
			SortCol = "VIEWIDX";
		}

		public override void SetSelectedItems()
		{
			base.SetSelectedItems();
			// TrimEmptyRow returns the remaining row count. Page count is the ceiling of count/14
			// with a minimum of 1, so 29 rows give (29+13)/14 = 3 pages.
			int iNum = PrintSozokuCommonCls.TrimEmptyRow(ref ((SozokuDrawClass)DrawClasses[0]).DataRows[0], DataManager.T.Tables[DBID], new string[] { "C1" });
			((SozokuDrawClass)DrawClasses[0]).MaxPageNo = iNum > 0 ? (iNum + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
		}

		public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_)
		{
			if (columnNameList_.Count <= 0) return;
			SetSelectedItems();

			List<DB.HSANRI1Row> rows = new List<DB.HSANRI1Row>();
			foreach (DataRow row in ((DrawClass)DrawClasses[0]).DataRows[0])
			{
				rows.Add(row as DB.HSANRI1Row);
			}

			List<int> pageList = new List<int>();
			for (int i = 0; i < columnNameList_.Count; i++)
			{
				// Any "=" is stripped from the column name before use. The cell is then cast
				// straight to int, so the column must hold boxed int values.
				string sCol = columnNameList_[i].ToString().Replace("=", "");
				int iValue = valueList_[i];
				for (int j = 0; j < rows.Count; j++)
				{
					// Only the first matching row is used for each pair, and its page is recorded
					// once even if several pairs hit the same page.
					if ((int)rows[j][sCol] == iValue)
					{
						if (pageList.IndexOf(j / ROWNUM_PERPAGE + 1) >= 0) break;
						pageList.Add(j / ROWNUM_PERPAGE + 1);
						break;
					}
				}
			}

			// Pages are removed from last to first, and rows within a page from last to first.
			// This keeps earlier indexes valid during RemoveAt, and the bound check skips slots
			// past the end of a short final page.
			for (int i = ((SozokuDrawClass)DrawClasses[0]).MaxPageNo; i > 0; i--)
			{
				if (pageList.IndexOf(i) < 0)
				{
					for (int j = ROWNUM_PERPAGE - 1; j >= 0; j--)
					{
						if ((i-1)*ROWNUM_PERPAGE+j < rows.Count)
							rows.RemoveAt((i - 1) * ROWNUM_PERPAGE + j);
					}
				}
			}
			((SozokuDrawClass)DrawClasses[0]).DataRows[0] = rows.ToArray();
			// For example, with 30 rows and a single match at index 20, page 2 is kept. Rows 28–29
			// and 0–13 are removed, leaving 14 rows and one page.
			int sangenum = ((SozokuDrawClass)DrawClasses[0]).DataRows[0].Length;
			((SozokuDrawClass)DrawClasses[0]).MaxPageNo = sangenum > 0 ? (sangenum + (ROWNUM_PERPAGE - 1)) / ROWNUM_PERPAGE : 1;
		}

		class DrawHSANRI : SozokuDrawClass
		{
			public DrawHSANRI(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
			}

			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				DB.HSANRI1Row row = (DB.HSANRI1Row)(DataRows[0][recno_]);
				string st = outrec_.FieldName.ToString();

				if (st == "HSANRI_D_1_C232" || st == "PRINT_C232")
				{
					// Both the data field and the PRINT_C232 label are hidden together when C232
					// is zero.
					if (row.C232 == 0)
					{
						outrec_.IsPrint = false;
					}
				}
				else if (st == "PRINT_C233")
				{
					// C233 is a string, so it is converted to a decimal before the zero test.
					if (SozokuUtility.StringToDecimal(row.C233) == 0)
					{
						outrec_.IsPrint = false;
					}
				}
			}
		}
	}
}
