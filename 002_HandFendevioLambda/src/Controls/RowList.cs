/*
 * A scrollable list control built from three parts: a header Row, a detail Rows that repeats its
 * cells for each record in DataRows, and a footer Row. The design-time cell lists wrap each part's
 * own lists, so designer code adds cells straight into the parts. LayoutRows stacks the parts
 * vertically, or side by side when the detail is horizontal, and runs on load and on every ReDraw.
 */
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>明細の並べ方</summary>
    public enum MeisaiType
    {
        Normal,
        Horizontal,
        MeisaiPanel,
        PullDown,
    }

    /// <summary>
    /// 見出し・明細・合計の3つの行からなる一覧。セルはそれぞれの行が持つ。
    /// 明細（meisai）は DataRows のレコードごとに明細のセルを縦に繰り返す。見出しの下に明細、その下に合計を置く。
    /// </summary>
    public class RowList : UserControl
    {
        public Row header = new Row();
        public Rows meisai = new Rows();
        public Row footer = new Row();

        public RowList()
        {
            this.AutoScroll = true;
            // The order of adding sets the z-order; positions are set later by LayoutRows.
            this.Controls.Add(meisai);
            this.Controls.Add(footer);
            this.Controls.Add(header);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> HeaderCells
        {
            // Each get wraps header.Cells itself rather than a copy, so cells added by the
            // designer land in the row, and null items are skipped.
            get { return new DesignedCells<Cell>(header.Cells); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> MeisaiCells
        {
            get { return new DesignedCells<Cell>(meisai.Cells); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> FooterCells
        {
            get { return new DesignedCells<Cell>(footer.Cells); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> HeaderFixedCells
        {
            get { return new DesignedCells<FixedCell>(header.FixedCells); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> MeisaiFixedCells
        {
            get { return new DesignedCells<FixedCell>(meisai.FixedCells); }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<FixedCell> FooterFixedCells
        {
            get { return new DesignedCells<FixedCell>(footer.FixedCells); }
        }

        /// <summary>明細に表示するレコード</summary>
        [Browsable(false)]
        public DataRow[] DataRows
        {
            get { return meisai.DataRows; }
            set { meisai.DataRows = value; }
        }

        /// <summary>カーソルのある明細のレコードの位置</summary>
        public int CurrentRowNum
        {
            get { return meisai.CurrentRowNum; }
            set { meisai.CurrentRowNum = value; }
        }

        // デザイナの設定（表示は見出し・明細・合計の中身の大きさで決める）
        public MeisaiType GridType
        {
            // While IsHorizontal is set, the getter reports Horizontal whatever gridType holds.
            // Setting any other type clears IsHorizontal.
            get { return meisai.IsHorizontal ? MeisaiType.Horizontal : gridType; }
            set { gridType = value; meisai.IsHorizontal = value == MeisaiType.Horizontal; }
        }
        private MeisaiType gridType;
        public int DesignRowCount { get; set; }
        public int HeaderHeight { get; set; }
        public int HeaderWidth { get; set; }
        public int FooterHeight { get; set; }
        public int FooterWidth { get; set; }
        public int RowCursorWidth { get; set; }
        public int ColumnCursorHeight { get; set; }
        public bool ShowRowCursor { get; set; }
        public bool ShowColumnCursor { get; set; }
        public Color AlternatingRowColor { get; set; }

        /// <summary>見出し・明細・合計を上から並べる</summary>
        internal void LayoutRows()
        {
            // AutoScrollPosition is zero or negative, so adding it to each origin moves the parts
            // with the scroll.
            Point scroll = this.AutoScrollPosition;
            Size size = header.GetRowSizeEx();
            // Each part is sized from GetRowSizeEx plus one pixel. Example: a header measuring 300
            // by 40 is placed at the scroll origin as 301 by 41.
            header.SetBounds(scroll.X, scroll.Y, size.Width + 1, size.Height + 1);
            // In the vertical layout the detail starts at header.Bottom and the footer at the
            // detail's bottom. In the horizontal layout each part starts at the previous part's
            // Right, on the same top.
            Size meisaiSize = meisai.GetRowSizeEx();
            // 横に並べる明細は見出しの右に、合計はその右に置く
            if (meisai.IsHorizontal) meisai.SetBounds(header.Right, scroll.Y, meisaiSize.Width + 1, meisaiSize.Height + 1);
            else meisai.SetBounds(scroll.X, header.Bottom, meisaiSize.Width + 1, meisaiSize.Height + 1);
            size = footer.GetRowSizeEx();
            if (meisai.IsHorizontal) footer.SetBounds(meisai.Right, scroll.Y, size.Width + 1, size.Height + 1);
            else footer.SetBounds(scroll.X, meisai.Bottom, size.Width + 1, size.Height + 1);
        }

        /// <summary>見出し・明細の固定セルのうち明細の項目の列名（C101 など）だけのものを、その列の Caption にする（"表_D_n_C列" の表は表名＋n）</summary>
        public void SetCaptions(DataSet dataSet_)
        {
            // Example: S08800_D_1_C11 splits into four parts and looks up table S088001 and column
            // C11. Names of other shapes, and missing tables or columns, are skipped.
            foreach (Cell cell in meisai.Cells)
            {
                string[] parts = cell.FieldName.Split('_');
                DataTable table = (parts.Length == 4 && parts[1] == "D") ? dataSet_.Tables[parts[0] + parts[2]] : null;
                if (table == null || !table.Columns.Contains(parts[3])) continue;
                // Any header or detail fixed cell whose text is exactly the column name takes the
                // column's Caption. Replaced text no longer matches, so a repeated call usually
                // finds nothing to change.
                foreach (FixedCell fixedCell in header.FixedCells) if (fixedCell.Text == parts[3]) fixedCell.Text = table.Columns[parts[3]].Caption;
                foreach (FixedCell fixedCell in meisai.FixedCells) if (fixedCell.Text == parts[3]) fixedCell.Text = table.Columns[parts[3]].Caption;
            }
        }

        /// <summary>レコードが替わった後の表示し直し</summary>
        public void ReDraw()
        {
            // Layout runs before the invalidation so that each part repaints at its new bounds.
            LayoutRows();
            header.Invalidate();
            meisai.Invalidate();
            footer.Invalidate();
        }

        protected override void OnLoad(System.EventArgs e)
        {
            base.OnLoad(e);
            LayoutRows();
        }
    }

    /// <summary>
    /// 行のセルの一覧をデザイナのコードから足すときの入れ物。.resx に無いセル（GetObject が null）は足さない
    /// </summary>
    public class DesignedCells<T> : Collection<T> where T : class
    {
        public DesignedCells(System.Collections.Generic.IList<T> cells_) : base(cells_)
        {
        }

        protected override void InsertItem(int index, T item)
        {
            // Null items are dropped without notice, so the list can end up with fewer items than
            // the designer code added.
            if (item != null) base.InsertItem(index, item);
        }
    }
}
