/*
 * Draws and edits a list of records as repeated copies of one row layout. Each DataRow gets its
 * own band of the same cells and fixed cells. Bands are stacked down, or to the right when
 * IsHorizontal is set, by the size of one record's layout. RowUnitSize gives the band size, Offset
 * turns a record index into a grid shift, and GetRowSizeEx scales the total to pixels. Painting,
 * clicks and cursor moves all share currentRowNum, which picks the record that GetItem,
 * GetAttribute and the single shared input control (Editor) work on.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 明細の行（同じセルの並びで複数のレコードを表示する行）。項目の属性はレコードの "A_" 列に持つので、
    /// 画面は Rows の行かどうかで属性の読み先を変える。
    /// レコード（DataRows）1件ごとにセル・固定セルの並びを縦に繰り返して描き、項目名 "表_D_n_C列" の
    /// 列の値をそのレコードから読み書きする。
    /// </summary>
    public class Rows : Row
    {
        /// <summary>
        /// Never null, because the DataRows setter replaces null with an empty array, so loops and
        /// Length checks need no null test.
        /// </summary>
        private DataRow[] dataRows = new DataRow[0];
        /// <summary>
        /// Index into dataRows of the cursor record. The CurrentRowNum setter does no range check,
        /// so IsMoveCell, MoveFieldNo and MoveCell check it against dataRows.Length themselves.
        /// </summary>
        private int currentRowNum;

        /// <summary>表示するレコード（表示の順）</summary>
        public DataRow[] DataRows
        {
            get { return dataRows; }
            set
            {
                dataRows = value ?? new DataRow[0];
                // Clamps the cursor to the last record when the list shrinks: cursor 5 with 3 new
                // records becomes 2. With 0 records it becomes 0, which is still out of range and
                // is rejected by the range checks elsewhere.
                if (currentRowNum >= dataRows.Length) currentRowNum = Math.Max(0, dataRows.Length - 1);
                // Resizing must come after the assignment, since GetRowSizeEx reads
                // dataRows.Length.
                ResizeToRows();
                Invalidate();
            }
        }

        /// <summary>カーソルのあるレコードの位置</summary>
        public int CurrentRowNum
        {
            get { return currentRowNum; }
            set { currentRowNum = value; }
        }

        /// <summary>レコードの数</summary>
        public int RowsCount
        {
            get { return dataRows.Length; }
        }

        /// <summary>レコードを横に並べる（1レコードが1列。左右でレコードを移る）</summary>
        public bool IsHorizontal { get; set; }

        /// <summary>1レコード分の大きさ（桁・行の単位）</summary>
        private Size RowUnitSize
        {
            get
            {
                // Starting at 1x1 means an empty layout still gives a non-zero band, so Offset and
                // the division in RowIndexAt never work with a zero unit.
                Size size = new Size(1, 1);
                // The band is the bounding box of all cells measured from the layout origin. For
                // example, a fixed cell at (0,0) of size (3,1) and a cell at (3,0) of size (5,2)
                // give a unit 8 wide and 2 high.
                foreach (FixedCell fixedCell in FixedCells) size = new Size(Math.Max(size.Width, fixedCell.Location.X + fixedCell.Size.Width), Math.Max(size.Height, fixedCell.Location.Y + fixedCell.Size.Height));
                foreach (Cell cell in Cells) size = new Size(Math.Max(size.Width, cell.Location.X + cell.Size.Width), Math.Max(size.Height, cell.Location.Y + cell.Size.Height));
                return size;
            }
        }

        /// <summary>レコード index_ のセルのずれ（桁・行の単位）</summary>
        private Size Offset(int index_)
        {
            Size unit = RowUnitSize;
            // Only one axis is shifted. With the 8x2 unit above, record 2 of a vertical list moves
            // down by 4 rows, while a horizontal list moves it right by 16 columns.
            return IsHorizontal ? new Size(unit.Width * index_, 0) : new Size(0, unit.Height * index_);
        }

        /// <summary>全レコードの大きさ</summary>
        public override Size GetRowSizeEx()
        {
            // The offset of one past the last record equals the total length along the stacking
            // axis; for example, 3 records of height 2 give 6. The other axis stays one unit.
            Size offset = Offset(dataRows.Length);
            Size unit = RowUnitSize;
            ControlsManager cm = ControlsManager.GetInstance();
            // Grid units are turned into pixels with the ControlsManager width and height factors,
            // then rounded.
            return new Size((int)Math.Round((IsHorizontal ? offset.Width : unit.Width) * cm.AdjustmentWidth), (int)Math.Round((IsHorizontal ? unit.Height : offset.Height) * cm.AdjustmentHeight));
        }

        /// <summary>
        /// レコードの数で大きさが変わった。Row の OnSizeChanged は何もしないので、Mono の描画の裏バッファは最初の大きさのまま
        /// （広がった所が描かれない）：裏バッファを使わずに描き直す
        /// </summary>
        protected override void OnSizeChanged(EventArgs e)
        {
            // Because base.OnSizeChanged is skipped, SizeChanged subscribers of this control are
            // not notified. The double-buffer style stays off from here on.
            SetStyle(ControlStyles.DoubleBuffer, false);
            Invalidate();
        }

        private void ResizeToRows()
        {
            Size size = GetRowSizeEx();
            // The extra pixel each way leaves room for the right and bottom borders, because
            // DrawRectangle draws one pixel past the rectangle's width and height.
            this.Size = new Size(size.Width + 1, size.Height + 1);
            // A containing RowList has to reposition its rows, because this row's size just
            // changed.
            if (Parent is RowList) (Parent as RowList).LayoutRows();
        }

        /// <summary>セルの項目名の列名（最後の "_" の後ろ）</summary>
        public static string GetColumnName(string fieldName_)
        {
            // Takes the text after the last underscore, so "X_D_1_AMT" gives "AMT". A name without
            // "_" is returned whole, because LastIndexOf gives -1.
            return fieldName_.Substring(fieldName_.LastIndexOf('_') + 1);
        }

        /// <summary>レコード rowIndex_ のセルの項目（値・属性はレコードの列）</summary>
        public DataItem GetItem(Cell cell_, int rowIndex_)
        {
            // The item is bound to one DataRow and column, so value and attribute reads go to that
            // record. rowIndex_ must be within dataRows or the array access throws.
            return new DataItem(DataManager, cell_.FieldName, dataRows[rowIndex_], GetColumnName(cell_.FieldName));
        }

        /// <summary>レコード rowIndex_ の位置にずらしたセル</summary>
        private Cell ShiftCell(Cell cell_, int rowIndex_)
        {
            Cell cell = cell_.Clone();
            // Shifts a clone so that the shared layout cell keeps its own location for the other
            // records.
            cell.Location = cell_.Location + Offset(rowIndex_);
            return cell;
        }

        internal FieldAttribute GetAttribute(Cell cell_, int rowIndex_)
        {
            // Passes an item bound to this record to the base overload, so the attribute read
            // depends on the record as well as the cell.
            return GetAttribute(cell_, GetItem(cell_, rowIndex_));
        }

        #region 描画
        /// <summary>行のセルは OnPaint がレコードごとに描く</summary>
        protected override void DrawCell(Cell c_, Graphics g_)
        {
        }

        protected override void OnPaint(PaintEventArgs pe)
        {
            // The background is set on every paint from CalcColor, before the early return, so it
            // changes even when there is no data.
            this.BackColor = LaColor[(int)CalcColor];
            if (DataManager == null) return;
            ControlsManager cm = ControlsManager.GetInstance();
            Graphics g = pe.Graphics;
            StringFormat format = new StringFormat { LineAlignment = StringAlignment.Center, FormatFlags = StringFormatFlags.NoWrap };
            for (int index = 0; index < dataRows.Length; index++)
            {
                // Deleted and detached rows keep their band but draw nothing. This leaves a gap
                // instead of shifting the records below up.
                if (dataRows[index].RowState == DataRowState.Deleted || dataRows[index].RowState == DataRowState.Detached) continue;
                Point location = Point.Empty + Offset(index);
                foreach (FixedCell f in FixedCells)
                {
                    // Fixed cells are shifted by the record offset directly rather than cloned.
                    // They are scaled to pixels the same way as the cells.
                    Rectangle rect = Rectangle.Round(new RectangleF((f.Location.X + location.X) * cm.AdjustmentWidth, (f.Location.Y + location.Y) * cm.AdjustmentHeight, f.Size.Width * cm.AdjustmentWidth, f.Size.Height * cm.AdjustmentHeight));
                    if (!f.BorderOff) g.DrawRectangle(Pens.Black, rect);
                    if (!string.IsNullOrEmpty(f.Text)) g.DrawString(f.Text, Font, new SolidBrush(LaColor[(int)f.ForeColor]), rect, format);
                }
                foreach (Cell c in Cells)
                {
                    Cell cell = ShiftCell(c, index);
                    Rectangle rect = Rectangle.Round(new RectangleF(cell.Location.X * cm.AdjustmentWidth, cell.Location.Y * cm.AdjustmentHeight, cell.Size.Width * cm.AdjustmentWidth, cell.Size.Height * cm.AdjustmentHeight));
                    if (!c.BorderOff) g.DrawRectangle(Pens.Black, rect);
                    // SetAttr runs before the hidden test, so it applies for every attribute
                    // including FieldAttribute.非表示; only the text is skipped.
                    FieldAttribute attribute = GetAttribute(c, index);
                    SetAttr(g, rect, attribute);
                    if (attribute == FieldAttribute.非表示) continue;
                    DataItem item = GetItem(c, index);
                    string text;
                    // List cells show the display text that the field's LV gives for this record.
                    // Check cells show a tick for "1" or "True" and nothing otherwise. Other cells
                    // use the display value with line breaks removed, so it stays on one line.
                    if (c.ControlType == CellControl.ComboBox) text = DataManager[c.FieldName].LV[dataRows[index]];
                    else if (c.ControlType == CellControl.CheckBox) text = item.S == "1" || item.S == "True" ? "✓" : string.Empty;
                    else text = GetDisplayValue(c, item).Replace(Environment.NewLine, string.Empty);
                    StringFormat cellFormat = new StringFormat(format);
                    // Numbers are right-aligned unless the cell sets StringNum or HalfNum. The
                    // format is copied so this alignment does not carry over to the next cell.
                    if (c.ValueType == ValueType.数値 && !c.StringNum && !c.HalfNum) cellFormat.Alignment = StringAlignment.Far;
                    // LaColor[16] is used for FieldAttribute.淡色化 text; all other text is black.
                    g.DrawString(text, Font, attribute == FieldAttribute.淡色化 ? new SolidBrush(LaColor[16]) : Brushes.Black, rect, cellFormat);
                }
            }
        }
        #endregion

        #region カーソルの移動
        /// <summary>
        /// A cell takes the cursor only if it exists, the cursor record is in range, and its
        /// control is a text, list or check box. Its attribute for the cursor record must also be
        /// none of 計算, 淡色化 or 非表示.
        /// </summary>
        public override bool IsMoveCell(string fNo_)
        {
            Cell cell = GetCell(fNo_);
            if (cell == null || currentRowNum < 0 || currentRowNum >= dataRows.Length) return false;
            if (cell.ControlType != CellControl.TextBox && cell.ControlType != CellControl.ComboBox && cell.ControlType != CellControl.CheckBox) return false;
            FieldAttribute attribute = GetAttribute(cell, currentRowNum);
            return attribute != FieldAttribute.計算 && attribute != FieldAttribute.淡色化 && attribute != FieldAttribute.非表示;
        }

        /// <summary>カーソルのあるレコードの項目へ移動する</summary>
        public override void MoveFieldNo(string fno_)
        {
            // Uses the record the cursor is already on.
            MoveFieldNo(fno_, currentRowNum);
        }

        /// <summary>レコード rowIndex_ の項目へ移動する（入れなければ次の入れるセルへ）</summary>
        public void MoveFieldNo(string fno_, int rowIndex_)
        {
            // An out-of-range record is ignored, and currentRowNum stays as it was.
            if (rowIndex_ < 0 || rowIndex_ >= dataRows.Length) return;
            currentRowNum = rowIndex_;
            // When the named cell cannot take input, MoveCell searches forward from it, which can
            // go into later records.
            if (IsMoveCell(fno_)) MoveRowControl(GetCell(fno_));
            else MoveCell(fno_, CellMove.cmNext, null);
        }

        /// <summary>
        /// キーによる移動。前後はセルの順（最後のセルの次は次のレコードの最初のセル）、上下は隣のレコードの同じセル
        /// </summary>
        public override void MoveCell(string fNo_, CellMove cellMove_, KeyEventArgs e_)
        {
            if (e_ != null)
            {
                // Key moves go to OnMovingCell first, and a handler that sets Handled stops the
                // move. Calls without a key event skip this step.
                MoveEventArgs e = new MoveEventArgs(fNo_, e_, false);
                OnMovingCell(e);
                if (e.Handled) return;
            }
            // 横に並べた明細では、左右でレコードを、上下でセルを移る
            if (IsHorizontal)
            {
                // Remaps the keys so that the arrows across records step by record and the arrows
                // along a record step by cell. Left becomes Up (previous record), and Up becomes
                // Prev (previous cell).
                if (cellMove_ == CellMove.cmLeft) cellMove_ = CellMove.cmUp;
                else if (cellMove_ == CellMove.cmRight) cellMove_ = CellMove.cmDown;
                else if (cellMove_ == CellMove.cmUp) cellMove_ = CellMove.cmPrev;
                else if (cellMove_ == CellMove.cmDown) cellMove_ = CellMove.cmNext;
            }
            // An unknown field name gives -1 and ends the move.
            int start = Cells.IndexOf(GetCell(fNo_));
            if (start < 0) return;
            // startRow is kept so the move can return there when the walk runs past the first or
            // last record.
            int rowIndex = currentRowNum, startRow = currentRowNum;
            int cellIndex = start;
            // Limits the search to one visit of every cell in every record, so a list where no
            // cell takes input cannot loop forever. With no records it still allows one pass over
            // the cells.
            int count = Cells.Count * Math.Max(1, dataRows.Length);
            for (int step = 0; step < count; step++)
            {
                switch (cellMove_)
                {
                    // Up and Down keep cellIndex and change only the record, so they reach the
                    // same cell in the neighbouring record.
                    case CellMove.cmUp: rowIndex--; break;
                    case CellMove.cmDown: rowIndex++; break;
                    case CellMove.cmPrev:
                    case CellMove.cmLeft:
                        // Stepping back from the first cell wraps to the last cell of the previous
                        // record.
                        if (--cellIndex < 0) { cellIndex = Cells.Count - 1; rowIndex--; }
                        break;
                    default:
                        // Stepping past the last cell wraps to the first cell of the next record,
                        // so the last of 4 cells in record 1 moves to cell 0 of record 2.
                        if (++cellIndex >= Cells.Count) { cellIndex = 0; rowIndex++; }
                        break;
                }
                if (rowIndex < 0 || rowIndex >= dataRows.Length)
                {
                    // 行き先が無ければ（最初・最後のセル）いまのセルに入り直す：打った値を書く（Row.MoveCell と同じ）
                    currentRowNum = startRow;
                    // Re-entering the start cell is skipped when the cursor record was itself out
                    // of range, for example when there are no records.
                    if (startRow >= 0 && startRow < dataRows.Length) MoveRowControl(Cells[start]);
                    return;
                }
                // currentRowNum is updated before IsMoveCell, because that test reads the
                // attribute of the cursor record.
                currentRowNum = rowIndex;
                if (IsMoveCell(Cells[cellIndex].FieldName))
                {
                    MoveRowControl(Cells[cellIndex]);
                    return;
                }
            }
        }

        /// <summary>入力コントロール（画面の上の名前 cell_.Control のコントロール）をカーソルのレコードのセルに出す</summary>
        private void MoveRowControl(Cell cell_)
        {
            // The input control lives on the form and is found by the cell's Control name anywhere
            // in the control tree. Nothing happens if the row has no form or the name does not
            // match an IInputCompo.
            Form form = FindForm();
            if (form == null) return;
            Control[] found = form.Controls.Find(cell_.Control, true);
            if (found.Length == 0 || !(found[0] is IInputCompo)) return;
            Control input = found[0];
            // 入力コントロールがまだ他の明細のセルにあれば、打った値をそのセルに書いてから移す
            if (input != Editor) (input as IInputCompo).LeaveCell();
            // The current Editor also writes its value. Text, list and check editors are hidden
            // when a different control takes over, since the painted cell then shows the value.
            if (Editor is IInputCompo)
            {
                (Editor as IInputCompo).LeaveCell();
                if (Editor != input && (Editor is laTextBox || Editor is laComboBox || Editor is laCheckBox)) (Editor as Control).Visible = false;
            }
            // The input control is moved into this row so that its location, set by EnterCell from
            // cell coordinates, is measured within this control.
            if (input.Parent != this) this.Controls.Add(input);
            Editor = input;
            (input as IInputCompo).EnterCell(ShiftCell(cell_, currentRowNum), GetItem(cell_, currentRowNum));
            ScrollIntoView(input);
            OnEnterCell(this);
        }

        private void ScrollIntoView(Control input_)
        {
            // Walks up the parents and stops at an MDI container form. Each auto-scrolling
            // container on the way is asked to bring the editor into view, so nested scroll panels
            // all scroll.
            for (Control parent = Parent; parent != null && !(parent is Form && (parent as Form).IsMdiContainer); parent = parent.Parent)
            {
                if (parent is ScrollableControl && (parent as ScrollableControl).AutoScroll) (parent as ScrollableControl).ScrollControlIntoView(input_);
            }
        }

        /// <summary>左ボタンを押した所のレコード（OnMouseDown の前に WndProc が覚える）</summary>
        private DataRow pressedRow;

        /// <summary>点 p_ のレコードの位置</summary>
        private int RowIndexAt(Point p_)
        {
            ControlsManager cm = ControlsManager.GetInstance();
            Size unit = RowUnitSize;
            // Divides the pixel coordinate by the scaled band size and truncates toward zero. For
            // example, y = 45 with unit height 2 and factor 20 gives 45/40 = 1, the second record.
            return IsHorizontal ? (int)(p_.X / (unit.Width * cm.AdjustmentWidth)) : (int)(p_.Y / (unit.Height * cm.AdjustmentHeight));
        }

        protected override void WndProc(ref Message m)
        {
            // 左ボタン（WM_LBUTTONDOWN）：OnMouseDown の前にこの明細が選ばれて入力中のセルを離れ、その計算が財産を並べ替えて
            // 読み直すことがある。押した所のレコードを先に覚える
            if (m.Msg == 0x0201)
            {
                // x is in the low 16 bits and y in the high 16 bits. Casting each to short keeps
                // negative coordinates signed.
                int lParam = (int)m.LParam.ToInt64();
                int index = RowIndexAt(new Point((short)(lParam & 0xFFFF), (short)(lParam >> 16)));
                // The DataRow object is kept, not the index, so the record can be found again
                // after the records are reordered.
                pressedRow = index >= 0 && index < dataRows.Length ? dataRows[index] : null;
            }
            base.WndProc(ref m);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            // pressedRow is read and then cleared, so a later click that WndProc did not record
            // cannot reuse it.
            base.OnMouseDown(e);
            DataRow pressed = pressedRow;
            pressedRow = null;
            ControlsManager cm = ControlsManager.GetInstance();
            int rowIndex = RowIndexAt(e.Location);
            // A click beyond the last record does nothing.
            if (rowIndex >= dataRows.Length) return;
            foreach (Cell c in Cells)
            {
                Cell cell = ShiftCell(c, rowIndex);
                RectangleF r = new RectangleF(cell.Location.X * cm.AdjustmentWidth, cell.Location.Y * cm.AdjustmentHeight, cell.Size.Width * cm.AdjustmentWidth, cell.Size.Height * cm.AdjustmentHeight);
                // Only the cell under the point is handled, and the loop stops at the first match.
                if (!r.Contains(e.Location)) continue;
                // 入力中のセルは、カーソルのレコードのまま先に離れる（その計算が財産を並べ替えて読み直すことがある）：
                // その後、押したレコードの今の位置に移る（計算がレコードを作り直した（第8の8表）ときは押した位置に）
                DataRow clicked = pressed ?? dataRows[rowIndex];
                if (Editor is IInputCompo) (Editor as IInputCompo).LeaveCell();
                // Finds where the pressed record is now, since LeaveCell may have rebuilt
                // dataRows.
                int index = Array.IndexOf(dataRows, clicked);
                // If the record is gone and was not detached, the click is dropped. A detached
                // record falls back to the clicked position while that is still in range.
                if (index < 0 && (clicked.RowState != DataRowState.Detached || rowIndex >= dataRows.Length)) break;
                if (index >= 0) rowIndex = index;
                currentRowNum = rowIndex;
                if (IsMoveCell(cell.FieldName))
                {
                    // The MDI form is focused first when it is not focused, and only then is the
                    // editor placed and focused.
                    if (MDI != null && !MDI.Focused) MDI.Focus();
                    MoveRowControl(c);
                }
                break;
            }
        }
        #endregion
    }
}
