/*
 * Refreshes the person columns of every WKYOFU1 row whose C11 is nonzero from the KSOZK11 row that
 * CalculateCommon.IsKSOZK11Row returns for that C11. When no row comes back, or the row has C1 of
 * 0, the row's C10, C11 and C12 are all reset.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 共有財産の一括入力の作業表（WKYOFU1、SKYOFU 画面の行）の計算。
	/// 取得者欄（C10=番号、C11=内部コード、C12=氏名、一覧は相続人）を内部コードで相続人から引き直し、
	/// 相続人でなくなった人とのつながりを外す。持分などの値は入力値で、他の表から計算で求める欄はコードからは見つからない。
	/// № か氏名を入れた行は引き直さない（画面 Table_SKYOFU が入れた方から相続人を引く。前の内部コードで戻さない）。
	/// </summary>
	public class CalculateWKYOFU : ICalculate
	{
		public string FormName
		{
			get{return "WKYOFU";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DB.KSOZK11Row KSOZK11Row_ = null;
			DataColumnChangeEventArgs change = eventArgs_ as DataColumnChangeEventArgs;
			try
			{
				foreach (DataRow dr in ((DB)D.T).WKYOFU1.Select("C11<>0"))
				{
					if (change != null && change.Row == dr && (change.Column.ColumnName == "C10" || change.Column.ColumnName == "C12")) continue;
					KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, (int)dr["C11"]);
					// BeginEdit and EndEdit bracket the writes so that the two or three column
					// changes are committed together as one edit of the row.
					dr.BeginEdit();
					if (KSOZK11Row_ != null && KSOZK11Row_.C1 != 0)
					{
						dr["C10"] = KSOZK11Row_.C1;
						dr["C12"] = KSOZK11Row_.C11;
					}
					else
					{
						dr["C10"] = 0;
						// Zeroing C11 as well takes the row out of the C11<>0 selection, so a
						// cleared row is not looked up again on later passes.
						dr["C11"] = 0;
						dr["C12"] = String.Empty;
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
