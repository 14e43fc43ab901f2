/*
 * Holds the year column format and the open data for the data list. It also defines
 * DataListColumnFormat, which fills a pattern with values from a file's header items.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// データの一覧のうち、製品が決める列の書式と、一覧が扱うデータ
    /// </summary>
    public partial class UserControlDataList
    {
        private DataListColumnFormat jigyoNendo = new DataListColumnFormat();

        /// <summary>年度の列の書式（製品が決める。無ければ既定の年度の表示）</summary>
        public DataListColumnFormat JigyoNendo
        {
            get { return this.jigyoNendo; }
        }

        /// <summary>開いているデータ</summary>
        public DataManager DataManager { get; set; }
    }

    /// <summary>
    /// 一覧の列の書式。"&lt;項目名&gt;" や "&lt;項目名;d2&gt;"（数を2桁）をファイルの見出しの項目の値で置き換える。
    /// 項目名が "era" で終わるもの（X_SOZOKUDAYera）は元号の番号を元号の名前にする
    /// </summary>
    public class DataListColumnFormat
    {
        private static readonly string[] GENGO = { "", "明治", "大正", "昭和", "平成", "令和" };

        public string Format { get; set; }

        public string FormatItems(Dictionary<string, string> items_)
        {
            // Matches "<name>" or "<name;fmt>": group 1 is the name and group 3 the optional
            // numeric format. A missing or null item gives an empty string, and "<Y;d2>" with Y =
            // "5" gives "05".
            return Regex.Replace(this.Format, "<([^;>]+)(;([^>]*))?>", m =>
            {
                string value;
                if (!items_.TryGetValue(m.Groups[1].Value, out value) || value == null) return string.Empty;
                int number;
                if (m.Groups[1].Value.EndsWith("era") && int.TryParse(value, out number))
                    return (number > 0 && number < GENGO.Length) ? GENGO[number] : string.Empty;
                if (m.Groups[3].Success && int.TryParse(value, out number)) return number.ToString(m.Groups[3].Value);
                return value;
            });
        }
    }
}
