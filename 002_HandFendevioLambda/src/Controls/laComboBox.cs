/*
 * A drop-down list used as the input control for list cells on a row. EnterCell positions it over
 * the cell, rebuilds its items from the data item's list and marks it as editing. LeaveCell, which
 * also runs on losing focus, writes the chosen internal value back once through the row's
 * BeforeCalc and Calculated. Display texts go to Items, while the parallel values list holds what
 * is written, so the two must stay matched by index. IsInput guards against writing twice and is
 * set again when the list is used after being left.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上のリストセルを編集するコンボボックス。リストは項目のリスト（1行目は現在値、2行目以降が
    /// 選択肢）から作り、選んだものの内部値（無ければ名称）を項目に書く。
    /// </summary>
    public class laComboBox : ComboBox, IInputCompo
    {
        private Cell cell;
        private DataItem dataItem;
        /// <summary>
        /// Values written to the item, kept matched by index with Items.
        /// </summary>
        private System.Collections.Generic.List<string> values = new System.Collections.Generic.List<string>();

        public laComboBox()
        {
            // DropDownList prevents typing free text, so SelectedIndex is the only way a value is
            // chosen.
            this.DropDownStyle = ComboBoxStyle.DropDownList;
        }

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

        /// <summary>選択を変えても計算前イベントを呼ばない</summary>
        public bool IsNoChangeBeforeCalc { get; set; }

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
            // Scaled like the painted cell, but 1 pixel in from the cell's position and 1 pixel
            // narrower. The height is left to the combo box.
            this.Location = new Point((int)(cell_.Location.X * cm.AdjustmentWidth) + 1, (int)(cell_.Location.Y * cm.AdjustmentHeight) + 1);
            this.Width = (int)(cell_.Size.Width * cm.AdjustmentWidth) - 1;
            this.ImeMode = cell_.ImeMode;
            this.RefreshCell();
            this.Visible = true;
            this.IsInput = true;
            this.Focus();
        }

        public void LeaveCell()
        {
            // IsInput is cleared before anything else, so a second Leave after the same edit
            // writes nothing.
            if (!this.IsInput || cell == null || dataItem == null) return;
            this.IsInput = false;
            // No selection, or the same value as the item, means no write and no calculation. A
            // null item value compares as empty.
            if (this.SelectedIndex < 0) return;
            string value = values[this.SelectedIndex];
            if (value == (dataItem.S ?? string.Empty)) return;
            Row row = GetRow();
            // Outside a Row the value is written directly, without BeforeCalc or Calculated.
            if (row == null)
            {
                dataItem.SC = value;
                return;
            }
            // IsNoChangeBeforeCalc skips the BeforeCalc check. A refused value is not written, but
            // the row is still repainted so the painted cell shows the item's value.
            if (this.IsNoChangeBeforeCalc || row.BeforeCalc(cell.FieldName, value))
            {
                dataItem.SC = value;
                row.Calculated(cell.FieldName);
            }
            row.Invalidate();
        }

        public void RefreshCell()
        {
            if (cell == null || dataItem == null) return;
            this.Items.Clear();
            values.Clear();
            // 明細の上では、カーソルのレコードで選択肢（リスト名）が決まる
            Rows rows = GetRow() as Rows;
            // Reads the list for the cursor record of an enclosing Rows. On a plain row, or when
            // the cursor is out of range, it reads with a null record.
            string[,] list = dataItem.L[(rows == null || rows.CurrentRowNum < 0 || rows.CurrentRowNum >= rows.RowsCount) ? null : rows.DataRows[rows.CurrentRowNum]];
            // Entry 0 is skipped. Each later entry has display text in column 0 and an optional
            // internal value in column 1. {"Yes","1"} adds "Yes" with value "1", while
            // {"Other",""} uses "Other" for both.
            for (int index = 1; index < list.GetLength(0); index++)
            {
                this.Items.Add(list[index, 0] ?? string.Empty);
                values.Add(string.IsNullOrEmpty(list[index, 1]) ? list[index, 0] ?? string.Empty : list[index, 1]);
            }
            // An item value that is not in the list gives -1, so nothing is selected.
            this.SelectedIndex = values.IndexOf(dataItem.S ?? string.Empty);
            // The parent is repainted, since its painted list cells show the list text.
            if (this.Parent != null) this.Parent.Invalidate();
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            Row row = GetRow();
            // While the list is dropped down, Enter and Tab keep their normal list behaviour.
            // SuppressKeyPress also keeps the key's character from reaching the list.
            if (row != null && cell != null && !this.DroppedDown && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                row.MoveCell(cell.FieldName, e.Shift ? CellMove.cmPrev : CellMove.cmNext, e);
                return;
            }
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Tab) return true;
            return base.IsInputKey(keyData);
        }

        protected override void OnEnter(EventArgs e)
        {
            // 出たまま残ったリストをクリックしたときも、そのセルに入り直す（選んだ値を出るときに書く）
            if (!this.IsInput && cell != null && dataItem != null) this.IsInput = true;
            base.OnEnter(e);
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // 出たことにされたまま（Mono は子画面をアクティブにするとき、キーを持ったリストにも Leave を出す）選び替えられたときも、そのセルに入り直す（出るときに書く）。
            // 次のセルに移って隠したリストの文字を消したとき（Mono は空の選択肢を選ぶ）は入り直さない
            if (!this.IsInput && this.Visible && cell != null && dataItem != null && this.SelectedIndex >= 0 && this.SelectedIndex < values.Count && values[this.SelectedIndex] != (dataItem.S ?? string.Empty)) this.IsInput = true;
            base.OnSelectedIndexChanged(e);
        }

        protected override void OnLeave(EventArgs e)
        {
            this.LeaveCell();
            base.OnLeave(e);
        }
    }
}
