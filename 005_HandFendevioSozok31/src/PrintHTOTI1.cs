/*
 * Builds the print job for the HTOTI11 table. Each data row becomes an HTOTI1 form, optionally
 * followed by HTOTI2 and HTOTI3 forms that read the same row. The nested draw classes register
 * JyokenPrint (and, for DrawHTOTI1, Zero) with the base draw class. That class calls them for each
 * output field with a record number, so they can hide the field or rewrite its text from the row's
 * columns. The constructor starts with one DrawHTOTI1 that holds all rows. SetSelectedItems must
 * run after the base has loaded those rows, because it reads them from drawClasses[0] and then
 * replaces the collection with one draw object per form and row. HTOTI2DataExists decides whether
 * the second form is printed when printing by BySozokuShakuChigai.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.Print;
using DB = Hand.Fendevio.Sozok31.DB;
using Sub = Hand.Fendevio.Sozok31.Print;

namespace Hand.Fendevio.Sozok31 {
	class PrintHTOTI1 : SozokuPrintClass {
		/// <summary>
		/// Draws the first form; its handlers read row recno_ from DataRows[0], so that array must
		/// be filled before drawing starts.
		/// </summary>
		class DrawHTOTI1 : SozokuDrawClass {
			public DrawHTOTI1(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_) {
				this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
				// Zero's true/false result for a field is handed back to the base draw class
				// through this event.
				this.onJyokenZero += new Lambda.Print.DrawClass.JyokenZero(Zero);
			}

			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
				DB.HTOTI11Row Drrow = (DB.HTOTI11Row)this.DataRows[0][recno_];

				switch (outrec_.FieldName.ToString()) {
					case "HTOTI1_D_1_C13":
						// A stored "0" hides the field; any other value is replaced by the text
						// from Utility.GengoString(5), so the stored value itself is never
						// printed.
						if (outrec_.Text[0] == "0") {
							outrec_.IsPrint = false;
						}
						else {
							outrec_.Text[0] = Utility.GengoString(5);
						}
						break;
					case "HTOTI1_D_1_C117":
					case "HTOTI1_D_1_C118":
					case "PRINT_C117":
						// The pair and its PRINT_ label print only when both C117 and C118 are
						// non-zero; the product is zero if either is zero, e.g. 3 * 0 = 0 hides
						// all three fields.
						if (Drrow.C117 * Drrow.C118 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "HTOTI1_D_1_C127":
					case "HTOTI1_D_1_C128":
					case "PRINT_C127":
						// Same pairing rule for C127 and C128.
						if (Drrow.C127 * Drrow.C128 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "HTOTI1_D_1_C137":
					case "HTOTI1_D_1_C138":
					case "PRINT_C137":
						// Same pairing rule for C137 and C138.
						if (Drrow.C137 * Drrow.C138 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "HTOTI1_D_1_C112":
						// 個別判定要素 tells which slot of the layout this field sits in. In the "側方"
						// slot it prints only when C112 is "側方路線価" and C111 is 2. In the "二方" slot
						// it is hidden for "側方路線価" with C111 0 or 1, or when C112 is empty. Any
						// other 個別判定要素 leaves it printed.
						if (outrec_.Jyoken.個別判定要素 == "側方") {
							if (Drrow.C112 == "側方路線価") {
								if (Drrow.C111 != 2) { //私道以外
									outrec_.IsPrint = false; //表示しない
								}
							}
							else {
								outrec_.IsPrint = false; //表示しない
							}
						}
						else if (outrec_.Jyoken.個別判定要素 == "二方") {
							if (Drrow.C112 == "側方路線価") {
								if (Drrow.C111 == 0 || //正面
									Drrow.C111 == 1) {  //正面（私道に接面）
									outrec_.IsPrint = false; //表示しない
								}
							}
							else if (Drrow.C112 == String.Empty) {
								outrec_.IsPrint = false; //表示しない
							}
						}
						break;
					case "HTOTI1_D_1_C122":
						// Same slot rule as the C112 case, applied to C122 with C121.
						if (outrec_.Jyoken.個別判定要素 == "側方") {
							if (Drrow.C122 == "側方路線価") {
								if (Drrow.C121 != 2) { //私道以外
									outrec_.IsPrint = false; //表示しない
								}
							}
							else {
								outrec_.IsPrint = false; //表示しない
							}
						}
						else if (outrec_.Jyoken.個別判定要素 == "二方") {
							if (Drrow.C122 == "側方路線価") {
								if (Drrow.C121 == 0 || //正面
									Drrow.C121 == 1) {  //正面（私道に接面）
									outrec_.IsPrint = false; //表示しない
								}
							}
							else if (Drrow.C122 == String.Empty) {
								outrec_.IsPrint = false; //表示しない
							}
						}
						break;
					case "HTOTI1_D_1_C155":
						// Empty text is left alone; otherwise it gets thousands separators and two
						// to four decimals, e.g. a parsed 1234.5 prints as "1,234.50".
						if (outrec_.Text[0] != String.Empty) {
							outrec_.Text[0] = SozokuUtility.StringToDecimal(outrec_.Text[0]).ToString("###,##0.00##");
						}
						break;
					case "HTOTI1_D_1_C181":
						// 個別判定要素 "0" to "7" map onto C181 values 0 to 3: values above 3 drop by 4,
						// so "6" compares against 2. A failed TryParse leaves i at 0.
						int i = 0;
						int.TryParse(outrec_.Jyoken.個別判定要素, out i);
						i = i > 3 ? i - 4 : i;

						// Slots "0" to "3" print only when C182 is non-zero and C251 is zero;
						// slots "4" to "7" print only when both are non-zero. In either case only
						// the slot equal to C181 prints, and any other 個別判定要素 leaves IsPrint
						// unchanged.
						switch (outrec_.Jyoken.個別判定要素) {
							case "0":
							case "1":
							case "2":
							case "3":
								//コンボボックスの選択肢で（１）～（４）を選択した際に、                                                             
								//印刷すべき数値がある場合に記載し、それ以外の場合は記載しません。
								if (Drrow.C182 != 0 && Drrow.C251 == 0) {
									outrec_.IsPrint = (i == Drrow.C181);
								}
								else {
									outrec_.IsPrint = false;
								}
								break;
							case "4":
							case "5":
							case "6":
							case "7":
								if (Drrow.C251 != 0 && Drrow.C182 != 0) {
									outrec_.IsPrint = (i == Drrow.C181);
								}
								else {
									outrec_.IsPrint = false;
								}
								break;
						}
						break;
					case "PRINT_J1":
					case "HTOTI1_D_1_C201":
					case "HTOTI1_D_1_C202":
						// The J1 group is hidden when any J3 input (C221 to C225) or any J2 input
						// (C212, C213, C216) is present, so it prints only when both groups are
						// empty.
						if (Drrow.C221 != String.Empty || Drrow.C222 != String.Empty || Drrow.C223 != String.Empty || Drrow.C224 != String.Empty || Drrow.C225 != 0) {
							outrec_.IsPrint = false;
						}
						else if (Drrow.C212 != String.Empty || Drrow.C213 != String.Empty || Drrow.C216 != 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_J2":
					case "HTOTI1_D_1_C212":
					case "HTOTI1_D_1_C213":
					case "HTOTI1_D_1_C214":
					case "HTOTI1_D_1_C215":
					case "HTOTI1_D_1_C216":
						// The J2 group prints only when all J3 inputs are empty and at least one
						// of C212, C213, C216 is set.
						if (Drrow.C221 != String.Empty || Drrow.C222 != String.Empty || Drrow.C223 != String.Empty || Drrow.C224 != String.Empty || Drrow.C225 != 0) {
							outrec_.IsPrint = false;
						}
						else if (Drrow.C212 == String.Empty && Drrow.C213 == String.Empty && Drrow.C216 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_J3":
					case "HTOTI1_D_1_C221":
					case "HTOTI1_D_1_C222":
					case "HTOTI1_D_1_C223":
					case "HTOTI1_D_1_C224":
					case "HTOTI1_D_1_C225":
						// J3 prints when any of C221 to C225 is set. Together these cases make J1,
						// J2 and J3 exclusive, with J3 taking precedence over J2 and J2 over J1.
						if (Drrow.C221 == String.Empty && Drrow.C222 == String.Empty && Drrow.C223 == String.Empty && Drrow.C224 == String.Empty && Drrow.C225 == 0) {
							outrec_.IsPrint = false;
						}
						break;
					case "PRINT_C234":
					case "HTOTI1_D_1_C234":
					case "HTOTI1_D_1_C235":
						// All three fields are hidden unless both C234 and C235 convert to
						// non-zero. When they print, only the two value fields, not the PRINT_C234
						// label, have their text rewritten through StringWariai.
						if ((SozokuUtility.StringToDecimal(Drrow.C234) * SozokuUtility.StringToDecimal(Drrow.C235) == 0)) {
							outrec_.IsPrint = false;
						}
						else if (outrec_.FieldName.ToString() == "HTOTI1_D_1_C234" || outrec_.FieldName.ToString() == "HTOTI1_D_1_C235") {
							outrec_.Text[0] = SozokuUtility.StringWariai(outrec_.Text[0]);
						}
						break;
					default:
						break;
				}
			}

			/// <summary>
			/// Returns true only for the listed fields under their row conditions; every other
			/// field gets false.
			/// </summary>
			bool Zero(Lambda.Print.FieldNameClass fieldname_, Lambda.DataManager dm_, int recno_) {
				bool HTOTI2ZeroFlg = false;

				DB.HTOTI11Row Drrow = (DB.HTOTI11Row)this.DataRows[0][recno_];
				switch (fieldname_.ToString()) {
					case "HTOTI1_D_1_C202":
						// The comparison needs the exact full-width spaced string in C37;
						// different spacing does not match.
						if (Drrow.C37 == "私　　　　道") {
							HTOTI2ZeroFlg = true;
						}
						break;
					case "HTOTI1_D_1_C216":
						// Flags C216 whenever any J2 input is present, which is the same condition
						// that hides the J1 group in JyokenPrint.
						if (Drrow.C212 != String.Empty || Drrow.C213 != String.Empty || Drrow.C216 != 0) {
							HTOTI2ZeroFlg = true;
						}
						break;
					case "HTOTI1_D_1_C232":
					case "HTOTI1_D_1_C237":
						// For C232 and C237: with both J2 and J3 inputs empty, the field is
						// flagged only when C37 holds the same spaced string. With J3 empty but
						// some J2 input, it is always flagged. With any J3 input, it is not
						// flagged.
						if (Drrow.C221 == String.Empty && Drrow.C222 == String.Empty && Drrow.C223 == String.Empty && Drrow.C224 == String.Empty && Drrow.C225 == 0 &&
							Drrow.C212 == String.Empty && Drrow.C213 == String.Empty && Drrow.C216 == 0) {
							if (Drrow.C37 == "私　　　　道") {
								HTOTI2ZeroFlg = true;
							}
						}
						else if (Drrow.C221 == String.Empty && Drrow.C222 == String.Empty && Drrow.C223 == String.Empty && Drrow.C224 == String.Empty && Drrow.C225 == 0 &&
							(Drrow.C212 != String.Empty || Drrow.C213 != String.Empty || Drrow.C216 != 0)) {
							HTOTI2ZeroFlg = true;
						}
						break;
					default:
						break;
				}
				return HTOTI2ZeroFlg;
			}
		}

		/// <summary>
		/// Draws the second form from the same HTOTI11Row as DrawHTOTI1.
		/// </summary>
		class DrawHTOTI2 : SozokuDrawClass {
			public DrawHTOTI2(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_) {
				this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
			}

			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
				DB.HTOTI11Row Drrow = (DB.HTOTI11Row)this.DataRows[0][recno_];
				bool bShigakukoui = false;

				switch (outrec_.FieldName.ToString()) {
					case "PRINT_WariaiTitle":
					case "PRINT_WariaiData":
						// 個別判定要素 selects whether C331 or C341 must be zero; any other value leaves
						// bShigakukoui false, so the field is hidden.
						switch (outrec_.Jyoken.個別判定要素) {
							case "C335":
								bShigakukoui = (Drrow.C331 == 0);
								break;
							case "C345":
								bShigakukoui = (Drrow.C341 == 0);
								break;
						}
						// Title and data both print only when the selected column is zero and C29
						// and C30 both convert to non-zero. Only the data field's text is
						// rewritten, as the two StringWariai results joined by a full-width slash.
						if (bShigakukoui && SozokuUtility.StringToDecimal(Drrow.C29) * SozokuUtility.StringToDecimal(Drrow.C30) != 0) {
							if (outrec_.FieldName.ToString() == "PRINT_WariaiData") {
								outrec_.Text[0] = SozokuUtility.StringWariai(Drrow.C29) + "／" + SozokuUtility.StringWariai(Drrow.C30);
							}
						}
						else {
							outrec_.IsPrint = false;
						}
						break;
					case "HTOTI2_D_1_C372":
					case "HTOTI2_D_1_C432":
						// These two fields are passed through ConvertForTategaki before printing.
						outrec_.Text[0] = PrintSozokuCommonCls.ConvertForTategaki(outrec_.Text[0]);
						break;
					default:
						break;
				}
			}
		}

		class DrawHTOTI3 : SozokuDrawClass {
			public DrawHTOTI3(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_) {
				this.onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(JyokenPrint);
			}

			void JyokenPrint(ref OutRecClass outrec_, DataManager dm_, int recno_) {
				switch (outrec_.FieldName.ToString()) {
					case "HTOTI3_D_1_C643":
					case "HTOTI3_D_1_C644":
					case "HTOTI3_D_1_C653":
					case "HTOTI3_D_1_C654":
						// The value is read by the field's Column and cast to decimal, so these
						// columns must hold decimals. Zero leaves the text unchanged; 1234567.5
						// would print as "1,234,567.50".
						if ((decimal)this.DataRows[0][recno_][outrec_.FieldName.Column] != 0) {
							outrec_.Text[0] = ((decimal)this.DataRows[0][recno_][outrec_.FieldName.Column]).ToString("##,###,##0.00##");
						}
						break;
					default:
						break;
				}
			}
		}

		public PrintHTOTI1(string id_, DataManager dm_)
			: base(id_, dm_) {

			// This single object holds all rows until SetSelectedItems replaces it.
			drawClasses.Add(new DrawHTOTI1("HTOTI1", "SozokPrn31.dll", dm_));

			this.DBID = "HTOTI11";
			this.SortCol = "C10";
		}

		/// <summary>
		/// HTOTI2の出力要否を判断する。
		/// </summary>
		public static bool HTOTI2DataExists(DB.HTOTI11Row dr_) {
			// A null row counts as having no HTOTI2 data.
			if (dr_ == null) {
				return false;
			}

			// True when C312, C314, C322 or C323 is non-zero, when any listed text column is
			// non-empty, or when any of C331, C341, C351, C361, C371, C381, C431 equals zero; for
			// that last group, zero counts as data.
			if (dr_.C312 != 0 || dr_.C314 != 0 || dr_.C322 != 0 || dr_.C323 != 0 || dr_.C391 != String.Empty || dr_.C401 != String.Empty ||
				dr_.C411 != String.Empty || dr_.C421 != String.Empty ||
				dr_.C441 != String.Empty || dr_.C451 != String.Empty || dr_.C461 != String.Empty || dr_.C462 != String.Empty ||
				dr_.C463 != String.Empty || dr_.C464 != String.Empty || dr_.C465 != String.Empty ||
				dr_.C331 == 0 || dr_.C341 == 0 || dr_.C351 == 0 || dr_.C361 == 0 || dr_.C371 == 0 || dr_.C381 == 0 || dr_.C431 == 0) {
				return true;
			}

			return false;
		}

		/// <summary>
		/// 印刷条件設定
		/// </summary>
		public override void SetSelectedItems(List<string> columnNameList_, List<int> valueList_) {
			// The base call runs first so that drawClasses[0] holds the rows the loop below reads.
			base.SetSelectedItems(columnNameList_, valueList_);

			//印刷対象を再構成する。
			DrawClassCollection list = new DrawClassCollection();
			DB.HTOTI11Row dr;
			DrawHTOTI1 d;
			DrawHTOTI2 d2;
			DrawHTOTI3 d3;

			// Rows are walked in order, each giving HTOTI1 and then its optional HTOTI2 and
			// HTOTI3, so one row's forms stay together. E.g. under BySozokuShakuChigai, two rows
			// where only the first has HTOTI2 data and C211 = 1 yield HTOTI1, HTOTI2, HTOTI3,
			// HTOTI1.
			for (int i = 0; i < ((SozokuDrawClass)drawClasses[0]).DataRows[0].Length; i++) {
				dr = ((SozokuDrawClass)drawClasses[0]).DataRows[0][i] as DB.HTOTI11Row;

				list.Add(d = new DrawHTOTI1("HTOTI1", "SozokPrn31.dll", this.DataManager));
				// Each draw object gets a one-row array, so recno_ 0 in its handlers addresses
				// this row.
				d.DataRows = new DataRow[1][];
				d.DataRows[0] = new DataRow[] { dr };

				// HTOTI2 is always added unless PrintBy is BySozokuShakuChigai; in that mode it is
				// added only when HTOTI2DataExists returns true.
				if (PrintBy != Sub.PrintByFormType.BySozokuShakuChigai || (PrintBy == Sub.PrintByFormType.BySozokuShakuChigai && HTOTI2DataExists(dr))) {
					list.Add(d2 = new DrawHTOTI2("HTOTI2", "SozokPrn31.dll", this.DataManager));
					d2.DataRows = new DataRow[1][];
					d2.DataRows[0] = new DataRow[] { dr };
				}

				// HTOTI3 is added only when C211 equals 1.
				if (dr.C211 == 1) {
					list.Add(d3 = new DrawHTOTI3("HTOTI3", "SozokPrn31.dll", this.DataManager));
					d3.DataRows = new DataRow[1][];
					d3.DataRows[0] = new DataRow[] { dr };
				}
			}

			// The old draw objects are dropped and the rebuilt list becomes the print sequence.
			drawClasses.Clear();
			drawClasses = list;
		}
	}
}
