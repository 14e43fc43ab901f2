/*
 * Keeps KSB0101 in step with KTOKUT1 for each recipient. Calculate visits KZYUZO1 rows in C1 order
 * and passes each recipient code C2 to RowCalculate. RowCalculate adds a row for each of that
 * recipient's KTOKUT1 entries whose C19 is "作成する", copies their C1 and C4, and deletes the
 * recipient's other rows.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 事業承継税制（KSB010、KSB0101）の計算。
	/// KSB0101 は受贈者（C2=KZYUZO1.C2）の特定贈与者等（C3=KTOKUT1.C2）のうち C19 が「作成する」の人ごとの行で、
	/// 修正申告でない受贈者について Z01000 と同じ手順で行を用意して番号（C1）と位置（C4）を KTOKUT1 から引き直し、
	/// 「作成する」でなくなった人の行を削除する。明細の金額は入力値で、計算で求める欄はコードからは見つからない。
	/// </summary>
	public class CalculateKSB010 : ICalculate
	{
		public string FormName
		{
			get{return "KSB010";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				foreach (DB.KZYUZO1Row KZYUZO1Row_ in ((DB)D.T).KZYUZO1.Select(String.Empty, "C1"))
				{
					RowCalculate(D, eventArgs_, KZYUZO1Row_.C2);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		/// <summary>
		/// 受贈者 Key_ の KSB0101 を KTOKUT1 に合わせる
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, int Key_)
		{
			object o = null;
			string sWhere = "C2=" + Key_.ToString();
			DB.KSB0101Row KSB0101Row_ = null;
			try
			{
				// Z01000 と同じく、修正申告（KZYUZO1.C31 が「修正」）の受贈者は行を変えない
				DB.KZYUZO1Row KZYUZO1Row_ = CalculateCommon.IsKZYUZO1Row(D, Key_);
				if (KZYUZO1Row_ == null || KZYUZO1Row_.C31 == "修正") return;

				// KTOKUT1 rows are taken in C4 order, so new rows are added in that order.
				foreach (DB.KTOKUT1Row KTOKUT1Row_ in ((DB)D.T).KTOKUT1.Select("C3=" + Key_.ToString() + " AND C19='作成する'", "C4"))
				{
					KSB0101Row_ = CalculateCommon.IsKSB0101Row(D, KTOKUT1Row_.C3, KTOKUT1Row_.C2);
					if (KSB0101Row_ == null)
					{
						KSB0101Row_ = ((DB)D.T).KSB0101.NewKSB0101Row();
						o = ((DB)D.T).KSB0101.Compute("MAX(VIEWIDX)", null);
						// VIEWIDX is the highest in the whole KSB0101 table plus one, or 1 when it
						// is empty.
						KSB0101Row_.VIEWIDX = o is System.DBNull ? 1 : ((int)o) + 1;
						KSB0101Row_.C2 = KTOKUT1Row_.C3;
						KSB0101Row_.C3 = KTOKUT1Row_.C2;
						((DB)D.T).KSB0101.AddKSB0101Row(KSB0101Row_);
					}
					// C1 and C4 are refreshed on every run, for existing rows too.
					KSB0101Row_.C1 = KTOKUT1Row_.C1;
					KSB0101Row_.C4 = KTOKUT1Row_.C4;
					// Each kept person is excluded from the delete filter: for recipient 5 with
					// kept persons 2 and 7 the filter becomes C2=5 AND C3<>2 AND C3<>7, and with
					// no kept person it stays C2=5, which deletes all of that recipient's rows.
					sWhere += " AND C3<>" + KTOKUT1Row_.C2.ToString();
				}
				// Select returns an array, so rows can be removed inside the loop.
				foreach (DataRow dr in ((DB)D.T).KSB0101.Select(sWhere))
				{
					((DB)D.T).KSB0101.Rows.Remove(dr);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
