/*
 * Orders AnbunLst items for a sort: larger YukoSuMinus1 first, then smaller No_ first among equal
 * YukoSuMinus1 values.
 */
using static Hand.Fendevio.Sozok31.SozokCommonCls;
using System.Collections.Generic;
namespace Hand.Fendevio.Sozok31
{
    public class ListComparer : System.Collections.Generic.IComparer<AnbunLst>
    {
        public int Compare(AnbunLst x, AnbunLst y)
        {
            // Any exception raised while reading either item is swallowed and falls through to
            // return 0, so that pair counts as equal.
            try
            {
                //年EOL-ARROW比較
                if (x.YukoSuMinus1 < y.YukoSuMinus1)
                {
                    return 1;
                }
                else if (x.YukoSuMinus1 == y.YukoSuMinus1)
                {
                    //No_比較
                    if (x.No_ > y.No_)
                    {
                        return 1;
                    }
                    else if (x.No_ == y.No_)
                    {
                        return 0;
                    }
                    else
                    {
                        return -1;
                    }
                }
                else
                {
                    return -1;
                }
            }
            catch
            {
            }
            return 0;
        }
    }
}
