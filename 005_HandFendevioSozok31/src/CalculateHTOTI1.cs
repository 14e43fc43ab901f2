/*
 * Derives the recipient code C10002 of each HTOTI11 row, visited in VIEWIDX order, from its
 * selection text C10100; that code is the only value this calculation writes.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 土地及び土地の上に存する権利の評価明細書（HTOTI11）の計算。
	/// 贈与財産として使う明細（C10000=1）は、受贈者の選択欄 C10100（「番号 氏名」、一覧は KZYUZO1 の C91=1）から
	/// 受贈者の内部コード C10002 を求める（Z01000 は C10002 で受贈者ごとの評価明細書の有無を数える）。
	/// 路線価・補正率による評価額の欄は、どの列が何に当たるかがコードから決められないので計算しない。
	/// </summary>
	public class CalculateHTOTI1 : ICalculate
	{
		public string FormName
		{
			get{return "HTOTI1";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				foreach (DB.HTOTI11Row HTOTI11Row_ in ((DB)D.T).HTOTI11.Select(String.Empty, "VIEWIDX"))
				{
					RowCalculate(D, eventArgs_, HTOTI11Row_);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		public void RowCalculate(DataManager D, EventArgs eventArgs_, DB.HTOTI11Row HTOTI11Row_)
		{
			int iC10002 = 0;
			int iNo = 0;
			try
			{
				if (HTOTI11Row_ == null) return;

				// 選択欄は「{受贈者番号} {氏名}」で、先頭の番号で受贈者を引く
				string[] parts = HTOTI11Row_.C10100.Trim().Split(new char[] { ' ', '　' }, StringSplitOptions.RemoveEmptyEntries);
				// Unless the row is used as a gift (C10000 is 1) and its text starts with a number
				// that matches a KZYUZO1 row with C91 1, iC10002 stays 0 and the code is reset.
				if (HTOTI11Row_.C10000 == 1 && parts.Length != 0 && int.TryParse(parts[0], out iNo))
				{
					DataRow[] rows = ((DB)D.T).KZYUZO1.Select("C91=1 AND C1=" + iNo.ToString());
					if (rows.Length != 0)
					{
						iC10002 = ((DB.KZYUZO1Row)rows[0]).C2;
					}
				}
				// Written only when it differs from the stored code.
				if (HTOTI11Row_.C10002 != iC10002)
				{
					HTOTI11Row_.C10002 = iC10002;
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
