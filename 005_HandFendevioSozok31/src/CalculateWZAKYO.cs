/*
 * Walks the WZAKYO1 rows that have a nonzero C102 and writes C1 and C11 of the matching KSOZK11
 * row into C101 and C111. A null result or a C1 of 0 resets C101, C102 and C111 instead.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 共有財産の取得者の作業表（WZAKYO1、SZAKYO1 の写しで、画面を閉じると SZAKYO1 に戻される）の計算。
	/// 取得者欄（C101=番号、C102=内部コード、C111=氏名）を、財産リストの計算（CalculateSZAIRI）が SZAKYO1 に
	/// するのと同じく内部コードで相続人から引き直し、相続人でなくなった人とのつながりを外す。
	/// 持分に応じた金額は SZAKYO1 に戻した後に CalculateSZAIRI が計算する。
	/// № か氏名を入れた行は引き直さない（画面 Table_SZAKYO が入れた方から相続人を引く。前の内部コードで戻さない）。
	/// </summary>
	public class CalculateWZAKYO : ICalculate
	{
		public string FormName
		{
			get{return "WZAKYO";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row KSOZK11Row_ = null;
			DataColumnChangeEventArgs change = eventArgs_ as DataColumnChangeEventArgs;
			try
			{
				foreach (DataRow dr in ((DB)D.T).WZAKYO1.Select("C102<>0"))
				{
					// change is null when the call does not come from a column change, for example
					// a full recalculation. In that case every selected row is refreshed.
					if (change != null && change.Row == dr && (change.Column.ColumnName == "C101" || change.Column.ColumnName == "C111")) continue;
					KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, (int)dr["C102"]);
					dr.BeginEdit();
					if (KSOZK11Row_ != null && KSOZK11Row_.C1 != 0)
					{
						dr["C101"] = KSOZK11Row_.C1;
						dr["C111"] = KSOZK11Row_.C11;
					}
					else
					{
						dr["C101"] = 0;
						// Setting C102 to 0 removes the row from the C102<>0 selection, so later
						// passes skip it.
						dr["C102"] = 0;
						dr["C111"] = String.Empty;
					}
					dr.EndEdit();
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
