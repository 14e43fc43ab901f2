/*
 * Under 確定 only, fills one S080002 row for each KSOZK11 row with C39=0, in C1 order, at VIEWIDX 1,
 * 2 and so on; other declaration kinds leave the table untouched. Each row combines figures from
 * the S010001, S030001 and S040001 rows found for the heir code, and a missing row counts as 0.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
  public class CalculateS08001 : ICalculate
  {
    public string FormName
    {
      get
      {
        return "S08001";
      }
    }

    public void Calculate(DataManager D, EventArgs eventArgs_)
    {
      try
      {
        if (D["X_SHINKOKUKUBUN"].S == "確定")
        {
          Calculate_Kakutei(D);
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    /// <summary>
    /// 確定計算します
    /// </summary>
    /// <param name="D">データマネージャ</param>
    private void Calculate_Kakutei(DataManager D)
    {
      DataRow[] DRs = null;
      decimal C110 = 0, C12 = 0;
      DB.KSOZK11Row kSOZK11Row = null;
      DB.S010001Row s010001Row = null;
      DB.S030001Row s030001Row = null;
      DB.S040001Row s040001Row = null;
      DB.S080002Row s080002Row = null;
      try
      {
        DRs = ((DB)D.T).KSOZK11.Select("C39=0", "C1");

        for (int li = 0; li < DRs.Length; li++)
        {
          kSOZK11Row = (DB.KSOZK11Row)DRs[li];
          s010001Row = CalculateCommon.IsS010001Row(D, kSOZK11Row.C2);
          s030001Row = CalculateCommon.IsS030001Row(D, kSOZK11Row.C2);
          s040001Row = CalculateCommon.IsS040001Row(D, kSOZK11Row.C2);

          // Rows are matched by position only (VIEWIDX = li + 1). A missing row is created, and
          // rows beyond the current heir count are left as they were.
          s080002Row = IsS080002Row(D, li + 1);

          // 呼び出し
          s080002Row.C1 = kSOZK11Row.C1;

          // 呼び出し
          s080002Row.C2 = kSOZK11Row.C2;

          // 申告書の名前取る
          s080002Row.C3 = kSOZK11Row.C11;

          // 申告書3-FC2表の課税価格(9)
          s080002Row.C101 = s030001Row != null ? s030001Row.C206 : 0;

          // 申告書4-付表1（相続開始年分用）の納税猶予税額(8)
          C110 = s040001Row != null ? s040001Row.C15 : 0;

          // 申告書3-FC2表の課税価格の合計額(17)
          C12 = s030001Row != null ? s030001Row.C207 : 0;
          // C102 prorates C110 by C101 over C12, and is 0 when C12 is 0. Example: 600,000 ×
          // 20,000,000 / 40,000,000 = 300,000. Later, C204 is C201 − C202 − C203 with a floor of
          // 0.
          s080002Row.C102 = C12 == 0 ? 0 : Utility.RoundDown(C110 * s080002Row.C101 / C12, 0);
          // 計算する(2)

          // 申告書1-付表2(8歳以上用)の課税標準相続税額(52) + 申告書1-付表2(8歳未満用)の課税標準相続税額(57)
          s080002Row.C201 = s010001Row != null ? s010001Row.C311 + s010001Row.C501 : 0;

          // 申告書3-FC2表の贈与税額(19)
          s080002Row.C202 = s030001Row != null ? s030001Row.C203 : 0;

          // 計算する(4)
          s080002Row.C203 = C12 == 0 ? 0 : Utility.RoundDown(C110 * s080002Row.C202 / C12, 0);

          // 計算する(5)
          s080002Row.C204 = Utility.NegativeToZero(s080002Row.C201 - s080002Row.C202 - s080002Row.C203);

          // 計算する(10)
          s080002Row.C301 = Utility.NegativeToZero(Utility.RoundDown(s080002Row.C101 + s080002Row.C102 - s080002Row.C204, 2));
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    private DB.S080002Row IsS080002Row(DataManager D, int VIEWIDX_)
    {
      DataRow[] DRs = null;
      DB.S080002Row retv = null;

      try
      {
        // The row is identified by VIEWIDX alone, and a newly created row gets exactly the
        // requested VIEWIDX.
        DRs = ((DB)D.T).S080002.Select("VIEWIDX=" + VIEWIDX_.ToString());
        if (DRs.Length != 0)
        {
          retv = (DB.S080002Row)DRs[0];
        }
        else
        {
          retv = ((DB)D.T).S080002.NewS080002Row();
          retv.VIEWIDX = VIEWIDX_;
          ((DB)D.T).S080002.AddS080002Row(retv);
        }
      }
      catch
      { }

      return retv;
    }
  }
}
