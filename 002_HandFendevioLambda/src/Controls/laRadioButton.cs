/*
 * Radio button meant to sit inside a laRadioGroup on a Row. Enter or Tab hand cell movement to the
 * Row, naming the group's cell, so choices follow the same key order as other cells. IsInputKey
 * lets Tab reach OnKeyDown instead of changing focus the ordinary way.
 */
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 行の上のラジオボタンのセル（laRadioGroup）の選択肢。選ぶと laRadioGroup が番号を項目に書く。
    /// Enter・Tab で行の次（Shift なら前）のセルへ移る。
    /// </summary>
    public class laRadioButton : RadioButton
    {
        private laRadioGroup GetGroup()
        {
            return this.Parent as laRadioGroup;
        }

        /// <summary>
        /// Walks up every ancestor, so the Row need not be the direct parent; null when none is
        /// found.
        /// </summary>
        private Row GetRow()
        {
            Control control = this.Parent;
            while (control != null && !(control is Row)) control = control.Parent;
            return control as Row;
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            laRadioGroup group = GetGroup();
            Row row = GetRow();
            if (group != null && row != null && group.Cell != null && (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab))
            {
                e.Handled = true;
                e.SuppressKeyPress = true;
                row.MoveCell(group.Cell.FieldName, e.Shift ? CellMove.cmPrev : CellMove.cmNext, e);
                return;
            }
            base.OnKeyDown(e);
        }

        protected override bool IsInputKey(Keys keyData)
        {
            if ((keyData & Keys.KeyCode) == Keys.Tab) return true;
            return base.IsInputKey(keyData);
        }
    }
}
