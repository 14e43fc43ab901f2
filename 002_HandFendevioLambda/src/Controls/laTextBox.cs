/*
 * Single text box that a Row moves over its text cells. EnterCell binds a cell and its item,
 * places and sizes the box on the cell, shows the formatted value and records it in shown.
 * LeaveCell runs on focus loss: it converts the text by value type, skips unchanged values, and
 * writes through the row's BeforeCalc and Calculated steps. IsInput is the flag these paths share:
 * it is set on entry and cleared on leave, and OnEnter or OnTextChanged set it again when the box
 * is used without a new EnterCell.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上のテキストセルを編集するテキストボックス。セルに入るとその位置に出て値を表示し、
    /// 出るときに入力を項目に書いて計算を呼ぶ。
    /// </summary>
    public class laTextBox : TextBox, IInputCompo
    {
        private Cell cell;
        private DataItem dataItem;
        // セルに入ったときに出した値（変えていなければ書かない）
        private string shown;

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

        /// <summary>セルを編集中</summary>
        public bool IsInput { get; set; }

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
            ControlsManager cm = ControlsManager.GetInstance();
            this.Multiline = cell_.MultiLine;
            // Cell geometry is scaled by the ControlsManager factors, then moved in one pixel and
            // shrunk by one; e.g. X 100 and width 80 at factor 1.5 give left 151 and width 119.
            this.Location = new Point((int)(cell_.Location.X * cm.AdjustmentWidth) + 1, (int)(cell_.Location.Y * cm.AdjustmentHeight) + 1);
            this.Size = new Size((int)(cell_.Size.Width * cm.AdjustmentWidth) - 1, (int)(cell_.Size.Height * cm.AdjustmentHeight) - 1);
            this.ImeMode = cell_.ImeMode;
            // RefreshCell runs before IsInput is set, so shown holds exactly the text displayed on
            // entry.
            this.RefreshCell();
            this.Visible = true;
            this.IsInput = true;
            this.Focus();
            // 1行のセルは打つと値が置き換わるよう全体を選ぶ。複数行（メモ）は文を残し、カーソルをその後ろに
            if (this.Multiline) this.Select(this.TextLength, 0);
            else this.SelectAll();
        }

        public void LeaveCell()
        {
            // IsInput is cleared before any write, so a second Leave for the same entry does
            // nothing.
            if (!this.IsInput || cell == null || dataItem == null) return;
            this.IsInput = false;
            Row row = GetRow();
            string value;
            if (cell.ValueType == ValueType.数値)
            {
                // 変えていない数値は書かない（空の項目に出した 0 を書かない）
                if (this.Text == shown) return;
                // 数値は表示形式に直してから桁区切りを外して持つ
                value = Row.GetDisplayValue(cell, this.Text).Replace(",", string.Empty);
                // 数でない入力は書かず、前の値のまま（表組のセルと同じ）
                if (value.Length == 0 && this.Text.Trim().Length > 0) return;
            }
            else if (cell.MultiLine && row != null)
            {
                value = row.MultiInputCheckStr(cell, this.Text);
            }
            else
            {
                // Without a row the raw text is kept unchanged.
                value = row != null ? row.LimitInputCheckStr(cell, this.Text) : this.Text;
            }
            // A null stored string counts as empty, so clearing an empty item writes nothing.
            string current = dataItem.S ?? string.Empty;
            if (value == current) return;
            if (row == null)
            {
                // With no row there is no BeforeCalc check and no calculation; the value is
                // written directly.
                dataItem.SC = value;
                return;
            }
            // If BeforeCalc refuses, the value is not written and the box keeps the typed text
            // until the next RefreshCell; the row is repainted either way.
            if (row.BeforeCalc(cell.FieldName, value))
            {
                // 上書計算の項目に入力すると上書入力になり、計算はその値を残す（表組の画面と同じ）
                if (Row.GetAttribute(cell, dataItem) == FieldAttribute.上書計算) dataItem.AC = FieldAttribute.上書入力;
                dataItem.SC = value;
                row.Calculated(cell.FieldName);
            }
            row.Invalidate();
        }

        public void RefreshCell()
        {
            if (cell == null || dataItem == null) return;
            this.Text = shown = Row.GetDisplayValue(cell, dataItem);
            // Numbers are right-aligned unless the cell is marked StringNum or HalfNum; everything
            // else is left-aligned.
            this.TextAlign = cell.ValueType == ValueType.数値 && !cell.StringNum && !cell.HalfNum ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            // Background follows the item's attribute, using LaColor entries 3 and 4 for the two
            // overwrite attributes and entry 1 otherwise.
            switch (Row.GetAttribute(cell, dataItem))
            {
                case FieldAttribute.上書計算:
                    this.BackColor = Row.LaColor[3];
                    break;
                case FieldAttribute.上書入力:
                    this.BackColor = Row.LaColor[4];
                    break;
                default:
                    this.BackColor = Row.LaColor[1];
                    break;
            }
            if (this.Parent != null) this.Parent.Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Row row = GetRow();
            if (row != null && cell != null)
            {
                // Stays null for keys that are not cell moves, which then get ordinary text box
                // handling.
                CellMove? move = null;
                switch (e.KeyCode)
                {
                    case Keys.Enter:
                        // In a multi-line cell a plain Enter adds a line and only Ctrl+Enter
                        // moves; Up and Down likewise move the caret there instead of the cell.
                        if (!this.Multiline || e.Control) move = e.Shift ? CellMove.cmPrev : CellMove.cmNext;
                        break;
                    case Keys.Tab:
                        move = e.Shift ? CellMove.cmPrev : CellMove.cmNext;
                        break;
                    case Keys.Up:
                        if (!this.Multiline) move = CellMove.cmUp;
                        break;
                    case Keys.Down:
                        if (!this.Multiline) move = CellMove.cmDown;
                        break;
                }
                if (move.HasValue)
                {
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                    row.MoveCell(cell.FieldName, move.Value, e);
                    return;
                }
            }
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            // Tab もセルの移動に使う
            if ((keyData & Keys.KeyCode) == Keys.Tab) return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnEnter(EventArgs e)
        {
            // 出たまま残ったテキストボックスをクリックしたときも、そのセルに入り直す
            if (!this.IsInput && cell != null && dataItem != null) this.IsInput = true;
            base.OnEnter(e);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            // 出たことにされたまま（Mono は子画面をアクティブにするとき、キーを持ったテキストボックスにも Leave を出す）キーのあるセルの文を変えられたときも
            // （打つ・BackSpace・Delete・ツールバーの切り取り・貼り付け）、そのセルに入り直す（出るときに書く）。出た後で隠して空にするのは入力ではない
            if (!this.IsInput && this.Visible && this.Focused && cell != null && dataItem != null && this.Text != shown) this.IsInput = true;
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Leaving the box is what writes the edit, so clicking elsewhere commits it too.
        /// </summary>
        protected override void OnLeave(EventArgs e)
        {
            this.LeaveCell();
            base.OnLeave(e);
        }
    }
}
