/*
 * Both subclasses share this code and differ only in the table name passed to the constructor.
 * Calculate walks the heirs with C1<>0 in C1 order, calls Ukeire for each, and builds a filter
 * from their C2 values. It then removes the rows the filter still matches. Ukeire never deletes
 * anything; it only adds or renumbers.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 債務控除の明細（CRZ160、CRZ1601）と入力チェック（CRZ310、CRZ3101）の計算。
	/// 行は相続人ごと（C2=内部コード）で、相続人（KSOZK11、C1&lt;&gt;0）の
	/// 行が無ければ追加し、番号（C1）を引き直し、相続人でなくなった人の行を削除する。
	/// 受入（CalculateMain.ExecuteUkeire）は指定した相続人の行を同じ手順で用意する。金額欄はすべて入力値で、計算で求める欄はコードからは見つからない。
	/// </summary>
	public abstract class CalculateCRZ : ICalculate
	{
		private string camelFormName;

		/// <param name="formName_">FormName。表はその名に "1" を付けたもの</param>
		protected CalculateCRZ(string formName_)
		{
			camelFormName = formName_;
		}

		public string FormName
		{
			get{return camelFormName;}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			string sWhere = String.Empty;
			DataTable table = ((DB)D.T).Tables[camelFormName + "1"];
			try
			{
				foreach (DB.KSOZK11Row KSOZK11Row_ in ((DB)D.T).KSOZK11.Select("C1<>0", "C1"))
				{
					Ukeire(D, KSOZK11Row_.C2);
					// With heirs 3 and 5, the filter becomes C2<>0 AND C2<>3 AND C2<>5. Only rows
					// of people who are no longer heirs are removed, and rows with C2=0 are kept.
					sWhere += " AND C2<>" + KSOZK11Row_.C2.ToString();
				}
				foreach (DataRow dr in table.Select("C2<>0" + sWhere))
				{
					table.Rows.Remove(dr);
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
			DataTable table = ((DB)D.T).Tables[camelFormName + "1"];
			try
			{
				DB.KSOZK11Row KSOZK11Row_ = CalculateCommon.IsKSOZK11Row(D, Key_);
				// If there is no heir row, or the row is the total row (C1=0), nothing is
				// prepared.
				if (KSOZK11Row_ == null || KSOZK11Row_.C1 == 0) return;

				DataRow[] Rows_ = table.Select("C2=" + Key_.ToString());
				DataRow Row_ = (Rows_.Length == 1) ? Rows_[0] : null;
				if (Row_ == null)
				{
					Row_ = table.NewRow();
					o = table.Compute("MAX(VIEWIDX)", String.Empty);
					// An empty table gives DBNull from MAX, so the first row gets VIEWIDX 1.
					// Otherwise the value is max+1, so 4 follows 3.
					Row_["VIEWIDX"] = ((o is System.DBNull) ? 1 : ((int)o) + 1);
					Row_["C2"] = Key_;
					table.Rows.Add(Row_);
				}
				// The value is assigned only when it changed, so an unchanged row is not modified.
				if ((int)Row_["C1"] != KSOZK11Row_.C1) Row_["C1"] = KSOZK11Row_.C1;
			}
			catch (Exception E)
			{
				throw E;
			}
		}
	}
}
