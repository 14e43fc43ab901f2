/*
 * A button used as an input cell on a row. EnterCell stores the cell and data item and takes
 * focus. A click first finds the enclosing Row and asks it to move the cursor to this button, then
 * runs the normal Click handling.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上のボタンのセル。押すとカーソルがこのセルに移る（押したときの処理は画面が Click で持つ）。
    /// </summary>
    public class laButton : Button, IInputCompo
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
            this.Focus();
        }

        /// <summary>
        /// Leaving and refreshing need no work, because a button holds no value.
        /// </summary>
        public void LeaveCell()
        {
        }

        public void RefreshCell()
        {
        }

        protected override void OnClick(EventArgs e)
        {
            Row row = GetRow();
            // The cursor move happens before base.OnClick, so Click handlers run with the row
            // already on this cell.
            if (row != null && cell != null) row.MoveCell(this);
            base.OnClick(e);
        }
    }
}
