/*
 * Selection dialog for valuation detail sheets. The constructor picks the listed table and its
 * columns from IsID_. ListReDraw joins the two parts of the company name for HHZ000, and
 * SetSelectValue returns the display order as the number for HTEIKI. NewRow registers a new sheet
 * in HTOTIK1 and in the sheet tables under one shared C1 key, then recalculates and redraws. The
 * group passed in is kept because NewRow uses it both as HTOTIK1's C3 and to number C2 within that
 * group.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelect
{
	/// <summary>
	/// 評価明細書の選択画面。帳票キーの表（HTOTI11・HSYAK11・HNOUTI1・HEIGYO1・HHZ0101・HTEIKI1）の行を
	/// 一覧にし、選んだ明細書のキー C1（定期金は VIEWIDX）を返す。IsGroup_ は明細書の種類（1 土地 … 6 定期金）。
	/// </summary>
	public class FormHyokaSelect : FormSelectBase
	{
		/// <summary>明細書の種類（評価明細書の一覧 HTOTIK1 の C3）</summary>
		private int group;

		public FormHyokaSelect(DataManager D_, string IsID_, int IsGroup_, int IsIndex_) : base(D_, IsID_, IsIndex_)
		{
			this.Text = "評価明細書の選択";
			this.group = IsGroup_;
			if (IsID_ == "HTEIKI")
			{
				// 定期金の明細書（HTEIKI1）は番号の列を持たない。表示順（VIEWIDX）が明細書の番号
				SetList("HTEIKI1", string.Empty, "VIEWIDX", "VIEWIDX", "VIEWIDX", "№");
			}
			else if (IsID_ == "HHZ000")
			{
				// 取引相場のない株式の明細書の名称は会社名（HHZ0101 の C15＋C16。CalculateHHZ000 が評価明細書の一覧 HTOTIK1 の名称にし、データ受入が財産の名称にする）
				SetList("HHZ0101", string.Empty, "C1", "C1", "C1", "№", "C15", "名称");
			}
			else
			{
				// Other kinds list the table named IsID_ plus "1"; for example, an IsID_ of HTOTI1
				// lists HTOTI11.
				SetList(IsID_ + "1", string.Empty, "C1", "C1", "C1", "№", "C11", "名称");
			}
			// 土地・家屋・農地の明細は小規模宅地等の画面に使われる
			if (IsGroup_ >= 1 && IsGroup_ <= 3) SetCloseCases(35);
		}

		/// <summary>取引相場のない株式の名称は会社名の続き（C16）も並べる</summary>
		protected override void ListReDraw(int index_)
		{
			base.ListReDraw(index_);
			if (IsID != "HHZ000") return;
			System.Data.DataRow[] rows = ListRows;
			// The loop stops at the shorter of the two counts. Index i matches in both because the
			// base ListReDraw added one grid row per ListRows entry, in the same order.
			for (int i = 0; i < rows.Length && i < gridList.Rows.Count; i++)
				gridList.Rows[i].Cells["C15"].Value = System.Convert.ToString(rows[i]["C15"]) + System.Convert.ToString(rows[i]["C16"]);
		}

		/// <summary>選んだ明細書の番号を IsC1 に返す（定期金は表示順）</summary>
		protected override void SetSelectValue(System.Data.DataRow row_)
		{
			base.SetSelectValue(row_);
			// For HTEIKI the key column is VIEWIDX, so IsC2 already holds the display order, while
			// IsC1 came from a C1 column that table lacks (0). Copying makes IsC1 return the
			// display order.
			if (IsID == "HTEIKI") IsC1 = IsC2;
		}

		/// <summary>
		/// 新規の明細書は評価明細書の一覧（HTOTIK1：C1 キー、C2 種類の中の順、C3 種類）にも載せる（データ受入・白紙印刷・
		/// 取引相場のない株式の画面はこの一覧で明細書を引く）。キーは種類をまたいで重ならない（CalculateHHZ000 は C1 だけで引く）。
		/// 取引相場のない株式の明細書は、明細書の表ごとに同じ番号（C1）の行を持つ（計算はその行を揃えて読む）。
		/// 定期金の明細書（HTEIKI1）は番号の列が無く、表示順で引く
		/// </summary>
		protected override void NewRow()
		{
			System.Data.DataTable list = D.DataSet.Tables["HTOTIK1"];
			// When HTOTIK1 or the list table is missing, or the group is 0, only the base behavior
			// runs: the row goes into the list table alone.
			if (ListTable == null || list == null || group == 0)
			{
				base.NewRow();
				return;
			}
			// The key is one past the largest C1 across HTOTIK1 and the list table, so it cannot
			// collide in either. For example, maxima of 7 and 9 give 10. HTEIKI1 has no C1, so
			// only HTOTIK1 counts for it.
			int c1 = System.Math.Max(Next(list, "C1", string.Empty), IsID == "HTEIKI" ? 0 : Next(ListTable, "C1", string.Empty));
			// Events are switched off while the rows of the new sheet are added, and the finally
			// block puts back the earlier setting even if an add throws.
			bool invoke = D.InvokeEvent;
			D.InvokeEvent = false;
			try
			{
				System.Data.DataRow row = AddRow(list, c1);
				// C2 numbers the sheet within its own group. For example, group 2 rows with C2
				// values 1 and 3 give 4, and an empty group gives 1.
				row["C2"] = Next(list, "C2", "C3=" + group.ToString());
				row["C3"] = group;
				if (IsID != "HTEIKI")
				{
					// HHZ000 gets a row with the same C1 in every one of its sheet tables, so the
					// calculation can read them together. Other kinds except HTEIKI get a row only
					// in their own list table.
					foreach (string name in IsID == "HHZ000" ? new string[] { "HHZ0KN1", "HHZ0101", "HHZ0121", "HHZ0201", "HHZ0301", "HHZ0401", "HHZ0501", "HHZ0601", "HHZ0701", "HHZ0801" } : new string[] { ListTable.TableName })
					{
						AddRow(D.DataSet.Tables[name], c1);
					}
				}
				// 取引相場のない株式は新しい明細書を評価しておく（どのタブを出すか HHZ0KN1 の C21～C29 もこの計算が決める）
				if (IsID == "HHZ000") CalculateMain.ExecuteHyoka(D, c1);
			}
			finally
			{
				D.InvokeEvent = invoke;
			}
			// For HTEIKI the base adds the HTEIKI1 row itself (next VIEWIDX), then recalculates
			// and redraws. The other kinds were already added above, so only the recalculation and
			// redraw remain.
			if (IsID == "HTEIKI")
			{
				base.NewRow();
				return;
			}
			RaiseDBRowEdit();
			// The new sheet has the largest C1, so it sorts last and is selected.
			ListReDraw(ListRows.Length - 1);
		}

		/// <summary>表に C1＝c1_（VIEWIDX は最大＋1）の行を足す</summary>
		private static System.Data.DataRow AddRow(System.Data.DataTable table_, int c1_)
		{
			System.Data.DataRow row = table_.NewRow();
			row["C1"] = c1_;
			// VIEWIDX, when the table has it, is numbered independently in each table as its own
			// maximum plus one.
			if (table_.Columns.Contains("VIEWIDX")) row["VIEWIDX"] = Next(table_, "VIEWIDX", string.Empty);
			table_.Rows.Add(row);
			return row;
		}

		private static int Next(System.Data.DataTable table_, string column_, string filter_)
		{
			// MAX over the rows matching filter_ is DBNull when no row matches, so the first value
			// is 1; for example, a maximum of 4 gives 5.
			object max = table_.Compute("MAX(" + column_ + ")", filter_);
			return (max is System.DBNull) ? 1 : System.Convert.ToInt32(max) + 1;
		}
	}
}
