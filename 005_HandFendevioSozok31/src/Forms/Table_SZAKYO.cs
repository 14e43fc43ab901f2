/*
 * Shows the WZAKYO1 work rows in grids that, after every binding, show only C101, C111, C112, C113
 * and a read-only C215. While the form is open it handles WZAKYO1 column changes. A number in C101
 * or a name in C111 goes to CalculateCommon.SetSozokuJyoho to fill C101, C102 and C111, and when
 * that reports no match the three columns are reset. IsC1 and IsJyoken are plain properties that
 * carry values between the caller and this screen. The handler is removed on close.
 */
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リスト-共有分割財産の画面。財産の取得者の作業表（WZAKYO1、開く前に CalculateDefault.MakeWorkTable_WZAKYO1 が
	/// SZAKYO1 から写す）を表組で入力し、閉じた後に呼出し元が SZAKYO1 に書き戻す
	/// </summary>
	public class Table_SZAKYO : FormMDIBaseSozokSubTable
	{
		public Table_SZAKYO(DataManager D) : base(D, "WZAKYO")
		{
			(D.T as DB).WZAKYO1.ColumnChanged += WZAKYO1_ColumnChanged;
			foreach (DataGridView grid in Grids) grid.DataBindingComplete += (s, e) => SetColumns((DataGridView)s);
		}

		/// <summary>
		/// 見せるのはこの画面と書き戻し・財産の計算が使う列だけ：№（C101）・氏名（C111）・持分（C112・C113）と、持分に応じた金額（C215、計算なので入れない）
		/// </summary>
		private static void SetColumns(DataGridView grid_)
		{
			foreach (DataGridViewColumn column in grid_.Columns)
			{
				string name = column.DataPropertyName;
				column.Visible = System.Array.IndexOf(new string[] { "C101", "C111", "C112", "C113", "C215" }, name) >= 0;
				if (name == "C215") column.ReadOnly = true;
			}
		}

		/// <summary>共有者を入力する財産のキー（財産リストの C1。呼出し元が渡し、閉じた後に読み返す）</summary>
		public int IsC1 { get; set; }

		/// <summary>共有者の作業表を作ったときの条件（呼出し元が渡し、閉じた後に読み返す）</summary>
		public string IsJyoken { get; set; }

		/// <summary>
		/// № か氏名を入れたら、財産リストの分割（C151・C153）と同じく相続人から番号・内部コード・氏名を入れる。
		/// № 0・空の氏名（相続人に無い № ・氏名も）は行の取得者を外す（氏名の無い行は書き戻さない）
		/// </summary>
		private void WZAKYO1_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (!D.InvokeEvent) return;
			bool found;
			if (e.Column.ColumnName == "C101")
				found = e.Row["C101"] is int && (int)e.Row["C101"] != 0 && CalculateCommon.SetSozokuJyoho(D, e.Row["C101"].ToString(), string.Empty, "C101", "C102", "C111", e.Row);
			else if (e.Column.ColumnName == "C111")
				found = e.Row["C111"].ToString() != string.Empty && CalculateCommon.SetSozokuJyoho(D, string.Empty, e.Row["C111"].ToString(), "C101", "C102", "C111", e.Row);
			else
				return;
			// found is also false when C101 is 0 or not an int, or when C111 is empty, so those
			// cases reach the reset too without a lookup.
			if (found) return;
			// The reset runs with events off so its writes don't come back into this handler.
			D.InvokeEvent = false;
			try
			{
				e.Row["C101"] = 0;
				e.Row["C102"] = 0;
				e.Row["C111"] = string.Empty;
			}
			finally
			{
				D.InvokeEvent = true;
			}
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			(D.T as DB).WZAKYO1.ColumnChanged -= WZAKYO1_ColumnChanged;
			base.OnFormClosed(e);
		}
	}
}
