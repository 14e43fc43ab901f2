/*
 * Builds the refund list in S010F21 from the KSOZK11 persons (C1<>0, in C1 order) whose
 * first-schedule C702 is nonzero. Qualifying persons fill rows VIEWIDX 1, 2, 3 in turn, reusing
 * existing rows or adding new ones. Every row from the next VIEWIDX on is blanked, so the list
 * stays packed with no stale names. Only C1, C2, C3 and C11 are written here.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 第１表の付表２（還付される税額の受取場所）の計算。
    /// 第１表で還付される税額（C702）がある相続人を VIEWIDX 順に S010F21 に並べ（番号 C1・内部コード C2・氏名 C3・
    /// 還付される税額 C11）、残りの行は空にする。受取場所（金融機関など）は入力値のまま残す。
    /// </summary>
    public class CalculateS010F2 : ICalculate
    {
        public string FormName
        {
            get { return "S010F2"; }
        }

        public void Calculate(DataManager D, EventArgs eventArgs_)
        {
            int iVIEWIDX = 1;
            DB.S010F21Row S010F21Row = null;
            DataRow S010Row = null;
            try
            {
                foreach (DB.KSOZK11Row KSOZK11Row in (D.T as DB).KSOZK11.Select("C1<>0", "C1"))
                {
                    S010Row = D["X_SHINKOKUKUBUN"].S == "確定" ? (DataRow)CalculateCommon.IsS010001Row(D, KSOZK11Row.C2) : (DataRow)CalculateCommon.IsS010S01Row(D, KSOZK11Row.C2);
                    // A person with no first-schedule row or a zero refund takes no slot, so if
                    // only the second of three people has a refund, that person lands in VIEWIDX
                    // 1.
                    if (S010Row == null || (decimal)S010Row["C702"] == decimal.Zero)
                    {
                        continue;
                    }
                    S010F21Row = IsS010F21Row(D, iVIEWIDX);
                    if (S010F21Row == null)
                    {
                        S010F21Row = (D.T as DB).S010F21.NewS010F21Row();
                        S010F21Row.VIEWIDX = iVIEWIDX;
                        (D.T as DB).S010F21.AddS010F21Row(S010F21Row);
                    }
                    S010F21Row.BeginEdit();
                    S010F21Row.C1 = KSOZK11Row.C1;
                    S010F21Row.C2 = KSOZK11Row.C2;
                    S010F21Row.C3 = KSOZK11Row.C11;
                    S010F21Row.C11 = (decimal)S010Row["C702"];
                    S010F21Row.EndEdit();
                    iVIEWIDX++;
                }
                // 還付のある人より後ろの行は空にする
                foreach (DB.S010F21Row Row in (D.T as DB).S010F21.Select("VIEWIDX>=" + iVIEWIDX.ToString()))
                {
                    Row.BeginEdit();
                    Row.C1 = 0;
                    Row.C2 = 0;
                    Row.C3 = string.Empty;
                    Row.C11 = decimal.Zero;
                    Row.EndEdit();
                }
            }
            catch (Exception e)
            {
                throw e;
            }
        }

        private DB.S010F21Row IsS010F21Row(DataManager D, int VIEWIDX_)
        {
            DataRow[] rows = (D.T as DB).S010F21.Select("VIEWIDX=" + VIEWIDX_.ToString());
            // Returns null when no row has this VIEWIDX, and the caller then adds one.
            return rows.Length != 0 ? rows[0] as DB.S010F21Row : null;
        }
    }
}
