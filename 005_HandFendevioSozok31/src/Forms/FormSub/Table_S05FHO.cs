/*
 * Dialog for editing the S050F1 tables: a TableGrids instance sits in a tab control that fills
 * panel1, with Preview and Close buttons docked below. A grid edit calls ReDraw, which repaints
 * every grid, and entering a grid calls StateChange. Preview commits any pending cell edit first.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.FormSub
{
	/// <summary>
	/// 相続税の総額の計算書（第５表の付表用）。第5表付表から開くダイアログで、S050F1 の表を表組で入力する。
	/// 印刷プレビューのボタンはメイン画面が buttonPrintPreview で受ける。
	/// </summary>
	public class Table_S05FHO : FormMDIBaseSozokSubForm
	{
		private TabControl tabTables;
		private TableGrids grids;
		private Button buttonPreview;
		private Button buttonClose;

		/// <summary>印刷プレビューのボタンを押した</summary>
		public event EventHandler buttonPrintPreview;

		public Table_S05FHO(DataManager D) : base(D)
		{
			this.tabTables = new TabControl();
			this.tabTables.Dock = DockStyle.Fill;
			this.buttonPreview = new Button();
			this.buttonPreview.Text = "印刷プレビュー(&P)";
			this.buttonPreview.AutoSize = true;
			// If a pending edit cannot be committed, FormValidating fails and buttonPrintPreview
			// is not raised, so a preview never runs on uncommitted input.
			this.buttonPreview.Click += (s, e) => { if (FormValidating() && buttonPrintPreview != null) buttonPrintPreview(this, EventArgs.Empty); };
			this.buttonClose = new Button();
			this.buttonClose.Text = "閉じる(&C)";
			this.buttonClose.AutoSize = true;
			this.buttonClose.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.Dock = DockStyle.Bottom;
			buttons.FlowDirection = FlowDirection.RightToLeft;
			buttons.AutoSize = true;
			buttons.Controls.Add(this.buttonClose);
			// With right-to-left flow the control added first, Close, sits at the far right and
			// Preview sits to its left.
			buttons.Controls.Add(this.buttonPreview);
			this.panel1.Dock = DockStyle.Fill;
			this.panel1.Controls.Add(this.tabTables);
			this.Controls.Add(buttons);
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(640, 400);
			this.Text = "相続税の総額の計算書（第５表の付表用）";
			// The key column is empty, so no row filter is applied and every row of each S050F1n
			// table is shown.
			this.grids = new TableGrids(D, this.tabTables, "S050F1", string.Empty, 0);
			this.grids.Edited += (s, e) => ReDraw();
			this.grids.GridEnter += (s, e) => StateChange();
			base.D = D;
		}

		public override void ReDraw()
		{
			base.ReDraw();
			grids.Invalidate();
		}

		/// <summary>入力中のグリッドの値を確定する</summary>
		public override bool FormValidating()
		{
			// EndEdit runs first and short-circuits, so the base validation is skipped while a
			// grid still cannot commit its value.
			return grids.EndEdit() && base.FormValidating();
		}

		public override DataRow GetActiveRow()
		{
			return grids.GetActiveRow();
		}
	}
}
