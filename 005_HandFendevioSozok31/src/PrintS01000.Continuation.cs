/*
 * Decides, for every output record of a continuation page, whether it prints and with what text,
 * one heir per recno_. The constructor attaches JyokenPrint, Zero and the shared personal-number
 * lookup to the hooks of the base draw class. JyokenPrint keeps state across calls. The HANTEI
 * record loads the rows at recno_ into camelS010001Row and camelKSOZK11Row and sets
 * camelPatternNum, and every later record for that recno_ reads those values, so HANTEI must be
 * evaluated first. Zero answers, per field, whether a zero value may print, and OnEditData
 * overwrites postal and phone fields when IsTest is set.
 */
using System;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;
using Object = System.Object;

namespace Hand.Fendevio.Sozok31
{
	partial class PrintS01000
	{
		#region 印刷描画クラス
		/// <summary>
		/// Draws continuation pages with several heirs per page; recno_ indexes the arrays built
		/// from the second selected row on.
		/// </summary>
		class DrawS01001 : Print.SozokuDrawClass
		{
			#region コンストラクタ
			public DrawS01001(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				// Same hook set as the first page class.
				onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
				onGetMynumber += new InvokeGetMynumber(PrintSozokuCommonCls.GetMyNumber_Sozok);
			}
			#endregion

			#region 印刷判定メソッド
			/// <summary>
			/// Mirrors the first page logic; differences are noted where they occur.
			/// </summary>
			private void JyokenPrint(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, DataManager dm_, int recno_)
			{
				if (outrec_.Jyoken.個別判定要素 == "HANTEI")
				{
					// The HANTEI record itself never prints; it only loads rows and sets the
					// pattern that later records read.
					outrec_.IsPrint = false;

					#region 自動作成フィールド 個別処理
					// Shares the static caches with DrawS01000, so the two classes must not
					// evaluate records interleaved.
					camelS010001Row = null;
					camelKSOZK11Row = null;
					// Both caches were just cleared, so a recno_ past the end of either array
					// leaves null rather than the previous heir's row. The two arrays are checked
					// separately because their lengths can differ.
					if (this.DataRows[0].Length > recno_)
					{
						camelS010001Row = (DB.S010001Row)this.DataRows[0][recno_];
					}
					if (this.DataRows[1].Length > recno_)
					{
						camelKSOZK11Row = (DB.KSOZK11Row)this.DataRows[1][recno_];
					}
					#endregion

					//判定
					#region camelKSOZK11Row に関する判定

					if (camelKSOZK11Row == null)
					{
						// With no KSOZK11 row the pattern is 0, which makes every PATTERN and 個人番号
						// check below evaluate false; returning here also skips both field
						// switches.
						camelPatternNum = 0;
						return;
					}
					else if (camelKSOZK11Row.C1001 == 0 && camelKSOZK11Row.C1011 == 0)
					{
						// C1001 and C1011 pick the layout: both 0 gives 1, C1001 0 with C1011 1
						// gives 2, and anything else gives 3, for example C1001 0 with C1011 2.
						camelPatternNum = 1;
					}
					else if (camelKSOZK11Row.C1001 == 0 && camelKSOZK11Row.C1011 == 1)
					{
						camelPatternNum = 2;
					}
					else
					{
						camelPatternNum = 3;
					}
					#endregion
				}
				else if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
				{
					#region camelPatternNum
					outrec_.IsPrint = (camelPatternNum == 1) ? true : false;
					#endregion
				}
				else if (outrec_.Jyoken.個別判定要素 == "PATTERN2")
				{
					#region camelPatternNum
					outrec_.IsPrint = (camelPatternNum == 2) ? true : false;
					#endregion
				}
				else if (outrec_.Jyoken.個別判定要素 == "PATTERN3")
				{
					#region camelPatternNum
					// PATTERN3 records print under pattern 2 as well as 3, so a pattern 2 heir
					// gets both the PATTERN2 and the PATTERN3 records.
					outrec_.IsPrint = (camelPatternNum == 2 || camelPatternNum == 3) ? true : false;
					#endregion
				}
				else if (outrec_.Jyoken.個別判定要素 == "個人番号")//上で対応した
				{
					#region camelPatternNum
					//個人番号をマイナンバー製品の認証鍵使って出力するかの判定
					outrec_.IsPrint = (camelPatternNum == 1) ? true : false;
					if (outrec_.IsPrint)
					{
						// COMPLETEAREA records print on pattern 1 alone; every other drawing code
						// also needs a non-empty C1100, a password from CipherD and the setting.
						if (outrec_.Code != Lambda.Print.DrawCode.COMPLETEAREA)
						{
							// Unlike the first page, personal IDs here also need the
							// IsS01000_T_P_2_1 setting.
							outrec_.IsPrint = (camelKSOZK11Row.C1100 != string.Empty
								&& base.DataManager.CipherD.GetPassword() != string.Empty
								&& ConfigManager.GetInstance().Setting.SozokSetting.IsS01000_T_P_2_1) ?
								true : false;
						}
					}
					#endregion
				}

				//個別対応
				switch (outrec_.FieldName.ToString())
				{
					#region PRINT_HEISEI	//20170823平成29年度対応
					case "PRINT_HEISEI":
						// The era is hidden when the inheritance year is zero.
						if (dm_["X_SOZOKUDAYyy"].I == 0) { outrec_.IsPrint = false; }
						break;
					#endregion
					default:
						break;
				}

				#region 自動作成フィールド 個別処理
				// The field cases below read both cached rows, so when either is missing the
				// visibility decided above is left as it is.
				if (camelKSOZK11Row == null || camelS010001Row == null)
				{
					return;
				}
				switch (outrec_.FieldName.ToString())
				{
					#region 機密項目
					// KSOZK1_D_2_C11 is not handled on continuation pages.
					case "KSOZK1_D_2_C10":
					case "S01000_D_1_C3":
						if (outrec_.IsPrint)
						{
							// This only narrows a record that already prints: under pattern 3 it
							// follows IsTP1_1_2, and under any other pattern the record stays
							// printed.
							outrec_.IsPrint = (camelPatternNum == 3) ? ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2 : true;
						}
						break;
					case "KSOZK1_D_2_C1012":
					case "KSOZK1_D_2_C1014":
						if (outrec_.IsPrint)
						{
							// Records under the 個人番号 condition keep printing; any other condition
							// follows IsTP1_1_2.
							outrec_.IsPrint = outrec_.Jyoken.個別判定要素 == "個人番号" ? true : ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2;
						}
						break;
					#endregion
					#region S01000_D_1_C204
					case "S01000_D_1_C204"://分割割合は 　0.00%は出力しない
						DB.S010001Row rw0 = null;
						// Reads the row again by recno_ instead of the cached row; both point at
						// the same slot.
						rw0 = (DB.S010001Row)this.DataRows[0][recno_];
						// A zero ratio is hidden when C1 is not positive or isC39 is set; every
						// other value is formatted by AnbunWariai using KKIHON_T_1_1_2.
						if (rw0.C204 == 0
							&& (rw0.C1 <= 0 || isC39))
						{
							outrec_.IsPrint = false;
						}
						else
						{
							PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, dm_["KKIHON_T_1_1_2"].I, rw0.C204);
						}
						break;
					#endregion
					#region 相続人情報
					case "S01000_D_1_C511":
						if (outrec_.Text[0] != string.Empty && outrec_.IsMinus)
						{
							// Only the first hyphen moves to the front, so 1,000- becomes -1,000;
							// text without a hyphen is left alone.
							int minusIDX = outrec_.Text[0].IndexOf("-");

							if (minusIDX >= 0)
							{
								outrec_.Text[0] = outrec_.Text[0].Remove(minusIDX, 1);
								outrec_.Text[0] = "-" + outrec_.Text[0];
							}
						}
						break;
					case "KSOZK1_D_2_C16":
						if (outrec_.IsPrint)
						{
							if (camelKSOZK11Row.C16 != string.Empty
							|| camelKSOZK11Row.C17 != string.Empty)
							{
								// C16 and C17 go through PattingMoji with widths 3 and 4 and are
								// joined with a full-width dash; with both empty the record is
								// hidden.
								outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C16, 3, false, " ") + "－" + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C17, 4, false, " ");
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;

					case "KSOZK1_D_2_C1015":
						if (outrec_.IsPrint)
						{
							if (camelKSOZK11Row.C1015 != string.Empty
							|| camelKSOZK11Row.C1016 != string.Empty)
							{
								// This uses the same test as KSOZK1_D_2_C1016, so the postal mark
								// and the code either both print or both vanish.
								outrec_.Text[0] = "〒";
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;
					case "KSOZK1_D_2_C1016":
						if (outrec_.IsPrint)
						{
							if (camelKSOZK11Row.C1015 != string.Empty
							|| camelKSOZK11Row.C1016 != string.Empty)
							{
								outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1015, 3, false, " ") + "－" + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1016, 4, false, " ");
							}
							else
							{
								outrec_.IsPrint = false;
							}
						}
						break;
					case "KSOZK1_D_2_C1017":
						if (outrec_.IsPrint)
						{
							// The two parts are joined without a separator.
							outrec_.Text[0] = camelKSOZK11Row.C1017 + camelKSOZK11Row.C1018;
						}
						break;

					case "KSOZK1_D_2_C18":
						if (outrec_.IsPrint)
						{
							if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
							{
								// Text is replaced only for PATTERN1 records; other conditions
								// keep the text already in outrec_.
								outrec_.Text[0] = camelKSOZK11Row.C18 + camelKSOZK11Row.C19;
							}
						}
						break;
					case "KSOZK1_D_2_C20":
						if (outrec_.IsPrint)
						{
							if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
							{
								if (camelKSOZK11Row.C20 != string.Empty
									|| camelKSOZK11Row.C21 != string.Empty
									|| camelKSOZK11Row.C22 != string.Empty)
								{
									// C20, C21 and C22 get widths 6, 4 and 4, are joined by a
									// spaced hyphen and wrapped in full-width parentheses; if all
									// three are empty the record is hidden.
									outrec_.Text[0] = "（" + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C20, 6, true, " ") + " - " + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C21, 4, true, " ") + " - " + PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C22, 4, true, " ") + "）";
								}
								else
								{
									outrec_.IsPrint = false;
								}
							}
						}
						break;
					case "KSOZK1_D_2_C1006":
						if (outrec_.Jyoken.個別判定要素 == "PATTERN1"
							&& outrec_.IsPrint)
						{
							// A zero sum hides the record and returns at once. A zero part becomes
							// two spaces, so C1006 5, C1007 0 and C1008 12 print the C1005 text
							// followed by 5年  月12日相続開始.
							if (camelKSOZK11Row.C1006 + camelKSOZK11Row.C1007 + camelKSOZK11Row.C1008 == 0)
							{
								outrec_.IsPrint = false;
								return;
							}
							outrec_.Text[0] = PrintSozokuCommonCls.PattingMoji(camelKSOZK11Row.C1005, 2, true, "　")
							+ (camelKSOZK11Row.C1006 == 0 ? "  " : camelKSOZK11Row.C1006.ToString())
							+ "年"
							+ (camelKSOZK11Row.C1007 == 0 ? "  " : camelKSOZK11Row.C1007.ToString())
							+ "月"
							+ (camelKSOZK11Row.C1008 == 0 ? "  " : camelKSOZK11Row.C1008.ToString())
							+ "日相続開始";
						}
						break;

					case "KSOZK1_D_2_C1013":
						if (outrec_.Jyoken.個別判定要素 == "個人番号")
						{
							if (outrec_.IsPrint)
							{
								// The composed text is then handed, together with ID and
								// RepeatCount, to MyNumberPrintIsPrintSetting.
								outrec_.Text[0] = camelKSOZK11Row.C1013 + " " + camelKSOZK11Row.C1014 + " " + "個人番号";
								PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, RepeatCount);
							}
							else
							{
								// Under the personal ID condition a non-printing record is
								// explicitly kept hidden.
								outrec_.IsPrint = false;
							}
						}
						break;

					case "KSOZK1_D_2_C23":
						// Uses this record's own KSOZK11 row, unlike the first page's fixed slot
						// 0.
						if (this.DataRows[1].Length > recno_)
						{
							// Text is appended to, not replaced, and a recno_ beyond the KSOZK11
							// array leaves the text unchanged.
							outrec_.Text[0] += (String)this.DataRows[1][recno_]["C24"];
						}
						break;
					#endregion


					default:
						break;
				}
				#endregion
			}
			#endregion
			#region 印字ゼロメソッド
			private bool Zero(Hand.Fendevio.Lambda.Print.FieldNameClass fieldname_, DataManager dm_, int recno_)
			{
				Object obj = null;
				DB.S010001Row rw = null;
				// Read unconditionally, so calculated fields also require a row at recno_.
				rw = (DB.S010001Row)this.DataRows[0][recno_];

				switch (fieldname_.ToString())
				{
					case "KSOZK1_D_2_C25":
						// Age validity comes from the KSOZK11 row at the same recno_, which is
						// read without a length check.
						return PrintSozokuCommonCls.IsValidKSOZKAgeData((DB.KSOZK11Row)this.DataRows[1][recno_], dm_);

					case "S01000_D_1_C104":
					case "S01000_D_1_C401":
					case "S01000_D_1_C511":
						// These fields allow a zero only when C1 is positive.
						return rw.C1 > 0;

					case "S01000_D_1_C204":
					case "S01000_D_1_C205":
						return rw.C1 > 0 && !isC39;//0は出力しない

					case "S01000_D_1_C206":
						return rw.C1 > 0 && isC39;//0は出力したい

					case "S01000_D_1_C502":
						// This counts the S085A01 rows whose C11 equals this row's C2 and whose
						// C23 is 1 or 2. At least one match allows the zero, and a DBNull result
						// refuses it.
						obj = dm_.T.S085A01.Compute("COUNT(VIEWIDX)", "C11=" + rw.C2.ToString() + " AND (C23=1 OR C23=2)");
						if (!(obj is System.DBNull))
						{
							if ((int)obj < 1) return false;
							return true;
						}
						return false;

					default:
						return false;
				}
			}
			#endregion
			#region 原本編集メソッド
			public override void OnEditData(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
			{
				// When IsTest is set, the pattern and personal-number records are hidden outright,
				// and the postal code and phone fields receive fixed digit strings sized to their
				// widths.
				if (IsTest)
				{
					//税理士作成に関する判定＆番号部に関する指示、印影紙に関する指示
					if (outrec_.Jyoken.個別判定要素 == "PATTERN1"
						|| outrec_.Jyoken.個別判定要素 == "PATTERN2"
						|| outrec_.Jyoken.個別判定要素 == "個人番号")
					{
						outrec_.IsPrint = false;
					}

					switch (outrec_.FieldName.ToString())
					{
						case "KSOZK1_D_2_C16":
							outrec_.Text[0] = "999-9999";
							break;
						case "KSOZK1_D_2_C17":
						case "KSOZK1_D_2_C21":
						case "KSOZK1_D_2_C22":
							outrec_.Text[0] = "9999";
							break;
						case "KSOZK1_D_2_C20":
							outrec_.Text[0] = "999999";
							break;
						default:
							break;
					}
				}
			}
			#endregion
			#region 個人番号を出力するか否かを設定
			protected override void onMyNumberPrintIsPrintSetting(ref Lambda.Print.OutRecClass outrec_, string str_, int recno_)
			{
				// Adds ID and RepeatCount and passes the call on to the shared sozoku helper.
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, str_, recno_, RepeatCount);
			}
			#endregion
		}
		#endregion
	}
}
