/*
 * Builds the KSA011 print job from the selected items, keeping only values that match a C2 of a
 * KZYUZO1 row whose C93 is 1. The constructor collects those C2 values once. SetSelectedItems
 * filters the column/value pairs against them and, when any survive, adds a DrawKSA011 and passes
 * the pairs to the base keyed on "C1". DrawKSA011 hooks per-field handlers that rewrite or hide
 * text, decide zero printing from the current record, and in test mode hide or widen certain
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
namespace Hand.Fendevio.Sozok31
{
    class PrintKSA011 : SozokuPrintClass
    {
        /// <summary>
        /// Filled by the constructor and only read afterwards; duplicates do no harm because only
        /// membership is checked.
        /// </summary>
        List<int> KZYUZO1_OK_C2_List = new List<int>();
		public PrintKSA011(string id_, DataManager dm_) : base(id_, dm_) {
			DBID = "KSA0111";
            //KZYUZO1データリストを作る
            foreach (DB.KZYUZO1Row row in (DB.KZYUZO1Row[])(base.DataManager.T as DB).KZYUZO1.Select("C93=1"))
            {
                KZYUZO1_OK_C2_List.Add(row.C2);
            }
		}

        public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_) {
            List<string> newcolumnNameList_ = new List<string>();
            List<int> newvalueList_ = new List<int>();

            for (int i = 0; i < columnNameList_.Count; i++)
            {
                // The check uses the value, not the column name. For example, values [3, 7] with
                // an allowed list of [7] keep only the second pair. valueList_ must be at least as
                // long as columnNameList_.
                if (KZYUZO1_OK_C2_List.IndexOf(valueList_[i])>-1)
                {
                    newcolumnNameList_.Add(columnNameList_[i]);
                    newvalueList_.Add(valueList_[i]);

                }
            }
            // When no pair passes, no draw class is added and the base is not called, so nothing
            // is queued for printing.
            if (newcolumnNameList_.Count > 0)
            {
                drawClasses.Add(new DrawKSA011("KSA011", "SozokPrn31.dll", base.DataManager));
                base.SetSelectedItems(newcolumnNameList_, newvalueList_, "C1");
            }
        }
        public Hand.Fendevio.Lambda.Print.DrawClass CreateEmptyDrawClass() {
            drawClasses.Add(new DrawKSA011("KSA011", "SozokPrn31.dll", base.DataManager));
            // Returns the first draw class in the list, which is the one just added only if the
            // list was empty beforehand.
            return (Hand.Fendevio.Lambda.Print.DrawClass)this.drawClasses[0];
		}

        class DrawKSA011 : SozokuDrawClass {
			//------------------
			//コンストラクタ
			//------------------
			public DrawKSA011(string id_, string printdll_, DataManager dm_) : base(id_, printdll_, dm_) {
				// The handlers must be attached here so the base drawing code can call them for
				// each field.
				onDataRowNo += new DataRowNo(GetDataRowNo);
				onJudgeJyoken += new judgeJyoken(JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
			}

            private void JyokenPrint(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, Hand.Fendevio.Lambda.DataManager dm_, int recno_) {
                switch (outrec_.FieldName.ToString()) {
                    case "PRINT_SYUSEI":
                        // With no data rows there is no C2 to look up, so the field is blanked.
                        if (base.DataRows.Length == 0)
                        {
                            outrec_.Text[0] = "";
                        }
                        else
                        {
                            // Finds the KZYUZO1 row whose C2 matches the current record and uses
                            // the first match. If its C31 is "修正", the form prints "（修正）".
                            string C31 = ((DB.KZYUZO1Row[])base.DataManager.T.Tables["KZYUZO1"].Select("C2=" + ((DB.KSA0111Row)base.DataRows[0][recno_]).C2.ToString()))[0].C31;
                            outrec_.Text[0] = (C31 == "修正" ? "（修正）" : "");
                        }
                        break;

                    case "KSA011_D_1_C110":
                    case "KSA011_D_1_C210":
             			outrec_.Text[0] = PrintSozokuCommonCls.Convert_ZokugaraNum(outrec_.Text[0], outrec_.FieldName.ToString());
                        break;
                    case "KSA011_D_1_C106":
                    case "KSA011_D_1_C206":
                        // Replaces the text with the number from GengoNo and leaves the field
                        // blank when that number is zero or negative.
                        int num = Utility.GengoNo(outrec_.Text[0]);
                        outrec_.Text[0] = num > 0 ? num.ToString() : "";
                        break;
                    case "KSA011_D_1_C107":
                    case "KSA011_D_1_C108":
                    case "KSA011_D_1_C109":
                    case "KSA011_D_1_C207":
                    case "KSA011_D_1_C208":
                    case "KSA011_D_1_C209":
                    case "KSA011_D_1_C602":
                    case "KSA011_D_1_C603":
                    case "KSA011_D_1_C604":
                        // These fields print only when they hold a non-zero integer. For example,
                        // "0" or "" is hidden and "12" prints.
                        int chk = 0;
                        if (int.TryParse(outrec_.Text[0], out chk))
                        {
                            if (chk == 0) outrec_.IsPrint = false;
                        }
                        else
                        {
                            outrec_.IsPrint = false;
                        }
                        break;

                }
            }

            /// <summary>
            /// Returns per field whether a zero value should still print, judged from the current
            /// record. Any other field gets false. For C490 the result is true only when C190 is
            /// non-zero and both C401 and C402 are zero.
            /// </summary>
            private bool Zero(FieldNameClass fieldname_, DataManager dm_, int recno_) {
                switch (fieldname_.ToString()) {
                    case "KSA011_D_1_C302":
                        return (int)base.DataRows[0][recno_]["C602"] != 0;
                    case "KSA011_D_1_C322":
                        return (int)base.DataRows[0][recno_]["C612"] != 0;
                    case "KSA011_D_1_C401": 
                    case "KSA011_D_1_C501":
                        return (decimal)base.DataRows[0][recno_]["C190"] != 0;
                    case "KSA011_D_1_C402": 
                    case "KSA011_D_1_C502":
                        return (decimal)base.DataRows[0][recno_]["C290"] != 0;
                    case "KSA011_D_1_C490": 
                       return ((decimal)base.DataRows[0][recno_]["C190"] != 0) && ((decimal)base.DataRows[0][recno_]["C401"]  == 0) && ((decimal)base.DataRows[0][recno_]["C402"] == 0);
                    case "KSA011_D_1_C311":
                        return (decimal)base.DataRows[0][recno_]["C302"] != 0;
                    default:
                        return false;
                }
            }

			//--------------------
			//条件オブジェクト変更
			//--------------------
			public override void OnEditData(ref OutRecClass outrec_) {
				//宣言＆初期化
				string fieldname = (string)outrec_.FieldName.ToString();
				// These changes apply only in test mode, where the correction mark is hidden.
				if(base.IsTest) {
					if(fieldname == "PRINT_SYUSEI") {
						outrec_.IsPrint = false;
						return;
					} else if(fieldname == "KSA011_D_1_C103" || fieldname == "KSA011_D_1_C203") {
						// Moves the box 1 unit left and widens it by 2.15 so the row of
						// placeholder squares fits.
						outrec_.Range = new System.Drawing.RectangleF(outrec_.Range.Location.X - 1, outrec_.Range.Location.Y, outrec_.Range.Width + 2.15f, outrec_.Range.Height);
						outrec_.Text[0] = "□□□□□□□□□□□□□□□";
						return;
					}
				}
			}


        }
    }
}
