/*
 * Static helpers shared by the inheritance-tax print classes: page counts, dropping empty data
 * rows and appending extra rows, padding and full-width conversion of text, the sen part of
 * amounts, allotment ratios, era names, tax-accountant field patterns and individual-number
 * output. Most are pure functions of their arguments. The ratio and number helpers write into the
 * OutRecClass passed by reference, setting Text[0] or IsPrint. TrimEmptyRow relies on IsEmptyRow,
 * and SozokuPrintClass calls it after selecting rows. The tax-accountant and number helpers read
 * the shared ConfigManager's SozokSetting on every call, so they follow whatever settings are
 * current.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Text;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 相続税の印刷クラスが共通に使う処理（頁数、空行の除去・埋め草の行、文字の桁揃え、金額の銭の部分、按分割合、元号、縦書き、年齢の有無）
	/// </summary>
	public static class PrintSozokuCommonCls
	{
		/// <summary>
		/// 1頁 perPage_ 行で count_ 行を印刷するときの頁数（行が無くても1頁）
		/// </summary>
		public static int PageHantei(int perPage_, int count_)
		{
			// A zero or negative row count gives one page, so a form with no rows still prints a
			// blank page. A non-positive page size also gives one page, which keeps the division
			// below from dividing by zero.
			if (count_ <= 0 || perPage_ <= 0)
			{
				return 1;
			}
			// Ceiling division in integers: 25 rows at 10 per page gives (25+9)/10 = 3 pages, and
			// 20 rows gives 29/10 = 2 pages.
			return (count_ + perPage_ - 1) / perPage_;
		}

		/// <summary>
		/// rows_ から空の行（exclusion_ と VIEWIDX 以外の列がどれも空・0・false の行）を除き、残りの行数を返す
		/// </summary>
		public static int TrimEmptyRow(ref DataRow[] rows_, DataTable table_, params string[] exclusion_)
		{
			// Null entries are dropped along with empty rows, and the surviving rows keep their
			// order.
			List<DataRow> rows = new List<DataRow>();
			foreach (DataRow row in rows_)
			{
				if (row != null && !IsEmptyRow(row, table_, exclusion_))
				{
					rows.Add(row);
				}
			}
			// The caller's array is replaced through ref, so the caller's page count and drawing
			// use the trimmed set.
			rows_ = rows.ToArray();
			return rows_.Length;
		}

		/// <summary>
		/// 行が空か（exclusion_ と VIEWIDX 以外の列がどれも空文字・0・false・DBNull）
		/// </summary>
		public static bool IsEmptyRow(DataRow row_, DataTable table_, string[] exclusion_)
		{
			// Columns come from table_ but values come from row_. A column that row_'s own table
			// lacks is skipped rather than read.
			foreach (DataColumn col in table_.Columns)
			{
				if (col.ColumnName == "VIEWIDX" || Array.IndexOf(exclusion_, col.ColumnName) >= 0 || !row_.Table.Columns.Contains(col.ColumnName))
				{
					continue;
				}
				object v = row_[col.ColumnName];
				// Each check below treats one kind of blank value as empty and moves on to the
				// next column; any other value returns false at once.
				if (v == null || v is DBNull) continue;
				if (v is string && (string)v == string.Empty) continue;
				if (v is bool && !(bool)v) continue;
				// The listed numeric types are compared as decimal, so 0, 0L and 0.0 all count as
				// empty.
				if ((v is decimal || v is int || v is long || v is double || v is short || v is byte) && Convert.ToDecimal(v) == 0) continue;
				return false;
			}
			// A table whose only columns are VIEWIDX or excluded columns also yields true.
			return true;
		}

		/// <summary>
		/// 金額の銭の部分（小数2桁、「05」）。銭が無ければ空文字
		/// </summary>
		public static string GetSenStrFromKingaku(decimal kingaku_)
		{
			decimal abs = Math.Abs(kingaku_);
			// Fractional part times 100, truncated: 1234.567 gives 56.7, which truncates to 56,
			// and 10.05 gives 5, printed as "05". The sign is removed first, so -10.05 also gives
			// "05".
			int sen = (int)decimal.Truncate((abs - decimal.Truncate(abs)) * 100);
			return sen == 0 ? string.Empty : sen.ToString("00");
		}

		/// <summary>
		/// 相続人の年齢（C25）が 0 でも生年月日（C12～C15）と相続開始日から求めたものか。
		/// どれかが欠けていれば 0 は「不明」なので false。相続人の行が無ければ（null）false
		/// </summary>
		public static bool IsValidKSOZKAgeData(DB.KSOZK11Row row_, DataManager dm_)
		{
			return row_ != null && row_.C12 != string.Empty && row_.C13 != 0 && row_.C14 != 0 && row_.C15 != 0
				&& dm_["X_SOZOKUDAYera"].S != string.Empty && dm_["X_SOZOKUDAYyy"].I != 0
				&& dm_["X_SOZOKUDAYmm"].I != 0 && dm_["X_SOZOKUDAYdd"].I != 0;
		}
		/// <summary>
		/// rows_ の後ろに table_ の新しい行を足した配列を返す。source_ があればその同じ名前の列の値を写す
		/// </summary>
		public static DataRow[] SetRow(DataTable table_, DataRow[] rows_, DataRow source_ = null)
		{
			// NewRow gives a detached row with column defaults. It is never added to table_.Rows,
			// so it exists only in the returned array.
			DataRow row = table_.NewRow();
			if (source_ != null)
			{
				foreach (DataColumn col in table_.Columns)
				{
					// Only columns with the same name in both tables are copied; the other columns
					// keep their defaults.
					if (source_.Table.Columns.Contains(col.ColumnName))
					{
						row[col.ColumnName] = source_[col.ColumnName];
					}
				}
			}
			// A null rows_ is treated as empty, so the result then holds just the new row.
			DataRow[] rows = new DataRow[(rows_ == null ? 0 : rows_.Length) + 1];
			if (rows_ != null)
			{
				rows_.CopyTo(rows, 0);
			}
			rows[rows.Length - 1] = row;
			return rows;
		}

		/// <summary>
		/// value_ を length_ 文字に揃える：left_ が true なら右に、false なら左に pad_ を詰める（長いものはそのまま）
		/// </summary>
		public static string PattingMoji(string value_, int length_, bool left_, string pad_)
		{
			StringBuilder sb = new StringBuilder(value_ ?? string.Empty);
			// Each pass adds the whole pad_. With a one-character pad the result is exactly
			// length_: "7" padded to 4 with "0" and left_ false gives "0007". With the
			// two-character pad "00", "7" grows to "70000".
			while (sb.Length < length_)
			{
				if (left_)
				{
					sb.Append(pad_);
				}
				else
				{
					sb.Insert(0, pad_);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// 元号の番号（1 明治 … 5 令和）を元号名にする。番号でなければそのまま
		/// </summary>
		public static string GetNengo(string text_)
		{
			string[] names = { "明治", "大正", "昭和", "平成", "令和" };
			int no;
			// Anything that is not a number from 1 to 5 is returned unchanged, including an era
			// name already in text, "0" and null.
			if (int.TryParse(text_, out no) && no >= 1 && no <= names.Length)
			{
				return names[no - 1];
			}
			return text_;
		}

		/// <summary>
		/// 元号と年：平成 31 年を超える年は令和の年にする（平成32年→令和2年）
		/// </summary>
		public static string ReiwaTaio(OutRecClass outrec_, string gengo_, int year_)
		{
			// A zero year means no date, so nothing is printed, not even the era.
			if (year_ == 0)
			{
				return string.Empty;
			}
			if (gengo_ == "平成" && year_ > 31)
			{
				// Heisei 32 becomes Reiwa 2 by subtracting 30. Other eras, and Heisei years up to
				// 31, pass through joined with no separator, as in "平成30".
				return "令和" + (year_ - 30).ToString();
			}
			return gengo_ + year_.ToString();
		}

		/// <summary>
		/// 縦書き用に半角の英数字・記号・空白を全角にする
		/// </summary>
		public static string ConvertForTategaki(string text_)
		{
			StringBuilder sb = new StringBuilder();
			foreach (char c in text_ ?? string.Empty)
			{
				if (c == ' ')
				{
					sb.Append('　');
				}
				else if (c >= '!' && c <= '~')
				{
					// Printable ASCII from '!' (0x21) to '~' (0x7E) sits at a fixed offset from
					// the Unicode full-width forms, so 'A' (0x41) becomes 0xFF21 'Ａ'. All other
					// characters, including full-width ones, are kept.
					sb.Append((char)(c + 0xFEE0));
				}
				else
				{
					sb.Append(c);
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// 按分割合 wariai_ を小数 digits_ 桁（KKIHON_T_1_1_2、切り捨て）で印字する。割合が 0 なら印字しない
		/// </summary>
		public static void AnbunWariai(ref OutRecClass outrec_, DataManager dm_, int recno_, int digits_, decimal wariai_)
		{
			// The ratio never prints with a minus sign, so the flag is cleared before the early
			// return.
			outrec_.IsMinus = false;
			if (wariai_ == 0)
			{
				outrec_.Text[0] = string.Empty;
				return;
			}
			decimal scale = (decimal)Math.Pow(10, digits_);
			// Truncation at digits_ places: 0.33339 with 4 digits gives Truncate(3333.9) = 3333,
			// then 0.3333. The format keeps trailing zeros, so 0.5 prints as "0.5000". With
			// digits_ at 0 only the whole part prints.
			decimal value = decimal.Truncate(wariai_ * scale) / scale;
			outrec_.Text[0] = value.ToString(digits_ > 0 ? "0." + new string('0', digits_) : "0");
		}
			/// <summary>
		/// 按分割合（6引数）：wariai_ を小数 digits_ 桁（MUL0101 の C10031、切り捨て）で印字する。
		/// 割合が 0 のときは、isPrintZero_（按分する金額がある）なら 0 を同じ桁で、そうでなければ印字しない
		/// </summary>
		public static void AnbunWariai(ref OutRecClass outrec_, DataManager dm_, int recno_, int digits_, bool isPrintZero_, decimal wariai_)
		{
			// The five-argument overload runs first and blanks Text[0] for a zero ratio; that
			// blank is overwritten below when a zero is to be shown.
			AnbunWariai(ref outrec_, dm_, recno_, digits_, wariai_);
			if (wariai_ == 0 && isPrintZero_)
			{
				// The same format as the ratio is used, so with 3 digits the zero prints as
				// "0.000".
				outrec_.Text[0] = decimal.Zero.ToString(digits_ > 0 ? "0." + new string('0', digits_) : "0");
			}
		}

		/// <summary>
		/// 続柄の選択値「番号 名前」（例「5 上記以外」）を申告書に書く番号（「5」）にする。
		/// 番号で始まらなければ空文字。どの欄（fieldName_）も選択値の形は同じなので番号の取り方も同じ
		/// </summary>
		public static string Convert_ZokugaraNum(string text_, string fieldName_)
		{
			// Leading blanks are trimmed before the scan, so " 5 上記以外" gives "5". The scan stops
			// at the first non-digit, so text starting with a letter gives an empty string.
			// char.IsDigit also accepts full-width digits, which are kept as they are.
			string text = (text_ ?? string.Empty).Trim();
			int end = 0;
			while (end < text.Length && char.IsDigit(text[end]))
			{
				end++;
			}
			return text.Substring(0, end);
		}
			#region 税理士欄
		/// <summary>
		/// 税理士欄の項目を印字するか：項目の個別判定要素が「税理士パターン」＋数字（例「税理士パターン12」）なら、
		/// 印字パターン pattern_ がその数字に含まれるときだけ印字する（パターン 3 は 3 と 4 のどちらも指す）。
		/// それ以外の項目は今の IsPrint のまま。isZouyo_ は贈与税の帳票か（パターンは呼出し元が贈与税の設定から取る）
		/// </summary>
		public static bool IsPrintZeirishi(OutRecClass outrec_, bool isZouyo_, int pattern_)
		{
			const string head = "税理士パターン";
			string element = outrec_.Jyoken.個別判定要素 ?? string.Empty;
			// Items already set not to print, and items whose element lacks the prefix at its very
			// start, keep their current IsPrint value.
			if (!outrec_.IsPrint || !element.StartsWith(head))
			{
				return outrec_.IsPrint;
			}
			string patterns = element.Substring(head.Length);
			// The match is by substring: for "税理士パターン12", patterns 1 and 2 print and pattern 3
			// does not. Pattern 3 also accepts an element listing 4, so "税理士パターン4" prints under
			// pattern 3.
			return patterns.Contains(pattern_.ToString()) || (pattern_ == 3 && patterns.Contains("4"));
		}

		/// <summary>
		/// 税理士欄の印字パターン（印字設定の ZeirishiPrintPattern、贈与税は ZeirishiPrintPatternZouyo）
		/// </summary>
		public static int GetZeirishiPrintPattern(bool isZouyo_)
		{
			FendevioCommon2.ConfigSettingSozok setting = ConfigManager.GetInstance().Setting.SozokSetting;
			return isZouyo_ ? setting.ZeirishiPrintPatternZouyo : setting.ZeirishiPrintPattern;
		}

		/// <summary>
		/// 相続税の印字パターンを 1・2・3（3 と 4 は同じ欄を使う帳票なので 3）にする
		/// </summary>
		public static int GetZeirishiPrintPattern_1or2or34()
		{
			// Math.Min folds 4 and any higher value into 3; values below 3, including 0, are
			// returned unchanged.
			return Math.Min(GetZeirishiPrintPattern(false), 3);
		}

		/// <summary>
		/// 贈与税の印字パターンを 1・2・3（3 と 4 は 3）にする
		/// </summary>
		public static int GetZeirishiPrintPattern_1or2or34_Zouyo()
		{
			return Math.Min(GetZeirishiPrintPattern(true), 3);
		}
		#endregion

		#region 個人番号
		/// <summary>
		/// 個人番号の項目の人の番号：表の項目の行（相続人 KSOZK11 の C1000 番台の列は C1100、それ以外は C100）の
		/// ローカルのキーで、暗号化したマイナンバーの表（CipherD の NUMBER1）から引く。
		/// パスワードが開かれていない、キーが無い、番号が登録されていないときは空文字
		/// </summary>
		public static string GetMyNumber_Sozok(OutRecClass outrec_, DataManager dm_, int recno_)
		{
			DataRow row = outrec_.Row;
			// Nothing is printed without a bound row, or while CipherD returns an empty password.
			if (row == null || dm_.CipherD.GetPassword() == string.Empty)
			{
				return string.Empty;
			}
			int column;
			// If 要素３ is not a number, column stays 0 and the key column is C100.
			int.TryParse(outrec_.FieldName.要素３, out column);
			// For example, an item on KSOZK11 whose 要素３ is 1005 takes its key from C1100, and one
			// whose 要素３ is 5 takes it from C100.
			string keyColumn = (row.Table.TableName == "KSOZK11" && column >= 1000) ? "C1100" : "C100";
			if (!row.Table.Columns.Contains(keyColumn))
			{
				return string.Empty;
			}
			// A null or non-string key becomes an empty string before the lookup.
			DataRow number = SozokMyNumberCls.GetMyNumberDataRow(dm_, row[keyColumn] as string ?? string.Empty);
			return (number == null) ? string.Empty : (number["mynumber"] as string ?? string.Empty);
		}

		/// <summary>
		/// 個人番号を番号のまま印字するか：提出用の1部目（repeatCount_ 0）で、帳票の印字設定
		/// （FormMain.GetMynumberMaskIsPrint と同じ：S01000・S010S0・S010F1 は第 _T_P_2_1、TEZ020・TEZ000 は _T_P_1_1、KSA010 は _T_P_3_1）が入っているとき
		/// </summary>
		public static bool IsMyNumberPlainPrint(string id_, int repeatCount_)
		{
			// Only the first copy, repeatCount_ 0, can show the plain number; every later copy is
			// masked.
			if (repeatCount_ > 0)
			{
				return false;
			}
			FendevioCommon2.ConfigSettingSozok conf = ConfigManager.GetInstance().Setting.SozokSetting;
			// TEZ000 shares TEZ020's setting, and any ID not listed here is always masked.
			switch (id_)
			{
				case "S01000":
					return conf.IsS01000_T_P_2_1;
				case "S010S0":
					return conf.IsS010S0_T_P_2_1;
				case "S010F1":
					return conf.IsS010F1_T_P_2_1;
				case "TEZ020":
				case "TEZ000":
					return conf.IsTEZ020_T_P_1_1;
				case "KSA010":
					return conf.IsKSA010_T_P_3_1;
			}
			return false;
		}

		/// <summary>
		/// 個人番号 str_ を印字する形にする：番号のまま印字しないとき（IsMyNumberPlainPrint が false）は、
		/// 数字を「*」に伏せて桁数だけ示す
		/// </summary>
		public static void MyNumberPrintIsPrintSetting(string id_, ref OutRecClass outrec_, string str_, int recno_, int repeatCount_)
		{
			string number = str_ ?? string.Empty;
			// Masking keeps the length, so a 12-character number prints as twelve asterisks. Every
			// character is replaced, including any separators in str_.
			outrec_.Text[0] = IsMyNumberPlainPrint(id_, repeatCount_) ? number : new string('*', number.Length);
		}

		/// <summary>
		/// 番号の無い個人番号の項目（氏名と「個人番号」の見出し）：お客様控（repeatCount_ 1 以降）には印字しない
		/// </summary>
		public static void MyNumberPrintIsPrintSetting(string id_, ref OutRecClass outrec_, int repeatCount_)
		{
			// This only clears IsPrint, so an item already set not to print stays off even on the
			// first copy.
			outrec_.IsPrint = outrec_.IsPrint && repeatCount_ == 0;
		}
		#endregion
	}
}
