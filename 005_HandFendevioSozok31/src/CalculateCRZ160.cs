using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 債務控除の明細（CRZ160）（CRZ1601）の計算。
	/// 行は相続人ごと（C2=内部コード、CalculateCommon.IsCRZ1601Row で引く）で、相続人（KSOZK11、C1&lt;&gt;0）の
	/// 行が無ければ追加し、番号（C1）を引き直し、相続人でなくなった人の行を削除する。
	/// 受入（CalculateMain.ExecuteUkeire）は指定した相続人の行を同じ手順で用意する。金額欄はすべて入力値で、計算で求める欄はコードからは見つからない。
	/// </summary>
	public class CalculateCRZ160 : ICalculate
	{
		public string FormName
		{
			get{return "CRZ160";}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			string sWhere = String.Empty;
			try
			{
				foreach (DB.KSOZK11Row KSOZK11Row_ in ((DB)D.T).KSOZK11.Select("C1<>0", "C1"))
				{
					Ukeire(D, KSOZK11Row_.C2);
					sWhere += " AND C2<>" + KSOZK11Row_.C2.ToString();
				}
				foreach (DataRow dr in ((DB)D.T).CRZ1601.Select("C2<>0" + sWhere))
				{
					((DB)D.T).CRZ1601.Rows.Remove(dr);
				}
			}
			catch (Exception E)
			{
				throw E;
			}
		}

		/// <summary>
		/// 相続人 Key_ の行を用意し、番号を引き直す
		/// </summary>
		public void Ukeire(DataManager D, int Key_)
		{
			Object o = null;
			try
			{
				DB.KSOZK11Row KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, Key_);
				if (KSOZK11Row_ == null || KSOZK11Row_.C1 == 0) return;

				DB.CRZ1601Row Row_ = CalculateCommon.IsCRZ1601Row(D, Key_);
				if (Row_ == null)
				{
					Row_ = ((DB)D.T).CRZ1601.NewCRZ1601Row();
					o = ((DB)D.T).CRZ1601.Compute("MAX(VIEWIDX)", String.Empty);
					Row_.VIEWIDX = ((o is System.DBNull) ? 1 : ((int)o) + 1);
					Row_.C2 = Key_;
					((DB)D.T).CRZ1601.AddCRZ1601Row(Row_);
				}
				if (Row_.C1 != KSOZK11Row_.C1) Row_.C1 = KSOZK11Row_.C1;
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
