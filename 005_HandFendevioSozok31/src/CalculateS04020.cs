/*
 * Computes the S04020 form. It first unlinks the S040002 rows whose C11 key no longer matches any
 * filled KSOZK11 row. It then sets six header items from the X_SOZOKUDAYera and X_SOZOKUDAYyy
 * values. Finally, for every S040002 row it refreshes the C10 to C12 link fields from KSOZK11 and
 * works out six prorated amounts and their total in C51.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
  public class CalculateS04020 : ICalculate
  {
    public string FormName
    {
      get
      {
        return "S04020";
      }
    }

    public void Calculate(DataManager D, EventArgs eventArgs_)
    {
      _ = string.Empty;
      DB.KSOZK11Row KSOZK11Row_ = null;
      try
      {
        ClearUserMeisai_S040002(D);
        // Each pair is 5 when the era equals 令和 and the year has reached 2, 3 or 4 (otherwise 4),
        // then 30 when the year is exactly 1, 2 or 3, or else the previous value minus 1, floored
        // at 0. Example: 令和 year 1 gives 4/30, 4/29 and 4/28, while year 3 gives 5/2, 5/1 and
        // 4/30.
        D[(object)"S04020_T_1_1_1"].I = D[(object)"X_SOZOKUDAYera"].S == "令和" && D[(object)"X_SOZOKUDAYyy"].I >= 2 ? 5 : 4;
        D[(object)"S04020_T_1_1_2"].I = D[(object)"X_SOZOKUDAYera"].S == "令和" && D[(object)"X_SOZOKUDAYyy"].I == 1 ? 30 : Utility.NegativeToZero(D[(object)"X_SOZOKUDAYyy"].I - 1);
        D[(object)"S04020_T_1_2_1"].I = D[(object)"X_SOZOKUDAYera"].S == "令和" && D[(object)"X_SOZOKUDAYyy"].I >= 3 ? 5 : 4;
        D[(object)"S04020_T_1_2_2"].I = D[(object)"X_SOZOKUDAYera"].S == "令和" && D[(object)"X_SOZOKUDAYyy"].I == 2 ? 30 : Utility.NegativeToZero(D[(object)"S04020_T_1_1_2"].I - 1);
        D[(object)"S04020_T_1_3_1"].I = D[(object)"X_SOZOKUDAYera"].S == "令和" && D[(object)"X_SOZOKUDAYyy"].I >= 4 ? 5 : 4;
        D[(object)"S04020_T_1_3_2"].I = D[(object)"X_SOZOKUDAYera"].S == "令和" && D[(object)"X_SOZOKUDAYyy"].I == 3 ? 30 : Utility.NegativeToZero(D[(object)"S04020_T_1_2_2"].I - 1);
        // An empty filter selects every row, including rows that were unlinked above.
        foreach (DB.S040002Row S040002Row_ in (D.T as DB).S040002.Select(string.Empty))
        {
          KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, S040002Row_.C11);
          S040002Row_.BeginEdit();
          // A row whose C11 has no KSOZK11 match gets its link fields reset to 0 and an empty
          // string.
          if (KSOZK11Row_ != null)
          {
            S040002Row_.C10 = KSOZK11Row_.C1;
            S040002Row_.C11 = KSOZK11Row_.C2;
            S040002Row_.C12 = KSOZK11Row_.C11;
          }
          else
          {
            S040002Row_.C10 = 0;
            S040002Row_.C11 = 0;
            S040002Row_.C12 = string.Empty;
          }
          // Each of the six groups computes A*B/C, rounded down to 0 digits, and gives 0 when the
          // divisor is zero. Example: C23=1,000, C22=3, C21=10 gives 300.
          S040002Row_.C24 = S040002Row_.C21 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040002Row_.C23 * S040002Row_.C22 / S040002Row_.C21, 0);
          S040002Row_.C29 = S040002Row_.C26 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040002Row_.C28 * S040002Row_.C27 / S040002Row_.C26, 0);
          S040002Row_.C34 = S040002Row_.C31 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040002Row_.C33 * S040002Row_.C32 / S040002Row_.C31, 0);
          S040002Row_.C39 = S040002Row_.C36 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040002Row_.C38 * S040002Row_.C37 / S040002Row_.C36, 0);
          S040002Row_.C44 = S040002Row_.C41 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040002Row_.C43 * S040002Row_.C42 / S040002Row_.C41, 0);
          S040002Row_.C49 = S040002Row_.C46 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040002Row_.C48 * S040002Row_.C47 / S040002Row_.C46, 0);
          S040002Row_.C51 = S040002Row_.C24 + S040002Row_.C29 + S040002Row_.C34 + S040002Row_.C39 + S040002Row_.C44 + S040002Row_.C49;
          S040002Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Builds a filter that excludes every current key and also 0. For example, keys 5 and 7 give
    /// "C11&lt;&gt;5 AND C11&lt;&gt;7 AND C11&lt;&gt;0". With no keys, the filter "C11&lt;&gt;0"
    /// unlinks every linked row. Any exception is caught and leaves the rows as far as they were
    /// processed.
    /// </summary>
    private void ClearUserMeisai_S040002(DataManager D)
    {
      string str = string.Empty;
      try
      {
        foreach (DB.KSOZK11Row KSOZK11Row_ in (D.T as DB).KSOZK11.Select("C1<>0"))
          str = str + (str == string.Empty ? "C11<>" + KSOZK11Row_.C2.ToString() : " AND C11<>" + KSOZK11Row_.C2.ToString());
        string filterExpression = str + (str != string.Empty ? " AND C11<>0" : "C11<>0");
        foreach (DataRow S040002Row_Org in (D.T as DB).S040002.Select(filterExpression))
        {
          DB.S040002Row S040002Row_ = (DB.S040002Row)S040002Row_Org;
          S040002Row_.BeginEdit();
          S040002Row_.C10 = 0;
          S040002Row_.C11 = 0;
          S040002Row_.C12 = string.Empty;
          S040002Row_.EndEdit();
        }
      }
      catch
      {
      }
    }
  }
}
