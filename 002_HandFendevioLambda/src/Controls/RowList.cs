using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Controls
{
    /// <summary>
    /// 見出し・明細・合計の3つの行からなる一覧。セルはそれぞれの行が持つ。
    /// </summary>
    public class RowList : UserControl
    {
        private Row header = new Row();
        private Rows meisai = new Rows();
        private Row footer = new Row();

        public RowList()
        {
            header.Dock = DockStyle.Top;
            footer.Dock = DockStyle.Bottom;
            meisai.Dock = DockStyle.Fill;
            this.Controls.Add(meisai);
            this.Controls.Add(footer);
            this.Controls.Add(header);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> HeaderCells
        {
            get { return header.Cells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> MeisaiCells
        {
            get { return meisai.Cells; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public Collection<Cell> FooterCells
        {
            get { return footer.Cells; }
        }
    }
}
