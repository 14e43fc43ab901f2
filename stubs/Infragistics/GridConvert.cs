// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the grid's bands,
// columns and layout settings that dialogs set in their designer code. The band's columns give the
// DataGridView columns their caption, width, order and visibility; colours of alternate and selected
// rows are copied to the DataGridView. Other settings are kept only (the view is read-only, whole-row select).
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	public enum AllowAddNew { Default, No, Yes }
	public enum AllowColMoving { Default, NotAllowed, WithinBand }
	public enum AllowColSizing { Default, None, Free, Synchronized }
	public enum AllowColSwapping { Default, NotAllowed, WithinBand }
	public enum CellClickAction { Default, Edit, RowSelect, CellSelect }
	public enum ColumnAutoSizeMode { Default, None, VisibleRows, AllRowsInBand }
	public enum FilterClearButtonLocation { Default, Row, Cell, RowAndCell }
	public enum HeaderClickAction { Default, Select, SortSingle, SortMulti }
	public enum RowFilterAction { Default, DisableFilteredOutRows, HideFilteredOutRows, AppearancesOnly }
	public enum ScrollBounds { Default, ScrollToLastItem, ScrollToFill }
	public enum ScrollStyle { Default, Immediate, Deferred }
	public enum SelectType { Default, None, Single, Extended }
	public enum SupportDataErrorInfo { Default, None, RowsOnly, CellsOnly, RowsAndCells }
	public enum TabNavigation { NextCell, NextControl }
	public enum ViewStyle { SingleBand, MultiBand }

	public class ColumnHeader
	{
		public string Caption { get; set; }
		public int VisiblePosition { get; set; }
		public string ToolTipText { get; set; }
	}

	public class UltraGridColumn
	{
		public UltraGridColumn(string key_)
		{
			Key = key_;
			Header = new ColumnHeader();
			Width = 100;
		}

		public string Key { get; private set; }
		public ColumnHeader Header { get; private set; }
		public bool Hidden { get; set; }
		public int Width { get; set; }
	}

	public class UltraGridColumnsCollection : List<UltraGridColumn>
	{
		public void AddRange(object[] columns_)
		{
			foreach (UltraGridColumn column in columns_) Add(column);
		}
	}

	public class UltraGridBand
	{
		/// <summary>
		/// parentIndex_ is ignored, so no band here has a parent; in Infragistics this index names
		/// the parent band, and -1 means a root band.
		/// </summary>
		public UltraGridBand(string key_, int parentIndex_)
		{
			Key = key_;
			Columns = new UltraGridColumnsCollection();
			Header = new ColumnHeader();
		}

		public string Key { get; private set; }
		public UltraGridColumnsCollection Columns { get; private set; }
		public ColumnHeader Header { get; private set; }
	}

	public partial class UltraGridOverride
	{
		public AllowAddNew AllowAddNew { get; set; }
		public AllowColMoving AllowColMoving { get; set; }
		public AllowColSizing AllowColSizing { get; set; }
		public AllowColSwapping AllowColSwapping { get; set; }
		public DefaultableBoolean AllowDelete { get; set; }
		public DefaultableBoolean AllowRowFiltering { get; set; }
		public Appearance CardAreaAppearance { get; set; }
		public CellClickAction CellClickAction { get; set; }
		public ColumnAutoSizeMode ColumnAutoSizeMode { get; set; }
		public FilterClearButtonLocation FilterClearButtonLocation { get; set; }
		public Appearance HeaderAppearance { get; set; }
		public HeaderClickAction HeaderClickAction { get; set; }
		public Appearance HotTrackRowAppearance { get; set; }
		public Appearance RowAlternateAppearance { get; set; }
		public Appearance RowAppearance { get; set; }
		public RowFilterAction RowFilterAction { get; set; }
		public Appearance RowSelectorAppearance { get; set; }
		public DefaultableBoolean RowSelectors { get; set; }
		public Appearance SelectedRowAppearance { get; set; }
		public SelectType SelectTypeCell { get; set; }
		public SelectType SelectTypeCol { get; set; }
		public SelectType SelectTypeRow { get; set; }
		public SupportDataErrorInfo SupportDataErrorInfo { get; set; }
	}

	/// <summary>The bands of a layout (the designer adds them here).</summary>
	public class BandsSerializer : List<UltraGridBand>
	{
	}

	public partial class UltraGridLayout
	{
		private readonly UltraGridOverride overrideSettings = new UltraGridOverride();
		private readonly BandsSerializer bands = new BandsSerializer();

		public Appearance Appearance { get; set; }
		public UltraGridOverride Override { get { return overrideSettings; } }
		public BandsSerializer BandsSerializer { get { return bands; } }
		public int MaxColScrollRegions { get; set; }
		public int MaxRowScrollRegions { get; set; }
		public ScrollBounds ScrollBounds { get; set; }
		public ScrollStyle ScrollStyle { get; set; }
		public TabNavigation TabNavigation { get; set; }
		public ViewStyle ViewStyle { get; set; }
	}

	public partial class UltraGridRowsCollection
	{
		private readonly UltraGrid grid;

		internal UltraGridRowsCollection(UltraGrid grid_) { grid = grid_; }

		/// <summary>Rows of the data source (the view makes its rows only once it has a handle).</summary>
		public int Count
		{
			get
			{
				if (grid.DataSource == null) return grid.View.Rows.Count;
				System.Collections.IList list = ListBindingHelper.GetList(grid.DataSource, grid.DataMember) as System.Collections.IList;
				return list == null ? grid.View.Rows.Count : list.Count;
			}
		}
	}

	public partial class UltraGrid : ISupportInitialize
	{
		public UltraGridRowsCollection Rows { get { return new UltraGridRowsCollection(this); } }

		internal DataGridView View { get { return view; } }

		public void BeginInit() { }

		/// <summary>After the designer has set the layout: columns follow the first band from now on.</summary>
		public void EndInit()
		{
			view.DataBindingComplete -= ApplyLayout;
			view.DataBindingComplete += ApplyLayout;
			ApplyLayout(view, null);
		}

		private void ApplyLayout(object sender_, DataGridViewBindingCompleteEventArgs e_)
		{
			UltraGridOverride o = DisplayLayout.Override;
			view.AllowUserToResizeRows = o.RowSizing != RowSizing.Fixed;
			if (o.RowAlternateAppearance != null && !o.RowAlternateAppearance.BackColor.IsEmpty)
				view.AlternatingRowsDefaultCellStyle.BackColor = o.RowAlternateAppearance.BackColor;
			if (o.SelectedRowAppearance != null && !o.SelectedRowAppearance.BackColor.IsEmpty)
				view.DefaultCellStyle.SelectionBackColor = o.SelectedRowAppearance.BackColor;
			if (o.SelectedRowAppearance != null && !o.SelectedRowAppearance.ForeColor.IsEmpty)
				view.DefaultCellStyle.SelectionForeColor = o.SelectedRowAppearance.ForeColor;
			if (DisplayLayout.BandsSerializer.Count == 0) return;
			// Only the first band's columns reach the DataGridView; in Infragistics every band of
			// a multi-band layout applies its own columns.
			foreach (UltraGridColumn column in DisplayLayout.BandsSerializer[0].Columns)
			{
				DataGridViewColumn viewColumn = view.Columns[column.Key];
				if (viewColumn == null) continue;
				viewColumn.HeaderText = column.Header.Caption ?? column.Key;
				viewColumn.Visible = !column.Hidden;
				viewColumn.Width = column.Width;
				viewColumn.DisplayIndex = System.Math.Min(column.Header.VisiblePosition, view.Columns.Count - 1);
			}
		}
	}
}
