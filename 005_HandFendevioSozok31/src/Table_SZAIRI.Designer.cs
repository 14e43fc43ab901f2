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
    /// 財産リスト（財産の種類 C2 ごとのタブに SZAIRI1 の明細）の画面の部品と、その設定。
    /// タブ i（0〜7）の明細 rowList(i+1) は C2=i+1 の財産を C3 の順に出し、その上にボタンの並び buttonList2(i+1) と
    /// 「選択分のみ」の checkBox(i+1) を置く（どのタブのチェックも同じ絞り込み）。
    /// </summary>
    public partial class Table_SZAIRI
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
        private laButton laButton1;
        private laButton laButton2;
        private laButton laButton3;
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

        public Table_SZAIRI()
        {
            InitializeComponent();
        }

        public Table_SZAIRI(DataManager D) : base(D)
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
                buttonList.onKinyuClick -= button_onKinyuClick;
                buttonList.onKinyuClick += button_onKinyuClick;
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

        /// <summary>カーソルのある財産を同じ種類の中で1つ上へ（C3 を前の財産と入れ替える）</summary>
        public override void EditUp(DataManager D, FormMDIBase mdi_)
        {
            SwapOrder(D, mdi_, -1);
        }

        /// <summary>カーソルのある財産を同じ種類の中で1つ下へ</summary>
        public override void EditDown(DataManager D, FormMDIBase mdi_)
        {
            SwapOrder(D, mdi_, 1);
        }

        /// <summary>同じ種類（C2）で順番（C3）が step_ だけ離れた財産と順番を入れ替え、移した財産にカーソルを置く</summary>
        private void SwapOrder(DataManager D, FormMDIBase mdi_, int step_)
        {
            DataRow row = IsActiveRow;
            if (row == null || D.IsReadOnly) return;
            string fno = mdi_.GetActiveFldNo();
            int rowIndex = mdi_.GetActiveRowIndex();
            int c3 = (int)row["C3"];
            DataRow[] other = (D.T as DB).SZAIRI1.Select("C2=" + row["C2"].ToString() + " AND C3=" + (c3 + step_).ToString());
            if (other.Length != 1) return;
            // 入れ替えの途中（同じ順番が2つある間）は計算しない
            bool invokeEvent = D.InvokeEvent;
            D.InvokeEvent = false;
            try
            {
                row["C3"] = other[0]["C3"];
                other[0]["C3"] = c3;
            }
            finally
            {
                D.InvokeEvent = invokeEvent;
            }
            if (step_ < 0) AfterUpRow(D, mdi_, IsActiveRowList, rowIndex, fno, "SZAIRI");
            else AfterDownRow(D, mdi_, IsActiveRowList, rowIndex, fno, "SZAIRI");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(Table_SZAIRI));
            this.components = new Container();
            this.ultraTabControl1 = new UltraTabControl();
            this.laTextBox1 = new laTextBox();
            this.laComboBox1 = new laComboBox();
            this.laButton1 = new laButton();
            this.laButton2 = new laButton();
            this.laButton3 = new laButton();
            this.SuspendLayout();
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Visible = false;
            this.laComboBox1.Name = "laComboBox1";
            this.laComboBox1.Visible = false;
            this.laButton1.Name = "laButton1";
            this.laButton2.Name = "laButton2";
            this.laButton3.Name = "laButton3";
            this.ultraTabControl1.Name = "ultraTabControl1";
            this.ultraTabControl1.Dock = DockStyle.Fill;
            UltraTab[] tabs = new UltraTab[8];
            this.ultraTabPageControl1 = new UltraTabPageControl();
            this.rowList1 = new RowList();
            this.buttonList21 = new ButtonList();
            this.checkBox1 = new CheckBox();
            this.buttonList21.Name = "buttonList21";
            this.buttonList21.Location = new Point(0, 0);
            this.buttonList21.Size = new Size(560, 28);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Text = "選択分のみ";
            this.checkBox1.Location = new Point(570, 4);
            this.checkBox1.AutoSize = true;
            this.rowList1.Name = "rowList1";
            this.rowList1.Location = new Point(0, 32);
            this.rowList1.Size = new Size(900, 520);
            this.rowList1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList1.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList1.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList1.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList1.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList1.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList1.MeisaiCells.Add((Cell)resources.GetObject("rowList1.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl1.Controls.Add(this.buttonList21);
            this.ultraTabPageControl1.Controls.Add(this.checkBox1);
            this.ultraTabPageControl1.Controls.Add(this.rowList1);
            tabs[0] = new UltraTab();
            tabs[0].TabPage = this.ultraTabPageControl1;
            tabs[0].Text = "土地";
            this.ultraTabPageControl2 = new UltraTabPageControl();
            this.rowList2 = new RowList();
            this.buttonList22 = new ButtonList();
            this.checkBox2 = new CheckBox();
            this.buttonList22.Name = "buttonList22";
            this.buttonList22.Location = new Point(0, 0);
            this.buttonList22.Size = new Size(560, 28);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Text = "選択分のみ";
            this.checkBox2.Location = new Point(570, 4);
            this.checkBox2.AutoSize = true;
            this.rowList2.Name = "rowList2";
            this.rowList2.Location = new Point(0, 32);
            this.rowList2.Size = new Size(900, 520);
            this.rowList2.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList2.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList2.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList2.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList2.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList2.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList2.MeisaiCells.Add((Cell)resources.GetObject("rowList2.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl2.Controls.Add(this.buttonList22);
            this.ultraTabPageControl2.Controls.Add(this.checkBox2);
            this.ultraTabPageControl2.Controls.Add(this.rowList2);
            tabs[1] = new UltraTab();
            tabs[1].TabPage = this.ultraTabPageControl2;
            tabs[1].Text = "家屋";
            this.ultraTabPageControl3 = new UltraTabPageControl();
            this.rowList3 = new RowList();
            this.buttonList23 = new ButtonList();
            this.checkBox3 = new CheckBox();
            this.buttonList23.Name = "buttonList23";
            this.buttonList23.Location = new Point(0, 0);
            this.buttonList23.Size = new Size(560, 28);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Text = "選択分のみ";
            this.checkBox3.Location = new Point(570, 4);
            this.checkBox3.AutoSize = true;
            this.rowList3.Name = "rowList3";
            this.rowList3.Location = new Point(0, 32);
            this.rowList3.Size = new Size(900, 520);
            this.rowList3.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList3.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList3.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList3.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList3.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList3.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList3.MeisaiCells.Add((Cell)resources.GetObject("rowList3.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl3.Controls.Add(this.buttonList23);
            this.ultraTabPageControl3.Controls.Add(this.checkBox3);
            this.ultraTabPageControl3.Controls.Add(this.rowList3);
            tabs[2] = new UltraTab();
            tabs[2].TabPage = this.ultraTabPageControl3;
            tabs[2].Text = "事業（農業）用財産";
            this.ultraTabPageControl4 = new UltraTabPageControl();
            this.rowList4 = new RowList();
            this.buttonList24 = new ButtonList();
            this.checkBox4 = new CheckBox();
            this.buttonList24.Name = "buttonList24";
            this.buttonList24.Location = new Point(0, 0);
            this.buttonList24.Size = new Size(560, 28);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Text = "選択分のみ";
            this.checkBox4.Location = new Point(570, 4);
            this.checkBox4.AutoSize = true;
            this.rowList4.Name = "rowList4";
            this.rowList4.Location = new Point(0, 32);
            this.rowList4.Size = new Size(900, 520);
            this.rowList4.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList4.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList4.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList4.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList4.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList4.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList4.MeisaiCells.Add((Cell)resources.GetObject("rowList4.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl4.Controls.Add(this.buttonList24);
            this.ultraTabPageControl4.Controls.Add(this.checkBox4);
            this.ultraTabPageControl4.Controls.Add(this.rowList4);
            tabs[3] = new UltraTab();
            tabs[3].TabPage = this.ultraTabPageControl4;
            tabs[3].Text = "有価証券";
            this.ultraTabPageControl5 = new UltraTabPageControl();
            this.rowList5 = new RowList();
            this.buttonList25 = new ButtonList();
            this.checkBox5 = new CheckBox();
            this.buttonList25.Name = "buttonList25";
            this.buttonList25.Location = new Point(0, 0);
            this.buttonList25.Size = new Size(560, 28);
            this.checkBox5.Name = "checkBox5";
            this.checkBox5.Text = "選択分のみ";
            this.checkBox5.Location = new Point(570, 4);
            this.checkBox5.AutoSize = true;
            this.rowList5.Name = "rowList5";
            this.rowList5.Location = new Point(0, 32);
            this.rowList5.Size = new Size(900, 520);
            this.rowList5.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList5.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList5.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList5.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList5.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList5.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList5.MeisaiCells.Add((Cell)resources.GetObject("rowList5.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl5.Controls.Add(this.buttonList25);
            this.ultraTabPageControl5.Controls.Add(this.checkBox5);
            this.ultraTabPageControl5.Controls.Add(this.rowList5);
            tabs[4] = new UltraTab();
            tabs[4].TabPage = this.ultraTabPageControl5;
            tabs[4].Text = "現金・預貯金等";
            this.ultraTabPageControl6 = new UltraTabPageControl();
            this.rowList6 = new RowList();
            this.buttonList26 = new ButtonList();
            this.checkBox6 = new CheckBox();
            this.buttonList26.Name = "buttonList26";
            this.buttonList26.Location = new Point(0, 0);
            this.buttonList26.Size = new Size(560, 28);
            this.checkBox6.Name = "checkBox6";
            this.checkBox6.Text = "選択分のみ";
            this.checkBox6.Location = new Point(570, 4);
            this.checkBox6.AutoSize = true;
            this.rowList6.Name = "rowList6";
            this.rowList6.Location = new Point(0, 32);
            this.rowList6.Size = new Size(900, 520);
            this.rowList6.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList6.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList6.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList6.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList6.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList6.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList6.MeisaiCells.Add((Cell)resources.GetObject("rowList6.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl6.Controls.Add(this.buttonList26);
            this.ultraTabPageControl6.Controls.Add(this.checkBox6);
            this.ultraTabPageControl6.Controls.Add(this.rowList6);
            tabs[5] = new UltraTab();
            tabs[5].TabPage = this.ultraTabPageControl6;
            tabs[5].Text = "家庭用財産";
            this.ultraTabPageControl7 = new UltraTabPageControl();
            this.rowList7 = new RowList();
            this.buttonList27 = new ButtonList();
            this.checkBox7 = new CheckBox();
            this.buttonList27.Name = "buttonList27";
            this.buttonList27.Location = new Point(0, 0);
            this.buttonList27.Size = new Size(560, 28);
            this.checkBox7.Name = "checkBox7";
            this.checkBox7.Text = "選択分のみ";
            this.checkBox7.Location = new Point(570, 4);
            this.checkBox7.AutoSize = true;
            this.rowList7.Name = "rowList7";
            this.rowList7.Location = new Point(0, 32);
            this.rowList7.Size = new Size(900, 520);
            this.rowList7.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList7.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList7.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList7.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList7.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList7.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList7.MeisaiCells.Add((Cell)resources.GetObject("rowList7.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl7.Controls.Add(this.buttonList27);
            this.ultraTabPageControl7.Controls.Add(this.checkBox7);
            this.ultraTabPageControl7.Controls.Add(this.rowList7);
            tabs[6] = new UltraTab();
            tabs[6].TabPage = this.ultraTabPageControl7;
            tabs[6].Text = "その他の財産";
            this.ultraTabPageControl8 = new UltraTabPageControl();
            this.rowList8 = new RowList();
            this.buttonList28 = new ButtonList();
            this.checkBox8 = new CheckBox();
            this.buttonList28.Name = "buttonList28";
            this.buttonList28.Location = new Point(0, 0);
            this.buttonList28.Size = new Size(560, 28);
            this.checkBox8.Name = "checkBox8";
            this.checkBox8.Text = "選択分のみ";
            this.checkBox8.Location = new Point(570, 4);
            this.checkBox8.AutoSize = true;
            this.rowList8.Name = "rowList8";
            this.rowList8.Location = new Point(0, 32);
            this.rowList8.Size = new Size(900, 520);
            this.rowList8.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.rowList8.GridType = MeisaiType.Normal;
            for (int index = 0; resources.GetObject("rowList8.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList8.HeaderFixedCells.Add((FixedCell)resources.GetObject("rowList8.HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources.GetObject("rowList8.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                this.rowList8.MeisaiCells.Add((Cell)resources.GetObject("rowList8.MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            this.ultraTabPageControl8.Controls.Add(this.buttonList28);
            this.ultraTabPageControl8.Controls.Add(this.checkBox8);
            this.ultraTabPageControl8.Controls.Add(this.rowList8);
            tabs[7] = new UltraTab();
            tabs[7].TabPage = this.ultraTabPageControl8;
            tabs[7].Text = "債務・葬式費用";
            this.ultraTabControl1.Tabs.AddRange(tabs);
            this.Controls.Add(this.ultraTabControl1);
            this.Controls.Add(this.laTextBox1);
            this.Controls.Add(this.laComboBox1);
            this.Controls.Add(this.laButton1);
            this.Controls.Add(this.laButton2);
            this.Controls.Add(this.laButton3);
            this.ClientSize = new Size(920, 600);
            this.Name = "Table_SZAIRI";
            this.Text = "財産リスト";
            this.Load += new EventHandler(this.Table_SZAIRI_Load);
            this.Shown += new EventHandler(this.Table_SZAIRI_Shown);
            this.ResumeLayout(false);
        }
    }
}
