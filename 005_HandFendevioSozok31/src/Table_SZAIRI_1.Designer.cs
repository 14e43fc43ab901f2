using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 財産リスト（財産の種類 C2 ごとのタブに SZAIRI1 の明細。預貯金のボタンの無い版）の画面の部品と、その設定。
    /// タブ i（0〜7）の明細 rowList(i+1) は C2=i+1 の財産を C3 の順に出し、その上にボタンの並び buttonList2(i+1) と
    /// 「選択分のみ」の checkBox(i+1) を置く（どのタブのチェックも同じ絞り込み）。
    /// </summary>
    public partial class Table_SZAIRI_1
    {
        private IContainer components = null;
        public UltraTabControl ultraTabControl1;
        private UltraTabPageControl ultraTabPageControl1;
        private UltraTabPageControl ultraTabPageControl2;
        private UltraTabPageControl ultraTabPageControl3;
        private UltraTabPageControl ultraTabPageControl4;
        private UltraTabPageControl ultraTabPageControl5;
        private UltraTabPageControl ultraTabPageControl6;
        private UltraTabPageControl ultraTabPageControl7;
        private UltraTabPageControl ultraTabPageControl8;
        private RowList rowList1;
        private RowList rowList2;
        private RowList rowList3;
        private RowList rowList4;
        private RowList rowList5;
        private RowList rowList6;
        private RowList rowList7;
        private RowList rowList8;
        private ButtonList buttonList21;
        private ButtonList buttonList22;
        private ButtonList buttonList23;
        private ButtonList buttonList24;
        private ButtonList buttonList25;
        private ButtonList buttonList26;
        private ButtonList buttonList27;
        private ButtonList buttonList28;
        private CheckBox checkBox1;
        private CheckBox checkBox2;
        private CheckBox checkBox3;
        private CheckBox checkBox4;
        private CheckBox checkBox5;
        private CheckBox checkBox6;
        private CheckBox checkBox7;
        private CheckBox checkBox8;
        private laTextBox laTextBox1;
        private laComboBox laComboBox1;

        /// <summary>いま開いている入力（財産リスト・共有・被相続人の持分・金融機関）</summary>
        private CalculateSZAIRI.FormType camelFormType = CalculateSZAIRI.FormType.財産リスト;
        /// <summary>選択分のみ（C213≠0 の財産だけ）を出している</summary>
        private bool camelAllChaeckFlg;
        /// <summary>チェックを一括で替えている間（チェックの変更イベントを受けない）</summary>
        private bool isAllCheck;
        /// <summary>ボタンを押す前の計算のグループ・表（ボタンの後で戻す）</summary>
        private int camelCalculateGroup;
        private string camelCalculateDBName = string.Empty;
        /// <summary>画面を表示した（スキーマチェックからの移動はこの後）</summary>
        private bool IsShown;

        /// <summary>全計算の後の再表示（編集中のコントロールを外してから読み直す）</summary>
        public bool IsAllCalculateAfterReDraw { get; set; }

        /// <summary>いま開いている入力</summary>
        public CalculateSZAIRI.FormType IsFormType
        {
            get { return camelFormType; }
        }

        /// <summary>カーソルのある財産のキー（C1。無ければ -1）</summary>
        public int IsC1
        {
            get
            {
                DataRow row = GetActiveRow();
                return row == null ? -1 : (int)row["C1"];
            }
        }

        /// <summary>スキーマチェックから開いたとき、表示の後に移る項目・タブ・財産のキー（C1）</summary>
        public string IsMoveFieldName { get; set; }
        public int IsMoveTab { get; set; }
        public int IsKey2 { get; set; }

        public Table_SZAIRI_1()
        {
            InitializeComponent();
        }

        public Table_SZAIRI_1(DataManager D) : base(D)
        {
            InitializeComponent();
            this.D = D;
            IsFirstFieldNo = "SZAIRI_D_1_C101";
        }

        /// <summary>選んでいるタブの明細</summary>
        public override RowList IsActiveRowList
        {
            get
            {
                int index = ultraTabControl1.SelectedTab == null ? 0 : ultraTabControl1.SelectedTab.Index;
                return new RowList[] { rowList1, rowList2, rowList3, rowList4, rowList5, rowList6, rowList7, rowList8 }[Math.Max(index, 0)];
            }
        }

        /// <summary>ボタン・チェック・タブのイベントをつなぐ</summary>
        private void EventSetting()
        {
            foreach (ButtonList buttonList in new ButtonList[] { buttonList21, buttonList22, buttonList23, buttonList24, buttonList25, buttonList26, buttonList27, buttonList28 })
            {
                buttonList.onButtonClickBefore -= buttonList21_onButtonClickBefore;
                buttonList.onButtonClickBefore += buttonList21_onButtonClickBefore;
                buttonList.onButtonClickAfter -= buttonList21_onButtonClickAfter;
                buttonList.onButtonClickAfter += buttonList21_onButtonClickAfter;
                buttonList.onKyoIkkatuClick -= buttonList21_onKyoIkkatuClick;
                buttonList.onKyoIkkatuClick += buttonList21_onKyoIkkatuClick;
                buttonList.onKyoyuClick -= buttonList21_onKyoyuClick;
                buttonList.onKyoyuClick += buttonList21_onKyoyuClick;
                buttonList.onHisozokClick -= buttonList21_onHisozokClick;
                buttonList.onHisozokClick += buttonList21_onHisozokClick;
            }
            foreach (CheckBox checkBox in new CheckBox[] { checkBox1, checkBox2, checkBox3, checkBox4, checkBox5, checkBox6, checkBox7, checkBox8 })
            {
                checkBox.CheckedChanged -= checkBox1_CheckedChanged;
                checkBox.CheckedChanged += checkBox1_CheckedChanged;
            }
            ultraTabControl1.SelectedTabChanged -= ultraTabControl1_SelectedTabChanged;
            ultraTabControl1.SelectedTabChanged += ultraTabControl1_SelectedTabChanged;
        }

        /// <summary>
        /// スキーマチェックの誤りの項目へ移る：タブ tab_ の、キー（C1）が key2_ の財産（無ければ rowIndex_ 番目）の項目 fieldName_
        /// </summary>
        private void Schama_MoveField(string fieldName_, int key1_, int tab_, int key2_, int rowIndex_, bool isFocus_)
        {
            if (string.IsNullOrEmpty(fieldName_) || tab_ < 0 || tab_ >= ultraTabControl1.Tabs.Count) return;
            ultraTabControl1.SelectedTab = ultraTabControl1.Tabs[tab_];
            RowList rowList = IsActiveRowList;
            int index = rowIndex_;
            for (int i = 0; i < rowList.DataRows.Length; i++)
            {
                if ((int)rowList.DataRows[i]["C1"] == key2_) index = i;
            }
            if (isFocus_) rowList.Focus();
            rowList.meisai.MoveFieldNo(fieldName_, index);
            IsMoveFieldName = string.Empty;
        }

        /// <summary>カーソルのある財産の前に財産を挿入する（同じ種類の後ろの財産の C3 を1つずつずらす）</summary>
        private void EditInsertNew(DataManager D, DataRow row_)
        {
            if (row_ == null) return;
            int c2 = (int)row_["C2"];
            int c3 = (int)row_["C3"];
            DataRow[] rows = (D.T as DB).SZAIRI1.Select("C2=" + c2.ToString() + " AND C3>=" + c3.ToString(), "C3");
            for (int i = 0; i < rows.Length; i++) rows[i]["C3"] = c3 + i + 1;
            CalculateDefault.SZAIRI1Row_EditInsertNew(D, c2, c3);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Table_SZAIRI_1));
            this.components = new Container();
            this.ultraTabControl1 = new UltraTabControl();
            this.laTextBox1 = new laTextBox();
            this.laComboBox1 = new laComboBox();
            this.SuspendLayout();
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Visible = false;
            this.laComboBox1.Name = "laComboBox1";
            this.laComboBox1.Visible = false;
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            UltraTab[] tabs = new UltraTab[8];
            tabs[0] = Table_SZAIRI.MakeAssetTab(1, "土地", resources, out this.ultraTabPageControl1, out this.rowList1, out this.buttonList21, out this.checkBox1);
            tabs[1] = Table_SZAIRI.MakeAssetTab(2, "家屋", resources, out this.ultraTabPageControl2, out this.rowList2, out this.buttonList22, out this.checkBox2);
            tabs[2] = Table_SZAIRI.MakeAssetTab(3, "事業（農業）用財産", resources, out this.ultraTabPageControl3, out this.rowList3, out this.buttonList23, out this.checkBox3);
            tabs[3] = Table_SZAIRI.MakeAssetTab(4, "有価証券", resources, out this.ultraTabPageControl4, out this.rowList4, out this.buttonList24, out this.checkBox4);
            tabs[4] = Table_SZAIRI.MakeAssetTab(5, "現金・預貯金等", resources, out this.ultraTabPageControl5, out this.rowList5, out this.buttonList25, out this.checkBox5);
            tabs[5] = Table_SZAIRI.MakeAssetTab(6, "家庭用財産", resources, out this.ultraTabPageControl6, out this.rowList6, out this.buttonList26, out this.checkBox6);
            tabs[6] = Table_SZAIRI.MakeAssetTab(7, "その他の財産", resources, out this.ultraTabPageControl7, out this.rowList7, out this.buttonList27, out this.checkBox7);
            tabs[7] = Table_SZAIRI.MakeAssetTab(8, "債務・葬式費用", resources, out this.ultraTabPageControl8, out this.rowList8, out this.buttonList28, out this.checkBox8);
            this.ultraTabControl1.Tabs.AddRange(tabs);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.laTextBox1);
            this.Controls.Add(this.laComboBox1);
            this.ClientSize = new Size(920, 600);
            this.Name = "Table_SZAIRI_1";
            this.Text = "財産リスト";
            this.Load += new EventHandler(this.Table_SZAIRI_Load);
            this.Shown += new EventHandler(this.Table_SZAIRI_Shown);
            this.ResumeLayout(false);
        }
    }
}
