// Stand-in for the Infragistics Windows Forms controls (no registry serves them): what the input forms'
// person lists call on the grid — a row by its position, activating a row, and fixed row heights.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether the user may change row heights.</summary>
	public enum RowSizing { Default, Fixed }

	public partial class UltraGridOverride
	{
		/// <summary>Fixed: the rows' heights cannot be changed with the mouse.</summary>
		public RowSizing RowSizing { get; set; }
	}

	public partial class UltraGridRowsCollection
	{
		/// <summary>The row at the position (in the order shown).</summary>
		public UltraGridRow this[int index_]
		{
			get { return grid.GetRow(grid.View.Rows[index_]); }
		}
	}

	public partial class UltraGridRow
	{
		/// <summary>Makes the row the grid's current row.</summary>
		public void Activate()
		{
			if (row.DataGridView == null) return;
			foreach (DataGridViewCell cell in row.Cells)
			{
				if (!cell.Visible) continue;
				row.DataGridView.CurrentCell = cell;
				return;
			}
		}
	}
}
