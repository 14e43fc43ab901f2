using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 帳票の表をそのまま表組で見せて入力させる画面の基本クラス。帳票キー（"S01000" など）に
	/// 1文字足した名前の表（S010001 …）を1表1タブのグリッドで表示する。キーの列を指定した画面は
	/// IsKey のレコードの行だけを表示し、最初・前へ・次へ・最後でレコードを替える。
	/// 計算の項目（A_ 列が計算）は入力できず、上書計算の項目に入力すると上書入力になる。
	/// </summary>
	public class FormMDIBaseTable : FormMDIBaseSozokNeedCheck
	{
		private string formId = string.Empty;
		private string keyColumn = string.Empty;
		private TabControl tabTables;
		private List<DataGridView> grids = new List<DataGridView>();

		public FormMDIBaseTable()
		{
		}

		/// <summary>帳票キー formId_ の表を全部の行で表示する画面</summary>
		public FormMDIBaseTable(DataManager D_, string formId_, string text_) : this(D_, formId_, text_, string.Empty, 0)
		{
		}

		/// <summary>帳票キー formId_ の表を、キーの列 keyColumn_ が key_ の行で表示する画面</summary>
		public FormMDIBaseTable(DataManager D_, string formId_, string text_, string keyColumn_, int key_) : base(D_)
		{
			this.formId = formId_;
			this.keyColumn = keyColumn_;
			this.IsKey = key_;
			this.Text = text_;
			this.tabTables = CreateTabControl();
			this.tabTables.Dock = DockStyle.Fill;
			if (this.tabTables.Parent == null) this.panel1.Controls.Add(this.tabTables);
			this.panel1.Dock = DockStyle.Fill;
			this.ClientSize = new System.Drawing.Size(640, 400);
			if (keyColumn_.Length > 0 && TableNames.Count > 0)
			{
				// レコードの順は最初の表の表示順（無ければ C1、それも無ければキー）
				DataTable first = D_.DataSet.Tables[TableNames[0]];
				SetSelectTable(first.TableName, keyColumn_, string.Empty, first.Columns.Contains("VIEWIDX") ? "VIEWIDX" : (first.Columns.Contains("C1") ? "C1" : keyColumn_));
			}
			foreach (string tableName in TableNames) AddTablePage(tableName);
			this.D = D_;
		}

		/// <summary>表のタブを置くコントロールを作る（画面の名前で呼ばれるタブを持つ画面が上書きする）</summary>
		protected virtual TabControl CreateTabControl()
		{
			return new TabControl();
		}

		/// <summary>選んでいる表のタブの番号（メイン画面がタブに合わせてメニューを変える）</summary>
		public int IsSelectTab
		{
			get { return tabTables.SelectedIndex; }
		}

		/// <summary>表示するレコードのキーの列（空ならキーで絞らない）</summary>
		protected string KeyColumn
		{
			get { return keyColumn; }
		}

		/// <summary>帳票キーに1文字（数字）を足した名前の表（名前の順）</summary>
		public List<string> TableNames
		{
			get
			{
				List<string> names = new List<string>();
				if (D == null || D.DataSet == null) return names;
				foreach (DataTable table in D.DataSet.Tables)
				{
					if (table.TableName.Length == formId.Length + 1 && table.TableName.StartsWith(formId) && char.IsDigit(table.TableName[formId.Length]))
						names.Add(table.TableName);
				}
				names.Sort(StringComparer.Ordinal);
				return names;
			}
		}

		private void AddTablePage(string tableName_)
		{
			DataTable table = D.DataSet.Tables[tableName_];
			TabPage page = new TabPage(tableName_);
			DataGridView grid = new DataGridView();
			grid.Dock = DockStyle.Fill;
			grid.AutoGenerateColumns = true;
			grid.RowHeadersVisible = false;
			grid.AllowUserToDeleteRows = false;
			// 明細（VIEWIDX のある表）だけ行を足せる
			grid.AllowUserToAddRows = table.Columns.Contains("VIEWIDX");
			grid.DataSource = new DataView(table, RowFilter(table), table.Columns.Contains("VIEWIDX") ? "VIEWIDX" : string.Empty, DataViewRowState.CurrentRows);
			grid.DataBindingComplete += (s, e) => SetColumns(grid);
			grid.CellBeginEdit += Grid_CellBeginEdit;
			grid.CellEndEdit += Grid_CellEndEdit;
			grid.DefaultValuesNeeded += Grid_DefaultValuesNeeded;
			grid.DataError += (s, e) => e.ThrowException = false;
			grid.Enter += (s, e) => StateChange();
			page.Controls.Add(grid);
			tabTables.TabPages.Add(page);
			grids.Add(grid);
		}

		/// <summary>キーで絞る条件（キーの列の無い表・キーの無い画面は全部の行）</summary>
		private string RowFilter(DataTable table_)
		{
			return (keyColumn.Length > 0 && table_.Columns.Contains(keyColumn)) ? keyColumn + "=" + IsKey.ToString() : string.Empty;
		}

		/// <summary>属性の列・表示順の列は隠し、キーの列は入力させない</summary>
		private void SetColumns(DataGridView grid_)
		{
			foreach (DataGridViewColumn column in grid_.Columns)
			{
				string name = column.DataPropertyName;
				column.Visible = !(name.StartsWith("A_") || name == "VIEWIDX");
				column.ReadOnly = name == keyColumn;
			}
		}

		private static DataRow GetDataRow(DataGridView grid_, int rowIndex_)
		{
			if (rowIndex_ < 0 || rowIndex_ >= grid_.Rows.Count) return null;
			DataRowView view = grid_.Rows[rowIndex_].DataBoundItem as DataRowView;
			return view == null ? null : view.Row;
		}

		/// <summary>項目の属性（A_ 列。無ければ入力）</summary>
		private static FieldAttribute GetAttribute(DataRow row_, string column_)
		{
			if (row_ == null || row_.RowState == DataRowState.Detached || !row_.Table.Columns.Contains("A_" + column_) || row_["A_" + column_] == DBNull.Value)
				return FieldAttribute.入力;
			return (FieldAttribute)Convert.ToByte(row_["A_" + column_]);
		}

		private void Grid_CellBeginEdit(object sender, DataGridViewCellCancelEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			FieldAttribute attribute = GetAttribute(GetDataRow(grid, e.RowIndex), grid.Columns[e.ColumnIndex].DataPropertyName);
			if (D.IsReadOnly || attribute == FieldAttribute.計算 || attribute == FieldAttribute.淡色化 || attribute == FieldAttribute.非表示)
				e.Cancel = true;
		}

		private void Grid_CellEndEdit(object sender, DataGridViewCellEventArgs e)
		{
			DataGridView grid = (DataGridView)sender;
			DataRow row = GetDataRow(grid, e.RowIndex);
			string column = grid.Columns[e.ColumnIndex].DataPropertyName;
			if (row != null && row.RowState != DataRowState.Detached && GetAttribute(row, column) == FieldAttribute.上書計算)
				row["A_" + column] = (byte)FieldAttribute.上書入力;
			// 入力した値を表の行に書く（表の変更で計算が呼ばれる）
			DataRowView view = (e.RowIndex < grid.Rows.Count) ? grid.Rows[e.RowIndex].DataBoundItem as DataRowView : null;
			if (view != null && view.IsEdit) view.EndEdit();
			ReDraw();
		}

		/// <summary>足した明細の行のキーと表示順</summary>
		private void Grid_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
		{
			DataView view = (DataView)((DataGridView)sender).DataSource;
			DataTable table = view.Table;
			if (keyColumn.Length > 0 && table.Columns.Contains(keyColumn)) e.Row.Cells[keyColumn].Value = IsKey;
			object max = table.Compute("MAX(VIEWIDX)", string.Empty);
			e.Row.Cells["VIEWIDX"].Value = (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
		}

		/// <summary>表のグリッドをいまのキーで絞り直す</summary>
		public override void DBReDraw()
		{
			base.DBReDraw();
			foreach (DataGridView grid in grids)
			{
				DataView view = grid.DataSource as DataView;
				if (view != null) view.RowFilter = RowFilter(view.Table);
			}
		}

		public override void ReDraw()
		{
			base.ReDraw();
			foreach (DataGridView grid in grids) grid.Invalidate();
		}

		/// <summary>入力中のグリッドの値を確定する</summary>
		public override bool FormValidating()
		{
			foreach (DataGridView grid in grids)
			{
				if (grid.IsCurrentCellInEditMode && !grid.EndEdit()) return false;
			}
			return base.FormValidating();
		}

		/// <summary>カーソルのあるグリッドの行</summary>
		public override DataRow GetActiveRow()
		{
			DataGridView grid = (tabTables.SelectedIndex >= 0 && tabTables.SelectedIndex < grids.Count) ? grids[tabTables.SelectedIndex] : null;
			return (grid == null || grid.CurrentRow == null) ? null : GetDataRow(grid, grid.CurrentRow.Index);
		}
	}
}
