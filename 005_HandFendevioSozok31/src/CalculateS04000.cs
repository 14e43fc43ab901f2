/*
 * Rebuilds the S040001 grid from the KSOZK11 rows and then fills in each row's derived amounts.
 * ClearUserMeisai_S040001 runs first. It saves each filled row's C12, rewrites the rows in order
 * starting at VIEWIDX 1 for every KSOZK11 row with C36=0, and blanks the rows left over.
 * Calculate_S040001 then looks up the S010001 or S010S01, KSOZK11, S040F01 and S040F02 rows that
 * share each row's C2 key. From them it derives C11, C13 and C14, then C16 and C17, and finally
 * C15. IsS040001Row returns the row at a given VIEWIDX, adding one if none exists.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
  public class CalculateS04000 : ICalculate
  {
    public string FormName
    {
      get
      {
        return "S04000";
      }
    }

    /// <summary>
    /// Snapshot of one filled row's C1, C2 and user-entered C12, taken before the grid is rewritten
    /// in place.
    /// </summary>
    private struct Struct_S040001
    {
      public int C1;
      public int C2;
      public decimal C12;
    }

    public void Calculate(DataManager D, EventArgs eventArgs_)
    {
      try
      {
        Calculate_S040001(D, eventArgs_);
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Every filled row (C2&lt;&gt;0, in C1 order) is recomputed from the rows that share its C2
    /// key in the other tables; C12 is the only input kept from the grid itself.
    /// </summary>
    public void Calculate_S040001(DataManager D, EventArgs eventArgs_)
    {
      string text = string.Empty;
      DB.KSOZK11Row KSOZK11Row_ = null;
      DB.S010001Row s010001Row = null; 
      DB.S010S01Row s010s01Row = null; 
      DB.S040F01Row s040F01Row = null; 
      DB.S040F02Row s040F02Row = null;
      try
      {
        // Has to run before the loop, so that the selection below sees the rebuilt rows and their
        // restored C12 values.
        ClearUserMeisai_S040001(D);
        foreach (DB.S040001Row S040001Row_ in (D.T as DB).S040001.Select("C2<>0", "C1"))
        {
          s010001Row = CalculateCommon.IsS010001Row(D, S040001Row_.C2);
          s010s01Row = CalculateCommon.IsS010S01Row(D, S040001Row_.C2);
          KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, S040001Row_.C2);
          s040F01Row = CalculateCommon.IsS040F01Row(D, S040001Row_.C2);
          s040F02Row = CalculateCommon.IsS040F02Row(D, S040001Row_.C2);
          S040001Row_.BeginEdit();
          // When X_SHINKOKUKUBUN equals the literal 確定, the figures come from S010001; otherwise
          // they come from S010S01. A missing source row gives 0.
          if (D[(object)"X_SHINKOKUKUBUN"].S == "確定")
          {
            S040001Row_.C11 = s010001Row != null ? s010001Row.C205 + s010001Row.C206 : 0;
            // C13 is filled only when C12 is non-zero. This keeps C14 at zero for rows where the
            // user entered no C12.
            if (S040001Row_.C12 != Decimal.Zero)
              S040001Row_.C13 = s010001Row != null ? s010001Row.C101 + s010001Row.C102 + s010001Row.C105 : 0;
            else
              S040001Row_.C13 = Decimal.Zero;
          }
          else
          {
            S040001Row_.C11 = s010s01Row != null ? s010s01Row.C205 + s010s01Row.C206 : 0;
            if (S040001Row_.C12 != Decimal.Zero)
              S040001Row_.C13 = s010s01Row != null ? s010s01Row.C101 + s010s01Row.C102 + s010s01Row.C105 : 0;
            else
              S040001Row_.C13 = Decimal.Zero;
          }
          // Prorates C11 by C12/C13 and rounds down to 0 digits; a zero C13 gives 0. Example:
          // C11=1,000,000, C12=300,000, C13=900,000 gives 333,333.
          S040001Row_.C14 = S040001Row_.C13 == Decimal.Zero ? Decimal.Zero : Utility.RoundDown(S040001Row_.C11 * S040001Row_.C12 / S040001Row_.C13, 0);
          // C17 and C16 take the C17 that the S040F02 or S040F01 row holds at this point, and only
          // when the KSOZK11 row has C36=0 with C54=1 or C50=1 respectively.
          S040001Row_.C17 = KSOZK11Row_.C36 == 0 && KSOZK11Row_.C54 == 1 ? s040F02Row.C17 : Decimal.Zero;
          S040001Row_.C16 = KSOZK11Row_.C36 == 0 && KSOZK11Row_.C50 == 1 ? (s040F01Row != null ? s040F01Row.C17 : 0) : Decimal.Zero;
          // Twenty percent of what remains after subtracting C14, C17 and C16, rounded down and
          // clamped at zero. Example: 1,000,000-333,333-0-0=666,667, and 666,667*0.2=133,333.4,
          // which gives 133,333.
          S040001Row_.C15 = Utility.NegativeToZero(Utility.RoundDown((S040001Row_.C11 - S040001Row_.C14 - S040001Row_.C17 - S040001Row_.C16) * 0.2m, 0));
          S040001Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Rows are overwritten by position, so a row's C12 could be overwritten before it is read; the
    /// list keeps the old values so they can be matched again by C2.
    /// </summary>
    private void ClearUserMeisai_S040001(DataManager D)
    {
      int num = 1;
      Decimal num2;
      DB.S040001Row s040001Row;
      List<Struct_S040001> listStruct_S040001;
      try
      {
        Struct_S040001 Struct_S040001_;
        listStruct_S040001 = new List<Struct_S040001>();
        foreach (DB.S040001Row S040001Row_Org in (D.T as DB).S040001.Select("C2<>0", "C1"))
        {
          Struct_S040001_.C1 = S040001Row_Org.C1;
          Struct_S040001_.C2 = S040001Row_Org.C2;
          Struct_S040001_.C12 = S040001Row_Org.C12;
          listStruct_S040001.Add(Struct_S040001_);
        }
        // Each KSOZK11 row with C36=0, in C1 order, goes to the next VIEWIDX starting at 1. Any
        // row missing at that position is created.
        foreach (DB.KSOZK11Row KSOZK11Row_ in (D.T as DB).KSOZK11.Select("C36=0", "C1"))
        {
          s040001Row = IsS040001Row(D, num);
          s040001Row.BeginEdit();
          s040001Row.C1 = KSOZK11Row_.C1;
          s040001Row.C2 = KSOZK11Row_.C2;
          s040001Row.C10 = KSOZK11Row_.C11;
          num2 = Decimal.Zero;
          // Looks for the saved C12 with the same C2. The first match wins, and no match leaves 0.
          foreach (Struct_S040001 Struct_S040001_Item in listStruct_S040001)
          {
            if (Struct_S040001_Item.C2 == KSOZK11Row_.C2)
            {
              num2 = Struct_S040001_Item.C12;
              break;
            }
          }
          s040001Row.C12 = num2;
          s040001Row.A_C12 = 2;
          s040001Row.EndEdit();
          ++num;
        }
        // num is now one past the last filled position; for example, three KSOZK11 rows leave num
        // at 4. Every row from there on is blanked and marked A_C12=1.
        foreach (DataRow S040001Row_Org in (D.T as DB).S040001.Select("VIEWIDX>=" + num.ToString()))
        {
          DB.S040001Row S040001Row_ = (DB.S040001Row)S040001Row_Org;
          S040001Row_.BeginEdit();
          S040001Row_.C1 = 0;
          S040001Row_.C2 = 0;
          S040001Row_.C10 = string.Empty;
          S040001Row_.C11 = Decimal.Zero;
          S040001Row_.C12 = Decimal.Zero;
          S040001Row_.A_C12 = 1;
          S040001Row_.C13 = Decimal.Zero;
          S040001Row_.C14 = Decimal.Zero;
          S040001Row_.C15 = Decimal.Zero;
          S040001Row_.C16 = Decimal.Zero;
          S040001Row_.C17 = Decimal.Zero;
          S040001Row_.EndEdit();
        }
      }
      catch (Exception ex)
      {
        throw ex;
      }
    }

    /// <summary>
    /// Gets the row at VIEWIDX_ or adds a new one with that VIEWIDX. If the lookup or insert
    /// throws, the exception is caught and whatever was assigned, possibly null, is returned.
    /// </summary>
    private DB.S040001Row IsS040001Row(DataManager D, int VIEWIDX_)
    {
      DataRow[] dataRowArray = null;
      DB.S040001Row S040001Row_ = null;
      try
      {
        dataRowArray = (D.T as DB).S040001.Select("VIEWIDX=" + VIEWIDX_.ToString());
        if (dataRowArray.Length != 0)
        {
          S040001Row_ = dataRowArray[0] as DB.S040001Row;
        }
        else
        {
          S040001Row_ = (D.T as DB).S040001.NewS040001Row();
          S040001Row_.VIEWIDX = VIEWIDX_;
          (D.T as DB).S040001.AddS040001Row(S040001Row_);
        }
      }
      catch
      {
      }
      return S040001Row_;
    }
  }
}
