/*
 * Pairs a tab key with its caption; UCSchemaError uses the key as the page name and rebuilds the
 * caption from the text plus an error count.
 */
namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// エラー一覧のタブ（キーと見出し）
    /// </summary>
    public class TabPageSetting
    {
        /// <summary>タブのキー（帳票IDからのキーと同じもの）</summary>
        public string Key;
        /// <summary>タブの見出し</summary>
        public string Text;

        public TabPageSetting(string key_, string text_)
        {
            this.Key = key_;
            this.Text = text_;
        }
    }
}
