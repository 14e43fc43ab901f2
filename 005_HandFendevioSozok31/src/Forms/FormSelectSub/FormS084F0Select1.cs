/*
 * Copies chosen forest assets from the WUKETB1 work table into the S084F11 detail table. OnLoad
 * takes all WUKETB1 rows sorted by C102 and shows one checkbox row per record in the same order,
 * so grid row i and rows[i] are the same record. On the transfer button, each checked record whose
 * C103 is not yet an S084F11.C1 becomes a new row placed after the highest VIEWIDX. The data is
 * marked modified and the form closes with OK only when at least one row was added.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSelectSub
{
	/// <summary>
	/// 特例施業対象山林の転記（S084F1S）。ConvertUkeire.MakeConvertDefultDataS084F が作業表 WUKETB1 に作った山林の財産を一覧にし、
	/// 選んだ財産（C1）のうち、まだ明細 S084F11 に無いものを S084F11 の行（C1 財産の内部コード、C3 名称、C4 価額）にする。
	/// １件でも転記すれば DialogResult.OK（メイン画面は第８表の付表を表示し直す）。
	/// </summary>
	public class FormS084F0Select1 : FormMDIBaseSozokSubForm
	{
		private DataGridView gridSelect = new DataGridView();
		/// <summary>
		/// Holds the rows in grid order; buttonOK_Click reads grid row i and rows[i] together.
		/// </summary>
		private DataRow[] rows = new DataRow[0];

		public FormS084F0Select1(DataManager D_) : base(D_)
		{
			this.Name = "FormS084F0Select1";
			this.Text = "特例施業対象山林の転記";
			gridSelect.Dock = DockStyle.Fill;
			gridSelect.AllowUserToAddRows = false;
			gridSelect.AllowUserToDeleteRows = false;
			gridSelect.RowHeadersVisible = false;
			gridSelect.Columns.Add(new DataGridViewCheckBoxColumn() { Name = "Check", HeaderText = "転記", Width = 50 });
			gridSelect.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Name", HeaderText = "財産", ReadOnly = true, AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill });
			gridSelect.Columns.Add(new DataGridViewTextBoxColumn() { Name = "Kagaku", HeaderText = "価額", ReadOnly = true, Width = 110 });
			FlowLayoutPanel buttons = new FlowLayoutPanel() { Dock = DockStyle.Bottom, FlowDirection = FlowDirection.RightToLeft, Height = 36 };
			Button buttonCancel = new Button() { Text = "キャンセル", Width = 90, DialogResult = DialogResult.Cancel };
			Button buttonOK = new Button() { Text = "転記(&T)", Width = 90 };
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttons.Controls.AddRange(new Control[] { buttonCancel, buttonOK });
			this.Controls.Add(gridSelect);
			this.Controls.Add(buttons);
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
			this.ClientSize = new Size(520, 320);
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			rows = ((DB)D.T).WUKETB1.Select(string.Empty, "C102");
			gridSelect.Rows.Clear();
			foreach (DataRow row in rows) gridSelect.Rows.Add(row["C1"], row["C3"], row["C4"]);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Commits a checkbox still being edited so its latest state is read below.
			gridSelect.EndEdit();
			DB.S084F11DataTable table = ((DB)D.T).S084F11;
			int count = 0;
			for (int i = 0; i < rows.Length; i++)
			{
				DB.WUKETB1Row w = (DB.WUKETB1Row)rows[i];
				if (!Convert.ToBoolean(gridSelect.Rows[i].Cells["Check"].Value ?? false)) continue;
				// Skips records already transferred, so pressing the button again or reopening the
				// form does not add the same asset twice.
				if (table.Select("C1=" + w.C103.ToString()).Length > 0) continue;
				DB.S084F11Row row = table.NewS084F11Row();
				object max = table.Compute("MAX(VIEWIDX)", string.Empty);
				// An empty table gives DBNull from MAX, so the first row gets 1. With rows at
				// VIEWIDX 1, 2 and 5 the new row gets 6.
				row.VIEWIDX = (max is DBNull) ? 1 : Convert.ToInt32(max) + 1;
				row.C1 = w.C103;
				row.C3 = w.C3;
				row.C4 = w.C4;
				table.AddS084F11Row(row);
				count++;
			}
			// With nothing new to add the dialog stays open and D.Modified is left as it was.
			if (count == 0) return;
			D.Modified = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
