/*
 * Collects small static helpers for inheritance tax code: whitespace stripping and lenient number
 * parsing, formatting of ratios and amounts for print fields, and fraction sums over a common
 * denominator. It also covers division that cannot throw, fixed-width cutting and padding, and the
 * two gift tax quick tables. All of them are stateless, several treat null as an empty string, and
 * the StringWariai and StringCut overloads that take an OutRecClass also set its IsMinus flag.
 */
using System;
using System.Text;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 相続税の計算・画面で使う文字列と数値の小さな処理
    /// </summary>
    public static class SozokuUtility
    {
        /// <summary>
        /// 半角・全角の空白をすべて（途中のものも）取り除く。「機　　　　械」は「機械」になる
        /// </summary>
        public static string SuperTrim(string value_)
        {
            if (value_ == null) return string.Empty;
            StringBuilder sb = new StringBuilder(value_.Length);
            foreach (char c in value_)
            {
                // Tabs, CR and LF are removed too, not only half-width and full-width spaces.
                if (c != ' ' && c != '\u3000' && c != '\t' && c != '\r' && c != '\n') sb.Append(c);
            }
            return sb.ToString();
        }

        /// <summary>
        /// 文字列の数値（桁区切りや全角数字を含んでよい）を decimal にする。数値でなければ 0
        /// </summary>
        public static decimal StringToDecimal(this string value_)
        {
            decimal ret;
            string s = SuperTrim(value_).Replace(",", string.Empty).Replace("，", string.Empty);
            StringBuilder sb = new StringBuilder(s.Length);
            foreach (char c in s)
            {
                // 全角の数字・記号は半角にする
                if (c >= '０' && c <= '９') sb.Append((char)(c - '０' + '0'));
                else if (c == '．') sb.Append('.');
                else if (c == '－' || c == 'ー') sb.Append('-');
                else sb.Append(c);
            }
            // Full-width digits, period, dash and the long vowel mark were mapped to ASCII above,
            // and parsing uses the invariant culture. So １，２３４．５ gives 1234.5 and －５ gives -5,
            // while text that still fails gives 0, the same as a real zero.
            return decimal.TryParse(sb.ToString(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out ret) ? ret : decimal.Zero;
        }

        /// <summary>
        /// どちらかが 0 なら true（割り算をしないための判定）
        /// </summary>
        public static bool IsZeroHantei(decimal value1_, decimal value2_)
        {
            return value1_ == decimal.Zero || value2_ == decimal.Zero;
        }

        /// <summary>
        /// いちばん小さい値
        /// </summary>
        public static decimal Smallest(params decimal[] values_)
        {
            return Hand.Fendevio.Lambda.Utility.Smallest(values_);
        }

        /// <summary>
        /// 割合・面積などの数を印字の形にする：整数部は（comma_ なら）3桁区切り、小数部は末尾の 0 を除く
        /// （「1234.5000」→「1,234.5」）。数でなければそのまま
        /// </summary>
        public static string StringWariai(this string value_, bool comma_ = true)
        {
            decimal value;
            string text = (value_ ?? string.Empty).Replace(",", string.Empty).Trim();
            if (!decimal.TryParse(text, System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return value_;
            }
            // The 28 optional decimals reach the maximum scale of decimal, so no significant digit
            // is lost while trailing zeros are dropped. For a non-number, the untrimmed original
            // is returned.
            return value.ToString((comma_ ? "#,0" : "0") + ".############################", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// StringWariai と同じ。負の数は符号を除き、outrec_ の IsMinus で示す
        /// </summary>
        public static string StringWariai(string value_, bool comma_, ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
        {
            string text = StringWariai(value_, comma_);
            // IsMinus is set on every call, so a positive result clears a flag left by an earlier
            // field.
            outrec_.IsMinus = text.StartsWith("-");
            return outrec_.IsMinus ? text.Substring(1) : text;
        }

        /// <summary>
        /// 割合（分割割合など）を小数 digits_ 桁（切り捨て）の文字にする。0 のときは zeroPrint_ なら「0.00」の形、でなければ空文字。
        /// 数でなければそのまま
        /// </summary>
        public static string StringWariai(string value_, int digits_, bool zeroPrint_)
        {
            decimal value;
            if (!decimal.TryParse((value_ ?? string.Empty).Replace(",", string.Empty).Trim(), System.Globalization.NumberStyles.Number, System.Globalization.CultureInfo.InvariantCulture, out value))
            {
                return value_;
            }
            if (value == decimal.Zero && !zeroPrint_)
            {
                return string.Empty;
            }
            decimal scale = (decimal)Math.Pow(10, Math.Max(digits_, 0));
            // Truncation goes toward zero: 12.345 with 2 digits becomes 1234.5, is truncated to
            // 1234, then gives 12.34, and -12.345 gives -12.34. A negative digits_ acts as 0, and
            // with zeroPrint_ a zero with 2 digits prints 0.00.
            value = decimal.Truncate(value * scale) / scale;
            return value.ToString(digits_ > 0 ? "0." + new string('0', digits_) : "0", System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 2つの値を区切り separator_ でつなぐ（持分「1/2」、単価×数量「1,000×3」）。どちらかが空ならもう一方だけ
        /// </summary>
        public static string StringWariai(string value1_, string value2_, string separator_)
        {
            string v1 = (value1_ ?? string.Empty).Trim();
            string v2 = (value2_ ?? string.Empty).Trim();
            return (v1 != string.Empty && v2 != string.Empty) ? v1 + separator_ + v2 : v1 + v2;
        }

        /// <summary>
        /// 印字欄に入る長さ（length_ 文字）に数の文字列を縮める：長いときは小数部の後ろを切り捨てる（整数部は切らない）。
        /// minus_ なら負の数の符号を除き、outrec_ の IsMinus で示す
        /// </summary>
        public static string StringCut(string value_, int length_, bool minus_, ref Hand.Fendevio.Lambda.Print.OutRecClass outrec_)
        {
            string text = (value_ ?? string.Empty).Trim();
            // IsMinus is changed only when minus_ is true.
            if (minus_)
            {
                outrec_.IsMinus = text.StartsWith("-");
                if (outrec_.IsMinus) text = text.Substring(1);
            }
            int point = text.IndexOf('.');
            if (text.Length > length_ && point >= 0)
            {
                // The text is cut to length_ but never before the decimal point, and a dangling
                // point is then dropped. So -123.4567 with length 6 gives 123.45 with IsMinus
                // true, and 123.45 with length 4 gives 123. Text without a point is never
                // shortened.
                text = text.Substring(0, Math.Max(length_, point)).TrimEnd('.');
            }
            return text;
        }

        /// <summary>
        /// いちばん大きい値（印刷クラスの頁数の最大）。値が無ければ 0
        /// </summary>
        public static int Biggest(params int[] values_)
        {
            int max = 0;
            foreach (int value in values_)
            {
                // max starts at 0, so all-negative input also returns 0.
                max = Math.Max(max, value);
            }
            return max;
        }

        /// <summary>
        /// 持分（分子／分母）の割合。分母が 0 なら 0
        /// </summary>
        public static decimal KojinWariai(int bunshi_, int bunbo_)
        {
            // The numerator is converted to decimal before dividing, so 1 and 3 give 0.333… rather
            // than integer 0.
            return bunbo_ == 0 ? decimal.Zero : (decimal)bunshi_ / bunbo_;
        }

        /// <summary>
        /// 持分（分子・分母の配列）の合計。分母を最小公倍数にそろえて足してから割るので、
        /// 1/3 + 2/3 はちょうど 1 になる。分母が 0 の持分は足さない
        /// </summary>
        public static decimal SumLcm(int[] bunshi_, int[] bunbo_)
        {
            int[] sum = Lcm(bunshi_, bunbo_);
            // A zero common denominator means no usable shares, so the sum is 0.
            return sum[1] == 0 ? decimal.Zero : (decimal)sum[0] / sum[1];
        }

        /// <summary>
        /// 分数（分子・分母の配列）の合計を、分母を最小公倍数にそろえた { 分子, 分母 } で返す。
        /// 例：1/2 + 1/3 は { 5, 6 }。分母が 0 の分数は足さず、全部 0 なら { 0, 0 }
        /// </summary>
        public static int[] Lcm(int[] bunshi_, int[] bunbo_)
        {
            long lcm = 0;
            long sum = 0;
            for (int i = 0; i < bunbo_.Length; i++)
            {
                // The least common multiple is built pairwise as lcm / gcd * |denominator|,
                // dividing first to keep the intermediate small. For denominators 2 and 3, lcm
                // goes from 2 to 2 / 1 * 3 = 6.
                if (bunbo_[i] != 0) lcm = lcm == 0 ? Math.Abs(bunbo_[i]) : lcm / Gcd(lcm, bunbo_[i]) * Math.Abs(bunbo_[i]);
            }
            for (int i = 0; i < bunbo_.Length; i++)
            {
                // Each numerator is scaled by lcm / denominator using the signed denominator, so a
                // negative denominator moves its sign to the numerator: 1/-2 adds -1 over lcm 2.
                if (bunbo_[i] != 0) sum += (long)bunshi_[i] * (lcm / bunbo_[i]);
            }
            return new int[] { (int)sum, (int)lcm };
        }

        private static long Gcd(long a_, long b_)
        {
            a_ = Math.Abs(a_);
            b_ = Math.Abs(b_);
            while (b_ != 0)
            {
                long t = a_ % b_;
                a_ = b_;
                b_ = t;
            }
            // Euclid's loop turns 6 and 4 into 4 and 2, then 2 and 0, giving 2. Both inputs zero
            // give 1, so callers never divide by zero.
            return a_ == 0 ? 1 : a_;
        }

        /// <summary>
        /// 割り算。割る数が 0 のときや、商が decimal に収まらないときは 0
        /// </summary>
        public static decimal OverFlowWarizan(decimal value_, decimal divisor_)
        {
            try
            {
                return divisor_ == decimal.Zero ? decimal.Zero : value_ / divisor_;
            }
            catch (OverflowException)
            {
                // Decimal division throws OverflowException when the quotient exceeds the range of
                // decimal, for example decimal.MaxValue / 0.5m. That case yields 0, like a zero
                // divisor.
                return decimal.Zero;
            }
        }

        /// <summary>
        /// 先頭から length_ 文字までにする
        /// </summary>
        public static string MojiCutString(string value_, int length_)
        {
            if (value_ == null) return string.Empty;
            return value_.Length <= length_ ? value_ : value_.Substring(0, length_);
        }

        /// <summary>
        /// 改行のない文字列を length_ 文字ごとに改行する（印刷欄の幅に合わせる）
        /// </summary>
        public static string NewLineImport(string value_, int length_)
        {
            if (value_ == null) return string.Empty;
            // Text that already contains a line feed, or a non-positive length_, is returned
            // unchanged.
            if (length_ <= 0 || value_.IndexOf('\n') >= 0 || value_.Length <= length_) return value_;
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < value_.Length; i += length_)
            {
                if (i != 0) sb.Append("\r\n");
                // The last chunk takes what remains: abcdefg with length 3 becomes abc, def and g
                // on three lines joined by CRLF.
                sb.Append(value_.Substring(i, Math.Min(length_, value_.Length - i)));
            }
            return sb.ToString();
        }

        /// <summary>
        /// 右に空白を足して length_ 文字にする（長ければそのまま）
        /// </summary>
        public static string MojiRightSpaceAdd(string value_, int length_)
        {
            return (value_ ?? string.Empty).PadRight(length_);
        }

        /// <summary>
        /// 左を空白で埋めて length_ 桁にそろえる
        /// </summary>
        public static string MojiLeftSpaceAdd(string value_, int length_)
        {
            // PadLeft never shortens, so text longer than length_ comes back whole.
            return (value_ ?? string.Empty).PadLeft(length_);
        }

        /// <summary>
        /// 数の文字を3桁区切りにする（小数部はそのまま、末尾の 0 を除く）。数でなければそのまま
        /// </summary>
        public static string StringToDecimalFormat(string value_)
        {
            return StringWariai(value_, true);
        }

        /// <summary>
        /// 受贈者番号を選択一覧用に左を空白で埋めて３桁にそろえる
        /// </summary>
        public static string MojiLeftSpaceC10100(string value_)
        {
            return (value_ ?? string.Empty).PadLeft(3);
        }

        /// <summary>
        /// 住所の前後の空白（半角・全角）を取る
        /// </summary>
        public static string AddressTrim(string value_)
        {
            return (value_ ?? string.Empty).Trim(' ', '\u3000');
        }

        /// <summary>
        /// MojiRightSpaceAdd(住所1, 24) + 住所2 でつないだ住所を、24 文字目までと残りの２つに分ける
        /// </summary>
        public static string[] Sozok_Addr(string value_)
        {
            string s = value_ ?? string.Empty;
            // A 30-character value splits into the first 24 and the last 6; a value of 24 or fewer
            // leaves the second part empty.
            return s.Length <= 24 ? new string[] { s, string.Empty } : new string[] { s.Substring(0, 24), s.Substring(24) };
        }

        /// <summary>
        /// 贈与税の速算表（一般税率）で、基礎控除後の課税価格 Kakaku_ に対する税額（円未満切捨て）
        /// </summary>
        public static decimal 税額表B(decimal Kakaku_)
        {
            return Sokusan(Kakaku_, new decimal[] { 2000000, 3000000, 4000000, 6000000, 10000000, 15000000, 30000000 },
                new decimal[] { 0.10m, 0.15m, 0.20m, 0.30m, 0.40m, 0.45m, 0.50m, 0.55m },
                new decimal[] { 0, 100000, 250000, 650000, 1250000, 1750000, 2500000, 4000000 });
        }

        /// <summary>
        /// 贈与税の速算表（特例税率、直系尊属からの贈与）で、基礎控除後の課税価格 Kakaku_ に対する税額（円未満切捨て）
        /// </summary>
        public static decimal 税額表D(decimal Kakaku_)
        {
            // In table D, 5,000,000 stops at the 6,000,000 limit (i 2): 5,000,000 × 0.20 - 300,000
            // = 700,000.
            return Sokusan(Kakaku_, new decimal[] { 2000000, 4000000, 6000000, 10000000, 15000000, 30000000, 45000000 },
                new decimal[] { 0.10m, 0.15m, 0.20m, 0.30m, 0.40m, 0.45m, 0.50m, 0.55m },
                new decimal[] { 0, 100000, 300000, 900000, 1900000, 2650000, 4150000, 6400000 });
        }

        /// <summary>
        /// 速算表：上限 Limits_（以下）ごとの税率と控除額で 価額×税率－控除額
        /// </summary>
        private static decimal Sokusan(decimal Kakaku_, decimal[] Limits_, decimal[] Rates_, decimal[] Kojo_)
        {
            // A price of zero or below is taxed 0.
            if (Kakaku_ <= decimal.Zero) return decimal.Zero;
            int i = 0;
            while (i < Limits_.Length && Kakaku_ > Limits_[i]) i++;
            // The loop stops at the first limit not exceeded, so limits are inclusive and i can
            // reach Limits_.Length, which is why Rates_ and Kojo_ hold one more entry for the top
            // bracket. In table B, 5,000,000 stops at 6,000,000 (i 3): 1,500,000 - 650,000 =
            // 850,000. Exactly 2,000,000 stays at i 0 for 200,000.
            return decimal.Truncate(Kakaku_ * Rates_[i] - Kojo_[i]);
        }
    }
}
