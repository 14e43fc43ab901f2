/*
 * Brings a loaded data set of an older layout up to the current one, editing field values and
 * field attributes in place through DataManager D and the typed tables reached by casting D.T to
 * DB. Execute reads the stored version, restamps the header fields, then runs Henkan2 before
 * Henkan1. Henkan2 resets attributes and fills empty era columns, and Henkan1 then reads those
 * values while it rewrites eras and years. Henkan1 picks the version-specific steps from the
 * stored version, then applies era, year and name corrections across many tables. Exceptions
 * inside Henkan1, Henkan2 and the Convert helpers are caught and dropped, so a failing step ends
 * only the rest of that method.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 旧バージョンのデータを現行バージョンの形式に変換するクラス
	/// </summary>
	public class ConvertHenkan
	{
        /// <summary>
        /// Sort column used by most DataTable.Select calls here: an empty filter with this sort
        /// returns all rows of the table, ordered by VIEWIDX. Select returns an array, so rows can
        /// be edited while the loop runs.
        /// </summary>
        private const string sVIEWIDX = "VIEWIDX";

		/// <summary>
		/// データ変換を実行します。
		/// </summary>
		/// <param name="D"></param>
		public static void Execute(DataManager D)
		{
            // Stays 0 when X_Version does not parse, and Henkan1 then treats the data as version 1
            // or older and runs the longest chain of steps.
            double dVersion = 0;
            string sRtn     = string.Empty;

			try {
                string sBan = D["X_Ban"].S;
                // The old version must be read here, before X_Version is overwritten with
                // D.Version a few lines below. Henkan1 chooses its steps from this captured value,
                // not from the stamped one.
                double.TryParse(D["X_Version"].S, out dVersion);
                D["X_Nendo"     ].SS = D.Edition.ToString();
                D["X_Ban"       ].SS = D.Ban    .ToString();
                D["X_Version"   ].SS = D.Version.ToString();
                D["X_STATUS"    ].SS = DataStatusType.Working.ToString();
                D["X_Cloud"     ].SS = "0";

                //画面変換
                Henkan2(D);
                // Henkan2 runs first. It fills empty era columns with the code-5 era string,
                // clears SZAIRI1.C126, and resets attributes such as HSYAK11.A_C25 and field
                // S084F1_T_2_1_2, which Henkan1 then reads and overrides. Swapping the two calls
                // would let Henkan2 overwrite Henkan1's results.
                Henkan1(D, dVersion);
			}
			catch {
                // Rethrows the exception unchanged, so failures in the header stamping reach the
                // caller. Henkan1 and Henkan2 catch their own exceptions and never pass them on.
                throw;
			}
		}

 		/// <summary>
		/// 変換プログラムを実行します。
		/// </summary>
		/// <param name="D"></param>
		private static void Henkan1(DataManager D, double Version_)
		{
			try {
                // Version 1 or below, including 0 from a failed parse, runs Convert100To200,
                // Convert200To300 and Convert100. Above 1 up to 2 runs Convert200To300 and
                // Convert200, and anything higher runs Convert200 only. For example, 1.5 takes the
                // middle branch.
                if (Version_ <= 1) {
                    Convert100To200(D);
                    Convert200To300(D);
                    Convert100(D);
                }
                else if (Version_ <= 2) {
                    Convert200To300(D);
                    Convert200(D);
                }
                else {
                    Convert200(D);
                }

                // Rows whose C203 is 0 have their C202 text cleared. Henkan2 has already set
                // A_C202 to Infor on every row.
                foreach (DB.KSB0101Row dr in (D.T as DB).KSB0101.Select(string.Empty, sVIEWIDX)) {
                    if (dr.C203 == 0) {
                        dr.C202 = string.Empty;
                    }
                }

                // Where C26 is an input cell, C25 becomes an input cell too and gets the code-4
                // era string, overriding the Item attribute that Henkan2 set. HEIGYO1 follows the
                // same pattern with C21 and C20, and HTEIKI1 with C19 and C18.
                foreach (DB.HSYAK11Row dr in (D.T as DB).HSYAK11.Select(string.Empty, sVIEWIDX)) {
                    if (dr.A_C26 == (byte)FieldAttribute.Input) {
                        dr.A_C25 = (byte)FieldAttribute.Input;
                        dr.C25 = Utility.GengoString(4);
                    }
                }

                foreach (DB.HEIGYO1Row dr in (D.T as DB).HEIGYO1.Select(string.Empty, sVIEWIDX)) {
                    if (dr.A_C21 == (byte)FieldAttribute.Input) {
                        dr.A_C20 = (byte)FieldAttribute.Input;
                        dr.C20 = Utility.GengoString(4);
                    }
                }

                foreach (DB.HTEIKI1Row dr in (D.T as DB).HTEIKI1.Select(string.Empty, sVIEWIDX)) {
                    if (dr.A_C19 == (byte)FieldAttribute.Input) {
                        dr.A_C18 = (byte)FieldAttribute.Input;
                        dr.C18 = Utility.GengoString(4);
                    }
                }

                // Year 1 to 5 gives "令和", above 5 gives "平成", and 0 or negative gives an empty
                // label. For example, C15 = 3 yields "令和" and C15 = 12 yields "平成". The same
                // mapping repeats below for S090001, S100001, S130001, S130002 and S140004 with
                // their own columns.
                foreach (DB.S080001Row dr in (D.T as DB).S080001.Select(string.Empty, sVIEWIDX)) {
                    dr.C28 = dr.C15 > 0 && dr.C15 <= 5 ? "令和" : dr.C15 > 5 ? "平成" : string.Empty;
                }
                // Mirrors the row pattern on single fields. S084F1_T_2_1_2, which Henkan2 set to
                // Item, becomes an input field with the code-4 era string when S084F1_T_2_2_2 is
                // an input field.
                if (D["S084F1_T_2_2_2"].A == FieldAttribute.Input) {
                    D["S084F1_T_2_1_2"].A = FieldAttribute.Input;
                    D["S084F1_T_2_1_2"].SS = Utility.GengoString(4);
                }

                foreach (DB.S090001Row dr in (D.T as DB).S090001.Select(string.Empty, sVIEWIDX)) {
                    dr.C22 = dr.C14 > 0 && dr.C14 <= 5 ? "令和" : dr.C14 > 5 ? "平成" : string.Empty;
                }

                foreach (DB.S100001Row dr in (D.T as DB).S100001.Select(string.Empty, sVIEWIDX)) {
                    dr.C24 = dr.C14 > 0 && dr.C14 <= 5 ? "令和" : dr.C14 > 5 ? "平成" : string.Empty;
                }

                foreach (DB.S130001Row dr in (D.T as DB).S130001.Select(string.Empty, sVIEWIDX)) {
                    // C33 uses the same year-to-era mapping as C35 on the next line.
                    dr.C33 = dr.C17 > 0 && dr.C17 <= 5 ? "令和" : dr.C17 > 5 ? "平成" : string.Empty;
                    dr.C35 = dr.C20 > 0 && dr.C20 <= 5 ? "令和" : dr.C20 > 5 ? "平成" : string.Empty;
                }

                foreach (DB.S130002Row dr in (D.T as DB).S130002.Select(string.Empty, sVIEWIDX)) {
                    dr.C33 =  dr.C17 > 0 && dr.C17 <= 5 ? "令和" : dr.C17 > 5 ? "平成" : string.Empty;
                }

                foreach (DB.S140004Row dr in (D.T as DB).S140004.Select(string.Empty, sVIEWIDX)) {
                    dr.C9 = dr.C10 > 0 && dr.C10 <= 5 ? "令和" : dr.C10 > 5 ? "平成" : string.Empty;
                }

                // A nonzero number column marks a row whose paired text column gets the code-4 era
                // string. KSA0102, KSA0103 and KSA0202 pair C125 with C124, and KSA0111 checks
                // five such pairs.
                foreach (DB.KSA0102Row dr in (D.T as DB).KSA0102.Select(string.Empty, sVIEWIDX)) {
                    if (dr.C125 != 0) {
                        dr.C124 = Utility.GengoString(4);
                    }
                }

                foreach (DB.KSA0103Row dr in (D.T as DB).KSA0103.Select(string.Empty, sVIEWIDX)) {
                    if (dr.C125 != 0) {
                        dr.C124 = Utility.GengoString(4);
                    }
                }

                foreach (DB.KSA0111Row dr in (D.T as DB).KSA0111.Select(string.Empty, sVIEWIDX)) {
                    if (dr.C124 != 0) {
                        dr.C123 = Utility.GengoString(4);
                    }
                    if (dr.C134 != 0) {
                        dr.C133 = Utility.GengoString(4);
                    }
                    if (dr.C224 != 0) {
                        dr.C223 = Utility.GengoString(4);
                    }
                    if (dr.C234 != 0) {
                        dr.C233 = Utility.GengoString(4);
                    }
                    if (dr.C602 != 0) {
                        dr.C601 = Utility.GengoString(4);
                    }
                }

                foreach (DB.KSA0202Row dr in (D.T as DB).KSA0202.Select(string.Empty, sVIEWIDX)) {
                    if (dr.C125 != 0) {
                        dr.C124 = Utility.GengoString(4);
                    }
                }

                // With no row argument, ConvertYear writes through D[...], so the named field
                // itself is updated. The KZ* loops below pass the row and an attribute byte, so
                // their years shift only when that cell is an input cell. KZYUZO1 passes no
                // attribute and shifts whenever its era matches.
                ConvertYear(D, D["X_TEISYUTSUDAYera"].S, D["X_TEISYUTSUDAYyy"].I, "X_TEISYUTSUDAYyy");
                foreach (DB.KZYUZO1Row dr in (D.T as DB).KZYUZO1.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C12, dr.C13, "C13", dr);
                }
                foreach (DB.KZDIRS1Row dr in (D.T as DB).KZDIRS1.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C9, dr.C11, "C11", dr, dr.A_C11);
                }
                foreach (DB.KZTPS11Row dr in (D.T as DB).KZTPS11.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C21, dr.C24, "C24", dr, dr.A_C24);
                }
                foreach (DB.KZTPS21Row dr in (D.T as DB).KZTPS21.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C21, dr.C24, "C24", dr, dr.A_C24);
                }
                foreach (DB.KZDIRZ1Row dr in (D.T as DB).KZDIRZ1.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C9, dr.C11, "C11" , dr, dr.A_C11);
                }
                foreach (DB.KZTPZ11Row dr in (D.T as DB).KZTPZ11.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C21, dr.C24, "C24" , dr, dr.A_C24);
                }
                foreach (DB.KZTPZ21Row dr in (D.T as DB).KZTPZ21.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C21, dr.C24, "C24" , dr, dr.A_C24);
                }
                // Subtracts 30 from every nonzero C13 without checking any era column; for
                // example, 31 becomes 1.
                foreach (DB.HTOTI11Row dr in (D.T as DB).HTOTI11.Select("C13<>0", sVIEWIDX)) {
                    dr.C13 -= 30;
                }

                // Only rows whose era text C484 is "平成" and whose year C485 is nonzero shift down
                // by 30, and C484 itself is left as it is. S082F21 and S082211 use the same
                // filter.
                foreach (DB.S082F11Row dr in (D.T as DB).S082F11.Select("C484 = '平成' AND C485<>0", sVIEWIDX)) {
                    dr.C485 -= 30;
                }
                foreach (DB.S082F21Row dr in (D.T as DB).S082F21.Select("C484 = '平成' AND C485<>0", sVIEWIDX)) {
                    dr.C485 -= 30;
                }
                foreach (DB.S082211Row dr in (D.T as DB).S082211.Select("C484 = '平成' AND C485<>0", sVIEWIDX)) {
                    dr.C485 -= 30;
                }

                foreach (DB.CRZ3101Row dr in (D.T as DB).CRZ3101.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C32, dr.C33, "C33", dr);
                    // Twenty repeated year columns per row share the era in C311: C312, C332 and
                    // so on up to C692 (312 + 19 × 20). Each column shifts only when its own A_
                    // attribute marks it as input.
                    for (int i = 0; i <= 19; i++) {
                        ConvertYear(D, dr.C311, (int)dr[string.Format("C{0}", 312 + i * 20)], string.Format("C{0}", 312 + i * 20), dr, (byte)dr[string.Format("A_C{0}", 312 + i * 20)]);
                    }
                    ConvertYear(D, dr.C832, dr.C833, "C833", dr);
                }

                foreach (DB.CRZ1601Row dr in (D.T as DB).CRZ1601.Select(string.Empty, sVIEWIDX)) {
                    ConvertYear(D, dr.C32, dr.C33, "C33", dr);
                    ConvertYear(D, dr.C832, dr.C833, "C833", dr);
                }

                // Shifts the date when the year is 32 or later, or year 31 from month 5 on. Year
                // 31 month 5 becomes year 1 under the code-5 era, while year 31 month 4 is left
                // alone. The stored era is not checked first.
                if (D["X_SOZOKUDAYyy"].I >= 32 || (D["X_SOZOKUDAYyy"].I == 31 && D["X_SOZOKUDAYmm"].I >= 5)) {
                    D["X_SOZOKUDAYera"].SS =  Utility.GengoString(5);
                    D["X_SOZOKUDAYyy"].SS = (D["X_SOZOKUDAYyy"].I - 30).ToString();
                }

                // Only rows with C2 = 3 and a name are touched. The name is compared after
                // SuperTrim, and a match is renamed to the spaced fixed form with its sort code
                // C100 recomputed from the new name. Other names only get C100 recomputed.
                foreach (DB.SZAIRI1Row dr in (D.T as DB).SZAIRI1.Select("C2=3 AND C101<>''", sVIEWIDX)) {
                    dr.BeginEdit();
                    if (SozokuUtility.SuperTrim(dr.C101).CompareTo("棚卸資産") == 0) {
                        dr.C100 = CalculateCommon.SortCode15Kubun(D, 3, "商\u3000\u3000\u3000\u3000品");
                        dr.C101 = "商\u3000\u3000\u3000\u3000品";

                        // Linked SZAKYO1 rows are those whose C2 equals this row's C1, and they
                        // get the same new name in C6 so both tables match. Linked rows with an
                        // empty C6 are skipped.
                        foreach (DB.SZAKYO1Row drKyo in (D.T as DB).SZAKYO1.Select("C2=" + dr.C1 + " AND C6<>''")) {
                            drKyo.BeginEdit();
                            drKyo.C6 = "商\u3000\u3000\u3000\u3000品";
                            drKyo.EndEdit();
                        }
                    }
                    else {
                        dr.C100 = CalculateCommon.SortCode15Kubun(D, 3, dr.C101);
                    }
                    dr.EndEdit();
                }

                // Same rename-and-recode step for C2 = 4 rows, with category 4 passed to
                // SortCode15Kubun.
                foreach (DB.SZAIRI1Row dr in (D.T as DB).SZAIRI1.Select("C2=4 AND C101<>''", sVIEWIDX)) {
                    dr.BeginEdit();
                    if (SozokuUtility.SuperTrim(dr.C101).CompareTo("受益証券") == 0) {
                        dr.C100 = CalculateCommon.SortCode15Kubun(D, 4, "証券投資信託");
                        dr.C101 = "証券投資信託";

                        foreach (DB.SZAKYO1Row drKyo in (D.T as DB).SZAKYO1.Select("C2=" + dr.C1 + " AND C6<>''")) {
                            drKyo.BeginEdit();
                            drKyo.C6 = "証券投資信託";
                            drKyo.EndEdit();
                        }
                    }
                    else {
                        dr.C100 = CalculateCommon.SortCode15Kubun(D, 4, dr.C101);
                    }
                    dr.EndEdit();
                }

                //土地利用区分
                string sRtn = string.Empty;
                // Recomputes the land-use name C126, which Henkan2 cleared, in C2,C3 order. Rows
                // other than C2 = 5 use the overload that also takes the name C101, and C2 = 5
                // rows pass only C113 and C114. An empty result leaves C126 empty.
                foreach (DB.SZAIRI1Row dr in (D.T as DB).SZAIRI1.Select("C101<>'' AND C2<>5 AND (C113<>'' OR C114<>'')", "C2,C3")) {
                    sRtn = CalculateCommon.HanteiRiyokubunName(D, dr.C101, dr.C113, dr.C114);
                    if (sRtn != string.Empty) {
                        dr.BeginEdit();
                        dr.C126 = sRtn;
                        dr.EndEdit();
                    }
                }
                foreach (DB.SZAIRI1Row dr in (D.T as DB).SZAIRI1.Select("C2=5 AND (C113<>'' OR C114<>'')", "C2,C3")) {
                    sRtn = CalculateCommon.HanteiRiyokubunName(D, dr.C113, dr.C114);
                    if (sRtn != string.Empty) {
                        dr.BeginEdit();
                        dr.C126 = sRtn;
                        dr.EndEdit();
                    }
                }

                // When S11F10_T_1_1_2 is a calculated field, the flag in S11F10_T_3_1_1 moves to
                // S11F20_T_3_1_1 and is cleared at its old place.
                if (D["S11F10_T_3_1_1"].I == 1 && D["S11F10_T_1_1_2"].A == FieldAttribute.Calc) {
                    D["S11F20_T_3_1_1"].SS = "1";
                    D["S11F10_T_3_1_1"].SS = "0";
                }
                // Likewise, an input value in S11F10_T_2_3_1 is copied into S11F20_T_2_2_1, which
                // becomes an input field, and the source is set to Item.
                if (D["S11F10_T_2_3_1"].A == FieldAttribute.Input && D["S11F10_T_1_1_2"].A == FieldAttribute.Calc) {
                    D["S11F20_T_2_2_1"].A = FieldAttribute.Input;
                    D["S11F20_T_2_2_1"].SS = D["S11F10_T_2_3_1"].S;
                    D["S11F10_T_2_3_1"].A = FieldAttribute.Item;
                }


                // 固定資産評価証明書 H27.1～
                foreach (DB.HTOTI11Row dr in (D.T as DB).HTOTI11.Select(string.Empty, sVIEWIDX)) {

                    dr.BeginEdit();
                    // Letter codes move up one place. Each chain tests only the original value, so
                    // nothing cascades: in C411 an original "Ｔ" becomes "Ｕ" and an original "Ｕ"
                    // becomes "Ｖ", not "Ｗ". Unlisted values stay as they are.
                    dr.C391 = dr.C391 == "Ｔ" ? "Ｕ" : dr.C391 == "AA" ? "AB" : dr.C391;
                    dr.C401 = dr.C401 == "Ｔ" ? "Ｕ" : dr.C401 == "AA" ? "AB" : dr.C401;
                    dr.C411 = dr.C411 == "Ｔ" ? "Ｕ" : dr.C411 == "Ｕ" ? "Ｖ" : dr.C411 == "AA" ? "AB" : dr.C411;
                    dr.C421 = dr.C421 == "Ｔ" ? "Ｕ" : dr.C421 == "Ｗ" ? "Ｘ" : dr.C421 == "AA" ? "AB" : dr.C421;
                    dr.C441 = dr.C441 == "Ｑ" ? "Ｒ" : dr.C441 == "Ｓ" ? "Ｔ" : dr.C441;
                    dr.C451 = dr.C451 == "Ｔ" ? "Ｕ" : dr.C451 == "Ｙ" ? "Ｚ" : dr.C451;
                    // Names are compared after SuperTrim, and matches are blanked rather than
                    // mapped to a new name.
                    if (SozokuUtility.SuperTrim(dr.C25) == "原野") {
                        dr.C25 = string.Empty;
                    }
                    if (SozokuUtility.SuperTrim(dr.C37) == "転借権") {
                        dr.C37 = string.Empty;
                    }
                    if (SozokuUtility.SuperTrim(dr.C37) == "借家人の有する権利") {
                        dr.C37 = string.Empty;
                    }
                    dr.EndEdit();

                }

			}
			catch {
			}
		}

        /// <summary>
        /// Subtracts 30 from a positive year whose era equals the code-4 era string. An Arrt_ of 0,
        /// the default, skips the attribute test, and any other value allows the shift only when it
        /// equals FieldAttribute.Input. Example: era code 4, year 31, attribute Input stores 1,
        /// while the same year with attribute Calc writes nothing.
        /// </summary>
        private static void ConvertYear(DataManager D, string Nengo_, int Year_, string FieldName_ = "", DataRow DataRow_ = null, byte Arrt_ = 0)
        {
            int year = Year_;
            if (Arrt_ == 0) {
                if (Nengo_ == Utility.GengoString(4) && Year_ > 0) {
                    year = Year_ - 30;
                }
            }
            else if (Nengo_ == Utility.GengoString(4) && Year_ > 0 && Arrt_ == (int)FieldAttribute.Input) {
                year = Year_ - 30;
            }
            // Writes only when the year changed. The value goes into column FieldName_ of the
            // given row when a row is passed, otherwise into field FieldName_ of D.
            if (year != Year_) {
                if (DataRow_ != null) {
                    DataRow_[FieldName_] = year;
                }
                else {
                    D[FieldName_].SS = year.ToString();
                }
            }
        }

		/// <summary>
		/// 変換プログラムを実行します。
		/// </summary>
		/// <param name="D"></param>
		private static void Henkan2(DataManager D)
		{
			try {
                // An empty submission-date era is filled with the code-5 era string. A filled
                // value is not the code-4 string, so Henkan1's ConvertYear leaves that year
                // unshifted.
                if (D["X_TEISYUTSUDAYera"].S == string.Empty) {
                    D["X_TEISYUTSUDAYera"].SS = Utility.GengoString(5);
                }
                D["X_TEISYUTSUDAYera"].A = FieldAttribute.Special;
                D["X_SOZOKUDAYera"].A    = FieldAttribute.Infor;

                D.DeleteField("S01000_T_1_6_1");
                D.DeleteField("S01000_T_1_6_2");
                D.DeleteField("S01000_T_1_6_3");
                D.DeleteField("S01000_T_1_6_4");
                D.DeleteField("S01000_T_1_6_5");

                DateTime dtStart;
                object cmpat = null;

                // Overwrites stored values on every KSOZK11 row: the attributes are reset, C91 is
                // set to "利用しない", and C52, C53 and C54 become 1, 1 and 0.
                foreach (DB.KSOZK11Row dr1 in (D.T as DB).KSOZK11.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C90 = (byte)FieldAttribute.Infor;         //・遺言書を
	                dr1.A_C91 = (byte)FieldAttribute.Item;         //　　…①利用する（自署を除く）②利用する（自署のみ）③利用しない
	                dr1.A_C92 = (byte)FieldAttribute.Infor;         //・署名
	                dr1.C91   = "利用しない";
                    dr1.C52   = 1;
                    dr1.C53   = 1;
                    dr1.C54   = 0;
                }

                // Era columns of the KZ* tables become Special and are filled with the code-5 era
                // string when empty. KZDIRS1 and KZDIRZ1 also mark C111 to C117 as Infor.
                foreach (DB.KZYUZO1Row dr1 in (D.T as DB).KZYUZO1.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C12 = (byte)FieldAttribute.Special;
                    if (dr1.C12 == string.Empty) {
        	            dr1.C12 = Utility.GengoString(5);
                    }
                }

                foreach (DB.KZDIRS1Row dr1 in (D.T as DB).KZDIRS1.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C9 = (byte)FieldAttribute.Special;
                    if (dr1.C9 == string.Empty) {
        	            dr1.C9 = Utility.GengoString(5);
                    }
	                dr1.A_C111 = (byte)FieldAttribute.Infor;
                    dr1.A_C112 = (byte)FieldAttribute.Infor;
                    dr1.A_C113 = (byte)FieldAttribute.Infor;
                    dr1.A_C114 = (byte)FieldAttribute.Infor;
                    dr1.A_C115 = (byte)FieldAttribute.Infor;
                    dr1.A_C116 = (byte)FieldAttribute.Infor;
                    dr1.A_C117 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.KZTPS11Row dr1 in (D.T as DB).KZTPS11.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C21 = (byte)FieldAttribute.Special;
                    if (dr1.C21 == string.Empty) {
        	            dr1.C21 = Utility.GengoString(5);
                    }
                }

                foreach (DB.KZTPS21Row dr1 in (D.T as DB).KZTPS21.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C21 = (byte)FieldAttribute.Special;
                    if (dr1.C21 == string.Empty) {
        	            dr1.C21 = Utility.GengoString(5);
                    }
                }

                foreach (DB.KZDIRZ1Row dr1 in (D.T as DB).KZDIRZ1.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C9 = (byte)FieldAttribute.Special;
                    if (dr1.C9 == string.Empty) {
        	            dr1.C9 = Utility.GengoString(5);
                    }
	                dr1.A_C111 = (byte)FieldAttribute.Infor;
                    dr1.A_C112 = (byte)FieldAttribute.Infor;
                    dr1.A_C113 = (byte)FieldAttribute.Infor;
                    dr1.A_C114 = (byte)FieldAttribute.Infor;
                    dr1.A_C115 = (byte)FieldAttribute.Infor;
                    dr1.A_C116 = (byte)FieldAttribute.Infor;
                    dr1.A_C117 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.KZTPZ11Row dr1 in (D.T as DB).KZTPZ11.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C21 = (byte)FieldAttribute.Special;
                    if (dr1.C21 == string.Empty) {
        	            dr1.C21 = Utility.GengoString(5);
                    }
                }

                foreach (DB.KZTPZ21Row dr1 in (D.T as DB).KZTPZ21.Select(string.Empty, sVIEWIDX)) {
        	        dr1.A_C21 = (byte)FieldAttribute.Special;
                    if (dr1.C21 == string.Empty) {
        	            dr1.C21 = Utility.GengoString(5);
                    }
                }

                // Every asset row has C126 cleared, for Henkan1 to recompute, and C131 marked
                // Calc. Rows without a name get attributes by category C2: 1, 2 and 5 make C113
                // and C114 Special, and 3, 4, 6, 7 and 8 make them Infor. A_C126 becomes 1, 1, 1,
                // 6, 2, 6, 1, 6 for C2 = 1 to 8, and other C2 values are left alone.
                foreach (DB.SZAIRI1Row dr1 in (D.T as DB).SZAIRI1.Select(string.Empty, sVIEWIDX)) {
                    dr1.BeginEdit();
                    dr1.C126 = string.Empty;
                    dr1.A_C131 = (byte)FieldAttribute.Calc;
                    if (dr1.C101 == string.Empty) {
                        switch (dr1.C2) {
                            case 1:
		                        dr1.A_C113 = (byte)FieldAttribute.Special;
		                        dr1.A_C114 = (byte)FieldAttribute.Special;
		                        dr1.A_C126 = 1;
                                break;
                            case 2:
		                        dr1.A_C113 = (byte)FieldAttribute.Special;
		                        dr1.A_C114 = (byte)FieldAttribute.Special;
		                        dr1.A_C126 = 1;
                                break;
                            case 3:
		                        dr1.A_C113 = (byte)FieldAttribute.Infor;
		                        dr1.A_C114 = (byte)FieldAttribute.Infor;
		                        dr1.A_C126 = 1;
                                break;
                            case 4:
		                        dr1.A_C113 = (byte)FieldAttribute.Infor;
		                        dr1.A_C114 = (byte)FieldAttribute.Infor;
		                        dr1.A_C126 = 6;
                                break;
                            case 5:
		                        dr1.A_C113 = (byte)FieldAttribute.Special;
		                        dr1.A_C114 = (byte)FieldAttribute.Special;
		                        dr1.A_C126 = 2;
                                break;
                            case 6:
		                        dr1.A_C113 = (byte)FieldAttribute.Infor;
		                        dr1.A_C114 = (byte)FieldAttribute.Infor;
		                        dr1.A_C126 = 6;
                                break;
                            case 7:
		                        dr1.A_C113 = (byte)FieldAttribute.Infor;
		                        dr1.A_C114 = (byte)FieldAttribute.Infor;
		                        dr1.A_C126 = 1;
                                break;
                            case 8:
		                        dr1.A_C113 = (byte)FieldAttribute.Infor;
		                        dr1.A_C114 = (byte)FieldAttribute.Infor;
		                        dr1.A_C126 = 6;
                                break;
                        }
                    }
                    dr1.EndEdit();
                }

                // Runs after the loop above, so a C2 = 2 row that had no name has already received
                // its empty-name attributes before it is named here. A row gets the fixed name
                // when any listed detail column holds text or a nonzero number, and its linked
                // SZAKYO1 rows get the same name in C6.
                foreach (DB.SZAIRI1Row dr1 in (D.T as DB).SZAIRI1.Select("C2=2", sVIEWIDX)) {
                    dr1.BeginEdit();
                    dr1.A_C101 = (byte)FieldAttribute.Infor;
                    if (dr1.C111 != string.Empty ||
                        dr1.C112 != string.Empty ||
                        dr1.C113 != string.Empty ||
                        dr1.C114 != string.Empty ||
                        dr1.C116 != string.Empty ||
                        dr1.C117 != string.Empty ||
                        dr1.C118 != string.Empty ||
                        dr1.C119 != string.Empty ||
                        dr1.C121 != 0            ||
                        dr1.C174 != string.Empty ||
                        dr1.C124 != 0            ||
                        dr1.C120 != string.Empty ||
                        dr1.C122 != string.Empty ||
                        dr1.C123 != string.Empty ||
                        dr1.C151 != 0            ||
                        dr1.C154 != string.Empty ||
                        dr1.C153 != string.Empty ||
                        dr1.C155 != 0) {
                        dr1.C101 = "家\u3000\u3000\u3000\u3000屋";

                        foreach (DB.SZAKYO1Row drKyo in (D.T as DB).SZAKYO1.Select("C2=" + dr1.C1 + " AND C6<>''")) {
                            drKyo.BeginEdit();
                            drKyo.C6 = "家\u3000\u3000\u3000\u3000屋";
                            drKyo.EndEdit();
                        }
                    }
                    dr1.EndEdit();
                }

                // i = 0 and 1 give S07000_T_2_1_1 and S07000_T_102_1_1.
                for (int i = 0; i <= 1; i++) {
                    D[string.Format("S07000_T_{0}_1_1", 2 + i * 100)].A = FieldAttribute.Infor;
                }

                // Set to Item here. Henkan1 raises it back to Input when S084F1_T_2_2_2 is an
                // input field.
                D["S084F1_T_2_1_2"].A = FieldAttribute.Item;
                foreach (DB.S083001Row dr1 in (D.T as DB).S083001.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C161 = (byte)FieldAttribute.Special;
                    dr1.A_C171 = (byte)FieldAttribute.Special;
                    dr1.A_C261 = (byte)FieldAttribute.Special;
                    dr1.A_C271 = (byte)FieldAttribute.Special;
                    dr1.A_C361 = (byte)FieldAttribute.Special;
                    dr1.A_C371 = (byte)FieldAttribute.Special;
                    dr1.C161   = 0;
                    dr1.C171   = 0;
                    dr1.C261   = 0;
                    dr1.C271   = 0;
                    dr1.C361   = 0;
                    dr1.C371   = 0;
                }
               
                foreach (DB.S112003Row dr1 in (D.T as DB).S112003.Select(string.Empty, sVIEWIDX)) {
                    dr1.BeginEdit();
                    // Builds January 1 of era C9, year C11. When WarekiToDateTime returns
                    // DateTime.MinValue, C8 becomes 0 and C10 is cleared too, so the row drops out
                    // of the grouping below. C7 gets the era's number.
                    dtStart = CalculateCommon.WarekiToDateTime(dr1.C9, dr1.C11, 1, 1);
                    dr1.C8 = (dtStart == DateTime.MinValue) ? 0 : dtStart.Year;
                    dr1.C10 = (dr1.C8 == 0) ? 0 : dr1.C10;
                    dr1.C7 = Utility.GengoNo(dr1.C9);
                    dr1.A_C9 = (byte)FieldAttribute.Infor;
                    dr1.EndEdit();

                }
                // Must follow the S112003 loop, which fills C8. Each row with a nonzero C10 takes
                // the largest C8 among S112003 rows with the same C10; for example, matches
                // holding 2018 and 2020 give 2020. No match gives DBNull, and a maximum of 0 or
                // less leaves C8 unchanged.
                foreach (DB.S112001Row dr1 in (D.T as DB).S112001.Select("C10<>0", sVIEWIDX)) {
                    cmpat = (D.T as DB).S112003.Compute("MAX(C8)", "C10=" + dr1.C10);
                    if (!(cmpat is DBNull) && (int)cmpat > 0) {
                        dr1.BeginEdit();
                        dr1.C8 = (int)cmpat;
                        dr1.EndEdit();
                    }
                }
                

                foreach (DB.S140001Row dr1 in (D.T as DB).S140001.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C9 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.HSYAK11Row dr1 in (D.T as DB).HSYAK11.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C18 = (byte)FieldAttribute.Infor;
                    dr1.A_C25 = (byte)FieldAttribute.Item;
                }

                foreach (DB.HHZ0101Row dr1 in (D.T as DB).HHZ0101.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C22 = (byte)FieldAttribute.Infor;
                    dr1.A_C26 = (byte)FieldAttribute.Infor;
                }

                // Every HTOTI11 row gets C251 to C257 zeroed and attributes set on six of those
                // columns.
                foreach (DB.HTOTI11Row dr1 in (D.T as DB).HTOTI11.Select(string.Empty, sVIEWIDX)) {
                    dr1.C251 = 0;
                    dr1.C252 = 0;
                    dr1.C253 = 0;
                    dr1.C254 = 0;
                    dr1.C255 = 0;
                    dr1.C256 = 0;
                    dr1.C257 = 0;
                    dr1.A_C251 = (byte)FieldAttribute.Infor;
                    dr1.A_C252 = (byte)FieldAttribute.Special;
                    dr1.A_C253 = (byte)FieldAttribute.Item;
                    dr1.A_C254 = (byte)FieldAttribute.Special;
                    dr1.A_C255 = (byte)FieldAttribute.Special;
                    dr1.A_C257 = (byte)FieldAttribute.Item;
                }

                foreach (DB.HEIGYO1Row dr1 in (D.T as DB).HEIGYO1.Select(string.Empty, sVIEWIDX))
                {
                    dr1.A_C20 = (byte)FieldAttribute.Item;
                }
                foreach (DB.HYOKIN1Row dr1 in (D.T as DB).HYOKIN1.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C15 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.HTEIKI1Row dr1 in (D.T as DB).HTEIKI1.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C18 = (byte)FieldAttribute.Item;
                }

                foreach (DB.CRZ1601Row dr1 in (D.T as DB).CRZ1601.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C32 = (byte)FieldAttribute.Special;
                    dr1.A_C832 = (byte)FieldAttribute.Special;
                }

                foreach (DB.CRZ3101Row dr1 in (D.T as DB).CRZ3101.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C32 = (byte)FieldAttribute.Special;
                    dr1.A_C311 = (byte)FieldAttribute.Special;
                    dr1.A_C832 = (byte)FieldAttribute.Special;
                }

                foreach (DB.TEZ0201Row dr1 in (D.T as DB).TEZ0201.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C32 = (byte)FieldAttribute.Special;
                    dr1.A_C101 = (byte)FieldAttribute.Infor;     
                }

                foreach (DB.KSB0101Row dr1 in (D.T as DB).KSB0101.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C202 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.KSA0102Row dr1 in (D.T as DB).KSA0102.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C124 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.KSA0103Row dr1 in (D.T as DB).KSA0103.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C124 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.KSA0111Row dr1 in (D.T as DB).KSA0111.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C123 = (byte)FieldAttribute.Infor;
                    dr1.A_C133 = (byte)FieldAttribute.Infor;
                    dr1.A_C223 = (byte)FieldAttribute.Infor;
                    dr1.A_C233 = (byte)FieldAttribute.Infor;
                    dr1.A_C601 = (byte)FieldAttribute.Infor;
                }

                foreach (DB.KSA0202Row dr1 in (D.T as DB).KSA0202.Select(string.Empty, sVIEWIDX)) {
                    dr1.A_C124 = (byte)FieldAttribute.Infor;
                }

                // These fields are set to "無" unconditionally, whatever they held.
                D["TEA068_T_1_2_19"].SS = "無";
                D["TEA068_T_1_2_20"].SS = "無";
                D["TEA068_T_1_2_21"].SS = "無";
                D["TEA068_T_1_2_22"].SS = "無";
                D["TEA068_T_1_3_1"].SS = "無";
                D["TEA068_T_1_3_2"].SS = "無";
                D["TEA068_T_1_3_3"].SS = "無";
                D["TEA068_T_1_3_4"].SS = "無";
                D["TEA068_T_1_3_5"].SS = "無";
                D["TEA068_T_1_3_6"].SS = "無";
                D["TEA068_T_1_3_7"].SS = "無";
                D["TEA068_T_1_3_8"].SS = "無";
                D["TEA068_T_1_3_9"].SS = "無";
                D["TEA068_T_1_3_10"].SS = "無";
                D["TEA068_T_1_3_11"].SS = "無";
                D["TEA068_T_1_3_12"].SS = "無";
                D["TEA068_T_1_3_13"].SS = "無";
                D["TEA068_T_1_3_14"].SS = "無";
                D["TEA068_T_1_3_15"].SS = "無";
                D["TEA068_T_1_3_16"].SS = "無";
                D["TEA068_T_1_3_17"].SS = "無";
                D["TEA068_T_1_3_18"].SS = "無";
                D["TEA068_T_1_3_19"].SS = "無";
                D["TEA068_T_1_3_20"].SS = "無";
                D["TEA068_T_1_3_21"].SS = "無";
                D["TEA068_T_1_3_22"].SS = "無";
                D["TEA068_T_1_3_23"].SS = "無";

                // Calls Convert100To200 on ConvertMain, a different method from this class's
                // private Convert100To200. It runs for every version, as the last step of Henkan2.
                ConvertMain.Convert100To200(D);

		    }
		    catch {
		    }
		}

		/// <summary>
		/// 初期配置
		/// </summary>
		/// <param name="D"></param>
		private static void Convert100To200(DataManager D)
		{
			try {
				// TEA0651 rows, in C1 order, get four columns set to "無". Henkan1 calls this only
				// for version 1 or below.
				foreach (DB.TEA0651Row dr1 in (D.T as DB).TEA0651.Select(string.Empty, "C1")) {
                    dr1.C244 = "無";
                    dr1.C245 = "無";
                    dr1.C634 = "無";
                    dr1.C635 = "無";
                }
   			}
			catch {
			}
		}

        private static void Convert100 (DataManager D) {
            try {
                // A nonzero year gets "平成", and zero gets an empty label. Only the version 1 or
                // below branch calls this, and that branch does not run Convert200 afterwards.
                D["S11000_T_1_1_5"].SS = D["S11000_T_1_1_2"].I != 0 ? "平成" : string.Empty;
                D["S11000_T_1_2_5"].SS = D["S11000_T_1_2_2"].I != 0 ? "平成" : string.Empty;
            }
            catch {
            }
        }

        /// <summary>
        /// 初期配置
        /// </summary>
        /// <param name="D"></param>
        public static void Convert200To300(DataManager D) {
            try {
                // Handles SZAKYO1 rows flagged C1200 = 1. The null test comes first because
                // reading a null column through a typed DataSet property throws. Matching text is
                // replaced with the spaced fixed form.
                foreach (DB.SZAKYO1Row dr1 in (D.T as DB).SZAKYO1.Select("C1200=1")) {
                    if (dr1.IsC1201Null() == false && dr1.C1201 == "都市営農農地等及び市街化区域内農地等以外") {
                        dr1.BeginEdit();
                        dr1.C1201 = "そ\u3000\u3000の\u3000\u3000他";
                        dr1.EndEdit();
                    }
                }
                // Every KZDIRZ1 row's C8 attribute becomes Infor.
                foreach (DB.KZDIRZ1Row dr1 in (D.T as DB).KZDIRZ1.Select(string.Empty, sVIEWIDX)) {
                    dr1.BeginEdit();
                    dr1.A_C8 = (byte)FieldAttribute.Infor;
                    dr1.EndEdit();
                }
            }
            catch {
            }
        }

        private static void Convert200(DataManager D) {
            try {
                // Year 1 to 5 gives "令和", above 5 gives "平成", and 0 or less gives an empty label;
                // for example, S11000_T_1_1_2 = 2 yields "令和".
                D["S11000_T_1_1_5"].SS = D["S11000_T_1_1_2"].I > 0 && D["S11000_T_1_1_2"].I <= 5 ? "令和" :
                                         D["S11000_T_1_1_2"].I > 5    ? "平成" : string.Empty;
                D["S11000_T_1_2_5"].SS = D["S11000_T_1_2_2"].I > 0 && D["S11000_T_1_2_2"].I <= 5 ? "令和" :
                                         D["S11000_T_1_2_2"].I > 5    ? "平成" : string.Empty;
            }
            catch {
            }
        }
    }
}
