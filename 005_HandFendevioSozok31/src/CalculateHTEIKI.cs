/*
 * Re-links each HTEIKI1 row to its heir. Rows are visited in VIEWIDX order, and RowCalculate looks
 * up the heir by the internal code C16, then refreshes the number C15 and the name C17, or clears
 * all three when the heir is gone.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 定期金に関する権利の評価明細書（HTEIKI1）の計算。
	/// 取得者欄（C15=番号、C16=内部コード、C17=氏名、一覧は相続人）を内部コードで相続人から引き直す。
	/// 評価額などの金額欄は入力値（C18 も利用者の入力欄）で、他の表から計算で求める欄はコードからは見つからない。
	/// </summary>
	public class CalculateHTEIKI : ICalculate
	{
		public string FormName
		{
			get{return "HTEIKI";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				foreach (DB.HTEIKI1Row HTEIKI1Row_ in ((DB)D.T).HTEIKI1.Select(String.Empty, "VIEWIDX"))
				{
					RowCalculate(D, eventArgs_, HTEIKI1Row_);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.HTEIKI1Row HTEIKI1Row_)
		{
			try
			{
				// Rows with no heir code (C16 is 0) are left alone.
				if (HTEIKI1Row_ == null || HTEIKI1Row_.C16 == 0) return;

				DB.KSOZK11Row KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, HTEIKI1Row_.C16);
				HTEIKI1Row_.BeginEdit();
				// An heir row whose C1 is 0 counts as missing, so the link is cleared then as
				// well.
				if (KSOZK11Row_ != null && KSOZK11Row_.C1 != 0)
				{
					HTEIKI1Row_.C15 = KSOZK11Row_.C1;
					HTEIKI1Row_.C17 = KSOZK11Row_.C11;
				}
				else
				{
					// 相続人でなくなった人とのつながりを外す
					HTEIKI1Row_.C15 = 0;
					HTEIKI1Row_.C16 = 0;
					HTEIKI1Row_.C17 = String.Empty;
				}
				HTEIKI1Row_.EndEdit();
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
