/*
 * Recomputes each S080001 detail row, in VIEWIDX order, from the heir master KSOZK11 and the
 * matching form-1 row, which is S010001 for 確定 and S010S01 otherwise. ClearUserMeisai runs first:
 * it blanks the identity columns of S080001 rows whose code is no longer among the master codes,
 * and it blanks S080002 rows outright. Each row's C26 ends up as the smaller of the computed
 * amount C21 and the limit C25, which is derived from the share C24.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
  public class CalculateS08000 : ICalculate
  {
    #region "プロパティ"
    public string FormName
    {
      get
      {
        return "S08000";
      }
    }
    #endregion


    #region "プブリックメソッド"

    public void Calculate(DataManager D, EventArgs eventArgs_)
    {
      DB.KSOZK11Row kSOZK11Row = null;
      DB.S010001Row s010001Row = null;
      DB.S010S01Row s010S01Row = null;

      try
      {
        // 使われなくなった明細データをクリアする
        ClearUserMeisai(D);

        foreach (DB.S080001Row s080001Row in ((DB)D.T).S080001.Select(string.Empty, "VIEWIDX"))
        {
          s010001Row = CalculateCommon.IsS010001Row(D, s080001Row.C11);
          s010S01Row = CalculateCommon.IsS010S01Row(D, s080001Row.C11);
          kSOZK11Row = CalculateCommon.IsKSOZK11Row(D, s080001Row.C11); //相続人マスターチェック

          // 申告書のコード取る
          if (kSOZK11Row != null)
          {
            // The identity columns are refreshed from the master row. When no master row has this
            // code they are blanked.
            s080001Row.C10 = kSOZK11Row.C1;
            s080001Row.C11 = kSOZK11Row.C2;
            s080001Row.C12 = kSOZK11Row.C11;
          }
          else
          {
            s080001Row.C10 = 0;
            s080001Row.C11 = 0;
            s080001Row.C12 = string.Empty;
          }

          // 経過年数を計算
          s080001Row.C27 = Utility.GengoNo(s080001Row.C28);

          // 計算する(3個々から)
          if (s080001Row.A_C21 != 3)
          {
            // Attribute 3 keeps the stored C21. Otherwise C21 is C18 × C20 rounded down, with both
            // values parsed from strings.
            s080001Row.C21 = Utility.RoundDown(SozokuUtility.StringToDecimal(s080001Row.C18) * SozokuUtility.StringToDecimal(s080001Row.C20), 0);
          }

          // 計算する(18)
          if (D["X_SHINKOKUKUBUN"].S == "確定")
          {
            // 確定
            s080001Row.C23 = (s010001Row != null ? s010001Row.C104 : (decimal)0.0) + IsC23(D, s080001Row.C11);
          }
          else
          {
            // 仮計算
            s080001Row.C23 = (s010S01Row != null ? s010S01Row.C104 : (decimal)0.0) + IsC23(D, s080001Row.C11);
          }

          // 計算する(19)
          if (s080001Row.A_C24 != 3)
          {
            // C24 is C22 over C23, or 0 when C23 is 0, and attribute 3 keeps the stored value. C23
            // is the form-1 C104 plus the IsC23 sum.
            s080001Row.C24 = s080001Row.C23 == 0 ? 0 : Utility.RoundDown(s080001Row.C22 / s080001Row.C23, -8);
          }

          // 計算する([20])
          if (D["X_SHINKOKUKUBUN"].S == "確定")
          {
            // C25 applies C24 to C205 + C206 + C211 minus C301 through C305 of the form-1 row. A
            // negative result becomes 0, and a missing row also gives 0.
            s080001Row.C25 = s010001Row == null ? 0 : Utility.NegativeToZero(Utility.RoundDown((s010001Row.C205 + s010001Row.C206 + s010001Row.C211 - s010001Row.C301 - s010001Row.C302 - s010001Row.C303 - s010001Row.C304 - s010001Row.C305) * s080001Row.C24, 0));
          }
          else
          {
            // 仮計算
            s080001Row.C25 = s010S01Row == null ? 0 : Utility.NegativeToZero(Utility.RoundDown((s010S01Row.C205 + s010S01Row.C206 + s010S01Row.C211 - s010S01Row.C301 - s010S01Row.C302 - s010S01Row.C303 - s010S01Row.C304 - s010S01Row.C305) * s080001Row.C24, 0));
          }

          // 計算する(21)
          s080001Row.C26 = s080001Row.C21 > s080001Row.C25 ? s080001Row.C25 : s080001Row.C21;
        }
      }
      catch (Exception e)
      {
        throw e;
      }
    }

    #endregion

    #region "プライベートメソッド"

    /// <summary>
    /// 未使用コードの明細データをクリアする
    /// </summary>
    /// <param name="D">データマネージャ</param>
    private void ClearUserMeisai(DataManager D)
    {
      string strWHERE = string.Empty;
      try
      {
        foreach (DB.KSOZK11Row kSOZK11Row in ((DB)D.T).KSOZK11.Select("C1<>0"))
        {
          // Example: master codes 3 and 7 build the filter C11<>3 AND C11<>7 AND C11<>0, so only
          // rows with a code missing from the master are blanked. With no master rows the filter
          // is just C11<>0.
          strWHERE += (strWHERE == string.Empty ? "C11<>" + kSOZK11Row.C2.ToString() : " AND C11<>" + kSOZK11Row.C2.ToString());
        }
        strWHERE += (strWHERE != string.Empty ? " AND C11<>0" : "C11<>0");

        foreach (DataRow dr in ((DB)D.T).S080001.Select(strWHERE))
        {
          DB.S080001Row dst = (DB.S080001Row)dr;
          dst.C10 = 0;
          dst.C11 = 0;
          dst.C12 = string.Empty;
        }

        foreach (DataRow dr in ((DB)D.T).S080002.Select("C2<>0"))
        {
          DB.S080002Row dst = (DB.S080002Row)dr;
          dst.C1 = 0;
          dst.C2 = 0;
          dst.C3 = string.Empty;
          dst.C101 = 0;
          dst.C102 = 0;
          dst.C201 = 0;
          dst.C202 = 0;
          dst.C203 = 0;
          dst.C204 = 0;
          dst.C301 = 0;
        }
      }
      catch
      { }
    }

    /// <summary>
    /// (18)死亡前3年以内に・・・を取得
    /// </summary>
    /// <param name="D">データマネージャ</param>
    /// <param name="C2_">相続人コード</param>
    /// <returns>一致データの合計</returns>
    private decimal IsC23(DataManager D, int C2_)
    {
      decimal retvC26 = 0;

      // 計算する(18): 遺贈取得時の年月をセットして合計する
      if (D["X_SOZOKUDAYera"].S == string.Empty || D["X_SOZOKUDAYyy"].I == 0)
      {
        // Without an era or a year in X_SOZOKUDAY the sum is 0.
        return 0;
      }
      DateTime dtT110Born = CalculateCommon.WarekiToDateTime(D["X_SOZOKUDAYera"].S, D["X_SOZOKUDAYyy"].I, 1, 1);

      DateTime dtHENKO;
      foreach (DB.S140001Row s140001Row in ((DB)D.T).S140001.Select("C12=" + C2_.ToString() + " AND C9<>'' AND C14<>0"))
      {
        dtHENKO = CalculateCommon.WarekiToDateTime(s140001Row.C9, s140001Row.C14, 1, 1);
        // Both dates are built as 1 January, so the month test always holds and rows match on year
        // alone. Only this heir's rows (C12) with a non-empty C9 and a non-zero C14 are summed.
        if (dtHENKO != DateTime.MinValue && dtT110Born.Year == dtHENKO.Year && dtT110Born.Month == dtHENKO.Month)
        {
          retvC26 += s140001Row.C26;
        }
      }

      return retvC26;
    }
    #endregion

  }
}
