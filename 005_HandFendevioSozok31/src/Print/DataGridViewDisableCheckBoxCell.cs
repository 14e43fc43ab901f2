/*
 * Adds an enabled flag to a grid check box cell. Turning the flag off also makes the cell
 * read-only and gives it a grey control background, and turning it on restores both.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 使えなくできるチェックボックスのセル：EnabledCell が false の間はチェックを変えられず、淡色で描く
	/// </summary>
	public class DataGridViewDisableCheckBoxCell : DataGridViewCheckBoxCell
	{
		private bool enabledCell = true;

		public bool EnabledCell
		{
			get { return enabledCell; }
			set
			{
				enabledCell = value;
				ReadOnly = !value;
				Style.BackColor = value ? Color.Empty : SystemColors.Control;
			}
		}

		public override object Clone()
		{
			// The grid clones template cells for new rows, so the subclass flag is copied by hand
			// after the base clone.
			DataGridViewDisableCheckBoxCell cell = (DataGridViewDisableCheckBoxCell)base.Clone();
			cell.enabledCell = enabledCell;
			return cell;
		}
	}
}
