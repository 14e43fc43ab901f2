/*
 * Shows one tab's errors in a read-only grid and turns a double-click or Enter on a row into a
 * request to open that form at the failing field. The errors list and the grid rows are kept in
 * step: Add appends to both and Clear empties both, so a row index always picks its
 * SchemaErrorClass. TyohyoOpen reads that error and passes its ID, kubun, text, field number, view
 * index, two keys and sort number out through onTyohyoOpen_Sozok. Column widths go in and out as
 * an int array so the parent can save and restore them.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace Hand.Fendevio.SchemaCheck
{
    /// <summary>
    /// エラー一覧の１つのタブの表。行をダブルクリック（または Enter）すると、その帳票の項目を開く要求を出します
    /// </summary>
    public class UCErrorList_Sozok : UserControl
    {
        /// <summary>帳票を開いて項目に移る</summary>
        public delegate void InvokeTyohyoOpen(string ID_, string kubun_, string text_, string fieldNo_, int viewidx_, int Key1_, int Key2_, int SortNum_);
        /// <summary>人のキーから名前</summary>
        public delegate string InvokeGetName(int Key_);
        /// <summary>人のキーから番号</summary>
        public delegate int InvokeGetNo(int Key_);

        public event InvokeTyohyoOpen onTyohyoOpen_Sozok;

        /// <summary>列の見出し（No、氏名、帳票名、項目名、エラー内容）</summary>
        public static readonly string[] COLUMNS = { "No", "氏名", "帳票名", "項目名", "エラー内容" };
        /// <summary>
        /// Widths are listed in the same order as COLUMNS, and the constructor indexes both arrays
        /// with one i, so the two arrays must stay the same length.
        /// </summary>
        private static readonly int[] DEFAULT_WIDTHS = { 40, 120, 200, 200, 600 };

        private DataGridView grid = new DataGridView();
        /// <summary>
        /// Entry i is the error shown in grid row i.
        /// </summary>
        private List<SchemaErrorClass> errors = new List<SchemaErrorClass>();

        public UCErrorList_Sozok()
        {
            grid.Dock = DockStyle.Fill;
            grid.ReadOnly = true;
            // With no placeholder new-row, every grid row has a matching errors entry.
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.MultiSelect = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            for (int i = 0; i < COLUMNS.Length; i++)
            {
                grid.Columns.Add("col" + i, COLUMNS[i]);
                grid.Columns[i].Width = DEFAULT_WIDTHS[i];
                // Sorting stays off, so a row's index keeps matching its index in errors.
                grid.Columns[i].SortMode = DataGridViewColumnSortMode.NotSortable;
            }
            grid.CellDoubleClick += grid_CellDoubleClick;
            grid.KeyDown += grid_KeyDown;
            Controls.Add(grid);
        }

        /// <summary>エラーの数</summary>
        public int Count
        {
            get { return errors.Count; }
        }

        /// <summary>列の幅（設定の保存・復元）</summary>
        public int[] ColumnWidths
        {
            get
            {
                int[] widths = new int[COLUMNS.Length];
                for (int i = 0; i < widths.Length; i++)
                {
                    widths[i] = grid.Columns[i].Width;
                }
                return widths;
            }
            set
            {
                // A null array restores the defaults. A shorter array sets only its leading
                // columns and extra entries are ignored, so {50, 90} changes just No and 氏名.
                int[] widths = value ?? DEFAULT_WIDTHS;
                for (int i = 0; i < COLUMNS.Length && i < widths.Length; i++)
                {
                    grid.Columns[i].Width = widths[i];
                }
            }
        }

        /// <summary>セルに収まらない内容をツールチップで見せるか</summary>
        public bool ToolTipEnable
        {
            get { return grid.ShowCellToolTips; }
            set { grid.ShowCellToolTips = value; }
        }

        /// <summary>一覧を空にする</summary>
        public void Clear()
        {
            errors.Clear();
            grid.Rows.Clear();
        }

        /// <summary>エラーを１行足す（cells_ は列の順の表示文字列）</summary>
        public void Add(SchemaErrorClass error_, string[] cells_)
        {
            errors.Add(error_);
            grid.Rows.Add(cells_);
        }

        private void grid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on a column header gives RowIndex -1, which TyohyoOpen rejects.
            TyohyoOpen(e.RowIndex);
        }

        private void grid_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter && grid.CurrentRow != null)
            {
                // Marked handled so the grid does not also move the current row down on Enter.
                e.Handled = true;
                TyohyoOpen(grid.CurrentRow.Index);
            }
        }

        private void TyohyoOpen(int index_)
        {
            // Out-of-range rows and the case with no subscriber do nothing.
            if (index_ < 0 || index_ >= errors.Count || onTyohyoOpen_Sozok == null)
            {
                return;
            }
            SchemaErrorClass e = errors[index_];
            onTyohyoOpen_Sozok(e.ID, e.Kubun, e.Text, e.FieldNo, e.ViewIdx, e.Key1, e.Key2, e.SortNum);
        }
    }
}
