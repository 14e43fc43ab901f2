using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 税理士法第33条の2第1項に規定する添付書面（相続人）（KZTPS11）の計算。
	/// 相続人（KSOZK11、C1&lt;&gt;0）の行ごとに１行を持ち（無い行は追加、いなくなった人の行は削除）、
	/// 作成日（C24～C26）と税理士欄（C27～C33）に提出日・税理士情報の既定値を入れる。
	/// 欄の並びは代理権限証書（KZDIRS1）の C11～C20 と同じで、利用者が上書きした欄（A_=3）はそのまま残す。
	/// </summary>
	public class CalculateKZTPS1 : ICalculate
	{
		public string FormName
		{
			get{return "KZTPS11";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				this.ClearMakeUserMeisai(D);

				foreach(DB.KZTPS11Row Row_ in ((DB)D.T).KZTPS11.Select(String.Empty))
				{
					RowCalculate(D, eventArgs_, Row_.C2);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		private void ClearMakeUserMeisai(DataManager D)
		{
			Object o = null;
			DataRow[] dr;
			DB.KZTPS11Row Row_;
			string sWhere = String.Empty;

			try
			{
				foreach (DB.KSOZK11Row SrcRow_ in ((DB)D.T).KSOZK11.Select("C1<>0", "C1"))
				{
					Row_ = CalculateCommon.IsKZTPS11Row(D, SrcRow_.C2);
					if (Row_ == null)
					{
						Row_ = ((DB)D.T).KZTPS11.NewKZTPS11Row();
						o = ((DB)D.T).KZTPS11.Compute("MAX(VIEWIDX)", String.Empty);
						Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);
						Row_.C1 = SrcRow_.C1;
						Row_.C2 = SrcRow_.C2;
						((DB)D.T).KZTPS11.AddKZTPS11Row(Row_);
					}
					sWhere += ((sWhere == String.Empty)
						? "C2<>" + SrcRow_.C2.ToString() : " AND C2<>" + SrcRow_.C2.ToString());
				}

				// 対象者がいなければ sWhere は空で、全行を削除する
				dr = ((DB)D.T).KZTPS11.Select(sWhere);
				for (int i = 0; i < dr.Length; i++)
				{
					((DB)D.T).KZTPS11.Rows.Remove(dr[i]);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		public void RowCalculate(DataManager D, EventArgs eventArgs_, int C2_)
		{
			try
			{
				DB.KZTPS11Row Row_ = CalculateCommon.IsKZTPS11Row(D, C2_);
				DB.KSOZK11Row SrcRow_ = CalculateCommon.IsKSOZK11Row(D, C2_, false);

				if (Row_ == null || SrcRow_ == null) return;

				Row_.C1 = SrcRow_.C1;

				// 作成日は提出日
				if (Row_.A_C24 != 3) Row_.C24 = D["X_TEISYUTSUDAYyy"].I;
				if (Row_.A_C25 != 3) Row_.C25 = D["X_TEISYUTSUDAYmm"].I;
				if (Row_.A_C26 != 3) Row_.C26 = D["X_TEISYUTSUDAYdd"].I;

				if (Row_.A_C27 != 3) Row_.C27 = D["X_ZEIMUSHOzeimushoNM"].S + "税務署長";
				// 税理士区分 0 は個人の税理士名、それ以外は税理士法人名
				if (Row_.A_C28 != 3) Row_.C28 = (D["X_ZEIRISHIKBN"].I == 0)
					? D["X_ZEIRISHINM"].S : D["X_ZEIRISHIJIMUSYONM"].S;
				if (Row_.A_C29 != 3) Row_.C29 = D["X_ZEIRISHIJIMUSYONM"].S;
				if (Row_.A_C30 != 3) Row_.C30 = D["X_ZEIRISHIADR1"].S + D["X_ZEIRISHIADR2"].S;
				if (Row_.A_C31 != 3) Row_.C31 = D["X_ZEIRISHITELtel1"].S;
				if (Row_.A_C32 != 3) Row_.C32 = D["X_ZEIRISHITELtel2"].S;
				if (Row_.A_C33 != 3) Row_.C33 = D["X_ZEIRISHITELtel3"].S;
			}
			catch(Exception E)
			{
				throw E;
			}
		}
	}
}
