/*
 * Prints the HHZ080 form from the HHZ0801 table, sorted by VIEWIDX, through a single draw class.
 * When items are selected, it adds rows to that draw class from HHZ0101 (matched on C10), then
 * HHZ0121 and HHZ0201 (both matched on VIEWIDX). The draw class registers two callbacks. One sets
 * the text or visibility of conditional fields. The other returns a per-field boolean driven by
 * values in those related rows.
 */
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Data;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
	class PrintHHZ080 : SozokuPrintClass
    {
		public PrintHHZ080(string id_, DataManager dm_) : base(id_, dm_)
		{
			drawClasses.Add(new DrawHHZ080("HHZ080","SozokPrn31.dll",dm_));
			DBID = "HHZ0801";
			SortCol = "VIEWIDX";
		}

		public override void SetSelectedItems(string columnName_, int value_)
		{
			base.SetSelectedItems(columnName_, value_);
			// Append order fixes the DataRows slots the draw class reads: 1 is HHZ0101, 2 is
			// HHZ0121 and 3 is HHZ0201, so reordering these calls breaks the casts below.
			SetSelectedItems_Append(columnName_, value_, "C10", "HHZ0101", (SozokuDrawClass)drawClasses[0]);
			SetSelectedItems_Append(columnName_, value_, "VIEWIDX", "HHZ0121", (SozokuDrawClass)drawClasses[0]);
			SetSelectedItems_Append(columnName_, value_, "VIEWIDX", "HHZ0201", (SozokuDrawClass)drawClasses[0]);
		}

		class DrawHHZ080 : SozokuDrawClass
		{
			public DrawHHZ080(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_)
			{
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}

			private void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_)
			{
				DB.HHZ0801Row row = (DB.HHZ0801Row)(DataRows[0][recno_]);
				DB.HHZ0101Row row1_2 = null;
				try
				{
					// Any exception in these cases, such as a failed cast or a missing row at
					// recno_, is swallowed by the empty catch and leaves outrec_ unchanged.
					switch (outrec_.Jyoken.個別判定要素)
					{
						case "HANTEI":
							row1_2 = (DB.HHZ0101Row)(DataRows[1][recno_]);
							HyokaPatternHantei(row.C1);
							break;
						case "HANTEI2":
							row1_2 = (DB.HHZ0101Row)(DataRows[1][recno_]);
							// For example, C19=28 with C20=4 gives "37", while C19=28 with C20=3
							// gives "38".
							if (row1_2.C19 >= 29 || (row1_2.C19 == 28 && row1_2.C20 >= 4))
							{
								outrec_.Text[0] = "37";
							}
							else
							{
								outrec_.Text[0] = "38";
							}
							break;
						case "PATTERN1":
							// camelPatternNum is read from base-class state here, so PATTERN1 and
							// PATTERN2 are only printed when it equals 1 or 2 respectively.
							outrec_.IsPrint = camelPatternNum == 1 ? true : false;
							break;
						case "PATTERN2":
							outrec_.IsPrint = camelPatternNum == 2 ? true : false;
							break;
					}
				}
				catch
				{
				}
			}

			/// <summary>
			/// Rows are fetched from slots 0, 2 and 3 before the switch, so those slots must hold a
			/// row at recno_ even for fields that fall to the default false.
			/// </summary>
			private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				DB.HHZ0801Row row = (DB.HHZ0801Row)(DataRows[0][recno_]);
				DB.HHZ0121Row row1_2 = (DB.HHZ0121Row)(DataRows[2][recno_]);
				DB.HHZ0201Row row1_3 = (DB.HHZ0201Row)(DataRows[3][recno_]);
				string st = fieldname_.ToString();

				switch (st)
				{
					case "HHZ080_D_1_C132":
					case "HHZ080_D_1_C152":
						if (row.C101 != 0)
						{
							return true;
						}
						return false;
					case "HHZ080_D_1_C201":
					case "HHZ080_D_1_C202":
					case "HHZ080_D_1_C203":
					case "HHZ080_D_1_C210":
						if (row1_3.C120 == 2)
						{
							return true;
						}
						return false;
					case "HHZ080_D_1_C220":
						// C401 is matched against exact company-size labels, so any label other
						// than these four gives false here. A C120 value of 2 overrides the size
						// checks throughout.
						if (row1_3.C120 != 2 && row1_2.C401 == "大会社")
						{
							return true;
						}
						return false;
					case "HHZ080_D_1_C221":
					case "HHZ080_D_1_C223":
					case "HHZ080_D_1_C230":
						if (row1_3.C120 != 2 &&
							(row1_2.C401 == "中会社（0.90）" || row1_2.C401 == "中会社（0.75）" || row1_2.C401 == "中会社（0.60）"))
						{
							return true;
						}
						return false;
					case "HHZ080_D_1_C231":
					case "HHZ080_D_1_C232":
					case "HHZ080_D_1_C233":
					case "HHZ080_D_1_C240":
						if (row1_3.C120 != 2 && row1_2.C401 == "小会社")
						{
							return true;
						}
						return false;
					case "HHZ080_D_1_C302":
					case "HHZ080_D_1_C303":
					case "HHZ080_D_1_C311":
						if (row.C102 != 0)
						{
							return true;
						}
						return false;
					case "HHZ080_D_1_C401":
						// HHZ0501 is filtered with the expression "C1=<row.C1>". The result is
						// true only when at least one row matches and the first match has F1 set.
						DB.HHZ0501Row[] row0501 = (DB.HHZ0501Row[])DataManager.T.Tables["HHZ0501"].Select("C1=" + row.C1.ToString());
						if (row0501.Length != 0 && row0501[0].F1)
						{
							return true;
						}
						return false;
					default:
						return false;
				}
			}
		}
	}
}
