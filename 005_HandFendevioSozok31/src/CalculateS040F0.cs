/*
 * Builds and computes two parallel grids, S040F02 and S040F01; Calculate runs the S040F02 pair
 * first. For each grid, the clear step saves the user-entered C12 by C2, blanks every row, pads
 * the table to at least 15 rows, and then writes one row per matching KSOZK11 row (C36=0, with
 * C54=1 for S040F02 or C50=1 for S040F01) starting at VIEWIDX 1. The calculate step reads the
 * S010001 or S010S01 row for each filled row and derives C11 and C13 to C17. IsS040F01Row and
 * IsS040F02Row return the row at a VIEWIDX, creating it if none exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
  public class CalculateS040F0 : ICalculate
  {
    public string FormName
    {
      get
      {
        return "S040F0";
      }
    }

    /// <summary>
    /// Holds the saved C12 value, keyed by C2 in a dictionary during the clear step.
    /// </summary>
    private struct Struct_S040FXX
    {
      public decimal C12;
    }

    public void Calculate(DataManager D, EventArgs eventArgs_)
    {
      try
      {
        #region S040F02
        Calculate_S040F02(D, eventArgs_); 
        #endregion

        #region S040F01
        Calculate_S040F01(D, eventArgs_); 
        #endregion
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    #region S040F01
    /// <summary>
    /// Calculates only the rows the clear step filled (C1&lt;&gt;0), in C1 order.
    /// </summary>
    public void Calculate_S040F01(DataManager D, EventArgs eventArgs_)
    {
      bool flag1 = false;
      DB.S010001Row s010001Row = null; 
      DB.S010S01Row s010s01Row = null;
      try
      {
        ClearUserMeisai_S040F01(D);
        // The flag is read once, so the loop uses only one of the two lookups; the other row
        // variable stays null and is never read.
        flag1 = D[(object)"X_SHINKOKUKUBUN"].S == "確定";
        foreach (DB.S040F01Row S040F01Row_ in (D.T as DB).S040F01.Select("C1<>0", "C1"))
        {
          if (flag1)
            s010001Row = CalculateCommon.IsS010001Row(D, S040F01Row_.C2);
          else
            s010s01Row = CalculateCommon.IsS010S01Row(D, S040F01Row_.C2);
          S040F01Row_.BeginEdit();
          // The figures are C11 = C205+C206, C13 = C101+C102, C14 = C103 and C16 = C105, taken
          // from the chosen source row; a missing source row gives 0 for each.
          S040F01Row_.C11 = flag1 ? (s010001Row != null ? s010001Row.C205 + s010001Row.C206 : 0) : (s010s01Row != null ? s010s01Row.C205 + s010s01Row.C206 : 0);
          S040F01Row_.C13 = flag1 ? (s010001Row != null ? s010001Row.C101 + s010001Row.C102 : 0) : (s010s01Row != null ? s010s01Row.C101 + s010s01Row.C102 : 0);
          S040F01Row_.C14 = flag1 ? (s010001Row != null ? s010001Row.C103 : 0) : (s010s01Row != null ? s010s01Row.C103 : 0);
          S040F01Row_.C15 = Utility.NegativeToZero(S040F01Row_.C13 - S040F01Row_.C14);
          S040F01Row_.C16 = flag1 ? (s010001Row != null ? s010001Row.C105 : 0) : (s010s01Row != null ? s010s01Row.C105 : 0);
          // C17 equals C11 unless C12 is below C15+C16. In that case C11 is prorated by
          // C12/(C15+C16) and rounded down. Example: C11=900,000, C12=200,000, C15+C16=600,000
          // gives 300,000.
          if (S040F01Row_.C12 < S040F01Row_.C15 + S040F01Row_.C16)
          {
            S040F01Row_.C17 = Utility.RoundDown(S040F01Row_.C11 * S040F01Row_.C12 / (S040F01Row_.C15 + S040F01Row_.C16), 0);
          }
          else
          {
            S040F01Row_.C17 = S040F01Row_.C11;
          }
          S040F01Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Rows cannot be reused by position until their C12 values are saved, because the blanking
    /// pass clears them all.
    /// </summary>
    private void ClearUserMeisai_S040F01(DataManager D)
    {
      object obj1 = null;
      DataRow[] dataRowArray = null;
      DB.KSOZK11Row KSOZK11Row_ = null;
      DB.S040F01Row S040F01Row_ = null;
      Dictionary<int, Struct_S040FXX> dictionary = new Dictionary<int, Struct_S040FXX>();
      Struct_S040FXX Struct_S040FXX_;
      Struct_S040FXX_.C12 = 0;
      int int0_2 = 0;
      int num = 0;
      try
      {
        dataRowArray = (D.T as DB).S040F01.Select(string.Empty, "C1");
        foreach (DB.S040F01Row S040F01Row_Org in dataRowArray)
        {
          if (S040F01Row_Org.C1 != 0)
          {
            Struct_S040FXX_.C12 = S040F01Row_Org.C12;
            // Dictionary.Add throws when two filled rows share a C2. The exception is rethrown
            // from this method.
            dictionary.Add(S040F01Row_Org.C2, Struct_S040FXX_);
          }
        }

        // Every row is blanked and marked A_C12=1. Rows not refilled below keep this state.
        dataRowArray = (D.T as DB).S040F01.Select(string.Empty, "C1");
        foreach (DataRow S040F01Row_Org in dataRowArray)
        {
          DB.S040F01Row S040F01Row_Clear = (DB.S040F01Row)S040F01Row_Org;
          S040F01Row_Clear.BeginEdit();
          S040F01Row_Clear.C1 = 0;
          S040F01Row_Clear.C2 = 0;
          S040F01Row_Clear.C10 = string.Empty;
          S040F01Row_Clear.C11 = Decimal.Zero;
          S040F01Row_Clear.A_C12 = 1;
          S040F01Row_Clear.C12 = Decimal.Zero;
          S040F01Row_Clear.C13 = Decimal.Zero;
          S040F01Row_Clear.C14 = Decimal.Zero;
          S040F01Row_Clear.C15 = Decimal.Zero;
          S040F01Row_Clear.C16 = Decimal.Zero;
          S040F01Row_Clear.C17 = Decimal.Zero;
          S040F01Row_Clear.EndEdit();
        }
        // Pads the table up to 15 rows. New VIEWIDX values continue from the current maximum.
        // Example: 12 rows with a maximum of 12 add rows 13, 14 and 15; 15 or more rows add none.
        obj1 = (D.T as DB).S040F01.Compute("COUNT(VIEWIDX)", string.Empty);
        int0_2 = obj1 is DBNull ? 15 : (int)obj1 < 15 ? 15 - (int)obj1 : 0;
        obj1 = (D.T as DB).S040F01.Compute("MAX(VIEWIDX)", string.Empty);
        num = obj1 is DBNull ? 1 : (int)obj1 + 1;
        for (int index = 0; index < int0_2; ++index)
        {
          S040F01Row_ = (D.T as DB).S040F01.NewS040F01Row();
          S040F01Row_.VIEWIDX = num;
          (D.T as DB).S040F01.Rows.Add((DataRow)S040F01Row_);
          ++num;
        }
        // The n-th selected KSOZK11 row, in C1 order, goes to VIEWIDX n. Keys and the C10 name
        // come from KSOZK11, and the row is marked A_C12=2.
        dataRowArray = (D.T as DB).KSOZK11.Select("C36=0 AND C50=1", "C1");
        for (int index = 0; index < dataRowArray.Length; ++index)
        {
          KSOZK11Row_ = dataRowArray[index] as DB.KSOZK11Row;
          S040F01Row_ = IsS040F01Row(D, index + 1);
          S040F01Row_.BeginEdit();
          S040F01Row_.C2 = KSOZK11Row_.C2;
          S040F01Row_.C1 = KSOZK11Row_.C1;
          S040F01Row_.C10 = KSOZK11Row_.C11;
          // Restores the user's C12 for the same C2. If there is none, it stays at the 0 set by
          // the blanking pass.
          if (dictionary.TryGetValue(KSOZK11Row_.C2, out Struct_S040FXX_))
            S040F01Row_.C12 = Struct_S040FXX_.C12;
          S040F01Row_.A_C12 = 2;
          S040F01Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Gets the row at VIEWIDX_ or adds one with that VIEWIDX. If the lookup or insert throws, it
    /// returns null or the row assigned so far.
    /// </summary>
    private DB.S040F01Row IsS040F01Row(DataManager D, int VIEWIDX_)
    {
      DataRow[] dataRowArray = null;
      DB.S040F01Row S040F01Row_ = null;
      try
      {
        dataRowArray = (D.T as DB).S040F01.Select("VIEWIDX=" + VIEWIDX_.ToString());
        if (dataRowArray.Length != 0)
        {
          S040F01Row_ = dataRowArray[0] as DB.S040F01Row;
        }
        else
        {
          S040F01Row_ = (D.T as DB).S040F01.NewS040F01Row();
          S040F01Row_.VIEWIDX = VIEWIDX_;
          (D.T as DB).S040F01.AddS040F01Row(S040F01Row_);
        }
      }
      catch
      {
      }
      return S040F01Row_;
    }
    #endregion

    #region S040F02
    /// <summary>
    /// Uses the same formulas as Calculate_S040F01, applied to the S040F02 table.
    /// </summary>
    public void Calculate_S040F02(DataManager D, EventArgs eventArgs_)
    {
      bool flag1 = false;
      DB.S010001Row s010001Row = null; 
      DB.S010S01Row s010s01Row = null;
      try
      {
        ClearUserMeisai_S040F02(D);
        flag1 = D[(object)"X_SHINKOKUKUBUN"].S == "確定";
        foreach (DB.S040F02Row S040F02Row_ in (D.T as DB).S040F02.Select("C1<>0", "C1"))
        {
          if (flag1)
            s010001Row = CalculateCommon.IsS010001Row(D, S040F02Row_.C2);
          else
            s010s01Row = CalculateCommon.IsS010S01Row(D, S040F02Row_.C2);
          S040F02Row_.BeginEdit();
          S040F02Row_.C11 = flag1 ? (s010001Row != null ? s010001Row.C205 + s010001Row.C206 : 0) : (s010s01Row != null ? s010s01Row.C205 + s010s01Row.C206 : 0);
          S040F02Row_.C13 = flag1 ? (s010001Row != null ? s010001Row.C101 + s010001Row.C102 : 0) : (s010s01Row != null ? s010s01Row.C101 + s010s01Row.C102 : 0);
          S040F02Row_.C14 = flag1 ? (s010001Row != null ? s010001Row.C103 : 0) : (s010s01Row != null ? s010s01Row.C103 : 0);
          S040F02Row_.C15 = Utility.NegativeToZero(S040F02Row_.C13 - S040F02Row_.C14);
          S040F02Row_.C16 = flag1 ? (s010001Row != null ? s010001Row.C105 : 0) : (s010s01Row != null ? s010s01Row.C105 : 0);
          if (S040F02Row_.C12 < S040F02Row_.C15 + S040F02Row_.C16)
          {
            S040F02Row_.C17 = Utility.RoundDown(S040F02Row_.C11 * S040F02Row_.C12 / (S040F02Row_.C15 + S040F02Row_.C16), 0);
          }
          else
          {
            S040F02Row_.C17 = S040F02Row_.C11;
          }
          S040F02Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Same steps as ClearUserMeisai_S040F01, but the KSOZK11 selection uses C54=1 instead of
    /// C50=1.
    /// </summary>
    private void ClearUserMeisai_S040F02(DataManager D)
    {
      object obj1 = null;
      DataRow[] dataRowArray = null;
      DB.KSOZK11Row KSOZK11Row_ = null;
      DB.S040F02Row S040F02Row_ = null;
      Dictionary<int, Struct_S040FXX> dictionary = new Dictionary<int, Struct_S040FXX>();
      Struct_S040FXX Struct_S040FXX_;
      Struct_S040FXX_.C12 = 0;
      int int0_2 = 0;
      int num = 0;
      try
      {
        dataRowArray = (D.T as DB).S040F02.Select(string.Empty, "C1");
        foreach (DB.S040F02Row S040F02Row_Org in dataRowArray)
        {
          if (S040F02Row_Org.C1 != 0)
          {
            Struct_S040FXX_.C12 = S040F02Row_Org.C12;
            dictionary.Add(S040F02Row_Org.C2, Struct_S040FXX_);
          }
        }

        dataRowArray = (D.T as DB).S040F02.Select(string.Empty, "C1");
        foreach (DataRow S040F02Row_Org in dataRowArray)
        {
          DB.S040F02Row S040F02Row_Clear = (DB.S040F02Row)S040F02Row_Org;
          S040F02Row_Clear.BeginEdit();
          S040F02Row_Clear.C1 = 0;
          S040F02Row_Clear.C2 = 0;
          S040F02Row_Clear.C10 = string.Empty;
          S040F02Row_Clear.C11 = Decimal.Zero;
          S040F02Row_Clear.A_C12 = 1;
          S040F02Row_Clear.C12 = Decimal.Zero;
          S040F02Row_Clear.C13 = Decimal.Zero;
          S040F02Row_Clear.C14 = Decimal.Zero;
          S040F02Row_Clear.C15 = Decimal.Zero;
          S040F02Row_Clear.C16 = Decimal.Zero;
          S040F02Row_Clear.C17 = Decimal.Zero;
          S040F02Row_Clear.EndEdit();
        }
        obj1 = (D.T as DB).S040F02.Compute("COUNT(VIEWIDX)", string.Empty);
        // Pads to 15 rows. The post-increment gives each new row the next VIEWIDX after the
        // current maximum.
        int0_2 = obj1 is DBNull ? 15 : (int)obj1 < 15 ? 15 - (int)obj1 : 0;
        obj1 = (D.T as DB).S040F02.Compute("MAX(VIEWIDX)", string.Empty);
        num = obj1 is DBNull ? 1 : (int)obj1 + 1;
        for (int index = 0; index < int0_2; ++index)
        {
          S040F02Row_ = (D.T as DB).S040F02.NewS040F02Row();
          S040F02Row_.VIEWIDX = num++;
          (D.T as DB).S040F02.Rows.Add((DataRow)S040F02Row_);
        }
        // Rows are filled from VIEWIDX 1 upward in KSOZK11 C1 order, and the user-entered C12 is
        // restored by C2.
        dataRowArray = (D.T as DB).KSOZK11.Select("C36=0 AND C54=1", "C1");
        for (int index = 0; index < dataRowArray.Length; ++index)
        {
          KSOZK11Row_ = dataRowArray[index] as DB.KSOZK11Row;
          S040F02Row_ = IsS040F02Row(D, index + 1);
          S040F02Row_.BeginEdit();
          S040F02Row_.C2 = KSOZK11Row_.C2;
          S040F02Row_.C1 = KSOZK11Row_.C1;
          S040F02Row_.C10 = KSOZK11Row_.C11;
          if (dictionary.TryGetValue(KSOZK11Row_.C2, out Struct_S040FXX_))
            S040F02Row_.C12 = Struct_S040FXX_.C12;
          S040F02Row_.A_C12 = 2;
          S040F02Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Gets the S040F02 row at VIEWIDX_ or creates it. An exception is swallowed and the value
    /// assigned so far is returned.
    /// </summary>
    private DB.S040F02Row IsS040F02Row(DataManager D, int VIEWIDX_)
    {
      DataRow[] dataRowArray = null;
      DB.S040F02Row S040F02Row_ = null;
      try
      {
        dataRowArray = (D.T as DB).S040F02.Select("VIEWIDX=" + VIEWIDX_.ToString());
        if (dataRowArray.Length != 0)
        {
          S040F02Row_ = dataRowArray[0] as DB.S040F02Row;
        }
        else
        {
          S040F02Row_ = (D.T as DB).S040F02.NewS040F02Row();
          S040F02Row_.VIEWIDX = VIEWIDX_;
          (D.T as DB).S040F02.AddS040F02Row(S040F02Row_);
        }
      }
      catch
      {
      }
      return S040F02Row_;
    }
    #endregion
  }
}
