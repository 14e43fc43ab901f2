/*
 * Builds the memo window by hand as one Row holding a single multi-line text cell bound to X_MEMO,
 * with IME on and auto-scroll if the window is made smaller. The client area is the row's size
 * plus a 3-pixel margin on the right and bottom, matching the row's 3-pixel offset.
 */
using System.Drawing;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// メモの画面。案件のメモ（項目 X_MEMO）を複数行のセル1つで入力する
	/// </summary>
	public class Table_MEMO : FormMDIBase
	{
		private Row row1;
		private laTextBox laTextBox1;

		public Table_MEMO(DataManager D_) : base(D_)
		{
			this.row1 = new Row();
			this.laTextBox1 = new laTextBox();
			this.laTextBox1.Name = "laTextBox1";
			this.row1.Name = "row1";
			this.row1.Controls.Add(this.laTextBox1);
			this.row1.Cells.Add(new Cell { FieldName = "X_MEMO", Control = "laTextBox1", Location = new Point(0, 0), Size = new Size(80, 20), MultiLine = true, ImeMode = System.Windows.Forms.ImeMode.On });
			ControlsManager cm = ControlsManager.GetInstance();
			this.row1.Location = new Point(3, 3);
			// The 80 by 20 cell is scaled by the ControlsManager adjustments, plus one; e.g.
			// adjustments of 1.25 give a 101 by 26 row.
			this.row1.Size = new Size((int)(80 * cm.AdjustmentWidth) + 1, (int)(20 * cm.AdjustmentHeight) + 1);
			this.Controls.Add(this.row1);
			this.AutoScroll = true;
			this.ClientSize = new Size(this.row1.Right + 3, this.row1.Bottom + 3);
			this.Text = "メモ";
			this.D = D_;
		}
	}
}
