/*
 * A grid that the constructor fixes as a read-only row list with single full-row selection, and
 * that commits checkbox edits as soon as they are toggled.
 */
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 印刷する帳票の一覧の表：1行1帳票。行の追加・削除はせず、選択（チェック）と範囲ボタンだけを使う。
	/// </summary>
	public class HandDataGridView : DataGridView
	{
		public HandDataGridView()
		{
			AllowUserToAddRows = false;
			AllowUserToDeleteRows = false;
			AllowUserToResizeRows = false;
			RowHeadersVisible = false;
			SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			MultiSelect = false;
			BackgroundColor = System.Drawing.SystemColors.Window;
		}

		/// <summary>
		/// チェックの変更をすぐ値にする（押した時点で印刷対象が変わる）
		/// </summary>
		protected override void OnCurrentCellDirtyStateChanged(System.EventArgs e)
		{
			base.OnCurrentCellDirtyStateChanged(e);
			if (IsCurrentCellDirty && CurrentCell is DataGridViewCheckBoxCell)
			{
				// Without this commit, a toggled checkbox stays a pending edit until the cell
				// loses focus, so value-changed handlers would not see the new state yet.
				CommitEdit(DataGridViewDataErrorContexts.Commit);
			}
		}
	}
}
