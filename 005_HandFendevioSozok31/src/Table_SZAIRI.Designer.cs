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

        /// <summary>カーソルのある財産の前に財産を挿入する（同じ種類の後ろの財産の C3 を1つずつずらす）。カーソルがこのタブに無ければ最初に</summary>
        private void EditInsertNew(DataManager D, DataRow row_)
        {
            int c2 = ultraTabControl1.SelectedTab.Index + 1;
            int c3 = (row_ == null || (int)row_["C2"] != c2) ? 1 : (int)row_["C3"];
            DataRow[] rows = (D.T as DB).SZAIRI1.Select("C2=" + c2.ToString() + " AND C3>=" + c3.ToString(), "C3");
            for (int i = 0; i < rows.Length; i++) rows[i]["C3"] = c3 + i + 1;
            CalculateDefault.SZAIRI1Row_EditInsertNew(D, c2, c3);
        }

        /// <summary>
        /// 行の挿入：空の財産を（財産の無いタブでも）入れ、すぐ表示して入れた行にカーソルを置く。
        /// 入れる間は計算しない（空の財産を並べ替えない。入力があれば計算する）
        /// </summary>
        public override void EditInsert(DataManager D, FormMDIBase mdi_)
        {
            DataRow row = IsActiveRow;
            int rowIndex = (row == null || (int)row["C2"] != ultraTabControl1.SelectedTab.Index + 1) ? 0 : GetActiveRowIndex();
            bool invokeEvent = D.InvokeEvent;
            D.InvokeEvent = false;
            try
            {
                RowAdd(rowIndex, "SZAIRI1", GetActiveFldNo());
            }
            finally
            {
                D.InvokeEvent = invokeEvent;
            }
            AfterInsertRow(D, mdi_, IsActiveRowList, rowIndex, IsFirstFieldNo, "SZAIRI");
        }

        /// <summary>行の削除：入力中のセルを離れてから消し、消した後、カーソルの位置（最後を消したならその前）の財産をセルに出す</summary>
        public override void EditDelete(DataManager D, FormMDIBase mdi_)
        {
            if (this.Row != null) this.Row.ExecuteLeaveCell();
            int rowIndex = GetActiveRowIndex();
            string fno = GetActiveFldNo();
            base.EditDelete(D, mdi_);
            AfterDeleteRow(D, mdi_, IsActiveRowList, rowIndex, fno, "SZAIRI");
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
            DataRow other = SameKindNeighbour(row, step_);
            if (other == null) return;
            // 入れ替えの途中（同じ順番が2つある間）は計算しない
            bool invokeEvent = D.InvokeEvent;
            D.InvokeEvent = false;
            try
            {
                row["C3"] = other["C3"];
                other["C3"] = c3;
            }
            finally
            {
                D.InvokeEvent = invokeEvent;
            }
            // 計算しない書込みは変更に数えられない：セルの入力と同じく保存できるように
            D.Modified = true;
            if (step_ < 0) AfterUpRow(D, mdi_, IsActiveRowList, rowIndex, fno, "SZAIRI");
            else AfterDownRow(D, mdi_, IsActiveRowList, rowIndex, fno, "SZAIRI");
        }

        /// <summary>
        /// 同じ種類（C2）で順番（C3）が step_ だけ離れた、同じ細目（C100）で入力の有無も同じ財産（計算はこの順で番号を振り直すので、
        /// ほかの細目とは入れ替えても戻る）。無ければ null
        /// </summary>
        private DataRow SameKindNeighbour(DataRow row_, int step_)
        {
            if (row_ == null) return null;
            bool isEmpty = (D.T as DB).SZAIRI1.Select("C1=" + row_["C1"].ToString() + " AND " + SozokCommonCls.SZAIRI1_Where1).Length > 0;
            DataRow[] other = (D.T as DB).SZAIRI1.Select("C2=" + row_["C2"].ToString() + " AND C3=" + ((int)row_["C3"] + step_).ToString()
                + " AND C100=" + row_["C100"].ToString() + " AND " + (isEmpty ? SozokCommonCls.SZAIRI1_Where1 : SozokCommonCls.SZAIRI1_Where));
            return other.Length == 1 ? other[0] : null;
        }

        /// <summary>選んでいるタブを読み直し、計算が財産を並べ替えた（C3）ときは、カーソルを同じ財産に置く</summary>
        private void FollowOrder()
        {
            Rows meisai = IsActiveRowList.meisai;
            DataRow row = GetActiveRow();
            string fno = GetActiveFldNo();
            RowReDraw();
            int index = Array.IndexOf(meisai.DataRows, row);
            if (index >= 0 && index != meisai.CurrentRowNum && fno.Length > 0) meisai.MoveFieldNo(fno, index);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>財産の種類 no_（1〜8）のタブ：ボタンの並び・「選択分のみ」・明細（セルはリソースの rowList(no_).*）。財産リストの2つの版が使う</summary>
        internal static UltraTab MakeAssetTab(int no_, string text_, ComponentResourceManager resources_, out UltraTabPageControl page_, out RowList rowList_, out ButtonList buttonList_, out CheckBox checkBox_)
        {
            page_ = new UltraTabPageControl();
            rowList_ = new RowList();
            buttonList_ = new ButtonList();
            checkBox_ = new CheckBox();
            buttonList_.Name = "buttonList2" + no_.ToString();
            buttonList_.Location = new Point(0, 0);
            buttonList_.Size = new Size(560, 28);
            checkBox_.Name = "checkBox" + no_.ToString();
            checkBox_.Text = "選択分のみ";
            checkBox_.Location = new Point(570, 4);
            checkBox_.AutoSize = true;
            string name = "rowList" + no_.ToString();
            rowList_.Name = name;
            rowList_.Location = new Point(0, 32);
            rowList_.Size = new Size(900, 520);
            rowList_.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rowList_.GridType = MeisaiType.Normal;
            for (int index = 0; resources_.GetObject(name + ".HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                rowList_.HeaderFixedCells.Add((FixedCell)resources_.GetObject(name + ".HeaderFixedCells" + (index == 0 ? string.Empty : index.ToString())));
            for (int index = 0; resources_.GetObject(name + ".MeisaiCells" + (index == 0 ? string.Empty : index.ToString())) != null; index++)
                rowList_.MeisaiCells.Add((Cell)resources_.GetObject(name + ".MeisaiCells" + (index == 0 ? string.Empty : index.ToString())));
            page_.Controls.Add(buttonList_);
            page_.Controls.Add(checkBox_);
            page_.Controls.Add(rowList_);
            UltraTab tab = new UltraTab();
            tab.TabPage = page_;
            tab.Text = text_;
            return tab;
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
            tabs[0] = MakeAssetTab(1, "土地", resources, out this.ultraTabPageControl1, out this.rowList1, out this.buttonList21, out this.checkBox1);
            tabs[1] = MakeAssetTab(2, "家屋", resources, out this.ultraTabPageControl2, out this.rowList2, out this.buttonList22, out this.checkBox2);
            tabs[2] = MakeAssetTab(3, "事業（農業）用財産", resources, out this.ultraTabPageControl3, out this.rowList3, out this.buttonList23, out this.checkBox3);
            tabs[3] = MakeAssetTab(4, "有価証券", resources, out this.ultraTabPageControl4, out this.rowList4, out this.buttonList24, out this.checkBox4);
            tabs[4] = MakeAssetTab(5, "現金・預貯金等", resources, out this.ultraTabPageControl5, out this.rowList5, out this.buttonList25, out this.checkBox5);
            tabs[5] = MakeAssetTab(6, "家庭用財産", resources, out this.ultraTabPageControl6, out this.rowList6, out this.buttonList26, out this.checkBox6);
            tabs[6] = MakeAssetTab(7, "その他の財産", resources, out this.ultraTabPageControl7, out this.rowList7, out this.buttonList27, out this.checkBox7);
            tabs[7] = MakeAssetTab(8, "債務・葬式費用", resources, out this.ultraTabPageControl8, out this.rowList8, out this.buttonList28, out this.checkBox8);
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
            // 財産の無いタブで開いたとき・ほかの画面から戻ったときも（セルに入らないので）メニューに行の挿入を出す
            EventHandler emptyTabState = (s, e) => { if (IsActiveRowList.DataRows.Length == 0) StateChange(); };
            this.Shown += emptyTabState;
            this.Activated += emptyTabState;
            // Mono はメイン画面のタブで切り替えたとき、この画面の Activated を起こさない（メイン画面の MdiChildActivate だけ）
            EventHandler mdiChildActivate = (s, e) => { if (MdiParent != null && MdiParent.ActiveMdiChild == this) emptyTabState(s, e); };
            this.Load += (s, e) => { if (MdiParent != null) MdiParent.MdiChildActivate += mdiChildActivate; };
            this.FormClosed += (s, e) => { if (MdiParent != null) MdiParent.MdiChildActivate -= mdiChildActivate; };
            this.ResumeLayout(false);
        }
    }
}
