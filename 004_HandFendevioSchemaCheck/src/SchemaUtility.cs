/*
 * Holds the individual checks that SchemaIkkatsuCheck runs. Each takes the values of one
 * definition as CheckData and returns an error message, or an empty string when the values pass.
 * Every check skips values whose attribute is DoNotEdit, and trimming removes full-width spaces
 * along with half-width ones. Length counting treats a surrogate pair as one character through
 * CodePointStarts. The allowed-character test accepts printable ASCII, or a character that
 * round-trips to two Shift-JIS bytes inside set ranges. GetSchemaCheckClass loads the definitions
 * from a resource stored beside the data set's type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text;
using System.Xml.Serialization;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 電子申告のスキーマによるチェックの共通処理
    /// </summary>
    public static class SchemaUtility
    {
        /// <summary>
        /// Shared by CheckGroup, CheckTelNum and CheckDate when a set is only partly filled.
        /// </summary>
        private const string MISHUTSURYOKU = "未入力の箇所があります。";

        /// <summary>
        /// データのDataSetと同じ名前空間に埋め込まれた SchemaCheck.xml を読みます。
        /// 製品がチェックの定義を持たないときは null です。
        /// </summary>
        public static SchemaClass GetSchemaCheckClass(DataManager dataManager_)
        {
            DataSet dataSet = dataManager_.DataSet;
            if (dataSet == null)
            {
                return null;
            }
            Type type = dataSet.GetType();
            // The resource name is the data set type's namespace plus ".SchemaCheck.xml", looked
            // up in that type's assembly. A missing resource gives a null stream, which returns
            // null instead of throwing.
            using (Stream stream = type.Assembly.GetManifestResourceStream(type.Namespace + ".SchemaCheck.xml"))
            {
                if (stream == null)
                {
                    return null;
                }
                // Deserialization errors are not caught and reach the caller.
                return (SchemaClass)new XmlSerializer(typeof(SchemaClass)).Deserialize(stream);
            }
        }

        /// <summary>
        /// 国税、地方税のチェックをするかからチェックの対象を作ります
        /// </summary>
        public static STargets GetSTargets(bool kokuzei_, bool tihozei_)
        {
            // For example, true and false give 国税, and true and true give 国税 | 地方税 (3).
            return (kokuzei_ ? STargets.国税 : STargets.なし) | (tihozei_ ? STargets.地方税 : STargets.なし);
        }

        /// <summary>
        /// 制御文字（改行、タブなど）を取り除き、前後の半角・全角スペースを削除します
        /// </summary>
        public static string TrimControlCode(string data_)
        {
            if (string.IsNullOrEmpty(data_))
            {
                // Null or empty input is returned as it is.
                return data_;
            }
            StringBuilder sb = new StringBuilder(data_.Length);
            foreach (char c in data_)
            {
                // Control characters are dropped anywhere in the string, not only at the ends.
                if (!char.IsControl(c))
                {
                    sb.Append(c);
                }
            }
            return sb.ToString().Trim(' ', '　');
        }

        /// <summary>
        /// 文字数（桁数）が上限を超えた数。上限 0 はその税目に上限なし、対象外の税目は数えません
        /// </summary>
        public static int GetOverMojiSize(string data_, int sizeN_, int sizeL_, STargets target_)
        {
            // Counts code points, not UTF-16 units, before comparing with the limits.
            return GetOverMojiSize(MojiCount(data_), sizeN_, sizeL_, target_);
        }

        private static int GetOverMojiSize(int count_, int sizeN_, int sizeL_, STargets target_)
        {
            int over = 0;
            // Each target with a positive limit is compared on its own, and the larger excess
            // wins; an under-limit result stays at the initial 0. For 12 characters, sizeN 10,
            // sizeL 8 and both targets, the result is max(0, 2, 4) = 4.
            if ((target_ & STargets.国税) == STargets.国税 && sizeN_ > 0)
            {
                over = Math.Max(over, count_ - sizeN_);
            }
            if ((target_ & STargets.地方税) == STargets.地方税 && sizeL_ > 0)
            {
                over = Math.Max(over, count_ - sizeL_);
            }
            return over;
        }

        /// <summary>
        /// 文字数（桁数）のチェック。isMinus_ は値の数え過ぎ（つなぎに足した区切り）の数です
        /// </summary>
        /// <param name="overSize_">超えた数（超えていないときは 0）</param>
        /// <returns>エラーのメッセージ（エラーなしは空）</returns>
        public static string CheckMojiSize_Sozok(CheckData data_, int sizeN_, int sizeL_, STargets target_, bool isHide_, ref int overSize_, int isMinus_)
        {
            // Reset first, so the caller sees 0 on every early return.
            overSize_ = 0;
            if (data_.A == FieldAttribute.DoNotEdit)
            {
                return "";
            }
            // isMinus_ is subtracted from the count before the limits apply.
            overSize_ = GetOverMojiSize(MojiCount(data_.Value) - isMinus_, sizeN_, sizeL_, target_);
            if (overSize_ <= 0)
            {
                overSize_ = 0;
                return "";
            }
            string message = "文字数または桁数が、上限を" + overSize_ + "超えています。";
            if (!isHide_)
            {
                // 電子申告では後ろから削られるので、削られる部分を見せる
                string value = data_.Value.TrimEnd(' ', '　');
                int[] points = CodePointStarts(value);
                // For "ABCDE" with overSize 2, there are 5 starts and from is 3, so "DE" is shown.
                // When overSize exceeds the trimmed length, from clamps to 0 and the whole trimmed
                // value is shown; an empty trimmed value shows nothing.
                int from = Math.Max(0, points.Length - overSize_);
                message += "（超過部分「" + (from < points.Length ? value.Substring(points[from]) : "") + "」）";
            }
            return message;
        }

        /// <summary>
        /// 電子申告で利用できない文字のチェック（JIS X 0208 の文字と半角英数記号だけが利用できます）
        /// </summary>
        /// <param name="isHide_">メッセージに利用できない文字を出さないか</param>
        public static string CheckRiyoKanoMoji(CheckData[] data_, STargets target_, bool isHide_)
        {
            // With no target, nothing is checked.
            if (target_ == STargets.なし)
            {
                return "";
            }
            List<string> ngMoji = new List<string>();
            foreach (CheckData data in data_)
            {
                if (data.A == FieldAttribute.DoNotEdit || string.IsNullOrEmpty(data.Value))
                {
                    continue;
                }
                for (int i = 0; i < data.Value.Length; i++)
                {
                    // A high surrogate with a following character is taken as one two-char string,
                    // and i++ skips its low half. A lone surrogate is tested on its own.
                    string moji = char.IsHighSurrogate(data.Value[i]) && i + 1 < data.Value.Length ? data.Value.Substring(i++, 2) : data.Value[i].ToString();
                    // Each unusable character is listed once, in first-seen order across all
                    // values.
                    if (!IsRiyoKanoMoji(moji) && !ngMoji.Contains(moji))
                    {
                        ngMoji.Add(moji);
                    }
                }
            }
            if (ngMoji.Count == 0)
            {
                return "";
            }
            return isHide_ ? "電子申告で利用できない文字が入力されています。" : "電子申告で利用できない文字「" + string.Join("", ngMoji.ToArray()) + "」が入力されています。";
        }

        /// <summary>
        /// 組の項目（すべて入力するか、すべて空にする）のチェック
        /// </summary>
        public static string CheckGroup(CheckData[] data_)
        {
            bool empty = false;
            bool filled = false;
            foreach (CheckData data in data_)
            {
                if (data.A == FieldAttribute.DoNotEdit)
                {
                    continue;
                }
                // A value of only spaces counts as empty here.
                if (data.Value.Trim(' ', '　') == "")
                {
                    empty = true;
                }
                else
                {
                    filled = true;
                }
            }
            // Only a mix of empty and filled fails; all empty or all filled passes.
            return (empty && filled) ? MISHUTSURYOKU : "";
        }

        /// <summary>
        /// 必須の項目のチェック。数値の項目は数値であることも確かめます
        /// </summary>
        public static string CheckRequired(CheckData[] data_, bool isNum_)
        {
            string value = "";
            foreach (CheckData data in data_)
            {
                if (data.A != FieldAttribute.DoNotEdit)
                {
                    // Values of all editable fields are joined before trimming, so the item passes
                    // the empty test if any one of them is non-blank.
                    value += data.Value;
                }
            }
            value = value.Trim(' ', '　');
            if (value == "")
            {
                return "この項目は必ず入力してください。";
            }
            decimal number;
            // The joined string must parse in invariant culture with NumberStyles.Number, which
            // allows sign, thousands separators and a decimal point. Fields "1" and "2" join to
            // "12".
            if (isNum_ && !decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
            {
                return "数値を入力してください。";
            }
            return "";
        }

        /// <summary>
        /// 数値の範囲のチェック（min_、max_ が空ならその側の限度なし）。空の値はチェックしません
        /// </summary>
        public static string CheckRange(CheckData[] data_, string min_, string max_)
        {
            foreach (CheckData data in data_)
            {
                // Commas are removed before parsing, so "1,234" is checked as 1234.
                string value = data.Value.Trim(' ', '　').Replace(",", "");
                if (data.A == FieldAttribute.DoNotEdit || value == "")
                {
                    continue;
                }
                decimal number;
                if (!decimal.TryParse(value, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out number))
                {
                    return "数値を入力してください。";
                }
                // The bounds are parsed with decimal.Parse on every value, so Min and Max must be
                // valid invariant-culture numbers or this throws.
                if (min_ != "" && number < decimal.Parse(min_, System.Globalization.CultureInfo.InvariantCulture)
                    || max_ != "" && number > decimal.Parse(max_, System.Globalization.CultureInfo.InvariantCulture))
                {
                    // The first failing value ends the check. The message shows the bound strings
                    // as written with an empty side for a missing bound: min "0" and no max give
                    // "0～".
                    return (min_ != "" ? min_ : "") + "～" + (max_ != "" ? max_ : "") + "の範囲で入力してください。";
                }
            }
            return "";
        }

        /// <summary>
        /// コード値のチェック（codes_ は ";" 区切りの入力できる値）。空の値はチェックしません
        /// </summary>
        public static string CheckCode(CheckData[] data_, string codes_)
        {
            // Matching is exact and case-sensitive against the parts as written. Only the value is
            // trimmed.
            List<string> codes = new List<string>(codes_.Split(';'));
            foreach (CheckData data in data_)
            {
                string value = data.Value.Trim(' ', '　');
                if (data.A != FieldAttribute.DoNotEdit && value != "" && !codes.Contains(value))
                {
                    // Only the first disallowed value is reported.
                    return "選択できない値「" + value + "」が入力されています。";
                }
            }
            return "";
        }

        /// <summary>
        /// 電話番号（市外局番、局番、番号）のチェック。入力した部分は半角数字だけです
        /// </summary>
        public static string CheckTelNum(CheckData[] data_)
        {
            bool empty = false;
            bool filled = false;
            bool alert = false;
            foreach (CheckData data in data_)
            {
                if (data.A == FieldAttribute.DoNotEdit)
                {
                    continue;
                }
                // Only a truly empty string counts as empty; spaces count as filled and then fail
                // the digit test.
                if (data.Value == "")
                {
                    empty = true;
                    continue;
                }
                filled = true;
                foreach (char c in data.Value)
                {
                    // Only ASCII '0' to '9' pass, so full-width digits and hyphens set alert.
                    if (c < '0' || '9' < c)
                    {
                        alert = true;
                    }
                }
            }
            // A partly filled number is reported before bad characters.
            if (empty && filled)
            {
                return MISHUTSURYOKU;
            }
            return alert ? "電話番号が正しく入力されていません。" : "";
        }

        /// <summary>
        /// 日付（元号、年、月、日 または 年、月、日）のチェック。
        /// 元号は 1:明治 2:大正 3:昭和 4:平成 5:令和 です
        /// </summary>
        public static string CheckDate(CheckData[] data_)
        {
            bool empty = false;
            bool filled = false;
            // values keeps positions aligned with data_, and skipped slots stay 0.
            int[] values = new int[data_.Length];
            for (int i = 0; i < data_.Length; i++)
            {
                if (data_[i].A == FieldAttribute.DoNotEdit)
                {
                    continue;
                }
                if (data_[i].Value == "")
                {
                    empty = true;
                    continue;
                }
                // A non-number or a value below 1 fails at once, before the partial-entry check.
                if (!int.TryParse(data_[i].Value, out values[i]) || values[i] < 1)
                {
                    return "不正な日付が入力されています。";
                }
                filled = true;
            }
            if (empty && filled)
            {
                return MISHUTSURYOKU;
            }
            // All empty, or fewer than three parts, passes without a calendar check.
            if (!filled || data_.Length < 3)
            {
                return "";
            }

            // The last three slots are year, month and day; with four or more, the slot before
            // them is the era.
            int n = data_.Length;
            int year = values[n - 3];
            int month = values[n - 2];
            int day = values[n - 1];
            if (n >= 4)
            {
                // 和暦の年を西暦に（元年の前年を足す）
                int[] gannen = { 0, 1867, 1911, 1925, 1988, 2018 };
                int gengo = values[n - 4];
                // The era must index the table and the year must be at most 99. For example, era 5
                // and year 5 give 5 + 2018 = 2023.
                if (gengo >= gannen.Length || year > 99)
                {
                    return "不正な日付が入力されています。";
                }
                year += gannen[gengo];
            }
            else if (year < 1000)
            {
                // 西暦でない年は、うるう年として日を確かめる
                year = 2000;
            }
            // month > 12 and year > 9999 are tested before DaysInMonth, which would throw for
            // them; month and day are already at least 1.
            if (month > 12 || year > 9999 || day > DateTime.DaysInMonth(year, month))
            {
                return "不正な日付が入力されています。";
            }
            return "";
        }

        /// <summary>
        /// 文字数（サロゲートペアは１文字）
        /// </summary>
        private static int MojiCount(string data_)
        {
            return string.IsNullOrEmpty(data_) ? 0 : CodePointStarts(data_).Length;
        }

        private static int[] CodePointStarts(string data_)
        {
            List<int> starts = new List<int>();
            for (int i = 0; i < data_.Length; i++)
            {
                // An index starts a character unless it is a low surrogate right after a high
                // surrogate. "a" + pair + "b" (length 4) gives {0, 1, 3}, count 3, and a lone low
                // surrogate counts on its own.
                if (!char.IsLowSurrogate(data_[i]) || i == 0 || !char.IsHighSurrogate(data_[i - 1]))
                {
                    starts.Add(i);
                }
            }
            return starts.ToArray();
        }

        /// <summary>
        /// Created on first use and then reused.
        /// </summary>
        private static Encoding shiftJis;

        /// <summary>
        /// 電子申告で利用できる文字か。半角英数記号と、JIS X 0208 の文字（シフトJISで行き来でき、
        /// 機種依存の文字の区画 13 区・IBM 拡張などでないもの）です。半角カナは利用できません
        /// </summary>
        private static bool IsRiyoKanoMoji(string moji_)
        {
            // Printable ASCII from space to tilde is accepted without encoding.
            if (moji_.Length == 1 && ' ' <= moji_[0] && moji_[0] <= '~')
            {
                return true;
            }
            if (shiftJis == null)
            {
                shiftJis = Encoding.GetEncoding(932);
            }
            byte[] bytes = shiftJis.GetBytes(moji_);
            // The round trip must be exact and two bytes long, so a one-byte result such as
            // half-width kana, or an unmappable character, fails.
            if (bytes.Length != 2 || shiftJis.GetString(bytes) != moji_)
            {
                return false;
            }
            int lead = bytes[0];
            // The lead byte and both bytes read as one number are compared with the ranges below.
            int code = (lead << 8) | bytes[1];
            // 81-84: 記号・英数・かな（1～8区）、889F-9FFC と E040-EAA4: 漢字（16～84区）
            return (0x81 <= lead && lead <= 0x84) || (0x889F <= code && code <= 0x9FFC) || (0xE040 <= code && code <= 0xEAA4);
        }
    }
}
