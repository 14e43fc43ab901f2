using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31.FormSelectSub;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 贈与税の申告書（Z00000）の画面の部品の組立て：受贈者（KSA0101 の C2）ごとに、第一表（KSA010：
    /// rowList1 本表・rowList2 特例の取得財産（特例税率、C101）・rowList10 一般の取得財産（一般税率、C111）：CalculateZ01000 のとおり）、第一表の二（KSA011：rowList3）、
    /// 第二表（KSA020：rowList4 贈与者ごと・rowList5 取得財産）、第三表（KSA030：rowList6・rowList7）の4つのタブ。
    /// 入力のコントロールは画面に置く（行がセルに入るときに探して使う）。セルは .resx にある分だけ足す。
    /// </summary>
    public partial class Table_Z00000
    {
        #region "Controls"

        private System.ComponentModel.IContainer components;
        public UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private RowList rowList1;
        private RowList rowList2;
        private RowList rowList3;
        private RowList rowList4;
        private RowList rowList5;
        private RowList rowList6;
        private RowList rowList7;
        private RowList rowList10;
        private laTextBox laTextBox1;
        private laButton laButton1;
        private laButton laButton3;

        /// <summary>種類・細目のコード一覧を開いている間 true（特例の取得財産・一般の取得財産のボタン）</summary>
        private bool camelIsShowForm1;
        private bool camelIsShowForm3;

        #endregion

        /// <summary>
        /// 受贈者 C2_（KSA0101 の C2。贈与税の申告書の選択画面で選んだもの）の申告書の画面
        /// </summary>
        public Table_Z00000(DataManager D, int C2_) : base(D)
        {
            this.InitializeComponent();
            this.D = D;
            this.IsCode = C2_;
            this.ultraTabControl1.SelectedTabChanged += new SelectedTabChangedEventHandler(ultraTabControl1_SelectedTabChanged);
            this.laButton1.Click += new System.EventHandler(laButton1_Click);
            this.laButton3.Click += new System.EventHandler(laButton3_Click);
        }

        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            this.IsSelectTab = e.Tab.Index;
            this.IsSelectTabKey = e.Tab.Key;
            this.StateChange();
        }

        private void laButton3_Click(object sender, System.EventArgs e)
        {
            this.laButton3Click_ShowForm();
        }

        /// <summary>
        /// 受贈者の各表のレコードを表組に読む。計算が受贈者を知るよう KSA010_T_1_1_1 にキーを書く
        /// </summary>
        public override void DBReDraw()
        {
            if (IsCode == 0) return;
            DB db = D.T as DB;
            string where = "C2=" + IsCode.ToString();
            D["KSA010_T_1_1_1"].ESS = IsCode.ToString();
            rowList1.DataRows = db.KSA0101.Select(where, "");
            rowList2.DataRows = db.KSA0102.Select(where, "C5");
            rowList10.DataRows = db.KSA0103.Select(where, "C5");
            rowList3.DataRows = db.KSA0111.Select(where, "C1");
            // 第二表は贈与者（C3）ごと：本表は C4 の順、取得財産は贈与者ごとに C5 の順
            rowList4.DataRows = db.KSA0201.Select(where, "C4");
            rowList5.DataRows = db.KSA0202.Select(where, "C3, C5");
            rowList6.DataRows = db.KSA0301.Select(where, "");
            rowList7.DataRows = db.KSA0302.Select(where, "C3, C4");
            // 行は描き直すだけ（つなぎ直すと入力コントロールが隠れる：セルに入ったときの再表示（FormMDIBase_EnterCell）でキーを失う）
            ReDraw();
        }

        /// <summary>
        /// 表組 kind_（1 特例の取得財産 KSA0102 の rowList2、3 一般の取得財産 KSA0103 の rowList10）の rownum_ 番目の
        /// レコードの C500 に、種類・細目のコード一覧で選んだコードを入力として書く（表の変更が計算を呼ぶ）。
        /// fno_ はボタンを押したときの項目（その表の C501）
        /// </summary>
        private void SetC500(string fno_, int rownum_, int c500_, int kind_)
        {
            RowList rowList = kind_ == 1 ? rowList2 : rowList10;
            string field = kind_ == 1 ? "KSA010_D_2_C500" : "KSA010_D_3_C500";
            if (rowList.DataRows == null || rownum_ < 0 || rownum_ >= rowList.DataRows.Length) return;
            new DataItem(D, field, rowList.DataRows[rownum_], "C500").SC = c500_.ToString();
            this.ReDraw();
        }

        /// <summary>
        /// 入力された種類・細目のコード c500_ を確かめる。コード一覧（FormKSA000Select）にあればそのコード、
        /// 無ければ 0 を返す。fno_ は入力された項目（KSA010_D_2・D_3、KSA020_D_2 の C500。一覧は同じ）
        /// </summary>
        private int DenshiCode(int c500_, string fno_)
        {
            return FormKSA000Select.GetCodeName(c500_) != string.Empty ? c500_ : 0;
        }

        /// <summary>
        /// 種類・細目のコード一覧を開く前に、入力中のセルを確定してエディタを外す（一覧から戻ったとき、
        /// 選んだコードを書く行の値が入力中の値で上書きされないように）
        /// </summary>
        private void SubFormItemClear()
        {
            this.LeaveCell();
        }

        /// <summary>.resx の name, name1, name2, ... を順に返す（無くなったところで終わる）</summary>
        private static System.Collections.Generic.IEnumerable<T> ResourceItems<T>(ComponentResourceManager resources_, string name_) where T : class
        {
            for (int index = 0; ; index++)
            {
                T item = resources_.GetObject(name_ + (index == 0 ? string.Empty : index.ToString())) as T;
                if (item == null) yield break;
                yield return item;
            }
        }

        private RowList NewRowList(ComponentResourceManager resources_, string name_, int y_, int height_)
        {
            RowList rowList = new RowList();
            rowList.Name = name_;
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources_, name_ + ".HeaderFixedCells")) rowList.HeaderFixedCells.Add(cell);
            foreach (FixedCell cell in ResourceItems<FixedCell>(resources_, name_ + ".MeisaiFixedCells")) rowList.MeisaiFixedCells.Add(cell);
            foreach (Cell cell in ResourceItems<Cell>(resources_, name_ + ".MeisaiCells")) rowList.MeisaiCells.Add(cell);
            rowList.Location = new Point(0, y_);
            rowList.Size = new Size(800, height_);
            return rowList;
        }

        private UltraTabPageControl NewTab(UltraTab[] tabs_, int index_, string key_, string text_, params RowList[] rowLists_)
        {
            UltraTabPageControl page = new UltraTabPageControl();
            page.AutoScroll = true;
            foreach (RowList rowList in rowLists_) page.Controls.Add(rowList);
            tabs_[index_] = new UltraTab();
            tabs_[index_].Key = key_;
            tabs_[index_].TabPage = page;
            tabs_[index_].Text = text_;
            return page;
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Table_Z00000));
            this.components = new Container();
            this.SuspendLayout();
            this.ultraTabSharedControlsPage1 = new UltraTabSharedControlsPage();
            this.ultraTabControl1 = new UltraTabControl();
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            this.ultraTabControl1.SharedControlsPage = this.ultraTabSharedControlsPage1;
            this.rowList1 = NewRowList(resources, "rowList1", 0, 120);
            this.rowList2 = NewRowList(resources, "rowList2", 120, 180);
            this.rowList10 = NewRowList(resources, "rowList10", 300, 180);
            this.rowList3 = NewRowList(resources, "rowList3", 0, 480);
            this.rowList4 = NewRowList(resources, "rowList4", 0, 160);
            this.rowList5 = NewRowList(resources, "rowList5", 160, 320);
            this.rowList6 = NewRowList(resources, "rowList6", 0, 160);
            this.rowList7 = NewRowList(resources, "rowList7", 160, 320);
            UltraTab[] tabs = new UltraTab[4];
            this.ultraTabPageControl1 = NewTab(tabs, 0, "KSA010", "第一表", this.rowList1, this.rowList2, this.rowList10);
            this.ultraTabPageControl2 = NewTab(tabs, 1, "KSA011", "第一表の二", this.rowList3);
            this.ultraTabPageControl3 = NewTab(tabs, 2, "KSA020", "第二表", this.rowList4, this.rowList5);
            this.ultraTabPageControl4 = NewTab(tabs, 3, "KSA030", "第三表", this.rowList6, this.rowList7);
            this.ultraTabControl1.Tabs.AddRange(tabs);
            // メイン画面は画面の直下のタブ（その見出し）で印刷プレビューの表を決める
            this.Controls.Add(this.ultraTabControl1);
            this.laTextBox1 = new laTextBox(); this.laTextBox1.Name = "laTextBox1"; this.laTextBox1.Visible = false; this.Controls.Add(this.laTextBox1);
            this.laButton1 = new laButton(); this.laButton1.Name = "laButton1"; this.laButton1.Text = "…"; this.rowList2.meisai.Controls.Add(this.laButton1);
            this.laButton3 = new laButton(); this.laButton3.Name = "laButton3"; this.laButton3.Text = "…"; this.rowList10.meisai.Controls.Add(this.laButton3);
            this.panel1.Dock = DockStyle.Fill;
            this.ClientSize = new Size(820, 560);
            this.Name = "Table_Z00000";
            this.Text = "贈与税";
            this.ResumeLayout(false);
        }
    }
}
