/*
 * Refreshes the location fields of each S11F231 header, and of its SELECT1 row, from the
 * representative SZAIRI1 lot. The steps are: loop over the headers in VIEWIDX order, find the
 * SELECT1 row with C1=2 and the same C233, follow its C3 to the SZAIRI1 row, and copy C116 and
 * C117.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１１・１１の２表の付表２の２（一の宅地、S11F231）の計算。
    /// 一の宅地（S11F231.C1）には財産リストの宅地（SZAIRI1.C233=C1）が属し、選択表（SELECT1 の C1=2・C233=C1）の C3 が
    /// 代表の宅地を指す。見出しの所在場所（C10・C11）と選択表の C116・C117 を、作成時（CalculateCommon.F23MakeButtonClick）と
    /// 同じく代表の宅地の C116・C117 から引き直す（財産リストで所在場所を直したときに合わせる）。
    /// 面積や利用区分の明細（S11F232）は入力値で、計算で求める欄はコードからは見つからない。
    /// </summary>
    public class CalculateS11F23 : ICalculate
    {
        public string FormName
        {
            get { return "S11F23"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            try
            {
                foreach (DataRow dr in (D.T as DB).S11F231.Select(string.Empty, "VIEWIDX"))
                {
                    // C1 is the key that links the header, the SELECT1 rows and the SZAIRI1 rows.
                    RowCalculate(D, eventArgs_, (int)dr["C1"]);
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        /// <summary>
        /// 一の宅地 Key_ の見出しを代表の宅地から引き直す
        /// </summary>
        public void RowCalculate(DataManager D, EventArgs eventArgs_, int Key_)
        {
            DB.S11F231Row S11F231Row = null;
            DB.SELECT1Row SELECT1Row = null;
            DB.SZAIRI1Row SZAIRI1Row = null;
            DataRow[] rows = null;
            try
            {
                S11F231Row = CalculateCommon.IsS11F231Row(D, Key_);
                rows = (D.T as DB).SELECT1.Select("C1=2 AND C233=" + Key_.ToString());
                // The method returns with nothing changed when the header or the selection row is
                // missing.
                if (S11F231Row == null || rows.Length == 0) return;

                // Only the first matching selection row is used when there are several.
                SELECT1Row = rows[0] as DB.SELECT1Row;
                SZAIRI1Row = CalculateCommon.IsSZAIRI1Row(D, SELECT1Row.C3);
                // A deleted representative lot also leaves the header as it is.
                if (SZAIRI1Row == null) return;

                // 値が変わったときだけ書き込む（S11F41 と同じ）
                if (S11F231Row.C10 != SZAIRI1Row.C116) S11F231Row.C10 = SZAIRI1Row.C116;
                if (S11F231Row.C11 != SZAIRI1Row.C117) S11F231Row.C11 = SZAIRI1Row.C117;
                if (SELECT1Row.C116 != SZAIRI1Row.C116) SELECT1Row.C116 = SZAIRI1Row.C116;
                if (SELECT1Row.C117 != SZAIRI1Row.C117) SELECT1Row.C117 = SZAIRI1Row.C117;
            }
            catch (Exception e)
            {
                throw e;
            }
        }
    }
}
