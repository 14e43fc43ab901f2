/*
 * A small fixed-size sub-form that shows a one-row grid with a combo box, a text box, a close
 * button and an edit button. When focus lands on one of two field numbers, the edit button is
 * enabled only if that field's list is long enough. Clicking the button leaves the cell, raises
 * ButtonChangeClick with the field name and its current value, redraws the form and refocuses that
 * field. The button's OK result would close the form, so the click sets camelErrorflg and
 * Form_FormClosing cancels that one close.
 */
namespace Hand.Fendevio.Sozok31
{
    using Hand.Fendevio.Lambda;
    using Hand.Fendevio.Lambda.Controls;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public class Table_SZAKIN : FormMDIBaseSozokSubForm
    {
        /// <summary>
        /// Set by the edit click and cleared by the next FormClosing, so exactly one close attempt
        /// is cancelled.
        /// </summary>
        private bool camelErrorflg;
        private IContainer components;
        private laComboBox laComboBox1;
        private laTextBox laTextBox1;
        private Row row1;
        private Button btnClose;
        private Button btnHensyu;

        public event Event_ButtonChangeClick ButtonChangeClick;

        /// <summary>
        /// Escape maps to the close button and the default result is Cancel; the edit button
        /// reports OK, which is why its click must block the close.
        /// </summary>
        public Table_SZAKIN(DataManager D) : base(D)
        {
            this.InitializeComponent();
            base.D = D;
            FormMainBase base2 = base.MdiParent is FormMain ? ((FormMain) base.MdiParent) : null;
            base.DialogFormMainBase = base2;
            base.CancelButton = this.btnClose;
            base.DialogResult = DialogResult.Cancel;
            this.btnHensyu.Click += new EventHandler(this.btnHensyu_Click);
            this.btnHensyu.DialogResult = DialogResult.OK;
        }

        protected override void BeforeLoadFormSetting()
        {
            base.BeforeLoadFormSetting();
            Utility.FormMinimumSizeChange(this, new Size(300, 180));
            Utility.FormSizeChange(this, new Size(300, 180));
        }

        protected override CellEditState ChangeCellEditStateEx()
        {
            string activeFldNo = base.GetActiveFldNo();
            if ((activeFldNo == "SZAIRI_T_2_1_3") || (activeFldNo == "SZAIRI_T_2_1_5"))
            {
                camelFieldName = base.GetActiveFldNo();
                // Stores the field before ChangeSelectComboBox_KIN runs, because that method reads
                // camelFieldName.
                this.btnHensyu.Enabled = this.ChangeSelectComboBox_KIN();
            }
            else
            {
                this.btnHensyu.Enabled = false;
            }
            return base.ChangeCellEditStateEx();
        }

        private bool ChangeSelectComboBox_KIN()
        {
            // Starts true, so an exception during the lookup leaves the button enabled.
            bool flag = true;
            try
            {
                // Uses integer halving of the length: a length of 4 gives 2 and enables the
                // button, while a length of 3 gives 1 and disables it.
                if ((base.D[camelFieldName].L[(DataRow) null].Length / 2) <= 1)
                {
                    flag = false;
                }
            }
            catch
            {
            }
            return flag;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Table_SZAKIN));
            this.laTextBox1 = new laTextBox();
            this.row1 = new Row();
            this.btnClose = new Button();
            this.laComboBox1 = new laComboBox();
            this.btnHensyu = new Button();
            base.SuspendLayout();
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new Point(0x2e, 12);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new Size(0x7c, 20);
            this.laTextBox1.TabIndex = 3;
            this.row1.BackColor = Color.LightGray;
            this.row1.CalcColor = LaColorIndex.LightSteelBlue;
            this.row1.Cells.Add((Cell) resources.GetObject("row1.Cells"));
            this.row1.Cells.Add((Cell) resources.GetObject("row1.Cells1"));
            this.row1.Cells.Add((Cell) resources.GetObject("row1.Cells2"));
            this.row1.Cells.Add((Cell) resources.GetObject("row1.Cells3"));
            this.row1.Cells.Add((Cell) resources.GetObject("row1.Cells4"));
            this.row1.DataManager = null;
            this.row1.Editor = null;
            this.row1.FixedCells.Add((FixedCell) resources.GetObject("row1.FixedCells"));
            this.row1.FixedCells.Add((FixedCell) resources.GetObject("row1.FixedCells1"));
            this.row1.Font = new Font("ＭＳ ゴシック", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0x80);
            this.row1.IsAtrCalc = false;
            this.row1.IsMoveControl = true;
            this.row1.IsScrollEx = false;
            this.row1.IsStopPaint = false;
            this.row1.Location = new Point(20, 7);
            this.row1.MDI = null;
            this.row1.MinusCancelFNoList = (ArrayList) resources.GetObject("row1.MinusCancelFNoList");
            this.row1.Name = "row1";
            this.row1.Size = new Size(260, 0x4d);
            this.row1.TabIndex = 4;
            this.row1.TabStop = false;
            this.row1.Text = "row1";
            this.btnClose.Font = new Font("メイリオ", 9.75f);
            this.btnClose.Location = new Point(160, 90);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new Size(100, 0x1f);
            this.btnClose.TabIndex = 0x19;
            this.btnClose.Text = "閉じる(&C)";
            this.btnClose.UseVisualStyleBackColor = true;
            this.laComboBox1.Cell = null;
            this.laComboBox1.CurrentRecordNum = 0;
            this.laComboBox1.DataItem = null;
            this.laComboBox1.FormattingEnabled = true;
            this.laComboBox1.IsInput = false;
            this.laComboBox1.IsNoChangeBeforeCalc = false;
            this.laComboBox1.Location = new Point(0x59, 0x2c);
            this.laComboBox1.Name = "laComboBox1";
            this.laComboBox1.Size = new Size(0x79, 0x15);
            this.laComboBox1.TabIndex = 0x1a;
            this.btnHensyu.Font = new Font("メイリオ", 9.75f);
            this.btnHensyu.Location = new Point(0x2b, 90);
            this.btnHensyu.Name = "btnHensyu";
            this.btnHensyu.Size = new Size(0x6a, 0x1f);
            this.btnHensyu.TabIndex = 0x1b;
            this.btnHensyu.Text = "項目の編集(&M)";
            this.btnHensyu.UseVisualStyleBackColor = true;
            base.ClientSize = new Size(0x11c, 0x8d);
            base.Controls.Add(this.btnHensyu);
            base.Controls.Add(this.laComboBox1);
            base.Controls.Add(this.btnClose);
            base.Controls.Add(this.laTextBox1);
            base.Controls.Add(this.row1);
            base.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.IsLocationMemory = false;
            base.MaximizeBox = false;
            base.MinimizeBox = false;
            this.MinimumSize = new Size(300, 180);
            base.Name = "Table_SZAKIN";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Table_SZAHIS";
            base.Controls.SetChildIndex(base.DummyScrollControl, 0);
            base.Controls.SetChildIndex(this.row1, 0);
            base.Controls.SetChildIndex(this.laTextBox1, 0);
            base.Controls.SetChildIndex(this.btnClose, 0);
            base.Controls.SetChildIndex(this.laComboBox1, 0);
            base.Controls.SetChildIndex(this.btnHensyu, 0);
            base.ResumeLayout(false);
            base.PerformLayout();
        }

        protected override void Form_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.camelErrorflg)
            {
                // Consumes the flag so that a later close goes through normally.
                e.Cancel = true;
                this.camelErrorflg = false;
            }
            else
            {
                base.Form_FormClosing(sender, e);
            }
        }

        private void btnHensyu_Click(object sender, EventArgs e)
        {
            // The flag is set even when the editor is not a combo box, so the OK close caused by
            // this click is always cancelled.
            this.camelErrorflg = true;
            if (base.Row.Editor is laComboBox)
            {
                // Leaves the cell first so any pending edit is committed before handlers read the
                // field value.
                this.LeaveCell();
                this.ButtonChangeClick(camelFieldName, this.SelectName(), this);
                this.Refresh();
                base.ReDraw();
                base.MoveFieldNo(camelFieldName);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        public override void DPISizeChange()
        {
            try
            {
                base.DPISizeChange();
                this.row1.Width = (int) (260f * SozokCommonCls.BaseDPISize);
                this.row1.Height = (int) (77f * SozokCommonCls.BaseDPISize);
                this.btnClose.Width = (int) (this.btnClose.Width * SozokCommonCls.BaseDPISize);
                this.btnClose.AutoSize = true;
                // Right-aligns the close button to the row's width, placed 6 scaled units below
                // the row.
                this.btnClose.Location = new Point(this.row1.Width - this.btnClose.Width, this.row1.Location.Y + this.row1.Height + ((int) (6f * SozokCommonCls.BaseDPISize)));
                this.btnHensyu.Width = (int) (this.btnHensyu.Width * SozokCommonCls.BaseDPISize);
                this.btnHensyu.AutoSize = true;
                // Places the edit button to the left of the close button with an 11 scaled unit
                // gap, on the same line.
                this.btnHensyu.Location = new Point(this.btnClose.Location.X - (this.btnClose.Width + ((int) (11f * SozokCommonCls.BaseDPISize))), this.btnClose.Location.Y);
            }
            catch
            {
            }
        }

        private List<string> SelectName()
        {
            // Returns an empty list if reading the field's value throws.
            List<string> list = new List<string>();
            try
            {
                list.Add(base.D[camelFieldName].S);
            }
            catch
            {
            }
            return list;
        }

        public delegate void Event_ButtonChangeClick(string FildName_, List<string> NotDeleteItem, FormMDIBase Base_);
    }
}
