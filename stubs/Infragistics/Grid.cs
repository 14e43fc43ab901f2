// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the grid, a
// read-only Windows Forms DataGridView showing the rows of its DataSource, selecting whole rows.
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column header of the grid.</summary>
	public class HeaderUIElement : UIElement
	{
		internal HeaderUIElement(ControlUIElementBase controlElement_) : base(controlElement_, null) { }
	}

	/// <summary>A row of the grid; its context is the UltraGridRow.</summary>
	public class RowUIElement : UIElement
	{
		internal RowUIElement(ControlUIElementBase controlElement_, UltraGridRow row_) : base(controlElement_, row_) { }
	}

	public class UltraGridRow
	{
		internal DataGridViewRow row;

		internal UltraGridRow(DataGridViewRow row_) { row = row_; }

		public int Index { get { return row.Index; } }

		public bool Selected
		{
			get { return row.Selected; }
			set { row.Selected = value; }
		}

		/// <summary>The object of the data source that the row shows (for a DataTable, its DataRowView).</summary>
		public object ListObject { get { return row.DataBoundItem; } }
	}

	public class UltraGridLayout
	{
		internal UltraGridLayout(ControlUIElementBase uiElement_) { UIElement = uiElement_; }

		public ControlUIElementBase UIElement { get; private set; }
	}

	public class UltraGrid : UserControl
	{
		private DataGridView view = new DataGridView();
		private Dictionary<DataGridViewRow, UltraGridRow> rows = new Dictionary<DataGridViewRow, UltraGridRow>();

		public UltraGrid()
		{
			view.Dock = DockStyle.Fill;
			view.ReadOnly = true;
			view.AllowUserToAddRows = false;
			view.AllowUserToDeleteRows = false;
			view.RowHeadersVisible = false;
			view.MultiSelect = false;
			view.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			Controls.Add(view);
			ControlUIElementBase controlElement = null;
			controlElement = new ControlUIElementBase(point_ =>
			{
				DataGridView.HitTestInfo hit = view.HitTest(point_.X, point_.Y);
				if (hit.Type == DataGridViewHitTestType.ColumnHeader) return new HeaderUIElement(controlElement);
				if (hit.RowIndex >= 0) return new RowUIElement(controlElement, GetRow(view.Rows[hit.RowIndex]));
				return null;
			});
			DisplayLayout = new UltraGridLayout(controlElement);
			view.MouseDown += (s, e) =>
			{
				controlElement.ElementWithMouseCapture = controlElement.ElementFromPoint(e.Location);
				OnMouseDown(e);
			};
			view.MouseClick += (s, e) => OnMouseClick(e);
			view.KeyDown += (s, e) => OnKeyDown(e);
			view.DataBindingComplete += (s, e) => rows.Clear();
		}

		public UltraGridLayout DisplayLayout { get; private set; }

		public object DataSource
		{
			get { return view.DataSource; }
			set { view.DataSource = value; }
		}

		public string DataMember
		{
			get { return view.DataMember; }
			set { view.DataMember = value; }
		}

		/// <summary>The row with the current cell, or null.</summary>
		public UltraGridRow ActiveRow
		{
			get { return view.CurrentRow == null ? null : GetRow(view.CurrentRow); }
			set { if (value != null) view.CurrentCell = value.row.Cells.Count > 0 ? value.row.Cells[0] : null; }
		}

		private UltraGridRow GetRow(DataGridViewRow row_)
		{
			UltraGridRow row;
			if (!rows.TryGetValue(row_, out row))
			{
				row = new UltraGridRow(row_);
				rows.Add(row_, row);
			}
			return row;
		}
	}
}
