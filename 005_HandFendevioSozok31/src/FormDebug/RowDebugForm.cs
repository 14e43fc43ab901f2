/*
 * Polls the main form every 500 ms once this window is shown. RowShow asks the active MDI child,
 * when it is a FormMDIBase, for its active field and row, and lists every column name with its
 * value. The timer starts on Shown and is disposed on FormClosed, so no ticks run after the window
 * closes.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormDebug
{
	/// <summary>
	/// 行のモニター（デバッグ）：親画面のアクティブな入力画面の、カーソルのある項目と行の列の値を一覧にし、
	/// 半秒ごとに新しくする
	/// </summary>
	public class RowDebugForm : Form
	{
		private Form camelMainForm;
		private Label labelField = new Label();
		private ListView listViewRow = new ListView();
		private Timer timer = new Timer();

		public RowDebugForm(Form mainForm_)
		{
			camelMainForm = mainForm_;
			this.Text = "行のモニター";
			this.ClientSize = new Size(420, 480);
			this.ShowInTaskbar = false;
			labelField.Dock = DockStyle.Top;
			labelField.Height = 22;
			listViewRow.Dock = DockStyle.Fill;
			listViewRow.View = View.Details;
			listViewRow.FullRowSelect = true;
			listViewRow.Columns.Add("列", 140);
			listViewRow.Columns.Add("値", 240);
			this.Controls.Add(listViewRow);
			this.Controls.Add(labelField);
			timer.Interval = 500;
			timer.Tick += (s, e) => RowShow();
			this.Shown += (s, e) => { RowShow(); timer.Start(); };
			this.FormClosed += (s, e) => timer.Dispose();
		}

		/// <summary>アクティブな入力画面の項目と行を表示する</summary>
		private void RowShow()
		{
			FormMDIBase mdi = camelMainForm.ActiveMdiChild as FormMDIBase;
			DataRow row = null;
			string field = string.Empty;
			// An exception from the child while its field or row is read is discarded. The monitor
			// then shows the caption with whatever was read and an empty list instead of stopping.
			try
			{
				if (mdi != null)
				{
					field = mdi.GetActiveFldNo();
					row = mdi.GetActiveRow();
				}
			}
			catch (Exception)
			{
			}
			labelField.Text = (mdi == null ? "（入力画面がありません）" : mdi.Text + "  " + field);
			listViewRow.BeginUpdate();
			try
			{
				listViewRow.Items.Clear();
				// Reading the current values of a deleted row throws, so deleted rows are skipped;
				// detached rows are skipped as well, and in both cases the list stays empty.
				if (row == null || row.RowState == DataRowState.Deleted || row.RowState == DataRowState.Detached) return;
				foreach (DataColumn column in row.Table.Columns)
				{
					// Convert.ToString turns DBNull into an empty string.
					listViewRow.Items.Add(new ListViewItem(new string[] { column.ColumnName, Convert.ToString(row[column]) }));
				}
			}
			finally
			{
				listViewRow.EndUpdate();
			}
		}
	}
}
