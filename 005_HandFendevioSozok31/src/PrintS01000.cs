/*
 * Builds the print job for one form and decides, field by field, what appears on it. The
 * constructor registers the first-page draw class and sets two flags from table counts.
 * SetSelectedItems filters S010001 rows and pairs each with the KSOZK11 row that has the same C2.
 * It puts the first pair on page 1 and the remaining pairs on a DrawS01001 continuation class. In
 * DrawS01000, a "HANTEI" condition record must be judged before the PATTERN and 個人番号 records,
 * because it loads the static current rows and sets camelPatternNum, which the later checks read.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;
using Object = System.Object;

namespace Hand.Fendevio.Sozok31
{
	partial class PrintS01000 : Print.SozokuPrintClass
	{
		#region インターフェース無帳票印刷処理
		//宛先を出力したいが、方法はバラバラ。

		#region 変数宣言
		//共用クラス
		static private bool isC39;
		/// <summary>
		/// Static, so the value is shared by every instance; the constructor sets it, and
		/// DrawS01000.Zero reads it.
		/// </summary>
		static private bool isC49;
		/// <summary>
		/// Current row pair for the record being drawn; JyokenPrint resets and reloads both when it
		/// handles a "HANTEI" record.
		/// </summary>
		static private DB.S010001Row camelS010001Row;
		static private DB.KSOZK11Row camelKSOZK11Row;
		#endregion

		#region インスタンス生成
		public PrintS01000(string id_, DataManager dm_)
			: base(id_, dm_)
		{

			//==帳票存在判定をするため、印刷ワークに項目追加
			drawClasses.Add(new DrawS01000("S01000", "SozokPrn31.dll", dm_));

			//個人帳用
			this.DBID = "S010001";

			//二次相続あるかどうか
			Object obj = base.DataManager.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
			// COUNT gives an int, and a DBNull result counts as false; e.g. two KSOZK11 rows with
			// C39=0 give a count of 2, so isC39 becomes true.
			isC39 = (!(obj is System.DBNull)) ? (((int)obj == 0)) ? false : true : false;

			//修正後の法定相続割合あるかどうか
			obj = base.DataManager.T.S085A01.Compute("COUNT(VIEWIDX)", "C23=1 OR C23=2");
			// True when at least one S085A01 row has C23 equal to 1 or 2; DBNull or a count of 0
			// gives false.
			isC49 = (!(obj is System.DBNull)) ? (((int)obj == 0)) ? false : true : false;
		}
		#endregion

		#region 印刷順に用いる個数の変更メソッド(画面から呼ばれる)
		/// <summary>
		/// 項目・値で印刷順設定
		/// </summary>
		/// <param name="columnNameList"></param>
		/// <param name="valueList"></param>
		public override void SetSelectedItems(System.Collections.Generic.List<string> columnNameList, System.Collections.Generic.List<int> valueList)
		{
			// Only a null or empty list rebuilds the selection; a non-empty list leaves the
			// current page data unchanged.
			if (columnNameList == null || columnNameList.Count == 0)
			{
				this.SetSelectedItems();
			}
		}

		/// <summary>
		/// 印刷のリストを選択アイテムだけに設定
		/// </summary>
		public override void SetSelectedItems()
		{
			//==モードによって条件変更
			string dbWhere;
			// The IsTP1_1_1 setting chooses the filter: when it is true, any row with nonzero C1
			// is kept; otherwise at least one of C101, C102 or C105 must also be nonzero.
			if (ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_1)
			{
				dbWhere = "C1<>0";			 // 含む
			}
			else
			{
				dbWhere = "C1<>0 AND (C101<>0 OR C102<>0 OR C105<>0)";// 含まない
			}
			//=====
			DB.S010001Row[] issue156_kSOZK = (DB.S010001Row[])base.DataManager.T.S010001.Select(dbWhere, "VIEWIDX");

			// Lookup of KSOZK11 rows by their C2 key; Dictionary.Add throws if two KSOZK11 rows
			// share a C2 value.
			Dictionary<int, DB.KSOZK11Row> issue156_kSOZKRow = new Dictionary<int, DB.KSOZK11Row>();
			DB.KSOZK11Row issue156_見つかったKSOZKRow = null;

			issue156_kSOZKRow.Clear();
			foreach (DB.KSOZK11Row r in base.DataManager.T.KSOZK11.Rows)
			{
				issue156_kSOZKRow.Add(r.C2, r);
			}

			//-------------------------
			Print.SozokuDrawClass issue156_draw01 = (Print.SozokuDrawClass)drawClasses[0];

			// Two parallel arrays: index 0 holds S010001 rows and index 1 holds the KSOZK11 row
			// with the same C2, at the same position.
			issue156_draw01.DataRows = new DataRow[2][];
			// The length is 0 when no row matched the filter and 1 otherwise, so page 1 never
			// holds more than one record.
			issue156_draw01.DataRows[0] = new DataRow[Math.Min(issue156_kSOZK.Length, 1)];//第1頁
			issue156_draw01.DataRows[1] = new DataRow[Math.Min(issue156_kSOZK.Length, 1)];//第1頁
			if (issue156_kSOZK.Length != 0)
			{
				issue156_draw01.DataRows[0][0] = issue156_kSOZK[0];
				// The dictionary indexer throws if the first row's C2 has no KSOZK11 row, unlike
				// the TryGetValue path used for later rows.
				issue156_draw01.DataRows[1][0] = issue156_kSOZKRow[issue156_kSOZK[0].C2];
			}

			issue156_draw01.MaxPageNo = 1;
			//-------------------------

			if (issue156_kSOZK.Length >= 2)
			{
				// The continuation page is created only when there are at least two selected rows,
				// and it receives every row after the first.
				Print.SozokuDrawClass issue156_draw02 = new DrawS01001("S01001", "SozokPrn31.dll", base.DataManager);

				issue156_draw02.DataRows = new DataRow[2][];
				issue156_draw02.DataRows[0] = new DataRow[issue156_kSOZK.Length - 1];//第２頁
				issue156_draw02.DataRows[1] = new DataRow[issue156_kSOZK.Length - 1];//第２頁

				int issue156_ページ内ページNo = 0;
				foreach (var issue156_パターンもろもろ in issue156_kSOZK)
				{
					// Rows are skipped by C2 rather than by position, so any other row sharing the
					// first row's C2 is also skipped and the last slot stays null.
					if (issue156_パターンもろもろ.C2 != issue156_kSOZK[0].C2)
					{
						issue156_draw02.DataRows[0][issue156_ページ内ページNo] = issue156_パターンもろもろ;

						if (issue156_kSOZKRow.TryGetValue(issue156_パターンもろもろ.C2, out issue156_見つかったKSOZKRow))
						{
							issue156_draw02.DataRows[1][issue156_ページ内ページNo] = issue156_見つかったKSOZKRow;
						}
						else
						{
							// A missing partner is stored as null; JyokenPrint then sets pattern 0
							// for that record.
							issue156_draw02.DataRows[1][issue156_ページ内ページNo] = null;
						}

						issue156_ページ内ページNo++;
					}
				}
				this.drawClasses.Add(issue156_draw02);

				// Rounds up (remaining rows) / 2; e.g. 6 selected rows leave 5, and (5 + 1) / 2
				// gives 3 pages.
				issue156_draw02.MaxPageNo = (issue156_kSOZK.Length - 1 + 2 - 1) / 2;

			}
		}
		#endregion
		#endregion

		#region 印刷描画クラス
		class DrawS01000 : Print.SozokuDrawClass
		{
			#region コンストラクタ
			public DrawS01000(string id_, string printdll_, DataManager dm_)
				: base(id_, printdll_, dm_)
			{
				// Hooks the condition judge, the zero-print decision and the personal-number
				// lookup into the base draw class.
				onJudgeJyoken += new Lambda.Print.DrawClass.judgeJyoken(this.JyokenPrint);
				onJyokenZero += new JyokenZero(Zero);
				onGetMynumber += new InvokeGetMynumber(PrintSozokuCommonCls.GetMyNumber_Sozok);
			}
			#endregion

			#region 印刷判定メソッド
			private void JyokenPrint(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_, DataManager dm_, int recno_)
			{
				if (outrec_.Jyoken.個別判定要素 == "HANTEI")
				{
					outrec_.IsPrint = false;

					#region 自動作成フィールド 個別処理
					camelS010001Row = null;
					camelKSOZK11Row = null;
					// The bound checks matter because DataRows can be shorter than recno_; page
					// 1's arrays hold at most one row.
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
						// Pattern 0 makes every PATTERN and 個人番号 check false; the early return
						// also skips both field switches for this record.
						camelPatternNum = 0;
						return;
					}
					else if (camelKSOZK11Row.C1001 == 0 && camelKSOZK11Row.C1011 == 0)
					{
						// C1001=0 with C1011=0 gives 1, C1001=0 with C1011=1 gives 2, and any
						// other combination gives 3.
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
					// PATTERN3 records print for both pattern 2 and pattern 3.
					outrec_.IsPrint = (camelPatternNum == 2 || camelPatternNum == 3) ? true : false;
					#endregion
				}
				else if (outrec_.Jyoken.個別判定要素 == "個人番号")//上で対応した
				{
					#region camelPatternNum
					//個人番号をマイナンバー製品の認証鍵使って出力するかの判定
					outrec_.IsPrint = (camelPatternNum == 1) ? true : false;
					// Pattern 1 implies the KSOZK11 row is non-null, so C1100 can be read here.
					// Areas other than COMPLETEAREA also need a non-empty C1100 and a non-empty
					// password.
					if (outrec_.IsPrint)
					{
						if (outrec_.Code != Lambda.Print.DrawCode.COMPLETEAREA)
						{
							outrec_.IsPrint = (camelKSOZK11Row.C1100 != string.Empty
								&& base.DataManager.CipherD.GetPassword() != string.Empty) ?
								true : false;
						}
					}
					#endregion
				}

				//個別対応
				switch (outrec_.FieldName.ToString())
				{
					#region ##Normal
					case "X_SHOKUGYO1":
						// The second occupation text is appended to the first in the same field.
						outrec_.Text[0] += dm_["X_SHOKUGYO2"].S;
						break;

					case "X_SOZOKUDAYera":
						// The era is hidden when the year is 0, so a blank date prints no era
						// name.
						if (dm_["X_SOZOKUDAYyy"].I == 0)
						{
							outrec_.IsPrint = false;
						}
						break;
					#endregion

					#region 税理士情報
					case "X_ZEIRISHIADR1":
					case "X_ZEIRISHIADR2":
					case "X_ZEIRISHIADR":
					case "X_ZEIRISHINM":
					case "X_ZEIRISHITYOKUSETUZYUNIN":
					case "X_ZEIRISHIKATAGAKI":
					case "X_ZEIRISHIJIMUSYONM":
					case "X_ZEIRISHITELtel1":
					case "X_ZEIRISHITELtel2":
					case "X_ZEIRISHITELtel3":
						// All tax accountant fields share one visibility rule, taken from the
						// common print pattern.
						outrec_.IsPrint = PrintSozokuCommonCls.IsPrintZeirishi(outrec_, false, PrintSozokuCommonCls.GetZeirishiPrintPattern(false));

						//2つ目の電話番号が空の状態で印刷対象になる場合には、印刷しない
						if (outrec_.IsPrint && outrec_.FieldName.ToString() == "X_ZEIRISHITELtel2")
						{
							// The second phone part is hidden when it is empty and the record is
							// marked 実体なし.
							if (base.DataManager["X_ZEIRISHITELtel2"].S == string.Empty
								&& outrec_.Jyoken.実体なし)
							{
								outrec_.IsPrint = false;
							}
						}

						//アドレス連結
						if (outrec_.IsPrint && outrec_.FieldName.ToString() == "X_ZEIRISHIADR")
							outrec_.Text[0] = base.DataManager["X_ZEIRISHIADR1"].S + base.DataManager["X_ZEIRISHIADR2"].S;
						break;
					#endregion

					#region 修正特例③-2
					case "S01000_T_1_5_11":
						// Moves the first "-" to the front; e.g. "1,234-" becomes "-1,234".
						if (outrec_.Text[0] != string.Empty && outrec_.IsMinus)
						{
							int minusIDX = outrec_.Text[0].IndexOf("-");

							if (minusIDX >= 0)
							{
								outrec_.Text[0] = outrec_.Text[0].Remove(minusIDX, 1);
								outrec_.Text[0] = "-" + outrec_.Text[0];
							}
						}
						break;
					#endregion

					default:
						break;
				}


				#region 自動作成フィールド 個別処理
				// Every case below reads the current rows, so without both of them the IsPrint
				// value set above stands.
				if (camelKSOZK11Row == null || camelS010001Row == null)
				{
					return;
				}
				switch (outrec_.FieldName.ToString())
				{
					#region 機密項目
					case "KSOZK1_D_2_C10":
					case "KSOZK1_D_2_C11":
					case "S01000_D_1_C3":
						if (outrec_.IsPrint)
						{
							// Pattern 3 follows the IsTP1_1_2 setting; the other patterns keep the
							// field printed.
							outrec_.IsPrint = (camelPatternNum == 3) ? ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2 : true;
						}
						break;
					case "KSOZK1_D_2_C1012":
					case "KSOZK1_D_2_C1014":
						if (outrec_.IsPrint)
						{
							outrec_.IsPrint = outrec_.Jyoken.個別判定要素 == "個人番号" ? true : ConfigManager.GetInstance().Setting.SozokSetting.IsTP1_1_2;
						}
						break;
					#endregion
					#region 相続人情報

					case "KSOZK1_D_2_C16":
						if (outrec_.IsPrint)
						{
							if (camelKSOZK11Row.C16 != string.Empty
							|| camelKSOZK11Row.C17 != string.Empty)
							{
								// Hidden when C16 and C17 are both empty; otherwise each part goes
								// through PattingMoji with 3 or 4 and they are joined with a
								// full-width dash.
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
								// Only the postal mark is printed here; the number itself comes
								// from the C1016 case.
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
							outrec_.Text[0] = camelKSOZK11Row.C1017 + camelKSOZK11Row.C1018;
						}
						break;

					case "KSOZK1_D_2_C18":
						if (outrec_.IsPrint)
						{
							if (outrec_.Jyoken.個別判定要素 == "PATTERN1")
							{
								// Only PATTERN1 records are rewritten; other patterns print the
								// field's own text.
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
									// Hidden when C20, C21 and C22 are all empty; otherwise the
									// three parts are joined with " - " inside full-width
									// brackets.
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
						if (outrec_.Jyoken.個別判定要素 == "PATTERN1" && outrec_.IsPrint)
						{
							// All three parts being 0 hides the field. A single zero part prints
							// as two spaces; e.g. 5, 0, 3 gives "…5年  月3日相続開始".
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
						if (outrec_.Jyoken.個別判定要素 == "個人番号" && outrec_.IsPrint)
						{
							// This applies only on 個人番号 records; the common helper then decides
							// whether the number itself is shown.
							outrec_.Text[0] = camelKSOZK11Row.C1013 + " " + camelKSOZK11Row.C1014 + " " + "個人番号";
							PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, RepeatCount);
						}
						break;
					#endregion
					#region S01000_D_1_C204
					case "S01000_D_1_C204"://分割割合は 　0.00%は出力しない
						// The share is hidden when it is 0 and the row has C1 <= 0 or a second
						// inheritance exists; otherwise AnbunWariai formats it.
						if (camelS010001Row.C204 == 0
							&& (camelS010001Row.C1 <= 0 || isC39))
						{
							outrec_.IsPrint = false;
						}
						else
						{
							PrintSozokuCommonCls.AnbunWariai(ref outrec_, dm_, recno_, dm_["KKIHON_T_1_1_2"].I, camelS010001Row.C204);
						}
						break;
					case "KSOZK1_D_2_C23":
						// This always reads C24 from slot 0 of this draw class's KSOZK11 rows, not
						// from recno_.
						outrec_.Text[0] += (string)this.DataRows[1][0]["C24"];
						break;
					#endregion
					#region ##Normal
					case "S01000_D_1_C511":
						if (outrec_.Text[0] != string.Empty && outrec_.IsMinus)
						{
							int minusIDX = outrec_.Text[0].IndexOf("-");

							if (minusIDX >= 0)
							{
								outrec_.Text[0] = outrec_.Text[0].Remove(minusIDX, 1);
								outrec_.Text[0] = "-" + outrec_.Text[0];
							}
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
				int iWork = 0;
				DB.S010001Row rw = null;
				// rw is loaded only for fields that are not 計算フィールド; the cases that read rw.C1 or
				// rw.C2 rely on this.
				if (fieldname_._データ種類 != Hand.Fendevio.Lambda.Print.DataKind.計算フィールド)
				{
					rw = (DB.S010001Row)this.DataRows[0][recno_];
				}


				switch (fieldname_.ToString())
				{
					// Returns true only when every KSOZK11 row with C1<>0 also has C39=1. For
					// example, with 3 such rows, 3 matches gives true and 2 gives false.
					case "S01000_T_1_2_5":
						obj = dm_.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C1<>0 ");
						iWork = (obj is System.DBNull) ? 0 : (int)obj;
						obj = dm_.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C1<>0 AND C39=1");
						if (!(obj is System.DBNull))
						{
							if ((int)obj < iWork) return false;
							return true;
						}
						// A DBNull count falls through to the final return, which is false.
						break;

					case "S01000_T_1_2_6":
						obj = dm_.T.KSOZK11.Compute("COUNT(VIEWIDX)", "C1<>0 AND C39=0");
						if (!(obj is System.DBNull))
						{
							// True when at least one row with nonzero C1 has C39=0.
							if ((int)obj < 1) return false;
							return true;
						}
						break;

					case "KSOZK1_D_2_C25":
						return PrintSozokuCommonCls.IsValidKSOZKAgeData((DB.KSOZK11Row)this.DataRows[1][recno_], dm_);

					case "S01000_D_1_C104":
					case "S01000_D_1_C401":
					case "S01000_D_1_C511":
						return rw.C1 > 0;

					case "S01000_D_1_C204":
					case "S01000_D_1_C205":
						return rw.C1 > 0 && !isC39;//0は出力しない

					case "S01000_D_1_C206":
						return rw.C1 > 0 && isC39;//0は出力したい

					case "S01000_T_1_5_2":
						return isC49;

					case "S01000_D_1_C502":
						// Counts the S085A01 rows for this heir's C2 whose C23 is 1 or 2; a count
						// of 1 or more returns true.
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
				return false;
			}
			#endregion
			#region 原本編集メソッド
			public override void OnEditData(ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
			{
				// With IsTest set, PATTERN1, PATTERN2, 個人番号 and 税理士パターン12 records are hidden, and
				// the listed fields get fixed digit samples.
				if (IsTest)
				{
					//税理士作成に関する判定＆番号部に関する指示、印影紙に関する指示
					if (outrec_.Jyoken.個別判定要素 == "税理士パターン12")
					{
						outrec_.IsPrint = false;
						return;
					}
					else if (outrec_.Jyoken.個別判定要素 == "PATTERN1"
						|| outrec_.Jyoken.個別判定要素 == "PATTERN2"
						|| outrec_.Jyoken.個別判定要素 == "個人番号")
					{
						outrec_.IsPrint = false;
						return;
					}

					switch (outrec_.FieldName.ToString())
					{
						case "KKIHON_T_100_1_1":
							outrec_.Text[0] = " 999999999999";
							break;

						case "KSOZK1_D_2_C16":
							outrec_.Text[0] = "999-9999";
							break;
						case "KSOZK1_D_2_C17":
							outrec_.Text[0] = "9999";
							break;
						case "KSOZK1_D_2_C20":
							outrec_.Text[0] = "999999";
							break;
						case "KSOZK1_D_2_C21":
						case "KSOZK1_D_2_C22":
							outrec_.Text[0] = "9999";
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
				// Passes this draw class's ID and RepeatCount to the shared personal-number
				// visibility helper.
				PrintSozokuCommonCls.MyNumberPrintIsPrintSetting(ID, ref outrec_, str_, recno_, RepeatCount);
			}
			#endregion
		}
		#endregion
	}
}
