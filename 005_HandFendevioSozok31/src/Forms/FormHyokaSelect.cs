using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 評価明細書の選択画面。帳票キーの表（HTOTI11・HSYAK11・HNOUTI1・HEIGYO1・HHZ0101・HTEIKI1）の行を
	/// 一覧にし、選んだ明細書のキー C1（定期金は VIEWIDX）を返す。IsGroup_ は明細書の種類（1 土地 … 6 定期金）。
	/// </summary>
	public class FormHyokaSelect : FormSelectBase
	{
		public FormHyokaSelect(DataManager D_, string IsID_, int IsGroup_, int IsIndex_) : base(D_, IsID_, IsIndex_)
		{
			this.Text = "評価明細書の選択";
			if (IsID_ == "HTEIKI")
			{
				// 定期金の明細書（HTEIKI1）は番号の列を持たない。表示順（VIEWIDX）が明細書の番号
				SetList("HTEIKI1", string.Empty, "VIEWIDX", "VIEWIDX", "VIEWIDX", "№");
			}
			else
			{
				SetList(IsID_ == "HHZ000" ? "HHZ0101" : IsID_ + "1", string.Empty, "C1", "C1", "C1", "№", "C11", "名称");
			}
			// 土地・家屋・農地の明細は小規模宅地等の画面に使われる
			if (IsGroup_ >= 1 && IsGroup_ <= 3) SetCloseCases(35);
		}

		/// <summary>選んだ明細書の番号を IsC1 に返す（定期金は表示順）</summary>
		protected override void SetSelectValue(System.Data.DataRow row_)
		{
			base.SetSelectValue(row_);
			if (IsID == "HTEIKI") IsC1 = IsC2;
		}

		/// <summary>
		/// 取引相場のない株式の明細書は、明細書の表ごとに同じ番号（C1）の行を持つ（計算はその行を揃えて読む）。
		/// 一覧の表（HHZ0101）とそれらの表に行を足してから計算する
		/// </summary>
		protected override void NewRow()
		{
			if (IsID != "HHZ000" || ListTable == null)
			{
				base.NewRow();
				return;
			}
			object max = ListTable.Compute("MAX(C1)", string.Empty);
			int c1 = (max is System.DBNull) ? 1 : System.Convert.ToInt32(max) + 1;
			bool invoke = D.InvokeEvent;
			D.InvokeEvent = false;
			try
			{
				foreach (string name in new string[] { "HHZ0KN1", "HTOTIK1", "HHZ0101", "HHZ0121", "HHZ0201", "HHZ0301", "HHZ0401", "HHZ0501", "HHZ0601", "HHZ0701", "HHZ0801" })
				{
					System.Data.DataTable table = D.DataSet.Tables[name];
					System.Data.DataRow row = table.NewRow();
					row["C1"] = c1;
					if (table.Columns.Contains("VIEWIDX")) row["VIEWIDX"] = c1;
					table.Rows.Add(row);
				}
			}
			finally
			{
				D.InvokeEvent = invoke;
			}
			RaiseDBRowEdit();
			ListReDraw(ListRows.Length - 1);
		}
	}
}
