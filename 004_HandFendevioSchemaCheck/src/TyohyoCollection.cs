/*
 * Looks up form checks by each Tyohyo's ID; adding two forms with the same ID throws, as
 * KeyedCollection requires.
 */
using System.Collections.ObjectModel;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// 帳票IDで引く帳票のチェック
    /// </summary>
    public class TyohyoCollection : KeyedCollection<string, Tyohyo>
    {
        protected override string GetKeyForItem(Tyohyo item_)
        {
            return item_.ID;
        }
    }
}
