/*
 * Fills the S07000 form for each of two tabs. It first works out the tab-level figures kept under
 * keys S07000_T_{n}_..., then writes one detail row per heir in tables S070001 and S070002. For
 * tab li the key blocks run from 2+100*li to 5+100*li, so tab 1 uses 2..5 and tab 2 uses 102..105.
 * isC39 is set once from KSOZK11 and decides which detail table, and which of key blocks 4 or 5,
 * receives the figures; the other one is zeroed. ClearUserMeisai saves and blanks the detail rows
 * first, and SearchS07000 later reads the saved lists back so that entries marked 3 keep their
 * values.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
  public class CalculateS07000 : ICalculate
  {
    /// <summary>申告書1−付表1 用明細データ保持</summary>
    public static StrS07000[] ListS070001;
    /// <summary>申告書3−付表1 用明細データ保持</summary>
    public static StrS07000[] ListS070002;

    public string FormName
    {
      get
      {
        return "S07000";
      }
    }

    public void Calculate(DataManager D, EventArgs eventArgs_)
    {
      Object objVIEWIDX = null;
      int iT1_S070 = 0;
      bool isC39 = false;
      DataRow[] DRs = null;
      DB.KSOZK11Row kSOZK11Row = null;
      DB.S070001Row s070001Row = null;
      DB.S070002Row s070002Row = null;
      StrS07000 strS07000 = new StrS07000();

      try
      {
        // 形態情報を取得
        objVIEWIDX = ((DB)D.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C39=0");
        // True only when COUNT gives a non-zero number, that is, when at least one KSOZK11 row has
        // C39=0. A DBNull result counts as false.
        isC39 = (!(objVIEWIDX is DBNull)) ? (((int)objVIEWIDX == 0) ? false : true) : false;

        // 計算するタブ
        for (int li = 0; li <= 1; li++)
        {
          // 経過年数を計算
          // 配偶者
          D[string.Format("S07000_T_{0}_5_1", 2 + (100 * li))].I = Utility.GengoNo(D[string.Format("S07000_T_{0}_1_1", 2 + (100 * li))].S);   //年号コード
          D[string.Format("S07000_T_{0}_5_2", 2 + (100 * li))].I = D["KKIHON_T_1_1_8"].I;  //年号コード
          D[string.Format("S07000_T_{0}_1_2", 2 + (100 * li))].S = D["X_SOZOKUDAYera"].S;//年号
          D[string.Format("S07000_T_{0}_2_2", 2 + (100 * li))].I = D["X_SOZOKUDAYyy"].I; //年
          D[string.Format("S07000_T_{0}_3_2", 2 + (100 * li))].I = D["X_SOZOKUDAYmm"].I; //月
          D[string.Format("S07000_T_{0}_4_2", 2 + (100 * li))].I = D["X_SOZOKUDAYdd"].I; //日
          DateTime YearBefore, YearAfter;
          int iDays = 0;
          // The elapsed years stay 0 when any part of either date is missing: an empty era, or a
          // zero year, month or day.
          if (D[string.Format("S07000_T_{0}_1_1", 2 + (100 * li))].S == string.Empty
            || D[string.Format("S07000_T_{0}_2_1", 2 + (100 * li))].I == 0
            || D[string.Format("S07000_T_{0}_3_1", 2 + (100 * li))].I == 0
            || D[string.Format("S07000_T_{0}_4_1", 2 + (100 * li))].I == 0
            || D[string.Format("S07000_T_{0}_2_2", 2 + (100 * li))].I == 0
            || D[string.Format("S07000_T_{0}_3_2", 2 + (100 * li))].I == 0
            || D[string.Format("S07000_T_{0}_4_2", 2 + (100 * li))].I == 0)
          {
            iT1_S070 = 0;
          }
          else
          {
            YearBefore = CalculateCommon.WarekiToDateTime(D[string.Format("S07000_T_{0}_1_1", 2 + (100 * li))].S, D[string.Format("S07000_T_{0}_2_1", 2 + (100 * li))].I, 1, 1);
            YearAfter = CalculateCommon.WarekiToDateTime(D[string.Format("S07000_T_{0}_1_2", 2 + (100 * li))].S, D[string.Format("S07000_T_{0}_2_2", 2 + (100 * li))].I, 1, 1);
            // Both dates are converted as 1 January of their year, so iDays is a plain difference
            // of calendar years. A failed conversion (DateTime.MinValue) gives -1, which leads to
            // 0 years, as does a second year earlier than the first.
            iDays = (YearBefore == DateTime.MinValue || YearAfter == DateTime.MinValue) ? -1 : YearAfter.Year - YearBefore.Year;
            if (iDays < 0)
            {
              iT1_S070 = 0;
            }
            else
            {
              // One year is taken off when the second date's month and day fall before the
              // first's. Example: first date year 2010, month 5, day 10, and second date year
              // 2018, month 3: iDays is 8, month 3 is before 5, so the result is 7. With month 5
              // and day 10 or later it stays 8.
              if (D[string.Format("S07000_T_{0}_3_2", 2 + (100 * li))].I > D[string.Format("S07000_T_{0}_3_1", 2 + (100 * li))].I)
              {
                iT1_S070 = iDays;
              }
              else if (D[string.Format("S07000_T_{0}_3_2", 2 + (100 * li))].I == D[string.Format("S07000_T_{0}_3_1", 2 + (100 * li))].I)
              {
                if (D[string.Format("S07000_T_{0}_4_2", 2 + (100 * li))].I >= D[string.Format("S07000_T_{0}_4_1", 2 + (100 * li))].I)
                {
                  iT1_S070 = iDays;
                }
                else
                {
                  iT1_S070 = iDays - 1;
                }
              }
              else
              {
                iT1_S070 = iDays - 1;
              }
            }
          }
          // The years are capped at 10 and a negative count becomes 0, and _1_4 holds what remains
          // up to 10. For example, 12 years gives 10 and 0, and 7 years gives 7 and 3.
          D[string.Format("S07000_T_{0}_1_3", 2 + (100 * li))].I = Utility.NegativeToZero(iT1_S070 > 10 ? 10 : iT1_S070);
          D[string.Format("S07000_T_{0}_1_4", 2 + (100 * li))].I = 10 - D[string.Format("S07000_T_{0}_1_3", 2 + (100 * li))].I;

          // 計算する(2)
          D[string.Format("S07000_T_{0}_1_7", 2 + (100 * li))].C = D[string.Format("S07000_T_{0}_1_5", 2 + (100 * li))].C - D[string.Format("S07000_T_{0}_1_6", 2 + (100 * li))].C;

          // 計算する(3)
          if (D["X_SHINKOKUKUBUN"].S == "確定")
          {
            // For the declaration kind 確定 the amount comes from S01000_T_1_1_4. Otherwise it is
            // C104 of the row CalculateCommon.IsS010S01Row finds, or 0 when there is none.
            D[string.Format("S07000_T_{0}_1_8", 2 + (100 * li))].C = (D["X_SHINKOKUKUBUN"].S == "確定") ? D["S01000_T_1_1_4"].C : ((CalculateCommon.IsS010S01Row(D) != null) ? CalculateCommon.IsS010S01Row(D).C104 : 0);
          }
          else
          {
            D[string.Format("S07000_T_{0}_1_8", 2 + (100 * li))].C = CalculateCommon.IsS010S01Row(D) != null ? CalculateCommon.IsS010S01Row(D).C104 : 0;
          }

          // 相次相続控除額の総額の計算
          D[string.Format("S07000_T_{0}_1_1", 3 + (100 * li))].C = D[string.Format("S07000_T_{0}_1_6", 2 + (100 * li))].C;
          D[string.Format("S07000_T_{0}_1_2", 3 + (100 * li))].C = D[string.Format("S07000_T_{0}_1_8", 2 + (100 * li))].C;
          D[string.Format("S07000_T_{0}_1_3", 3 + (100 * li))].C = D[string.Format("S07000_T_{0}_1_7", 2 + (100 * li))].C;
          D[string.Format("S07000_T_{0}_1_4", 3 + (100 * li))].C = D[string.Format("S07000_T_{0}_1_4", 2 + (100 * li))].C;
          // Block 3 copies _1_6, _1_8, _1_7 and _1_4 of block 2 into its _1_1.._1_4. When _1_2
          // exceeds _1_3 the ratio is left out, so the result is _1_1 × _1_4 / 10 rounded down.
          if (D[string.Format("S07000_T_{0}_1_2", 3 + (100 * li))].C > D[string.Format("S07000_T_{0}_1_3", 3 + (100 * li))].C)
          {
            // A value the user typed (FieldAttribute.Input) is left untouched; in the other branch
            // the item's setter keeps it as well.
            if (D[string.Format("S07000_T_{0}_1_5", 3 + (100 * li))].A != FieldAttribute.Input)
            {
              D[string.Format("S07000_T_{0}_1_5", 3 + (100 * li))].C = Utility.RoundDown(D[string.Format("S07000_T_{0}_1_1", 3 + (100 * li))].C * D[string.Format("S07000_T_{0}_1_4", 3 + (100 * li))].C / 10, 0);
            }
          }
          else
          {
            // Otherwise _1_1 is scaled by _1_2/_1_3 and by _1_4/10. The ratio is 0 when either
            // value is 0, which avoids dividing by zero. Example: _1_1 1,000,000, _1_2 3,000, _1_3
            // 6,000 and _1_4 7 give 1,000,000 × 0.5 × 0.7 = 350,000.
            D[string.Format("S07000_T_{0}_1_5", 3 + (100 * li))].C = Utility.RoundDown(D[string.Format("S07000_T_{0}_1_1", 3 + (100 * li))].C
              * ((D[string.Format("S07000_T_{0}_1_2", 3 + (100 * li))].C * D[string.Format("S07000_T_{0}_1_3", 3 + (100 * li))].C == 0) ? 0 : D[string.Format("S07000_T_{0}_1_2", 3 + (100 * li))].C / D[string.Format("S07000_T_{0}_1_3", 3 + (100 * li))].C)
              * D[string.Format("S07000_T_{0}_1_4", 3 + (100 * li))].C / 10, 0);
          }

          // 申告書1−付表1 用
          D[string.Format("S07000_T_{0}_1_1", 4 + (100 * li))].C = isC39 ? 0 : D[string.Format("S07000_T_{0}_1_5", 3 + (100 * li))].C;
          // Block 4 (form 1) gets the figures only when isC39 is false, and it is zeroed
          // otherwise.
          D[string.Format("S07000_T_{0}_1_2", 4 + (100 * li))].C = isC39 ? 0 : D[string.Format("S07000_T_{0}_1_8", 2 + (100 * li))].C;

          // 申告書3−付表1 用
          D[string.Format("S07000_T_{0}_1_1", 5 + (100 * li))].C = isC39 ? D[string.Format("S07000_T_{0}_1_5", 3 + (100 * li))].C : 0;
          // Block 5 (form 3) mirrors block 4 for the case where isC39 is true. Under 確定 its _1_2
          // comes from S03000_T_1_1_4; otherwise it is C104 of the IsS030S01Row row, or 0.
          if (isC39)
          {
            D[string.Format("S07000_T_{0}_1_2", 5 + (100 * li))].C = (D["X_SHINKOKUKUBUN"].S == "確定") ? D["S03000_T_1_1_4"].C : ((CalculateCommon.IsS030S01Row(D) != null) ? CalculateCommon.IsS030S01Row(D).C104 : 0);
          }
          else
          {
            D[string.Format("S07000_T_{0}_1_2", 5 + (100 * li))].C = 0;
          }
        }

        // 配偶者除く相続人データを取得
        DRs = ((DB)D.T).KSOZK11.Select("F3=true", "C1");

        // DRs holds the KSOZK11 rows with F3=true, ordered by C1. The i-th row (counting from 0)
        // is written to the detail rows with C5 = i+1 of each tab, and lj is the tab number stored
        // in C1.
        for (int lj = 1; lj <= 2; lj++) // 計算するタブ
        {
          // The lists are reset so that each tab's snapshot holds only that tab's rows.
          // ClearUserMeisai must run before the rows below are rewritten, because it both saves
          // their old values and blanks them.
          ListS070001 = null;
          ListS070002 = null;
          ClearUserMeisai(D, isC39, lj);
          for (int li = 0; li < DRs.Length; li++)
          {
            // 相続人のCodeを配列に渡して、一つずつS07000要素を取得する
            kSOZK11Row = ((DB.KSOZK11Row)DRs[li]);
            // These calls get or create the rows for this heir position and tab. Rows left over
            // from a longer heir list stay blank after the clearing above.
            s070001Row = IsS070001Row(D, li + 1, lj);
            s070002Row = IsS070002Row(D, li + 1, lj);
            // 申告書の氏名取る(2)
            s070001Row.C10 = isC39 ? 0 : kSOZK11Row.C1;
            // The identity columns go to one table only, chosen by isC39; the other table gets 0
            // or an empty string.
            s070002Row.C10 = !isC39 ? 0 : kSOZK11Row.C1;

            // 申告書の氏名取る(4)
            s070001Row.C11 = isC39 ? 0 : kSOZK11Row.C2;
            s070002Row.C11 = !isC39 ? 0 : kSOZK11Row.C2;

            // 申告書の氏名取る(7)"
            s070001Row.C12 = isC39 ? string.Empty : kSOZK11Row.C11;
            s070002Row.C12 = !isC39 ? string.Empty : kSOZK11Row.C11;

            // The lookup uses the heir code C11 that was just written, so a saved entry matches by
            // code even if the heir's position in the list has changed.
            strS07000 = SearchS07000(isC39 ? s070002Row.C11 : s070001Row.C11, isC39);

            // 申告書取る(25 確定)
            if (D["X_SHINKOKUKUBUN"].S == "確定")
            {
              // 申告書1−付表1
              s070001Row.C13 = CalculateCommon.IsS010001Row(D, s070001Row.C11) != null ? CalculateCommon.IsS010001Row(D, s070001Row.C11).C104 : 0;
              // 申告書3−付表1
              s070002Row.C13 = CalculateCommon.IsS030001Row(D, s070002Row.C11) != null ? CalculateCommon.IsS030001Row(D, s070002Row.C11).C104 : 0;
            }
            else
            {
              // 申告書1−付表1
              s070001Row.C13 = CalculateCommon.IsS010S01Row(D, s070001Row.C11) != null ? CalculateCommon.IsS010S01Row(D, s070001Row.C11).C104 : 0;
              // 申告書3−付表1
              s070002Row.C13 = CalculateCommon.IsS030S01Row(D, s070002Row.C11) != null ? CalculateCommon.IsS030S01Row(D, s070002Row.C11).C104 : 0;
            }

            // 申告書1−付表1
            if (!isC39)
            {
              // 計算する(8)
              if (strS07000.A_C14 == 3)
              {
                // A saved A_C14 of 3 keeps the earlier C14 unchanged. Any other value recomputes
                // C14 and marks it 4.
                s070001Row.A_C14 = 3;
                s070001Row.C14 = strS07000.C14;
              }
              else
              {
                s070001Row.A_C14 = 4;
                // C14 is this heir's C13 divided by the block-4 total in _1_2, passed through
                // Utility.RoundDown with -8. It is 0 when the total is 0. Example: C13 of
                // 2,000,000 over a total of 8,000,000 gives 0.25.
                s070001Row.C14 = D[string.Format("S07000_T_{0}_1_2", 4 + (100 * (lj - 1)))].C == 0 ? 0 : Utility.RoundDown(s070001Row.C13 / D[string.Format("S07000_T_{0}_1_2", 4 + (100 * (lj - 1)))].C, -8);
              }
              if (strS07000.A_C15 == 3)
              {
                s070001Row.A_C15 = 3;
                s070001Row.C15 = strS07000.C15;
              }
              else
              {
                s070001Row.A_C15 = 4;
                // C15 applies that share to the block-4 amount in _1_1, rounded down. For example,
                // 0.25 × 350,000 gives 87,500.
                s070001Row.C15 = Utility.RoundDown(D[string.Format("S07000_T_{0}_1_1", 4 + (100 * (lj - 1)))].C * s070001Row.C14, 0);
              }

              // 申告書3−付表1
              s070002Row.A_C14 = 1;
              // The form-3 row is not used here, so it is zeroed with attribute 1, the same value
              // ClearUserMeisai gives a cleared row.
              s070002Row.C14 = 0;
              s070002Row.A_C15 = 1;
              s070002Row.C15 = 0;
            }
            else
            {
              // 計算する(20)
              if (strS07000.A_C14 == 3)
              {
                s070002Row.A_C14 = 3;
                s070002Row.C14 = strS07000.C14;
              }
              else
              {
                s070002Row.A_C14 = 4;
                // This is the same computation as above, done against the block-5 totals for form
                // 3.
                s070002Row.C14 = D[string.Format("S07000_T_{0}_1_2", 5 + (100 * (lj - 1)))].C == 0 ? 0 : Utility.RoundDown(s070002Row.C13 / D[string.Format("S07000_T_{0}_1_2", 5 + (100 * (lj - 1)))].C, -8);
              }
              if (strS07000.A_C15 == 3)
              {
                s070002Row.A_C15 = 3;
                s070002Row.C15 = strS07000.C15;
              }
              else
              {
                s070002Row.A_C15 = 4;
                s070002Row.C15 = Utility.RoundDown(D[string.Format("S07000_T_{0}_1_1", 5 + (100 * (lj - 1)))].C * s070002Row.C14, 0);
              }

              // 申告書1−付表1
              s070001Row.A_C14 = 1;
              s070001Row.C14 = 0;
              s070001Row.A_C15 = 1;
              s070001Row.C15 = 0;
            }
          }
        }

      }
      catch (Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// 明細仕様済み値をクリアします
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="C39_">形態情報</param>
    /// <param name="Tab_">計算するタブ番号 1:申告書１−付表１、2:申告書３−付表１</param>
    private void ClearUserMeisai(DataManager D, bool C39_, int Tab_)
    {
      DB.S070001Row s070001Row = null;
      DB.S070002Row s070002Row = null;
      DataRow[] DRs = null;

      try
      {
        // Only the table that matches C39_ is saved to its list. The saved rows are those of tab
        // Tab_ that still carry a code (C11<>0).
        if (C39_)
        {
          foreach (DataRow dr in ((DB)D.T).S070002.Select("C11<>0 AND C1=" + Tab_.ToString()))
          {
            s070002Row = (DB.S070002Row)dr;
            if (ListS070002 == null)
            {
              ListS070002 = new StrS07000[1];
            }
            else
            {
              // The list grows by one element per row: the old elements are copied into a new
              // array one longer, and the new last struct element is then filled field by field in
              // place.
              ListS070002.CopyTo(ListS070002 = new StrS07000[ListS070002.Length + 1], 0);
            }
            ListS070002[ListS070002.Length - 1].C10 = s070002Row.C10;
            ListS070002[ListS070002.Length - 1].C11 = s070002Row.C11;
            ListS070002[ListS070002.Length - 1].A_C14 = s070002Row.A_C14;
            ListS070002[ListS070002.Length - 1].C14 = s070002Row.C14;
            ListS070002[ListS070002.Length - 1].A_C15 = s070002Row.A_C15;
            ListS070002[ListS070002.Length - 1].C15 = s070002Row.C15;
          }
        }
        else
        {
          foreach (DataRow dr in ((DB)D.T).S070001.Select("C11<>0 AND C1=" + Tab_.ToString()))
          {
            s070001Row = (DB.S070001Row)dr;
            if (ListS070001 == null)
            {
              ListS070001 = new StrS07000[1];
            }
            else
            {
              ListS070001.CopyTo(ListS070001 = new StrS07000[ListS070001.Length + 1], 0);
            }
            ListS070001[ListS070001.Length - 1].C10 = s070001Row.C10;
            ListS070001[ListS070001.Length - 1].C11 = s070001Row.C11;
            ListS070001[ListS070001.Length - 1].A_C14 = s070001Row.A_C14;
            ListS070001[ListS070001.Length - 1].C14 = s070001Row.C14;
            ListS070001[ListS070001.Length - 1].A_C15 = s070001Row.A_C15;
            ListS070001[ListS070001.Length - 1].C15 = s070001Row.C15;
          }
        }

        // Blanking comes after saving. It covers both tables whatever C39_ is, so rows of the form
        // not in use are also reset to zero values and attribute 1.
        DRs = ((DB)D.T).S070001.Select("C11<>0 AND C1=" + Tab_.ToString());
        foreach (DataRow dr in DRs)
        {
          s070001Row = (DB.S070001Row)dr;
          s070001Row.C10 = 0;
          s070001Row.C11 = 0;
          s070001Row.C12 = string.Empty;
          s070001Row.C13 = 0;
          s070001Row.C14 = 0;
          s070001Row.C15 = 0;
          s070001Row.A_C14 = 1;
          s070001Row.A_C15 = 1;
        }

        DRs = ((DB)D.T).S070002.Select("C11<>0 AND C1=" + Tab_.ToString());
        foreach (DataRow dr in DRs)
        {
          s070002Row = (DB.S070002Row)dr;
          s070002Row.C10 = 0;
          s070002Row.C11 = 0;
          s070002Row.C12 = string.Empty;
          s070002Row.C13 = 0;
          s070002Row.C14 = 0;
          s070002Row.C15 = 0;
          s070002Row.A_C14 = 1;
          s070002Row.A_C15 = 1;
        }
      }
      catch
      { }
    }

    /// <summary>
    /// S070001を取り込む。なければ作ります
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="C5_">表示順</param>
    /// <param name="C1_">タブ番号</param>
    private DB.S070001Row IsS070001Row(DataManager D, int C5_, int C1_)
    {
      Object objVIEWIDX = null;
      DataRow[] DRs = null;
      DB.S070001Row s070001Row = null;
      try
      {
        // The row is looked up by tab (C1) and position (C5), and the first match is returned.
        DRs = ((DB)D.T).S070001.Select("C1=" + C1_.ToString() + " AND C5=" + C5_.ToString());
        if (DRs.Length != 0)
        {
          s070001Row = (DB.S070001Row)DRs[0];
        }
        else
        {
          s070001Row = ((DB)D.T).S070001.NewS070001Row();
          // A new row gets a VIEWIDX one above the table's current maximum, or 1 when the table is
          // empty and MAX returns DBNull. For example, a maximum of 4 gives 5.
          objVIEWIDX = ((DB)D.T).S070001.Compute("MAX(VIEWIDX)", null);
          s070001Row.VIEWIDX = (objVIEWIDX is DBNull) ? 1 : (int)objVIEWIDX + 1;
          s070001Row.C1 = C1_;
          s070001Row.C5 = C5_;
          ((DB)D.T).S070001.AddS070001Row(s070001Row);
        }

      }
      catch
      { }
      return s070001Row;
    }

    /// <summary>
    /// S070002を取り込む。なければ作ります
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="C5_">表示順</param>
    /// <param name="C1_">タブ番号</param>
    private DB.S070002Row IsS070002Row(DataManager D, int C5_, int C1_)
    {
      Object objVIEWIDX = null;
      DataRow[] DRs = null;
      DB.S070002Row s070002Row = null;
      try
      {
        // This is the same get-or-create logic as IsS070001Row, applied to S070002.
        DRs = ((DB)D.T).S070002.Select("C1=" + C1_.ToString() + " AND C5=" + C5_.ToString());
        if (DRs.Length != 0)
        {
          s070002Row = (DB.S070002Row)DRs[0];
        }
        else
        {
          s070002Row = ((DB)D.T).S070002.NewS070002Row();
          objVIEWIDX = ((DB)D.T).S070002.Compute("MAX(VIEWIDX)", null);
          s070002Row.VIEWIDX = (objVIEWIDX is DBNull) ? 1 : (int)objVIEWIDX + 1;
          s070002Row.C1 = C1_;
          s070002Row.C5 = C5_;
          ((DB)D.T).S070002.AddS070002Row(s070002Row);
        }
      }
      catch
      { }
      return s070002Row;
    }

    /// <summary>
    /// S07000の前計算データを取得します
    /// </summary>
    /// <param name="C11_">コード</param>
    /// <param name="C39_">形態情報</param>
    /// <returns>一致するリストデータがなければ空データ0が返えります。</returns>
    private StrS07000 SearchS07000(int C11_, bool C39_)
    {
      // The result starts as a zeroed entry, and that entry is returned when no code matches.
      StrS07000 retv = new StrS07000();
      retv.C10 = 0;
      retv.C11 = 0;
      retv.C14 = 0;
      retv.C15 = 0;

      try
      {
        if (C39_)
        {
          // When no rows were saved for this tab the list is null. The exception from enumerating
          // it is caught, and the zeroed entry is returned.
          foreach (StrS07000 s in ListS070002)
          {
            if (s.C11 == C11_)
            {
              retv = s;
              break;
            }
          }
        }
        else
        {
          foreach (StrS07000 s in ListS070001)
          {
            if (s.C11 == C11_)
            {
              retv = s;
              break;
            }
          }
        }
      }
      catch
      { }

      return retv;
    }

    #region "公開構造体"

    /// <summary>
    /// One saved detail entry: the identity values C10 and C11, plus C14 and C15 with their
    /// attributes. Calculate checks each attribute against 3 to decide whether to keep the saved
    /// amount.
    /// </summary>
    public struct StrS07000
    {
      /// <summary>氏名</summary>
      public int C10;
      /// <summary>コード</summary>
      public int C11;
      /// <summary>法定取り扱いの採用ボタン</summary>
      public byte A_C14;
      /// <summary>法定取り扱いの額</summary>
      public decimal C14;
      /// <summary>算出税額の採用ボタン</summary>
      public byte A_C15;
      /// <summary>算出税額</summary>
      public decimal C15;
    }

    #endregion

  }
}
