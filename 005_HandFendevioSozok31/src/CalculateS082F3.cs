using System;
using System.Data;
using Hand.Fendevio.Lambda;
using DB = Hand.Fendevio.Sozok31.DB;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 第８の２表の付表３（S082F31）の計算。
	/// 行は相続人（C11）と会社（C21、S082A01 の登録）の組ごとにあり、S085F1 と同じく
	/// 株式等の納税猶予の適用者（KSOZK11.C40=0）でなくなった相続人の行を削除し、相続人欄（C10～C12）と
	/// 会社欄（C20～C22）を引き直す。この付表の金額はすべて入力値で、他の表から計算で求める欄はない。
	/// </summary>
	public class CalculateS082F3 : ICalculate
	{
		public string FormName
		{
			get
			{
				return "S082F3";
			}
		}

		public void Calculate(DataManager D, EventArgs eventArgs_)
		{
			DataRow[] rows = null;
			string filter1 = string.Empty;
			try
			{
				foreach (DataRow item in (D.T as DB).KSOZK11.Select("C40=0", "C1"))
				{
					filter1 += " AND C11<>" + ((DB.KSOZK11Row)item).C2.ToString();
				}
				foreach (DataRow item in (D.T as DB).S082F31.Select("C11<>0" + filter1))
				{
					(D.T as DB).S082F31.Rows.Remove(item);
				}
				rows = (D.T as DB).S082F31.Select(string.Empty, "VIEWIDX");
				for (int i = 0; i < rows.Length; i++)
				{
					this.Calculate(D, eventArgs_, (int)rows[i]["C11"], (int)rows[i]["C21"]);
				}
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}

		/// <summary>
		/// 相続人 Key1_・会社 Key2_ の行の相続人欄と会社欄を引き直す
		/// </summary>
		public void Calculate(DataManager D, EventArgs eventArgs_, int Key1_, int Key2_)
		{
			DB.S082F31Row row = null;
			DB.KSOZK11Row rowKSOZK11 = null;
			DB.S082A01Row rowWork = null;
			try
			{
				row = CalculateCommon.IsS082F31Row(D, Key1_, Key2_);
				if (row == null)
				{
					return;
				}
				rowKSOZK11 = CalculateCommon.IsKSOZK11Row(D, Key1_);
				rowWork = CalculateCommon.IsS082A01Row(D, Key2_);
				row.BeginEdit();
				row.C10 = rowKSOZK11 != null ? rowKSOZK11.C1 : 0;
				row.C12 = rowKSOZK11 != null ? rowKSOZK11.C11 : string.Empty;
				row.C20 = rowWork != null ? rowWork.C20 : 0;
				row.C22 = rowWork != null ? rowWork.C22 : string.Empty;
				row.EndEdit();
			}
			catch (Exception ex)
			{
				throw ex;
			}
		}
	}
}
