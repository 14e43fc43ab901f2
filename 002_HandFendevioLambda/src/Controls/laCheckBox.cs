/*
 * A check box used as the input control for a check cell on a row. EnterCell places it over the
 * cell in pixels, loads its state from the data item and focuses it. A click writes "1" or "0" to
 * the item at once if the row's BeforeCalc accepts it, then calls Calculated. If BeforeCalc
 * refuses, the box is reset from the item. Enter and Tab are treated as input keys, so they move
 * to the next or previous cell through the row.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上のチェックセル。チェックすると項目に 1、外すと 0 を書いて計算を呼ぶ。
    /// </summary>
    public class laCheckBox : CheckBox, IInputCompo
    {
        private Cell cell;
        private DataItem dataItem;

        [Browsable(false)]
        public Cell Cell
        {
            get { return cell; }
            set { cell = value; }
        }

        [Browsable(false)]
        public DataItem DataItem
        {
            get { return dataItem; }
            set { dataItem = value; }
        }

        /// <summary>明細行のときの行番号</summary>
        public int CurrentRecordNum { get; set; }

        private Row GetRow()
        {
            Control control = this.Parent;
            while (control != null && !(control is Row)) control = control.Parent;
            return control as Row;
        }

        public string GetFldNo()
        {
            return cell == null ? string.Empty : cell.FieldName;
        }

        public void EnterCell(Cell cell_, DataItem item_)
        {
            this.cell = cell_;
            this.dataItem = item_;
            // 明細（Rows）のセルは描画が ✓ を描くだけなので、入るときにセルの上に出す（行のセルと同じ位置）
            ControlsManager cm = ControlsManager.GetInstance();
            // Scales the cell's grid position to pixels and insets it by 4 across and 3 down; x =
            // 10 with factor 8 gives 84. The size shrinks by the same amounts only when AutoSize
            // is off.
            this.Location = new Point((int)(cell_.Location.X * cm.AdjustmentWidth + 4), (int)(cell_.Location.Y * cm.AdjustmentHeight) + 3);
            if (!this.AutoSize) this.Size = new Size((int)(cell_.Size.Width * cm.AdjustmentWidth - 4), (int)(cell_.Size.Height * cm.AdjustmentHeight) - 3);
            this.RefreshCell();
            this.Visible = true;
            this.Focus();
        }

        public void LeaveCell()
        {
            // チェックは押したときに書くので、出るときにすることは無い
        }

        public void RefreshCell()
        {
            // Only an item value of 1 checks the box; any other value unchecks it.
            if (dataItem != null) this.Checked = dataItem.C == 1;
        }

        protected override void OnClick(EventArgs e)
        {
            Row row = GetRow();
            // 入っているセルはそのまま（明細のセルには、明細が入れたレコードの項目で入っている）
            if (row != null && row.Editor != this) row.MoveCell(this);
            base.OnClick(e);
            if (row == null || cell == null || dataItem == null) return;
            // base.OnClick has already toggled Checked, so this value is the new state.
            string value = this.Checked ? "1" : "0";
            if (row.BeforeCalc(cell.FieldName, value))
            {
                dataItem.SC = value;
                row.Calculated(cell.FieldName);
            }
            else
            {
                // Restores the box from the item so the refused change is not left showing.
                this.RefreshCell();
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Row row = GetRow();
            // Enter and Tab move the cursor, and Shift moves it backwards. The key event is passed
            // on so the row can offer it to its moving handlers.
            if (row != null && cell != null && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab))
            {
                e.Handled = true;
                row.MoveCell(cell.FieldName, e.Shift ? CellMove.cmPrev : CellMove.cmNext, e);
                return;
            }
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Treating Tab as an input key sends it to OnKeyDown instead of letting the form move
            // focus.
            if ((keyData & Keys.KeyCode) == Keys.Tab) return true;
            return base.IsInputKey(keyData);
        }
    }
}
