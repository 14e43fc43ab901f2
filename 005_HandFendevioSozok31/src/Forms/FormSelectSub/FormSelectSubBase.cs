/*
 * Serves as the base for the selection dialogs. ListReDraw reads the configured work-table rows,
 * looks up each row's asset in SZAIRI1 and fills a grid whose rows stay index-aligned with the
 * rows array. Derived forms set the table, filter and sort through SetSelectList before load and
 * add buttons with AddButton. They may also add grid columns named after work-table columns, which
 * are then loaded and saved automatically. OK runs Decide: WriteChecks copies the grid back and
 * sets IsChange, then OnDecide lets the derived form act and decide whether to close.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 記入画面から開く財産の選択画面の基本クラス。作業表（WSELTB1：C1 財産の内部コード、C2 選択＝1）の行を
	/// 財産リスト SZAIRI1（C1 で引く）の細目 C101・名称 C111・価額 C124 と並べ、選択の列で選ばせる。
	/// OK で選択を作業表に書き（IsChange＝変えたか）、OnDecide を呼んで閉じる。
	/// </summary>
	public class FormSelectSubBase : FormMDIBaseSozokSubForm
	{
		protected DataGridView gridSelect = new DataGridView();
		protected FlowLayoutPanel panelButtons = new FlowLayoutPanel();
		protected Button buttonOK;
		protected Button buttonCancel;
		private string tableName = "WSELTB1";
		private string filter = string.Empty;
		private string sort = "VIEWIDX";
		private DataRow[] rows = new DataRow[0];

		public FormSelectSubBase()
		{
		}

		public FormSelectSubBase(DataManager D_) : base(D_)
		{
			gridSelect.Dock = DockStyle.Fill;
			gridSelect.AllowUserToAddRows = false;
			gridSelect.AllowUserToDeleteRows = false;
			gridSelect.RowHeadersVisible = false;
			gridSelect.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "Check", HeaderText = "選択", Width = 50 });
			gridSelect.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Name", HeaderText = "財産", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
			gridSelect.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Kagaku", HeaderText = "価額", ReadOnly = true, Width = 110 });
			gridSelect.Columns["Kagaku"].DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
			panelButtons.Dock = DockStyle.Bottom;
			panelButtons.FlowDirection = FlowDirection.RightToLeft;
			panelButtons.Height = 36;
			// Cancel is added first because the right-to-left flow puts the first control at the
			// right edge. OK lands left of Cancel, and buttons added later go further left.
			buttonCancel = AddButton("キャンセル");
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonOK = AddButton("OK");
			buttonOK.Click += (s, e) => Decide();
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(520, 320);
			this.Controls.Add(gridSelect);
			this.Controls.Add(panelButtons);
		}

		/// <summary>ボタンを右下の並びに足す</summary>
		protected Button AddButton(string text_)
		{
			Button button = new Button();
			button.Text = text_;
			button.Width = 90;
			panelButtons.Controls.Add(button);
			return button;
		}

		/// <summary>一覧にする作業表の行（条件と並び）</summary>
		protected void SetSelectList(string tableName_, string filter_, string sort_)
		{
			tableName = tableName_;
			// A null filter becomes empty, which DataTable.Select treats as all rows.
			filter = filter_ ?? string.Empty;
			sort = sort_;
		}

		/// <summary>一覧の行（作業表の条件に合う行）</summary>
		public DataRow[] SelectRows
		{
			get { return rows; }
		}

		/// <summary>OK で選択を変えたか</summary>
		public bool IsChange { get; private set; }

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			ListReDraw();
		}

		/// <summary>作業表から一覧を作り直す</summary>
		protected void ListReDraw()
		{
			// Rows are fetched again on each call. The grid order follows the sort, and CurrentRow
			// and WriteChecks rely on grid row i matching rows[i].
			DataTable table = D.DataSet.Tables[tableName];
			rows = table.Select(filter, sort);
			gridSelect.Rows.Clear();
			foreach (DataRow row in rows)
			{
				DataRow zaisan = FindZaisan(row);
				// An asset that is not found shows a blank name and price. The price gets
				// thousands separators, so 1234567 shows as "1,234,567".
				int index = gridSelect.Rows.Add(IsChecked(row),
					zaisan == null ? string.Empty : (Convert.ToString(zaisan["C101"]) + " " + Convert.ToString(zaisan["C111"])).Trim(),
					zaisan == null ? string.Empty : Convert.ToDecimal(zaisan["C124"]).ToString("#,##0"));
				// 作業表の列の名前の列（派生クラスが足す入力の列）は作業表の値
				foreach (DataGridViewColumn column in gridSelect.Columns)
				{
					// This is how an added column such as the category combo C202 shows its stored
					// value.
					if (table.Columns.Contains(column.Name)) gridSelect.Rows[index].Cells[column.Index].Value = row[column.Name];
				}
			}
			// Makes the first row current so CurrentRow returns a row before any click.
			if (gridSelect.Rows.Count > 0) gridSelect.CurrentCell = gridSelect.Rows[0].Cells[0];
		}

		/// <summary>作業表の行の財産（SZAIRI1 の C1＝作業表の C1）</summary>
		protected DataRow FindZaisan(DataRow row_)
		{
			DataTable zaisan = D.DataSet.Tables["SZAIRI1"];
			foreach (DataRow row in zaisan.Rows)
			{
				// Skips deleted rows because their values cannot be read. The scan is linear, so
				// ListReDraw costs list rows times assets.
				if (row.RowState != DataRowState.Deleted && Convert.ToInt32(row["C1"]) == Convert.ToInt32(row_["C1"])) return row;
			}
			return null;
		}

		/// <summary>一覧で選んでいる行（無ければ null）</summary>
		protected DataRow CurrentRow
		{
			get
			{
				int index = (gridSelect.CurrentRow == null) ? -1 : gridSelect.CurrentRow.Index;
				// Gives null when the grid has no current row or its index falls outside rows.
				return (index >= 0 && index < rows.Length) ? rows[index] : null;
			}
		}

		private static bool IsChecked(DataRow row_)
		{
			// C2 is compared as a decimal, so only a value equal to 1 counts as chosen.
			return Convert.ToDecimal(row_["C2"]) == 1;
		}

		/// <summary>一覧の選択を作業表の C2（1＝選択、0＝選ばない）に、入力の列をその名前の列に書く</summary>
		protected void WriteChecks()
		{
			// Commits a checkbox or combo cell still being edited.
			gridSelect.EndEdit();
			for (int i = 0; i < rows.Length; i++)
			{
				// A cell that was never set counts as unchecked.
				bool check = Convert.ToBoolean(gridSelect.Rows[i].Cells["Check"].Value ?? false);
				if (check != IsChecked(rows[i]))
				{
					rows[i]["C2"] = check ? 1 : 0;
					IsChange = true;
				}
				foreach (DataGridViewColumn column in gridSelect.Columns)
				{
					// An empty cell is written as an empty string. Example: picking "80％特定居住用宅地等"
					// in C202 over an empty value writes it and sets IsChange.
					object value = gridSelect.Rows[i].Cells[column.Index].Value ?? string.Empty;
					// Columns with no work-table column of the same name, such as Check, Name and
					// Kagaku, are skipped here.
					if (!rows[i].Table.Columns.Contains(column.Name) || value.Equals(rows[i][column.Name])) continue;
					rows[i][column.Name] = value;
					IsChange = true;
				}
			}
		}

		/// <summary>選択を書き、決める処理（OnDecide）が済めば OK で閉じる</summary>
		private void Decide()
		{
			WriteChecks();
			// When OnDecide returns false, the choices stay written to the table and IsChange
			// stays set even though the form remains open.
			if (!OnDecide()) return;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}

		/// <summary>選択を書いた後の処理（false なら閉じない）</summary>
		protected virtual bool OnDecide()
		{
			// By default the form closes right after the choices are written.
			return true;
		}
	}
}
