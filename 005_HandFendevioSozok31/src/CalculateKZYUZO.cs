/*
 * Renumbers, for each recipient, the KTOKUT1 rows that point at them, and removes KTOKUT1 rows
 * whose recipient is gone. Calculate walks KZYUZO1 in C1 order and hands each C2 to RowCalculate,
 * which looks up the row and renumbers its KTOKUT1 rows. X_RowCalculate renumbers KZYUZO1 first,
 * deletes the orphaned rows and then runs Calculate.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 受遺者・受贈者（KZYUZO1）と特定贈与者等（KTOKUT1）の計算。
	/// KTOKUT1 は受贈者（C3=KZYUZO1.C2）ごとに最大４人で、印刷（PrintKZYUZO）は C3 と C4（１～４の位置）の組で
	/// 行を引くので、位置が重ならないよう C4 を 1 から振り直す。受贈者がいなくなった KTOKUT1 の行は削除する。
	/// 金額を計算する欄はない（贈与税額は Z01000 が計算する）。
	/// </summary>
	public class CalculateKZYUZO : ICalculate
	{
		public string FormName
		{
			get{return "KZYUZO";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				foreach(DB.KZYUZO1Row KZYUZO1Row_ in ((DB)D.T).KZYUZO1.Select(String.Empty, "C1"))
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
		/// 受贈者 C2_ の行を計算する
		/// </summary>
		public void RowCalculate(DataManager D, EventArgs eventArgs_, int C2_)
		{
			try
			{
				DB.KZYUZO1Row KZYUZO1Row_ = CalculateCommon.IsKZYUZO1Row(D, C2_);
				if (KZYUZO1Row_ == null) return;

				RowCalculate_KTOKUT(D, KZYUZO1Row_);
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		/// <summary>
		/// 受贈者の特定贈与者等の位置（C4）を 1,2,3… に振り直す
		/// </summary>
		public void RowCalculate_KTOKUT(DataManager D, DB.KZYUZO1Row KZYUZO1Row_)
		{
			int iC4 = 1;
			// Row events are switched off while C4 is rewritten, and the previous setting is
			// restored in finally, even when an exception is thrown.
			bool InvokeEvent_old = D.InvokeEvent;
			try
			{
				D.InvokeEvent = false;
				// Sorting by C4 and then VIEWIDX keeps the current order and breaks ties by
				// display order, so C4 values 2, 2, 5 become 1, 2, 3.
				foreach (DB.KTOKUT1Row KTOKUT1Row_ in ((DB)D.T).KTOKUT1.Select("C3=" + KZYUZO1Row_.C2.ToString(), "C4,VIEWIDX"))
				{
					if (KTOKUT1Row_.C4 != iC4)
					{
						KTOKUT1Row_.C4 = iC4;
					}
					iC4++;
				}
			}
			catch (Exception E)
			{
				throw E;
			}
			finally
			{
				D.InvokeEvent = InvokeEvent_old;
			}
		}

		/// <summary>
		/// 受贈者の行の追加・削除・移動の後：番号（C1）を振り直し、受贈者のいない KTOKUT1 を削除して全員を計算する
		/// </summary>
		public void X_RowCalculate(DataManager D)
		{
			string sWhere = String.Empty;
			try
			{
				CalculateCommon.KZYUZO1_RENO(D);

				foreach (DB.KZYUZO1Row KZYUZO1Row_ in ((DB)D.T).KZYUZO1.Select(String.Empty))
				{
					sWhere += ((sWhere == String.Empty) ? "C3<>" : " AND C3<>") + KZYUZO1Row_.C2.ToString();
				}
				// With no KZYUZO1 rows the filter is empty, and every KTOKUT1 row is removed.
				foreach (DataRow dr in ((DB)D.T).KTOKUT1.Select(sWhere))
				{
					((DB)D.T).KTOKUT1.Rows.Remove(dr);
				}

				Calculate(D, null);
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
