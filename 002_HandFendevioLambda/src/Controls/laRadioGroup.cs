/*
 * Panel acting as one cell on a Row whose value is the index of the chosen child radio button.
 * EnterCell binds the cell and item, and RefreshCell checks the button matching the stored value.
 * Each child's Click is hooked as the child is added, and writes the clicked index back through
 * the row's BeforeCalc and Calculated steps.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上のラジオボタンのセル。子のラジオボタン（TabIndex 順）のうち選んだものの番号を項目に書く。
    /// </summary>
    public class laRadioGroup : Panel, IInputCompo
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

        /// <summary>子のラジオボタン（TabIndex 順）。添字が項目に書く番号。</summary>
        [Browsable(false)]
        public List<RadioButton> RadioButton
        {
            get
            {
                // Rebuilt on every read, so buttons added or reordered later count; e.g. children
                // with TabIndex 2, 0, 1 give the TabIndex 0 button index 0.
                List<RadioButton> list = new List<RadioButton>();
                foreach (Control control in this.Controls)
                    if (control is RadioButton) list.Add((RadioButton)control);
                list.Sort((a, b) => a.TabIndex.CompareTo(b.TabIndex));
                return list;
            }
        }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            // Hooking here covers every radio button whenever it is added, so no separate wiring
            // is needed.
            if (e.Control is RadioButton) ((RadioButton)e.Control).Click += this.RadioButton_Click;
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

        public void LeaveCell()
        {
            // 選んだときに書くので、出るときにすることは無い
        }

        public void RefreshCell()
        {
            if (dataItem == null) return;
            List<RadioButton> list = this.RadioButton;
            // Exactly the button whose index equals C ends up checked; if C matches no index, all
            // are unchecked.
            for (int index = 0; index < list.Count; index++) list[index].Checked = index == dataItem.C;
        }

        private void RadioButton_Click(object sender, EventArgs e)
        {
            Row row = GetRow();
            if (row != null) row.MoveCell(this);
            if (row == null || cell == null || dataItem == null) return;
            string value = this.RadioButton.IndexOf((RadioButton)sender).ToString();
            // Clicking the already stored choice writes nothing and starts no calculation.
            if (value == dataItem.C.ToString()) return;
            if (row.BeforeCalc(cell.FieldName, value))
            {
                dataItem.SC = value;
                row.Calculated(cell.FieldName);
            }
            else
            {
                // When BeforeCalc refuses, the checks are reset to the stored value so the screen
                // matches the item.
                this.RefreshCell();
            }
        }
    }
}
