/*
 * Keeps one row per qualifying person of a source table in a form table and fills each row's date
 * and tax-accountant fields. Calculate first brings the form table into line with the filtered
 * source rows, then runs RowCalculate for every remaining row by its C2. RowCalculate copies C1
 * from the source row and writes ten default values into C24 to C33. It skips any field whose A_
 * attribute is 3.
 */
using System;
using System.Data;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 税理士法第33条の2に規定する添付書面（KZTPS11・KZTPS21・KZTPZ11・KZTPZ21）の計算。
	/// 相続人（KSOZK11、C1&lt;&gt;0）または受遺者・受贈者（KZYUZO1）の行ごとに１行を持ち（無い行は追加、いなくなった人の行は削除）、
	/// 作成日（C24～C26）と税理士欄（C27～C33）に提出日・税理士情報の既定値を入れる。
	/// 欄の並びは代理権限証書（KZDIRS1・KZDIRZ1）の C11～C20 と同じで、利用者が上書きした欄（A_=3）はそのまま残す。
	/// </summary>
	public abstract class CalculateKZTP : ICalculate
	{
		// 表名（＝FormName）と、行を持つ人の表とその条件
		private string camelFormName;
		private string camelSrcTableName;
		private string camelSrcFilter;

		/// <summary>
		/// Derived classes supply the form table, the source table and a Select filter; an empty
		/// filter means every source row qualifies.
		/// </summary>
		protected CalculateKZTP(string formName_, string srcTableName_, string srcFilter_)
		{
			camelFormName = formName_;
			camelSrcTableName = srcTableName_;
			camelSrcFilter = srcFilter_;
		}

		public string FormName
		{
			get{return camelFormName;}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			try
			{
				// The rows have to be brought into line first, so that the loop below visits new
				// people and skips removed ones.
				this.ClearMakeUserMeisai(D);

				foreach(DataRow Row_ in ((DB)D.T).Tables[camelFormName].Select(String.Empty))
				{
					RowCalculate(D, eventArgs_, (int)Row_["C2"]);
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
			DataRow Row_;
			DataTable table = ((DB)D.T).Tables[camelFormName];
			string sWhere = String.Empty;

			try
			{
				foreach (DataRow SrcRow_ in ((DB)D.T).Tables[camelSrcTableName].Select(camelSrcFilter, "C1"))
				{
					// A row is added only when no form row has this C2 yet, so repeated runs do
					// not duplicate people.
					if (table.Select("C2=" + SrcRow_["C2"].ToString()).Length == 0)
					{
						Row_ = table.NewRow();
						o = table.Compute("MAX(VIEWIDX)", String.Empty);
						// MAX gives DBNull on an empty table, so the first row gets 1; existing
						// VIEWIDX 1 and 2 give 3.
						Row_["VIEWIDX"] = ((o is System.DBNull) ? 1 : ((int)o) + 1);
						Row_["C1"] = SrcRow_["C1"];
						Row_["C2"] = SrcRow_["C2"];
						table.Rows.Add(Row_);
					}
					// Builds an exclusion filter such as C2<>5 AND C2<>8, so the Select below
					// returns only the rows of people no longer in the source.
					sWhere += ((sWhere == String.Empty)
						? "C2<>" + SrcRow_["C2"].ToString() : " AND C2<>" + SrcRow_["C2"].ToString());
				}

				// 対象者がいなければ sWhere は空で、全行を削除する
				dr = table.Select(sWhere);
				for (int i = 0; i < dr.Length; i++)
				{
					table.Rows.Remove(dr[i]);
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
				DataRow[] Rows_ = ((DB)D.T).Tables[camelFormName].Select("C2=" + C2_.ToString());
				DataRow[] SrcRows_ = ((DB)D.T).Tables[camelSrcTableName].Select("C2=" + C2_.ToString()
					+ ((camelSrcFilter == String.Empty) ? String.Empty : " AND " + camelSrcFilter));

				if (Rows_.Length == 0 || SrcRows_.Length == 0) return;

				Rows_[0]["C1"] = SrcRows_[0]["C1"];

				// 作成日（C24～C26）は提出日、C27 は提出先、C28～C33 は税理士欄。
				// 税理士区分 0 は個人の税理士名、それ以外は税理士法人名
				object[] values = {
					D["X_TEISYUTSUDAYyy"].I, D["X_TEISYUTSUDAYmm"].I, D["X_TEISYUTSUDAYdd"].I,
					D["X_ZEIMUSHOzeimushoNM"].S + "税務署長",
					(D["X_ZEIRISHIKBN"].I == 0) ? D["X_ZEIRISHINM"].S : D["X_ZEIRISHIJIMUSYONM"].S,
					D["X_ZEIRISHIJIMUSYONM"].S, D["X_ZEIRISHIADR1"].S + D["X_ZEIRISHIADR2"].S,
					D["X_ZEIRISHITELtel1"].S, D["X_ZEIRISHITELtel2"].S, D["X_ZEIRISHITELtel3"].S };
				for (int i = 0; i < values.Length; i++)
				{
					// values[i] goes to column C(24+i), so the array order must match C24 to C33;
					// for example, i=4 writes C28.
					if (Convert.ToInt32(Rows_[0]["A_C" + (24 + i).ToString()]) != 3) Rows_[0]["C" + (24 + i).ToString()] = values[i];
				}
			}
			catch(Exception E)
			{
				throw E;
			}
		}
	}
}
