/*
 * Adds an enabled flag to a grid button cell. Turning the flag off greys the cell's text through
 * its style, and turning it on restores the default colour.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 使えなくできるボタンのセル：EnabledCell が false の間は押しても何もせず（表の側が見る）、文字を淡色で描く
	/// </summary>
	public class DataGridViewDisableButtonCell : DataGridViewButtonCell
	{
		private bool enabledCell = true;

		public bool EnabledCell
		{
			get { return enabledCell; }
			set
			{
				enabledCell = value;
				Style.ForeColor = value ? Color.Empty : SystemColors.GrayText;
			}
		}

		public override object Clone()
		{
			// The grid clones template cells when it makes new rows, and the base clone does not
			// know this subclass field, so the flag is copied here.
			DataGridViewDisableButtonCell cell = (DataGridViewDisableButtonCell)base.Clone();
			cell.enabledCell = enabledCell;
			return cell;
		}
	}
}
