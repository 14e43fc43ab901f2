// Stand-in for the Infragistics Windows Forms controls (no registry serves them): what the input forms'
// person lists call on the grid — a row by its position, activating a row, fixed row heights, and the
// event after the selected row changed.
using System;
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

	public delegate void AfterSelectChangeEventHandler(object sender, AfterSelectChangeEventArgs e);

	/// <summary>The selection of the grid has changed.</summary>
	public class AfterSelectChangeEventArgs : EventArgs
	{
	}

	public partial class UltraGrid
	{
		private AfterSelectChangeEventHandler afterSelectChange;

		/// <summary>Raised after the selected row changed.</summary>
		public event AfterSelectChangeEventHandler AfterSelectChange
		{
			add
			{
				if (afterSelectChange == null) View.SelectionChanged += RaiseAfterSelectChange;
				afterSelectChange += value;
			}
			remove
			{
				afterSelectChange -= value;
				if (afterSelectChange == null) View.SelectionChanged -= RaiseAfterSelectChange;
			}
		}

		private void RaiseAfterSelectChange(object sender_, EventArgs e_)
		{
			if (afterSelectChange != null) afterSelectChange(this, new AfterSelectChangeEventArgs());
		}
	}
}
