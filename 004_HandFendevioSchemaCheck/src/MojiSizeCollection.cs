/*
 * Keyed collection of MojiSizeClass indexed by FieldNo; adding a second entry with the same
 * FieldNo throws.
 */
using System.Collections.ObjectModel;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// フィールド番号で引く文字数のチェック
    /// </summary>
    public class MojiSizeCollection : KeyedCollection<string, MojiSizeClass>
    {
        protected override string GetKeyForItem(MojiSizeClass item_)
        {
            return item_.FieldNo;
        }
    }
}
