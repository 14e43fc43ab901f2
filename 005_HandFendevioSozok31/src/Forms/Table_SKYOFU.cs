/*
 * Builds the WKYOFU1 work rows first, then shows them in grids that cannot add rows; in each grid
 * C11 is made read-only after every binding. While the form is open it listens to WKYOFU1 column
 * changes. A number typed in C10 or a name typed in C12 then fills C10, C11 and C12 from the
 * matching KSOZK11 heir, and the listener is removed on close.
 */
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 共有財産の一括入力の画面（SKYOFU）。行は作業表 WKYOFU1（CalculateMain が SKYOFU_SHINK の間に計算する表、氏名 C12 の一覧は相続人）を表組で入力する。
	/// 行は開くときに相続人の数まで作る（CalculateDefault.MakeWorkTable_WKYOFU1）：表組では行を足さない
	/// </summary>
	public class Table_SKYOFU : FormMDIBaseTable
	{
		public Table_SKYOFU(DataManager D) : base(D, "WKYOFU", "SKYOFU")
		{
			CalculateDefault.MakeWorkTable_WKYOFU1(D);
			foreach (DataGridView grid in Grids)
			{
				grid.AllowUserToAddRows = false;
				// 内部コード（C11）は № か氏名から入る
				grid.DataBindingComplete += (s, e) => { if (grid.Columns.Contains("C11")) grid.Columns["C11"].ReadOnly = true; };
			}
			(D.T as DB).WKYOFU1.ColumnChanged += WKYOFU1_ColumnChanged;
		}

		/// <summary>
		/// № （C10）か氏名（C12）を入れたら、相続人から番号・内部コード（C11）・氏名を入れる。№ 0・空の氏名（相続人に無い № ・氏名も）は行の相続人を外す
		/// </summary>
		private void WKYOFU1_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			// Skips changes made while events are off, and that includes this handler's own writes
			// below.
			if (!D.InvokeEvent) return;
			DB.KSOZK11Row heir;
			if (e.Column.ColumnName == "C10")
				heir = e.Row["C10"] is int ? CalculateCommon.IsKSOZK11Row(D, (int)e.Row["C10"], 0) : null;
			else if (e.Column.ColumnName == "C12")
				heir = CalculateCommon.IsKSOZK11Row(D, e.Row["C12"].ToString());
			else
				return;
			// An heir whose C1 is 0 counts as no heir, so the row is cleared.
			if (heir != null && heir.C1 == 0) heir = null;
			// The writes run with events off so they don't re-enter this handler; finally restores
			// events even if a write throws.
			D.InvokeEvent = false;
			try
			{
				e.Row["C10"] = heir == null ? 0 : heir.C1;
				e.Row["C11"] = heir == null ? 0 : heir.C2;
				e.Row["C12"] = heir == null ? string.Empty : heir.C11;
			}
			finally
			{
				D.InvokeEvent = true;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			(D.T as DB).WKYOFU1.ColumnChanged -= WKYOFU1_ColumnChanged;
			base.OnFormClosed(e);
		}
	}
}
