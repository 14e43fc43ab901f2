/*
 * Puts each table whose name is the form key plus one digit on its own tab page and DataGridView.
 * Each grid reads its table through a filtered view sorted by VIEWIDX, and cell edits are written
 * back to the rows. Each cell's attribute comes from the matching A_ column. That attribute
 * decides whether the cell can be typed in, turns an overridable calculated cell into overridden
 * input when its value really changes, and colours overridden cells. The owning form keeps one
 * instance for its lifetime. It calls EndEdit before accepting, ReFilter after changing Key, and
 * listens to Edited and GridEnter to redraw and refresh its state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票の表のグリッド。帳票キー（"S01000" など）に1文字（数字）足した名前の表（S010001 …）を
	/// タブに1表ずつグリッドで表示し、入力を表の行に書く。キーの列を指定すると Key の行だけを表示する。
	/// 計算の項目（A_ 列が計算）は入力できず、上書計算の項目に入力すると上書入力になる。
	/// </summary>
	public class TableGrids
	{
		private DataManager D;
		private TabControl tabTables;
		private string keyColumn;
		private string formId;
		/// <summary>
		/// Grids are added in tab order, so grids[i] belongs to tab page i. A tab added afterwards,
		/// such as the item tab, has no grid.
		/// </summary>
		private List<DataGridView> grids = new List<DataGridView>();
		/// <summary>行が相続人で、値は計算が書く表（第1表・第2表）：新しい行の入力は無く、A_ 列の無い列は表示だけ</summary>
		private static readonly List<string> calculatedTables = new List<string> { "S010001", "S020001" };
		/// <summary>行が登録（認定承継会社・認定医療法人）の相続人と会社の組で、計算が行を作る付表（第８の２表の付表１～３・第８の２の２表の付表１・２・第８の４表の付表）：
		/// 新しい行の入力は無く（登録の画面と同じ）、計算が書く相続人欄・会社欄（registeredColumns）は表示だけ</summary>
		private static readonly List<string> registeredTables = new List<string> { "S082F11", "S082F21", "S082F31", "S082211", "S082221", "S085F11" };
		/// <summary>
		/// These columns are read-only only inside registeredTables. In any other table the same
		/// names stay typeable.
		/// </summary>
		private static readonly List<string> registeredColumns = new List<string> { "C10", "C11", "C12", "C20", "C21", "C22", "C51", "C52" };
		/// <summary>計算（修正申告の変換）が相続人ごと・決まった行（表示順）ごとに行を作る表：新しい行の入力は無い（打った行は計算が読まないか、消して作り直すので）。行のセルは入力できる</summary>
		private static readonly List<string> calculatedRowTables = new List<string> { "S010F21", "S010S01", "S030001", "S030S01", "S040001", "S040002", "S040F01", "S040F02", "S050F11",
			"S070001", "S070002", "S080002", "S082001", "S082002", "S082003", "S082201", "S082202", "S082203", "S083001", "S083S01", "S085001", "S085002", "S085003", "S088S01",
			"S090002", "S100002", "S110001", "S112001", "S112002", "S112003", "S11F101", "S11F201", "S11F211", "S11F231", "S11F232", "S120001", "S130003", "S140002", "S150001", "SZASUM1" };

		/// <summary>セルの値を表に書いた後</summary>
		public event EventHandler Edited;
		/// <summary>グリッドにカーソルが入った（セルを移った・表のタブを替えた）</summary>
		public event EventHandler GridEnter;

		/// <summary>
		/// Uses the case's own DataSet as the table source.
		/// </summary>
		public TableGrids(DataManager D_, TabControl tab_, string formId_, string keyColumn_, int key_) : this(D_, tab_, formId_, keyColumn_, key_, D_.DataSet)
		{
		}

		/// <summary>表は tables_ の表（案件のデータセットでなく作業表のとき）</summary>
		public TableGrids(DataManager D_, TabControl tab_, string formId_, string keyColumn_, int key_, DataSet tables_)
		{
			this.D = D_;
			this.tabTables = tab_;
			this.keyColumn = keyColumn_;
			this.formId = formId_;
			this.Key = key_;
			// Pages are added in ordinal name order, which keeps tab index and grid index aligned.
			foreach (string tableName in GetTableNames(tables_, formId_)) AddTablePage(tables_.Tables[tableName]);
			// 項目のタブに替えたときも（上書きはグリッドのセルの状態のまま残らない）
			tab_.SelectedIndexChanged += (s, e) => { if (GridEnter != null) GridEnter(this, EventArgs.Empty); };
		}

		/// <summary>表示する行のキー（キーの列の値）</summary>
		public int Key { get; set; }

		/// <summary>帳票キーに1文字（数字）を足した名前の表（名前の順）</summary>
		public static List<string> GetTableNames(DataSet dataSet_, string formId_)
		{
			List<string> names = new List<string>();
			if (dataSet_ == null) return names;
			foreach (DataTable table in dataSet_.Tables)
			{
				// Example: formId "S01000" matches "S010001" (one extra character, a digit) but
				// not "S01000A" or "S0100011".
				if (table.TableName.Length == formId_.Length + 1 && table.TableName.StartsWith(formId_) && char.IsDigit(table.TableName[formId_.Length]))
					names.Add(table.TableName);
			}
			// Ordinal sort puts "S010001" before "S010002", so tab order follows the digit.
			names.Sort(StringComparer.Ordinal);
			return names;
		}

		private void AddTablePage(DataTable table)
		{
			TabPage page = new TabPage(table.TableName);
			DataGridView grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.AutoGenerateColumns = true;
			grid.RowHeadersVisible = false;
			grid.AllowUserToDeleteRows = false;
			// 明細（VIEWIDX のある表）だけ行を足せる。キーで選ぶ画面の最初の表（レコードの表）は足さない（レコードは選択画面の新規で作る）。登録から行を作る付表・計算が行を作る表も足さない
			grid.AllowUserToAddRows = table.Columns.Contains("VIEWIDX") && (keyColumn.Length == 0 || grids.Count > 0) && !calculatedTables.Contains(table.TableName) && !registeredTables.Contains(table.TableName)
				&& !calculatedRowTables.Contains(table.TableName);
			// Tables with VIEWIDX are sorted by it. The others keep the view's default order.
			DataView view = new GridView(table, RowFilter(table), table.Columns.Contains("VIEWIDX") ? "VIEWIDX" : string.Empty);
			// 新しい行の入力で足す行には、足したときにキーと表示順を入れる（表示順の無い行は表示順の並びの先頭に動き、Mono のグリッドが行を作り直し続けて終わる）
			if (grid.AllowUserToAddRows) view.ListChanged += (s, e) => { if (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex < view.Count && view[e.NewIndex].IsNew) SetNewRow(view[e.NewIndex]); };
			grid.DataSource = view;
			grid.DataBindingComplete += (s, e) => SetColumns(grid);
			grid.DataBindingComplete += (s, e) => SetListColumns(grid);
			grid.CellBeginEdit += Grid_CellBeginEdit;
			grid.CellValidating += Grid_CellValidating;
			grid.CellEndEdit += Grid_CellEndEdit;
			grid.CellFormatting += Grid_CellFormatting;
			// Conversion and commit errors raise no exception or dialog, and the rejected value is
			// not written to the row.
			grid.DataError += (s, e) => e.ThrowException = false;
			grid.Enter += (s, e) => { MoveToTypeableCell(grid); if (GridEnter != null) GridEnter(this, EventArgs.Empty); };
			// セルを移ったときも（上書きできるセルかはセルごと）
			grid.CurrentCellChanged += (s, e) => { if (grid.ContainsFocus && GridEnter != null) GridEnter(this, EventArgs.Empty); };
			page.Controls.Add(grid);
			tabTables.TabPages.Add(page);
			grids.Add(grid);
		}

		/// <summary>キーで絞る条件（キーの列の無い表・キーの無い画面は全部の行）</summary>
		private string RowFilter(DataTable table_)
		{
			// Example: key column "C1" with Key 3 gives "C1=3". A table without C1 gets an empty
			// filter and shows every row.
			return (keyColumn.Length > 0 && table_.Columns.Contains(keyColumn)) ? keyColumn + "=" + Key.ToString() : string.Empty;
		}

		/// <summary>属性の列・表示順の列は隠し、キーの列（と計算が書く表の A_ 列の無い列、登録から行を作る付表の相続人欄・会社欄）は入力させない。見出しは列の Caption（無ければ列名）で、見出しが入る幅にする</summary>
		private void SetColumns(DataGridView grid_)
		{
			DataTable table = ((DataView)grid_.DataSource).Table;
			foreach (DataGridViewColumn column in grid_.Columns)
			{
				string name = column.DataPropertyName;
				if (table.Columns.Contains(name)) column.HeaderText = table.Columns[name].Caption;
				// Width never shrinks. It is at least the header text width plus 10 pixels.
				column.Width = Math.Max(column.Width, TextRenderer.MeasureText(column.HeaderText, grid_.Font).Width + 10);
				column.Visible = !(name.StartsWith("A_") || name == "VIEWIDX");
				// Example: in S010001, column C5 is read-only unless the table also has A_C5. The
				// key column is read-only in every table.
				column.ReadOnly = name == keyColumn || (calculatedTables.Contains(table.TableName) && !table.Columns.Contains("A_" + name))
					|| (registeredTables.Contains(table.TableName) && registeredColumns.Contains(name));
				// 行は表の順（表示順）のまま：見出しで並べ替えない（並べ替えると Mono のグリッドが次の入力で終わる）
				column.SortMode = DataGridViewColumnSortMode.NotSortable;
			}
		}

		/// <summary>
		/// 一覧のある項目（CalculateMain.GetListName が一覧を名付ける「帳票キー_D_表の番号_列」。文字列の列）の列は、その一覧のプルダウンにする。
		/// 一覧は行に依らない分（行の要る一覧はプルダウンにしない）
		/// </summary>
		private void SetListColumns(DataGridView grid_)
		{
			DataTable table = ((DataView)grid_.DataSource).Table;
			List<DataGridViewColumn> columns = new List<DataGridViewColumn>();
			// The columns are copied first because the loop replaces columns in the grid's own
			// collection.
			foreach (DataGridViewColumn column in grid_.Columns) columns.Add(column);
			foreach (DataGridViewColumn column in columns)
			{
				string name = column.DataPropertyName;
				// Combo columns are skipped, so a later binding pass does not replace them again.
				// Only string columns can become drop-downs.
				if (column is DataGridViewComboBoxColumn || !table.Columns.Contains(name) || table.Columns[name].DataType != typeof(string)) continue;
				// Example: formId "S082A0", table "S082A01" and column "C22" give
				// "S082A0_D_1_C22".
				string field = formId + "_D_" + table.TableName.Substring(formId.Length) + "_" + name;
				bool isDenshi = false;
				// A column with no list name is skipped unless the lookup set isDenshi.
				if (string.IsNullOrEmpty(CalculateMain.GetListName(D, field, null, ref isDenshi)) && !isDenshi) continue;
				string[,] list = D[field].L[null];
				if (list == null) continue;
				// 一覧の 0 番は使わない（記入画面のプルダウンと同じ）。表示は [,0]、値は [,1]（無ければ表示のまま）。
				// 表示と違う値を持つ一覧はプルダウンにしない（Mono のグリッドは DataSource・ValueMember のプルダウンを、選ばずに出ても空で確定する）
				List<string> items = new List<string>();
				bool coded = false;
				// Index 0 is skipped, so a list of 4 entries gives 3 items.
				for (int index = 1; index < list.GetLength(0); index++)
				{
					items.Add(list[index, 0] ?? string.Empty);
					// A single entry whose value differs from its display text marks the whole
					// list as coded.
					coded |= !string.IsNullOrEmpty(list[index, 1]) && list[index, 1] != list[index, 0];
				}
				if (coded) continue;
				DataGridViewComboBoxColumn combo = new DataGridViewComboBoxColumn();
				combo.Name = column.Name;
				combo.DataPropertyName = name;
				combo.HeaderText = column.HeaderText;
				combo.Width = column.Width;
				combo.Visible = column.Visible;
				combo.ReadOnly = column.ReadOnly;
				combo.SortMode = column.SortMode;
				combo.Items.AddRange(items.ToArray());
				// Replacing at the same index keeps the column in its place.
				int at = column.Index;
				grid_.Columns.RemoveAt(at);
				grid_.Columns.Insert(at, combo);
			}
		}

		private static DataRow GetDataRow(DataGridView grid_, int rowIndex_)
		{
			// Negative indexes, such as header cells, and indexes past the last row give null. So
			// do unbound rows, such as the new-row placeholder.
			if (rowIndex_ < 0 || rowIndex_ >= grid_.Rows.Count) return null;
			DataRowView view = grid_.Rows[rowIndex_].DataBoundItem as DataRowView;
			return view == null ? null : view.Row;
		}

		/// <summary>項目の属性（A_ 列。無ければ入力）</summary>
		private static FieldAttribute GetAttribute(DataRow row_, string column_)
		{
			// A null, detached or attribute-less row, or a DBNull attribute, counts as plain
			// input.
			if (row_ == null || row_.RowState == DataRowState.Detached || !row_.Table.Columns.Contains("A_" + column_) || row_["A_" + column_] == DBNull.Value)
				return FieldAttribute.入力;
			// The attribute is stored as a byte in the A_ column and converted back to the enum.
			return (FieldAttribute)Convert.ToByte(row_["A_" + column_]);
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			// Cancelling here stops editing from starting at all, so nothing typed can reach a
			// calculated, dimmed or hidden cell.
			if (!IsTypeable(grid[e.ColumnIndex, e.RowIndex])) e.Cancel = true;
		}

		/// <summary>セルに打てる（見えている、入力させる列の、計算・淡色化・非表示でない項目）</summary>
		private bool IsTypeable(DataGridViewCell cell_)
		{
			FieldAttribute attribute = GetAttribute(GetDataRow(cell_.DataGridView, cell_.RowIndex), cell_.OwningColumn.DataPropertyName);
			// While D.IsReadOnly is set, no cell is typeable, whatever its attribute.
			return cell_.Visible && !cell_.ReadOnly && !(D.IsReadOnly || attribute == FieldAttribute.計算 || attribute == FieldAttribute.淡色化 || attribute == FieldAttribute.非表示);
		}

		/// <summary>グリッドに入ったとき、いまのセルに打てなければ、そこから先の最初の打てるセルに移る（開いた画面で打ったキーがセルに入る）</summary>
		private void MoveToTypeableCell(DataGridView grid_)
		{
			if (grid_.CurrentCell == null || IsTypeable(grid_.CurrentCell)) return;
			// The scan starts at the first cell of the current row, not at the current column, and
			// runs to the last row without wrapping. If no cell qualifies, the current cell stays
			// where it is.
			for (int row = grid_.CurrentCell.RowIndex; row < grid_.Rows.Count; row++)
				foreach (DataGridViewCell cell in grid_.Rows[row].Cells)
					if (IsTypeable(cell)) { grid_.CurrentCell = cell; return; }
		}

		/// <summary>入力した値を行に書く前：値を変えた上書計算の項目は先に上書入力にする（値で呼ばれる計算が値を上書きしないよう。la* の欄と同じ順。入って出ただけのセルは計算のまま）</summary>
		private void Grid_CellValidating(object sender, DataGridViewCellValidatingEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			// A cell that was not in edit mode has no new value, so its attribute is left alone.
			if (!grid.IsCurrentCellInEditMode) return;
			// 確定する値（Mono では読み取った値、.NET では表示の文字）が前のままなら上書入力にしない
			DataGridViewCell cell = grid[e.ColumnIndex, e.RowIndex];
			if (Equals(e.FormattedValue, cell.Value) || Equals(e.FormattedValue, cell.FormattedValue)) return;
			DataRow row = GetDataRow(grid, e.RowIndex);
			string column = grid.Columns[e.ColumnIndex].DataPropertyName;
			// Only the overridable calculated attribute is changed. Every other attribute stays as
			// it is.
			if (row != null && row.RowState != DataRowState.Detached && GetAttribute(row, column) == FieldAttribute.上書計算)
				row["A_" + column] = (byte)FieldAttribute.上書入力;
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			// 入力した値を表の行に書く（表の変更で計算が呼ばれる）
			DataRowView view = (e.RowIndex < grid.Rows.Count) ? grid.Rows[e.RowIndex].DataBoundItem as DataRowView : null;
			// The row edit is committed before Edited is raised, so handlers see the new value
			// already in the table.
			if (view != null && view.IsEdit) view.EndEdit();
			if (Edited != null) Edited(this, EventArgs.Empty);
		}

		/// <summary>上書入力の項目は la* の欄と同じ色で見せる（計算が書き換えない値だと分かるように）</summary>
		private void Grid_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			// Header cells have negative indexes and keep their default style.
			if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
			if (GetAttribute(GetDataRow(grid, e.RowIndex), grid.Columns[e.ColumnIndex].DataPropertyName) == FieldAttribute.上書入力)
				e.CellStyle.BackColor = Hand.Fendevio.Lambda.Controls.Row.LaColor[4];
		}

		/// <summary>画面のカーソル（active_）が選んでいるタブのグリッドにある（画面のどこにもキーが無いとき（窓のタブで替えた後）もグリッドのセル）</summary>
		public bool IsActive(Control active_)
		{
			DataGridView grid = SelectedGrid;
			// A null active_ counts as active whenever the selected tab has a grid.
			return grid != null && (active_ == null || active_ == grid || grid.Contains(active_));
		}

		/// <summary>選んでいるタブのグリッドのカーソルのあるセルの属性（A_ 列。無ければ入力）</summary>
		public FieldAttribute GetActiveAttribute()
		{
			DataGridView grid = SelectedGrid;
			// With no grid or cell this returns デフォルト, unlike GetAttribute, which falls back to
			// 入力.
			if (grid == null || grid.CurrentCell == null) return FieldAttribute.デフォルト;
			return GetAttribute(GetDataRow(grid, grid.CurrentCell.RowIndex), grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName);
		}

		/// <summary>上書き（F9）：カーソルのあるセルの上書計算と上書入力を切り替える（la* の欄と同じ。上書計算に戻すと、表の変更で呼ばれる計算がセルを書く）</summary>
		public void ChangeOverWrite()
		{
			DataGridView grid = SelectedGrid;
			if (D.IsReadOnly || grid == null || grid.CurrentCell == null) return;
			DataRow row = GetDataRow(grid, grid.CurrentCell.RowIndex);
			string column = grid.Columns[grid.CurrentCell.ColumnIndex].DataPropertyName;
			// The attribute is read before the commit. Example: a 上書計算 cell with a changed value
			// becomes 上書入力 during the commit, and the branch below then writes 上書入力 again, so the
			// typed value is kept.
			FieldAttribute attribute = GetAttribute(row, column);
			// 入力中の値は先に確定する（上書計算の項目は確定で上書入力になり、打った値が残る：la* の欄と同じ）
			if (grid.IsCurrentCellInEditMode && !grid.EndEdit()) return;
			if (attribute == FieldAttribute.上書計算) row["A_" + column] = (byte)FieldAttribute.上書入力;
			else if (attribute == FieldAttribute.上書入力) row["A_" + column] = (byte)FieldAttribute.上書計算;
			else return;
			grid.Invalidate();
			if (Edited != null) Edited(this, EventArgs.Empty);
		}

		/// <summary>足した明細の行のキーと表示順（最後）</summary>
		private void SetNewRow(DataRowView row_)
		{
			DataTable table = row_.DataView.Table;
			if (keyColumn.Length > 0 && table.Columns.Contains(keyColumn)) row_[keyColumn] = Key;
			// MAX over the whole table, not only the rows the filter shows. Example: values 1, 2
			// and 5 give 6, and an empty table or all-null values give 1.
			object max = table.Compute("MAX(VIEWIDX)", string.Empty);
			row_["VIEWIDX"] = (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
		}

		/// <summary>
		/// グリッドの行の DataView。新しい行の入力で足した行を確定すると、DataView はその行をもう一度足したと知らせ、
		/// Mono のグリッドは同じ行をもう1行足す（グリッドが新しい行の入力を終えず、次の行が入力中のまま残る）：2度目は行の変更として知らせる
		/// </summary>
		private class GridView : DataView
		{
			/// <summary>
			/// The row reported first as a new item. Its second ItemAdded report is turned into
			/// ItemChanged.
			/// </summary>
			private DataRow adding;

			public GridView(DataTable table_, string filter_, string sort_) : base(table_, filter_, sort_, DataViewRowState.CurrentRows) { }

			protected override void OnListChanged(ListChangedEventArgs e)
			{
				DataRowView row = (e.ListChangedType == ListChangedType.ItemAdded && e.NewIndex >= 0 && e.NewIndex < Count) ? this[e.NewIndex] : null;
				// The field is cleared after the second report, so later additions are tracked
				// afresh.
				if (row != null && row.Row == adding) { adding = null; e = new ListChangedEventArgs(ListChangedType.ItemChanged, e.NewIndex); }
				else if (row != null && row.IsNew) adding = row.Row;
				try
				{
					base.OnListChanged(e);
				}
				catch (NullReferenceException)
				{
					// 計算が行を消すとき、カーソルが新しい行の入力の上にあると Mono のグリッドは例外を出す（行は消しかけのまま表に残り、保存できなくなる）：行を消し終え、グリッドは組み直す
					if (e.ListChangedType != ListChangedType.ItemDeleted) throw;
					// Only a failed deletion notice is absorbed, by sending Reset so the grid
					// rebinds. The same exception on any other change type is rethrown.
					base.OnListChanged(new ListChangedEventArgs(ListChangedType.Reset, -1));
				}
			}

			/// <summary>足している行があればその行（Mono のグリッドは AddNew を続けて呼ぶことがあり、DataView は足している行を空のまま確定する）</summary>
			public override DataRowView AddNew()
			{
				// An uncommitted new row at the end of the view is reused rather than starting a
				// second one.
				return (Count > 0 && this[Count - 1].IsNew) ? this[Count - 1] : base.AddNew();
			}
		}

		/// <summary>グリッドをいまのキーで絞り直す</summary>
		public void ReFilter()
		{
			foreach (DataGridView grid in grids)
			{
				DataView view = grid.DataSource as DataView;
				// Reassigning RowFilter makes each view reselect its rows for the current Key.
				// Tables without the key column keep an empty filter.
				if (view != null) view.RowFilter = RowFilter(view.Table);
			}
		}

		/// <summary>表ごとのグリッド（表の名前の順）</summary>
		public List<DataGridView> Grids
		{
			get { return grids; }
		}

		public void Invalidate()
		{
			foreach (DataGridView grid in grids) grid.Invalidate();
		}

		/// <summary>入力中のグリッドの値を確定する。確定できなければ false</summary>
		public bool EndEdit()
		{
			foreach (DataGridView grid in grids)
			{
				// Stops at the first grid that cannot commit, and later grids are not committed. A
				// grid not in edit mode counts as success.
				if (grid.IsCurrentCellInEditMode && !grid.EndEdit()) return false;
			}
			return true;
		}

		/// <summary>選んでいるタブのグリッド（無ければ null）</summary>
		private DataGridView SelectedGrid
		{
			// Any tab index beyond the grid list, for example the item tab, or no selection at
			// all, gives null.
			get { return (tabTables.SelectedIndex >= 0 && tabTables.SelectedIndex < grids.Count) ? grids[tabTables.SelectedIndex] : null; }
		}

		/// <summary>選んでいるタブのグリッドのカーソルのある行</summary>
		public DataRow GetActiveRow()
		{
			DataGridView grid = SelectedGrid;
			return (grid == null || grid.CurrentRow == null) ? null : GetDataRow(grid, grid.CurrentRow.Index);
		}
	}
}
