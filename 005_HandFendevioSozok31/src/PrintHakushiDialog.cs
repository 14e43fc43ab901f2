/*
 * Drives a blank-paper print dialog for inheritance and gift tax forms, built on
 * SozokuPrintHakushiDialog, and adds the form-specific rules the base dialog asks for through
 * overrides. On Load it fills the grids of forms, retitles some rows and pulls saved options from
 * ConfigManager. IsID decides which form IDs each grid shows, and onSelectAll decides which ones
 * have data. IsRange and RangeButtonClick both build the per-person list through GetRangeDataRows
 * and keep the choices in RangeSelection and RangeKeys, which IsPrintHantei reads. Before
 * printing, OnBeforePrint reorders the documents of two grids. Options are written back on close
 * or before printing, and the print-position settings are handed to the embedded UCInjiSettei
 * control.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Collections;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda.Print;
using Hand.Fendevio.Sozok31.Print;
using System.Drawing;

namespace Hand.Fendevio.Sozok31
{
    public partial class PrintHakushiDialog : Print.SozokuPrintHakushiDialog
    {
        // 印字設定タブを初めて表示した時に、フォーカスが当たらないためのチェック
        private bool _Setting;

        /// <summary>
        /// Runs InitializeComponent before anything else because the grids, tab controls and
        /// ucInjiSettei1 that the later lines and the handlers use are only created there.
        /// </summary>
        public PrintHakushiDialog()
        {
            InitializeComponent();
            
            // _Setting stays true from here until PrintHakushiDialog_Shown clears it. While it is
            // true, tabPrint_SelectedTabChanged does not move focus into the print-settings
            // control, so tab changes made during construction and loading leave focus alone.
            _Setting = true;

            // Tells the base dialog which print-data library to use for this form set. It is set
            // in the constructor so the value is in place before Load or any print call reads it.
            base.PRINTDATADLL = "SozokPrn31.dll";

            // The base dialog raises onRangeButtonClick with a form ID and title when a row's
            // range button is pressed, and RangeButtonClick turns that into the selection dialog.
            this.onRangeButtonClick += new RangeButtonClick(RangeButtonClick);

            // This subscription is made in code and not in the designer, unlike tabPrintList's
            // handler. It fires for the outer tab control that holds the print list and the
            // print-settings page.
            tabPrint.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(tabPrint_SelectedTabChanged);
        }

        /// <summary>
        /// Gives keyboard focus to the print-settings control when the tab at index 4 is selected,
        /// but only after the form has been shown (_Setting false). Tab changes that happen before
        /// Shown are ignored.
        /// </summary>
        private void tabPrint_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // 印字設定タブを初めて表示した時に、フォーカスが当たらないためのチェック
            if (e.Tab.Index == 4 && !_Setting)
            {
                ucInjiSettei1.Focus();
                // Focus alone lands on the user control itself, so FocusSetting is also given the
                // index of the inner tab that is currently selected, which lets that control put
                // focus on a field of the page the user sees.
                ucInjiSettei1.FocusSetting(ucInjiSettei1.ultraTabControl1.SelectedTab.Index);
            }
        }
        
        /// <summary>
        /// マイナンバー含む帳票が印刷対象か判定
        /// </summary>
        /// <param name="DataGridView_"></param>
        /// <returns></returns>
        protected override bool IsMyNumberPrint(HandDataGridView DataGridView_)
        {
            // When GetPassword returns an empty string, the method returns false at once and reads
            // no rows.
            if (DataManager.CipherD.GetPassword() == string.Empty) return false;

            // Walks every row of the grid and returns true at the first row that is both checked
            // and enabled by its matching page option. Only the three IDs in the switch can give
            // true; any other row is passed over.
            foreach (DataGridViewRow _row in DataGridView_.Rows)
            {
                // The ItemKey cell is expected to hold a value in every row. ToString is called on
                // it with no null check, unlike the checkbox cell below.
                switch (_row.Cells[(int)DataGridCol.ItemKey].Value.ToString())
                {
                    case "S010S0":
                        // The checkbox cell can be null for a row that was never ticked, so the
                        // null test must come before the unboxing cast, or the cast would throw.
                        // The page option on ucInjiSettei1 must also be checked. For example, a
                        // ticked S010S0 row with ckS010S0_Page off does not count.
                        if (_row.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)_row.Cells[(int)DataGridCol.Checkbox].Value
                             && this.ucInjiSettei1.ckS010S0_Page.Checked)
                            return true;
                        break;
                    case "S010F1":
                        if (_row.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)_row.Cells[(int)DataGridCol.Checkbox].Value
                             && this.ucInjiSettei1.ckS010F1_Page.Checked)
                            return true;
                        break;
                    case "TEZ020":
                        if (_row.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)_row.Cells[(int)DataGridCol.Checkbox].Value
                             && this.ucInjiSettei1.ckTEZ020_Page.Checked)
                            return true;
                        break;
                }
            }

            // Reached when no row passed, and also when the grid has no rows.
            return false;
        }

        /// <summary>
        /// Single-row form of the grid overload above, with the same three IDs, the same password
        /// check and the same page options, so a caller can test one row without walking the whole
        /// grid.
        /// </summary>
        protected override bool IsMyNumberPrint(DataGridViewRow DataGridView_)
        {
            if (DataManager.CipherD.GetPassword() == string.Empty) return false;

            switch (DataGridView_.Cells[(int)DataGridCol.ItemKey].Value.ToString())
            {
                case "S010S0":
                    if (DataGridView_.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)DataGridView_.Cells[(int)DataGridCol.Checkbox].Value
                         && this.ucInjiSettei1.ckS010S0_Page.Checked)
                        return true;
                    break;
                case "S010F1":
                    if (DataGridView_.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)DataGridView_.Cells[(int)DataGridCol.Checkbox].Value
                         && this.ucInjiSettei1.ckS010F1_Page.Checked)
                        return true;
                    break;
                case "TEZ020":
                    if (DataGridView_.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)DataGridView_.Cells[(int)DataGridCol.Checkbox].Value
                         && this.ucInjiSettei1.ckTEZ020_Page.Checked)
                        return true;
                    break;
            }

            return false;
        }

        /// <summary>
        /// Returns true when the "except hikae" option is on and at least one of five control-copy
        /// forms is ticked in the grid. With the option off, the rows are not read at all.
        /// </summary>
        protected override bool IsItibuHikaePrint(HandDataGridView DataGridView_)
        {
            if (this.checkBoxSin_ExceptHikae.Checked == true)
            {
                // 一部引継ぎ控除印刷対象判定
                foreach (DataGridViewRow _row in DataGridView_.Rows)
                {
                    string gridRowID = _row.Cells[(int)DataGridCol.ItemKey].Value.ToString();
                    // These five IDs are the rows that AppendTitleCell marks with the control-copy
                    // suffix in grid 4, plus SZAIRI. IsRemoveItibuHikae removes a wider set of
                    // eight IDs from the draw list.
                    if (gridRowID == "SZAIRI" || gridRowID == "S01000" || gridRowID == "S08800" || gridRowID == "S11F21" || gridRowID == "S15000")
                    {
                        // Same null-before-cast guard as in IsMyNumberPrint: an unticked row can
                        // hold null in the checkbox cell.
                        if (_row.Cells[(int)DataGridCol.Checkbox].Value != null && (bool)_row.Cells[(int)DataGridCol.Checkbox].Value == true)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Row-level form of the check above. A row whose ID is not one of the five IDs, or whose
        /// checkbox is null or false, gives false.
        /// </summary>
        protected override bool IsItibuHikaePrint(DataGridViewRow DataGridView_)
        {
            if (this.checkBoxSin_ExceptHikae.Checked == true)
            {
                // 一部引継ぎ控除印刷対象判定
                string gridRowID = DataGridView_.Cells[(int)DataGridCol.ItemKey].Value.ToString();
                if (gridRowID == "SZAIRI" || gridRowID == "S01000" || gridRowID == "S08800" || gridRowID == "S11F21" || gridRowID == "S15000")
                {
                    // An early return for a null checkbox, so that the cast on the next line never
                    // sees null.
                    if (DataGridView_.Cells[(int)DataGridCol.Checkbox].Value == null) return false;
                    if ((bool)DataGridView_.Cells[(int)DataGridCol.Checkbox].Value == true)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// 引継ぎ控除を除外した描画対象リストを取得（一部引継ぎ控除あり時のみ）
        /// </summary>
        /// <param name="DrawClassList_"></param>
        /// <returns></returns>
        protected override ArrayList IsRemoveItibuHikae(ArrayList DrawClassList_)
        {
            // The filtered result is built into a new list so the caller's list is not changed
            // while it is being read by the foreach.
            ArrayList outList = new ArrayList(); 

            try
            {
                // 一部引継ぎ控除印刷対象判定
                if (this.checkBoxSin_ExceptHikae.Checked == true)
                {
                    // Each entry is cast to DrawClass, so the list must hold only DrawClass
                    // objects or the loop throws.
                    foreach (DrawClass temp in DrawClassList_)
                    {
                        switch (temp.ID)
                        {
                            // Eight IDs are dropped: the five checked by IsItibuHikaePrint plus
                            // S01001, S11F22 and S15001. Every other draw class keeps its place
                            // and order in outList.
                            case "SZAIRI":
                            case "S01000":
                            case "S01001":
                            case "S08800":
                            case "S11F21":
                            case "S11F22":
                            case "S15000":
                            case "S15001":
                                break;
                            default:
                                // 除外対象以外をリストに追加
                                outList.Add(temp);
                                break;
                        }
                    }
                }
                else
                {
                    // With the option off, the same list instance is returned and not a copy, so
                    // later changes through the result also change the argument.
                    return DrawClassList_;
                }
            }
            catch
            {
            }

            return outList;
        }

        /// <summary>
        /// メッセージ表示判定
        /// </summary>
        /// <param name="Kakutei_"></param>
        /// <param name="Pattern_"></param>
        /// <returns></returns>
        private bool ShowMessageHantei(bool Kakutei_, int Pattern_)
        {
            bool ret = false;
            Object obj = null;
            DataRow[] rows = null;

            if (Kakutei_)
            {
                rows = ((DB)DataManager.T).KSOZK11.Select("C1<>0 AND C1001=0 AND C1011=1");
                for (int i = 0; i < rows.Length; i++)
                {
                    obj = ((DB)DataManager.T).S010F12.Compute("COUNT(VIEWIDX)", "C100<>'' AND C8='" + rows[i]["C1"].ToString().Replace("'", "''") + "'");
                    if (!(obj is DBNull ? 0 : (int)obj < 1 ? 0 : 1).Equals(0))
                    {
                        ret = true;
                        break;
                    }
                }
            }
            else
            {
                switch (Pattern_)
                {
                    case 1:
                        obj = ((DB)DataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C1<>0 AND (C100<>'' OR C1100<>'')");
                        ret = !(obj is DBNull ? 0 : (int)obj < 1 ? 0 : 1).Equals(0);
                        break;
                    case 2:
                        rows = ((DB)DataManager.T).KSOZK11.Select("C1<>0 AND C1001=0 AND C1011=1");
                        for (int i = 0; i < rows.Length; i++)
                        {
                            obj = ((DB)DataManager.T).S010F12.Compute("COUNT(VIEWIDX)", "C100<>'' AND C8='" + rows[i]["C1"].ToString().Replace("'", "''") + "'");
                            if (!(obj is DBNull ? 0 : (int)obj < 1 ? 0 : 1).Equals(0))
                            {
                                ret = true;
                                break;
                            }
                        }
                        break;
                }
            }
            return ret;
        }

        /// <summary>
        /// 画面サイズ設定
        /// </summary>
        protected override void BeforeLoadFormSetting()
        {
            // The base setup runs first, and then the minimum size and the size are both set to
            // 800×600, which matches the MinimumSize given in the designer.
            base.BeforeLoadFormSetting();
            Utility.FormMinimumSizeChange(this, new Size(800, 600));
            Utility.FormSizeChange(this, new Size(800, 600));
        }

        #region イベント処理

        /// <summary>
        /// Sets up every grid and its tab, adjusts titles in the declaration grid, applies the
        /// tooltip option and then loads the saved options. The tab text and title changes must be
        /// done here, after the base has created the grid rows through SetHandGridView.
        /// </summary>
        void  PrintHakushiDialog_Load(object sender, EventArgs e)
        {
            // The filing type is read once and used to rename the S08000 row when it equals "修正".
            // IsID reads the same field on its own and compares it with "確定".
            string shinkokukubun = DataManager["X_SHINKOKUKUBUN"].S;
            // 基本情報
            this.tabPage1.Tab.Text = "基本情報";

            // Each grid follows the same pattern: SetHandGridView fills it from the list named by
            // the second argument, column 3 gets a blank header, and the Schema and ItemKey
            // columns are hidden. They stay in the grid because the rest of this class reads the
            // form ID from them.
            this.SetHandGridView(this.handDataGridView1, "基本情報");
            this.handDataGridView1.Columns[3].HeaderText = string.Empty;
            this.handDataGridView1.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView1.Columns[(int)DataGridCol.ItemKey].Visible = false;
            
            // 税理士情報
            this.tabPage2.Tab.Text = "税理士情報";
            this.SetHandGridView(this.handDataGridView2, "税理士情報");
            this.handDataGridView2.Columns[3].HeaderText = string.Empty;
            this.handDataGridView2.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView2.Columns[(int)DataGridCol.ItemKey].Visible = false;

            // 評価明細書
            this.tabPage3.Tab.Text = "評価明細書";
            this.SetHandGridView(this.handDataGridView3, "評価明細");
            this.handDataGridView3.Columns[3].HeaderText = string.Empty;
            this.handDataGridView3.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView3.Columns[(int)DataGridCol.ItemKey].Visible = false;

            // 控用
            this.tabPage4.Tab.Text = "相続税申告書";
            this.SetHandGridView(this.handDataGridView4, "相続税申告書");
            this.handDataGridView4.Columns[3].HeaderText = string.Empty;
            this.handDataGridView4.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView4.Columns[(int)DataGridCol.ItemKey].Visible = false;

            // The title fixes must run before the AppendTitleCell calls below, because those calls
            // pad the title to a fixed width based on its current length. For this reason S11F21
            // is renamed first and padded afterwards.
            for (int i = 0; i < this.handDataGridView4.Rows.Count; i++)// 行の取得
            {
                // The S08000 title is replaced only when the filing type is "修正". In any other
                // case the title set by SetHandGridView stays.
                if ((this.handDataGridView4.Rows[i].Cells[(int)DataGridCol.ItemKey].Value.ToString() == "S08000") &&
                    (shinkokukubun == "修正"))
                {
                    this.handDataGridView4.Rows[i].Cells[(int)DataGridCol.Title].Value = "外国税額控除額の計算書";
                }
                if (this.handDataGridView4.Rows[i].Cells[(int)DataGridCol.ItemKey].Value.ToString() == "S11F21")
                {
                    this.handDataGridView4.Rows[i].Cells[(int)DataGridCol.HoushiKey].Value = "第11表付表1";
                    this.handDataGridView4.Rows[i].Cells[(int)DataGridCol.Title].Value = "小規模宅地等の課税価格の計算明細";
                    // The break ends the scan at the S11F21 row, so the S08000 rename only reaches
                    // an S08000 row that sits above S11F21 in the grid.
                    break;
                }
            }

            // 【控用】追加 4
            AppendTitleCell("S01000", this.handDataGridView4, "【控用】", 22);

            // 【控用】追加 8
            AppendTitleCell("S08800", this.handDataGridView4, "【控用】", 22);

            // 【控用】追加 8
            AppendTitleCell("S11F21", this.handDataGridView4, "【控用】", 22);

            // 【控用】追加 8
            AppendTitleCell("S15000", this.handDataGridView4, "【控用】", 22);

            // 相続財産面の非表示化
            SetZaisanListRowVisible(!checkBoxSin_ExceptZaisan.Checked);

            // 提出用
            tabPage5.Tab.Text = "相続税(カラー)";
            // The color declaration grid gets the other suffix with a total width of 23 in place
            // of 22. This keeps the four marked titles in this grid lined up with one another.
            this.SetHandGridView(this.handDataGridView5, "相続税申告書（カラー）");
            this.handDataGridView5.Columns[3].HeaderText = string.Empty;
            this.handDataGridView5.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView5.Columns[(int)DataGridCol.ItemKey].Visible = false;

            // 【提出用】追加 4
            AppendTitleCell("S01000_C", this.handDataGridView5, "【提出用】", 23);
            // 【提出用】追加 8
            AppendTitleCell("S08800_C", this.handDataGridView5, "【提出用】", 23);
            // 【提出用】追加 8
            AppendTitleCell("S15000_C", this.handDataGridView5, "【提出用】", 23);
            // 【提出用】追加 8
            AppendTitleCell("S11F21_C", this.handDataGridView5, "【提出用】", 23);

            // その他相続税の帳票
            this.tabPage6.Tab.Text = "その他相続税の帳票";
            // The "other forms" and gift tax grids use the same setup as the others. Their rows
            // are later filtered by the "その他" and "贈与税" cases of IsID.
            this.SetHandGridView(this.handDataGridView6, "その他");
            this.handDataGridView6.Columns[3].HeaderText = string.Empty;
            this.handDataGridView6.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView6.Columns[(int)DataGridCol.ItemKey].Visible = false;

            // 贈与税
            this.tabPage7.Tab.Text = "贈与税";
            this.SetHandGridView(this.handDataGridView7, "贈与税（白紙印刷）");
            this.handDataGridView7.Columns[3].HeaderText = string.Empty;
            this.handDataGridView7.Columns[(int)DataGridCol.Schema].Visible = false;
            this.handDataGridView7.Columns[(int)DataGridCol.ItemKey].Visible = false;

            
            // ツールチップ表示フラグ
            this.ultraToolTipManagerBase.Enabled = ConfigManager.GetInstance().Setting.IsTooltipShow;
            // The same ConfigManager option turns on both the button tooltips and the cell
            // tooltips of all eight grids. handDataGridView8 gets the option here even though it
            // is not filled in this method.
            this.handDataGridView1.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView2.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView3.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView4.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView5.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView6.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView7.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;
            this.handDataGridView8.ShowCellToolTips = ConfigManager.GetInstance().Setting.IsTooltipShow;

            // LoadSetting sets the option checkboxes. If the saved value of
            // checkBoxSin_ExceptZaisan differs from its current state, its CheckedChanged handler
            // runs and calls SetZaisanListRowVisible again with the loaded value.
            LoadSetting();

            // The data manager must be handed to ucInjiSettei1 before its LoadSetting runs, so
            // that the control can read the current data while it loads.
            this.ucInjiSettei1.D = this.DataManager;
            this.ucInjiSettei1.LoadSetting();
        }

        /// <summary>
        /// 設定読み込み
        /// </summary>
        private void LoadSetting()
        {
            // Copies three saved options from the inheritance section of the shared configuration
            // into the option checkboxes.
            ConfigSettingSozok setting = ConfigManager.GetInstance().Setting.SozokSetting;

            checkBoxZeirishi_Iraisha.Checked = setting.IsPrintZeirishiSortByIraisha;
            checkBoxSin_ExceptZaisan.Checked = setting.IsPrintSinExceptZaisan;
            checkBoxSin_ExceptHikae.Checked = setting.IsPrintSinExceptHikae;
            // The sort-by-recipient option is forced on and is not loaded from the settings. The
            // designer hides this checkbox, so OnBeforePrint always takes its reorder branch for
            // the gift tax grid.
            checkBoxZouyo_zyuzosha.Checked = true;
        }

        /// <summary>
        /// 設定保存
        /// </summary>
        private void SaveSetting()
        {
            // Writes the checkbox states back into the setting object held by ConfigManager.
            // Nothing in the code shown here writes that object to storage.
            ConfigSettingSozok setting = ConfigManager.GetInstance().Setting.SozokSetting;

            setting.IsPrintZeirishiSortByIraisha = checkBoxZeirishi_Iraisha.Checked;
            setting.IsPrintSinExceptZaisan = checkBoxSin_ExceptZaisan.Checked;
            setting.IsPrintSinExceptHikae= checkBoxSin_ExceptHikae.Checked;
            // Always stores true, which matches LoadSetting forcing the hidden checkbox on.
            setting.IsPrintZouyoSortByZyuzosha = true;
        }

        #endregion

        #region Print関連

        #region Print内部実装抽象メソッド

        /// <summary>
        /// タイトル名を加工する
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="dv_"></param>
        /// <param name="appendString_"></param>
        /// <param name="totalLength_"></param>
        private void AppendTitleCell(string ID_, HandDataGridView dv_, string appendString_, int totalLength_)
        {
            // Finds the first row whose ItemKey equals ID_ and pads its title with full-width
            // spaces before appending the suffix, so the suffix ends at totalLength_ characters.
            // Only the first match changes, and an ID that is not found leaves the grid as it was.
            int index;
            for (index = 0; index < dv_.Rows.Count; ++index)
            {
                if (dv_.Rows[index].Cells[(int)Print.DataGridCol.ItemKey].Value.ToString() == ID_)
                {
                    // The width is counted in characters, not bytes. For example, a 3-character
                    // title with the 4-character suffix and a total of 22 gives 22 − 3 − 4 = 15
                    // spaces, and the result is 22 characters long.
                    int length = totalLength_ - dv_.Rows[index].Cells[(int)Print.DataGridCol.Title].Value.ToString().Length - appendString_.Length;
                    // A title that already fills the width gets no padding: the negative count is
                    // clamped to 0 and the suffix is appended directly.
                    if (0 > length) { length = 0; }
                    DataGridViewCell cell = dv_.Rows[index].Cells[(int)Print.DataGridCol.Title];
                    // The pad character is the full-width space, so each pad takes the same
                    // display width as the full-width characters in the titles.
                    cell.Value = cell.Value + new String('　', length) + appendString_;
                    break;
                }
            }
        }

        /// <summary>
        /// タイトル名を変更する
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="dv_"></param>
        /// <param name="newString_"></param>
        private void ModifyTitleCell(string ID_, HandDataGridView dv_, string newString_)
        {
            int index;
            for (index = 0; index < dv_.Rows.Count; ++index)
            {
                if (dv_.Rows[index].Cells[(int)Print.DataGridCol.ItemKey].Value.ToString() == ID_)
                {
                    dv_.Rows[index].Cells[(int)Print.DataGridCol.Title].Value = newString_;
                    break;
                }
            }
        }

        /// <summary>
        /// 帳票が印刷対象か判定
        /// </summary>
        /// <param name="ID_">ID</param>
        /// <param name="form_">帳票印刷対象一覧</param>
        protected override bool IsID(string ID_, string form_)
        {
            // 相続税タブから設定
            bool ikkatsu = DataManager["X_SHINKOKUKUBUN"].S == "確定";

            // The switch chooses by the grid's list name first and then by the form ID. A true
            // result shows the row and a false result hides it. For example, with the filing type
            // "確定", S01000 in "相続税申告書" gives true and S010S0 gives false. With any other filing
            // type the two answers swap.
            switch (form_)
            {
                // 基本情報
                case "基本情報":
                    // Every form in the basic-information list is shown.
                    return true;
                // 税理士情報
                case "税理士情報":
                    // The twelve KZTS/KZTZ sub-form IDs are hidden from the list. OnBeforePrint
                    // and onSelectAll still handle them as members of the KZTPS and KZTPZ groups.
                    switch (ID_)
                    {
                        case "KZTS12":
                        case "KZTS13":
                        case "KZTS14":
                        case "KZTS22":
                        case "KZTS23":
                        case "KZTS24":
                        case "KZTZ12":
                        case "KZTZ13":
                        case "KZTZ14":
                        case "KZTZ22":
                        case "KZTZ23":
                        case "KZTZ24":
                            // Any tax accountant form not listed above falls to the default and is
                            // shown.
                            return false;
                        default:
                            return true;
                    }
                // 評価明細書
                case "評価明細":
                    switch (ID_)
                    {
                        case "HTOTI2":
                        case "HTOTI3":
                        case "HSYAK2":
                        case "HHZ012":
                        case "HHZ020":
                        case "HHZ021":
                        case "HHZ030":
                        case "HHZ040":
                        case "HHZ050":
                        case "HHZ060":
                        case "HHZ070":
                        case "HHZ080":
                        case "HHZ0C1":
                            return false;
                        default:
                            return true;
                    }
                // 相続税申告書
                case "相続税申告書":
                    // IDs that no case matches reach the default break, leave this switch through
                    // the outer break and get true from the final return.
                    switch (ID_)
                    {
                        // 常に非表示
                        case "S01001":
                        case "S010S1":
                        case "S030S1":
                        case "S050F1":
                        case "S11F22":
                        case "S11F2X":
                        case "S15001":
                        case "S14001":
                            return false;
                        // 一括の場合表示
                        case "S01000":
                        case "S03000":
                        case "S08200":
                        case "S08300":
                        case "S08400":
                        case "S15000":
                        case "S08500":
                        case "S010F2":
                        case "S08220":
                        case "S08800":
                            // These IDs are shown only when the filing type is "確定". The S0xxS0
                            // family right below uses the opposite test.
                            return ikkatsu;
                        // 一連の場合表示
                        case "S010S0":
                        case "S030S0":
                        case "S082S0":
                        case "S083S0":
                        case "S084S0":
                        case "S11F2S":
                        case "S150S0":
                        case "S085S0":
                        case "S0822S":
                        case "S088S0":
                            // Exactly opposite to the group above, so for each pair of forms only
                            // one of the two rows appears, whatever the filing type.
                            return !ikkatsu;
                        // 常に非表示
                        case "S030S2":
                        case "S030S3":
                        case "S08001":
                        case "S08201":
                        case "S082S1":
                        case "S08401":
                        case "S084S1":
                        case "S08301":
                        case "S083S1":
                            return false;
                        default:
                            // This break and the one below it send unlisted IDs on to the final
                            // return true.
                            break;
                    }
                    break;
                // 相続税申告書（カラー）
                case "相続税申告書（カラー）":
                    // In the color list only three IDs depend on the filing type. S11F21_C, which
                    // Load also marks, is not listed and is always shown.
                    switch (ID_)
                    {
                        // 一括一時払いの場合表示
                        case "S01000_C":
                        case "S15000_C":
                        case "S08800_C":
                            return ikkatsu;
                        default:
                            break;
                    }
                    // Falls out to the final return, so color forms other than the three IDs above
                    // are shown.
                    break;
                // その他
                case "その他":
                    switch (ID_)
                    {
                        case "ISANCR":
                        case "ISANCL":
                        case "CRZ310":
                        case "CRZ991":
                        case "TEZ021":
                        case "TEZ022":
                        case "TEZ028":
                        case "TEZ090":
                        case "TEZ091":
                        case "TEZ092":
                        case "TEZ096":
                        case "MUL011":
                        case "MUL012":
                            return false;
                        default:
                            // All other IDs are shown, except TEZ020 when the filing type is "確定".
                            // For example, TEZ020 with "修正" gives true.
                            return !(ID_ == "TEZ020" && ikkatsu);
                    }
                // 贈与税
                case "贈与税":
                    // These five base gift tax IDs are hidden. The _T and _H forms are different
                    // IDs, so they reach the default and are shown.
                    switch (ID_)
                    {
                        // 申告者のみを印刷
                        case "KSA010":
                        case "KSA011":
                        case "KSA020":
                        case "KSA030":
                        case "KSA031":
                            return false;
                        default:
                            return true;
                    }
                // 電子申告
                case "電子申告":
                    // Only TEA069 is hidden in this list.
                    switch (ID_)
                    {
                        case "TEA069":
                            return false;
                        default:
                            return true;
                    }
            }
            // Lists not named in the switch and IDs that fall out of a nested switch are shown.
            return true;
        }

        /// <summary>
        /// 対象行情報の取得
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="summaryKeyColumn_"></param>
        /// <param name="targetKeyColumn_"></param>
        /// <returns></returns>
        private DataRow[] GetRangeDataRows(string ID_, ref string summaryKeyColumn_, ref string targetKeyColumn_)
        {
            // Returns the data rows that a ranged form prints one page set per, and sends back
            // through the ref arguments the column that identifies each row and the filter prefix
            // used to build its RangeKey. Rows come back sorted by rangeCheck. IDs with no case
            // return null, which IsRange takes to mean the form has no range.
            Object obj = null;
            string select = String.Empty;
            string selectTable = String.Empty;
            string rangeCheck = String.Empty;
            // All three columns start as VIEWIDX, so a case that does not set one keeps this
            // value. For example, the KSA cases keep the empty filter and return every row of
            // KSA0101.
            rangeCheck = targetKeyColumn_ = summaryKeyColumn_ = SozokuConstData.Column.VIEWIDX;

            // Each of the cases that break records its table name in DBTableName and uses the
            // common query at the end. SZAIRI and KSB010 build their own rows and return from
            // inside the switch.
            switch (ID_)
            {
                case "KZDIRS":
                    // The row filter compares the text column with "作成する", so only records marked
                    // with that value in the column become range entries.
                    select = "C44='作成する'";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2=";   // 被相続人に対する関連
                    break;
                case "KZTPS1":
                    select = "C45='作成する'";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2=";   // 被相続人に対する関連
                    break;
                case "KZTPS2":
                    select = "C46='作成する'";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2=";   // 被相続人に対する関連
                    break;
                case "KZDIRZ":
                    select = "C32='作成する'";
                    selectTable = "KZYUZO1";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 受贈者に対する関連
                    break;
                case "KZTPZ1":
                    select = "C33='作成する'";
                    selectTable = "KZYUZO1";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 受贈者に対する関連
                    break;
                case "KZTPZ2":
                    select = "C34='作成する'";
                    selectTable = "KZYUZO1";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 受贈者に対する関連
                    break;
                // The HTOTIK1 cases share a table and differ only in the code required in C3. They
                // sort by C2 and key on C1.
                case "HTOTI1":
                    select = "C3=1";
                    selectTable = "HTOTIK1";
                    rangeCheck = SozokuConstData.Column.C2;
                    summaryKeyColumn_ = SozokuConstData.Column.C1;
                    targetKeyColumn_ = "C1="; // 評価人に対する関連
                    break;
                case "HSYAK1":
                    select = "C3=2";
                    selectTable = "HTOTIK1";
                    rangeCheck = SozokuConstData.Column.C2;
                    summaryKeyColumn_ = SozokuConstData.Column.C1;
                    targetKeyColumn_ = "C1="; // 評価人に対する関連
                    break;
                case "HNOUTI":
                    select = "C3=3";
                    selectTable = "HTOTIK1";
                    rangeCheck = SozokuConstData.Column.C2;
                    summaryKeyColumn_ = SozokuConstData.Column.C1;
                    targetKeyColumn_ = "C1="; // 評価人に対する関連
                    break;
                case "HEIGYO":
                    select = "C3=4";
                    selectTable = "HTOTIK1";
                    rangeCheck = SozokuConstData.Column.C2;
                    summaryKeyColumn_ = SozokuConstData.Column.C1;
                    targetKeyColumn_ = "C1="; // 評価人に対する関連
                    break;
                case "HTEIKI":
                    select = "C3=6";
                    selectTable = "HTOTIK1";
                    rangeCheck = SozokuConstData.Column.C2;
                    summaryKeyColumn_ = SozokuConstData.Column.C1;
                    targetKeyColumn_ = "C1="; // 評価人に対する関連
                    break;
                case "HHZ010":
                    select = "C3=5";
                    selectTable = "HTOTIK1";
                    rangeCheck = SozokuConstData.Column.C2;
                    summaryKeyColumn_ = SozokuConstData.Column.C1;
                    targetKeyColumn_ = "C1="; // 評価人（未分割除く）に対する関連
                    break;
                case "SZAIRI":
                     DataTable retDt = null;

                     // Builds a table of distinct C101/C102/C111 combinations from the SZAKYO1
                     // view, giving one entry per distinct combination and not one per detail row.
                     retDt = ((DB)DataManager.T).SZAKYO1.DefaultView.ToTable(true, new string[] { "C101", "C102", "C111" });
                     summaryKeyColumn_ = "C102";
                     targetKeyColumn_ = "C102="; // 課税明細
                     // Rows with C101 equal to 0 are dropped, and the rest are sorted by C101.
                     DataRow[] retRows = retDt.Select("C101<>0", "C101");
                     obj = ((DB)DataManager.T).SZAIRI1.Compute("COUNT(VIEWIDX)", PrintSZAIRI.MIBUNKATSU_WHERE);
                     // The nested ternary gives 1 when the count is above 0 and 0 for DBNull or a
                     // zero count. A row is appended only in the first case. For example, a count
                     // of 3 adds it and a count of 0 does not.
                     if (!(obj is DBNull ? 0 : (int)obj > 0 ? 1 : 0).Equals(0))
                     {
                         // The extra entry is made from retDt so that it has the same columns, and
                         // it is put in the array without being added to the table. Its -1 keys
                         // cannot clash with the kept rows, which all have C101 not equal to 0.
                         DataRow mibunRow = retDt.NewRow();

                         Array.Resize<DataRow>(ref retRows, retRows.Length + 1);
                         mibunRow["C101"] = -1;
                         mibunRow["C102"] = -1;
                         mibunRow["C111"] = "未分割財産";
                         retRows[retRows.Length - 1] = mibunRow;
                     }
                     // Returns here, so the common DBTableName registration at the end of the
                     // method is not done for SZAIRI.
                     return retRows;
                case "S12000":
                    //下表作成有り
                    select = "C39=0";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 居住用宅地等の種類に対する関連
                    break;
                case "CRZ310_H":
                case "RISIZE":
                    select = "C41=0";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 取得者に対する関連
                    break;
                case "CRZ160":
                    select = "C42=0";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 取得者に対する関連
                    break;
                case "TEZ020":
                    select = "C43='作成する'";
                    selectTable = "KSOZK11";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2=";   // 被相続人に対する関連
                    break;
                case "MUL010":
                    // With an empty filter, DataTable.Select returns every row of MUL0101, sorted
                    // by C1.
                    select = string.Empty;
                    selectTable = "MUL0101";
                    rangeCheck = SozokuConstData.Column.C1; // 記入者毎
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 記入者に対する関連
                    break;
                case "KSA010_T":
                case "KSA011_T":
                case "KSA020_T":
                case "KSA030_T":
                case "KSA010_H":
                case "KSA011_H":
                case "KSA020_H":
                case "KSA030_H":
                case "TEA065":
                    // No filter is set for these IDs, so every KSA0101 row becomes a range entry.
                    // All nine IDs share the one table and the one key column.
                    selectTable = "KSA0101";
                    rangeCheck = SozokuConstData.Column.C1;
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = "C2="; // 受贈者に対する関連
                    break;
                case "KSB010":
                    // A distinct projection over four columns of KSB0101. The empty filter in the
                    // Select below keeps all distinct rows and sorts them by C1.
                    DataTable retDt2 = ((DB)DataManager.T).KSB0101.DefaultView.ToTable(true, new string[] { SozokuConstData.Column.C1, SozokuConstData.Column.C2, SozokuConstData.Column.C10, SozokuConstData.Column.C17 });
                    summaryKeyColumn_ = SozokuConstData.Column.C2;
                    targetKeyColumn_ = SozokuConstData.Column.C3 + "=";   // 契約の種類に対する関連
                    return retDt2.Select(String.Empty, SozokuConstData.Column.C1);
                default:
                    // Null here tells IsRange that the form has no range.
                    return null;
            }
            if (!DBTableName.ContainsKey(ID_))
            {
                // The table name is stored only the first time an ID is seen. Later calls reuse
                // it, and RangeButtonClick reads it for the same ID.
                DBTableName.Add(ID_, selectTable);
            }
            // The table is looked up by the stored name, so the query always runs against the name
            // first registered for this ID.
            return DataManager.T.Tables[(String)DBTableName[ID_]].Select(select, rangeCheck);
        }

        /// <summary>
        /// 範囲印刷対象帳票か判定
        /// </summary>
        /// <param name="ID_"></param>
        /// <returns></returns>
        protected override bool IsRange(string ID_)
        {
            // Gets the range rows for the form and, when there are some, builds a matching
            // selection and key array. Every entry starts selected, so a ranged form prints all of
            // its rows until the user narrows it in RangeButtonClick.
            string combineKeyColumn_ = string.Empty;
            string targetKeyColumn_ = string.Empty;
            DataRow[] rows = GetRangeDataRows(ID_, ref combineKeyColumn_, ref targetKeyColumn_);
            // A null result means the form has no range. The entries in RangeSelection and
            // RangeKeys are then left as they were.
            if (rows == null)
            {
                return false;
            }

            // A zero-length result is still treated as a range. It stores an empty selection, and
            // IsPrintHantei counts an empty selection as printable.
            bool[] rangeSelection = new bool[rows.Length];
            RangeKey[] indexArray = new RangeKey[rows.Length];
            for (int index = 0; index < rows.Length; ++index)
            {
                rangeSelection[index] = true;
                // The key pairs the filter prefix with the row's identifying value. For example,
                // for KZDIRS it is "C2=" with that row's C2. The cast to int requires that column
                // to hold an int.
                indexArray[index] = new RangeKey(targetKeyColumn_, (int)rows[index][combineKeyColumn_]);
            }
            // Replaces any earlier arrays for this ID, so a repeated call throws away the choices
            // made in the range dialog.
            RangeSelection[ID_] = rangeSelection;
            RangeKeys[ID_] = indexArray;

            return true;
        }

        /// <summary>
        /// 範囲ボタン押下時        
        /// </summary>
        /// <param name="id_"></param>
        private void RangeButtonClick(string id_, string title_)
        {
            // Shows a dialog with one labelled line per range row and a check state for each, and
            // stores the user's choice when OK is pressed. The dialog is disposed by the using
            // block on every path.
            using (HandPrintRangeDialog handPrintRangeDialog = new HandPrintRangeDialog())
            {
                handPrintRangeDialog.ID = id_;

                // Both the submitted and the control copy of the base gift tax form show one
                // common title in place of the title passed in.
                if (id_ == "KSA010_T" || id_ == "KSA010_H")
                {
                    handPrintRangeDialog.Title = "贈与税の申告書";
                }
                else
                {
                    handPrintRangeDialog.Title = title_;
                }

                bool[] rangeItems = new bool[((bool[])RangeSelection[id_]).Length];

                // The freshly allocated array is replaced at once by the array stored for this ID,
                // so the dialog starts from the current selection. RangeSelection must already
                // hold this ID through IsRange.
                rangeItems = (bool[])RangeSelection[id_];
                ArrayList stringItem = new ArrayList();
                DataTable view = DataManager.T.Tables[(String)DBTableName[id_]];

                handPrintRangeDialog.Letter = "印刷対象を選択してください。";

                string rangeCheckColumn_ = string.Empty;
                string combineKeyColumn = string.Empty;
                // The rows are fetched again with the same query and sort as in IsRange, so label
                // i matches selection flag i.
                DataRow[] rows = GetRangeDataRows(id_, ref rangeCheckColumn_, ref combineKeyColumn);
                DataRow _row = null;
                string combineColumn = string.Empty;
                // Builds one fixed-width label per row. Each field is padded by SetHalfSpace to a
                // byte width, so the columns line up in the dialog.
                for (int index = 0; index < rows.Length; ++ index)
                {
                    _row = rows[index];
                    
                    switch (id_)
                    {
                        case "KZDIRS":
                        case "KZTPS1":
                        case "KZTPS2":
                            // The ID is left-padded to 3 characters and then to 5 bytes. For
                            // example, ID 7 becomes "  7" and then "  7  ", followed by the name
                            // padded to 50 bytes.
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C1]).ToString().PadLeft(3), 5) + // 被相続に対する関連IDとする(KSOZK11.C1)
                                           SetHalfSpace((_row[SozokuConstData.Column.C11]).ToString(), 50));           // 氏名
                            break;
                        case "KZDIRZ":
                        case "KZTPZ1":
                        case "KZTPZ2":
                            // The year is formatted as a 3-character number followed by "年分" and
                            // padded to 8 bytes. The two full-width characters take 4 bytes in
                            // code page 932, so 3 + 4 = 7 bytes gets one trailing space.
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C1]).ToString().PadLeft(3), 5) + // 受贈者IDとする(KZYUZO1.C1)
                                           SetHalfSpace((_row[SozokuConstData.Column.C17]).ToString(), 34) +           // 受贈者氏名
                                           SetHalfSpace((_row[SozokuConstData.Column.C10]).ToString().PadLeft(3) + "年分", 8) + // 年分
                                           SetHalfSpace(_row[SozokuConstData.Column.C31].ToString(), 6));           // 続柄
                            break;
                        case "HTOTI1":
                        case "HSYAK1":
                        case "HNOUTI":
                        case "HTEIKI":
                            // Taxpayer forms use C2 as the key, which matches the sort column
                            // GetRangeDataRows chose for the HTOTIK1 cases, and a 4-character
                            // padded ID.
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C2]).ToString().PadLeft(4), 5) +   // 納税義務者を示すIDとする(HTOTIK1.C2)
                                            SetHalfSpace((_row[SozokuConstData.Column.C4]).ToString(), 50));         // 役職
                            break;
                        case "HEIGYO":
                        case "HHZ010":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C2]).ToString().PadLeft(4), 5) +   // 納税義務者を示すIDとする(HTOTIK1.C2)
                                            SetHalfSpace((_row[SozokuConstData.Column.C4]).ToString(), 50) +         // 事業場
                                            SetHalfSpace((_row[SozokuConstData.Column.C5]).ToString(), 50));         // 代表者氏名
                            break;
                        case "HTENTO":
                        case "HZYOZY":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C10]).ToString().PadLeft(4), 5) +  // 相続人を示すIDとする(HTENTO1.C10または、HZYOZY1.C10)
                                            SetHalfSpace((_row[SozokuConstData.Column.C11]).ToString(), 17) +        // 相続人の氏名
                                            SetHalfSpace((_row[SozokuConstData.Column.C12]).ToString(), 17));        // 相続との続柄
                            break;
                        case "HYOKIN":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C10]).ToString().PadLeft(4), 5) + // 相続人を示すIDとする(HYOKIN1.C10)
                                            SetHalfSpace((_row[SozokuConstData.Column.C11]).ToString(), 19) +        // 相続人氏名
                                            SetHalfSpace((_row[SozokuConstData.Column.C13]).ToString(), 9) +         // 金融機関名
                                            SetHalfSpace((_row[SozokuConstData.Column.C14]).ToString(), 10));        // 本支店・出張所
                            break;
                        case "HSANRI":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C9]).ToString().PadLeft(4), 5) +    // 相続人を示すIDとする(HSANRI1.C10)
                                            SetHalfSpace((_row[SozokuConstData.Column.C10]).ToString().PadLeft(4), 5) + // 山林番号を示すIDとする(HSANRI1.C10)
                                            SetHalfSpace((_row[SozokuConstData.Column.C11]).ToString(), 16) +        // 所在地（地番）
                                            SetHalfSpace((_row[SozokuConstData.Column.C12]).ToString(), 16) +        // 所在地（地番以外）
                                            SetHalfSpace((_row[SozokuConstData.Column.C13]).ToString(), 16) +        // 地目
                                            SetHalfSpace((_row[SozokuConstData.Column.C14]).ToString(), 16));        // 現況
                            break;
                        case "SZAIRI":
                            // The label is the C111 name only. The added unsplit-property row
                            // carries the name set in GetRangeDataRows.
                            stringItem.Add(SetHalfSpace((_row["C111"]).ToString(), 50));        // 名称
                            break;
                        case "S12000":
                            stringItem.Add(SetHalfSpace((_row["C11"]).ToString(), 50));        // 種類
                            break;
                        case "CRZ310_H":
                        case "RISIZE":
                        case "CRZ160":
                        case "TEZ020":
                            stringItem.Add(SetHalfSpace((_row["C11"]).ToString(), 50));        // 被相続人
                            break;
                        case "MUL010":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C1]).ToString().PadLeft(3), 5) +     // 記入者IDとする(MUL0101.C1)
                                            SetHalfSpace((_row["C5"]).ToString(), 50));         // 被相続人
                            break;
                        case "KSA010_T":
                        case "KSA010_H":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C1]).ToString().PadLeft(3), 5) + // 受贈者IDとする(KSA0101.C1)
                                           SetHalfSpace((_row[SozokuConstData.Column.C17]).ToString(), 34) +           // 受贈者氏名
                                           SetHalfSpace((_row[SozokuConstData.Column.C10]).ToString().PadLeft(3) + "年分", 8) + // 年分
                                           SetHalfSpace(_row[SozokuConstData.Column.C31].ToString(), 6));           // 続柄
                            break;
                        case "KSB010":
                            stringItem.Add(SetHalfSpace((_row[SozokuConstData.Column.C1]).ToString().PadLeft(3), 5) + // 契約IDとする(KSB0101.C1)
                                           SetHalfSpace((_row[SozokuConstData.Column.C17]).ToString(), 34) +           // 取得者氏名
                                           SetHalfSpace((_row[SozokuConstData.Column.C10]).ToString().PadLeft(3) + "年分", 8)); // 年分
                            break;
                        default:
                            stringItem.Add("～範囲選択未実装～");
                            break;
                    }
                }

                // The selection array and the labels go to the dialog in the same order, one label
                // per flag.
                handPrintRangeDialog.RangeItems = rangeItems;
                handPrintRangeDialog.StringItems = stringItem;
                stringItem.Clear();

                // On cancel or close, RangeSelection keeps its previous array.
                if (handPrintRangeDialog.ShowDialog() == DialogResult.OK)
                {
                    // The array returned by the dialog replaces the stored selection for this ID,
                    // and IsPrintHantei then reads it.
                    RangeSelection[id_] = handPrintRangeDialog.RangeItems;
                    //贈与税申告書ダイアログは10帳票、のうち内5帳票が申告書
                    if (id_ == "KSA010_T")
                    {
                        //範囲を連動する帳票を追加
                        RangeSelection["KSA011_T"] = handPrintRangeDialog.RangeItems;
                        // Choosing a range on KSA010_T applies the same array to its related
                        // forms, the control copies and TEA065. They all take their rows from
                        // KSA0101 in GetRangeDataRows, so their flag positions line up. Choosing
                        // on KSA010_H does not pass its choice on.
                        RangeSelection["KSA020_T"] = handPrintRangeDialog.RangeItems;
                        RangeSelection["KSA030_T"] = handPrintRangeDialog.RangeItems;

                        //範囲を連動する帳票を追加（控え用）
                        RangeSelection["KSA010_H"] = handPrintRangeDialog.RangeItems;
                        RangeSelection["KSA011_H"] = handPrintRangeDialog.RangeItems;
                        RangeSelection["KSA020_H"] = handPrintRangeDialog.RangeItems;
                        RangeSelection["KSA030_H"] = handPrintRangeDialog.RangeItems;
                        RangeSelection["TEA065"] = handPrintRangeDialog.RangeItems;
                    }
                }
            }

        }

        /// <summary>
        /// Turns the SZAIRI row's checkbox and range button on or off in the declaration grid.
        /// Despite the name, the row stays visible, and it is unticked in both directions.
        /// </summary>
        private void SetZaisanListRowVisible(bool on_)
        {
            for (int iRow = 0; iRow < this.handDataGridView4.Rows.Count; iRow++)// 行の取得
            {
                DataGridViewRow _row = this.handDataGridView4.Rows[iRow];

                if (_row.Cells[(int)DataGridCol.ItemKey].Value.ToString() == "SZAIRI")
                {
                    ((DataGridViewDisableCheckBoxCell)_row.Cells[(int)DataGridCol.Checkbox]).EnabledCell = on_;          // 印刷
                    ((DataGridViewDisableButtonCell)_row.Cells[(int)DataGridCol.Range])    .EnabledCell = on_;          // 範囲
                    // The tick is cleared whether the row is being enabled or disabled, so
                    // toggling the option always leaves SZAIRI unticked.
                    _row.Cells[(int)DataGridCol.Checkbox].Value = false;
                    // The custom cells only repaint their enabled state when the row is
                    // invalidated.
                    this.handDataGridView4.InvalidateRow(iRow);
                    break;
                }
            }
        }

        /// <summary>
        /// 全角、半角を考慮してスペースを埋める（４バイト、５バイト文字で罫線をまたぐので、一応対処）
        /// </summary>
        /// <param name="text_">テキスト</param>
        /// <param name="count_">LTでのバイト数</param>
        /// <returns></returns>
        public static string SetHalfSpace(string text_, int count_)
        {
            try
            {
                // The loop starts from the text's byte count in code page 932, where half-width
                // characters take 1 byte and full-width characters take 2, and adds half-width
                // spaces until count_ bytes are reached. For example, ("山田", 10) counts 4 bytes
                // and adds 6 spaces. Text that is already at or beyond count_ comes back
                // unchanged.
                for (int i = Encoding.GetEncoding(932).GetByteCount(text_); i < count_; i++)
                {
                    text_ += " ";
                }
            }
            catch
            {
            }
            return text_;
        }

        /// <summary>
        /// 印刷イベント前
        /// </summary>
        protected override void SaveInjiSettei()
        {
            // 一括相続税申告書（カラー）
            this.SaveSetting();
  
            // 各種印字位置調整
            this.ucInjiSettei1.SaveSetting();
        }

        /// <summary>
        /// Subscribes the reorder step to onBeforePrint before the base print starts, so that
        /// OnBeforePrint is in place when the base raises the event.
        /// </summary>
        protected override int OnPrintOut()
        {
            onBeforePrint += new BeforePrint(OnBeforePrint);
            return base.OnPrintOut();
        }

        /// <summary>
        /// 印刷のファイル出力（OnePDF）用の前処理
        /// </summary>
        /// <param name="document_"></param>
        /// <param name="GridView_"></param>
        private void OnBeforePrint(ref HandDocument document_, DataGridView GridView_)
        {//↑オーバーライドメソッドだと引数がrefが付かないので、デリゲートにして前処理を入れる。
            // For the tax accountant grid, the draw list is rebuilt from scratch. Only the listed
            // KZ form IDs that have a data row matching a person in KSOZK11 (C1<>0) or KZYUZO1 are
            // carried over, and everything else is dropped when the list is replaced at the end.
            if (GridView_.Name == "handDataGridView2")
            {//!（手順書ではIF文でC1<>0）※税理士情報を抽出し直す
                // Collects the draw classes in their new print order. Despite its name, this list
                // holds the entries that are kept.
                ArrayList sakujoList = new ArrayList();
                // Both person tables are sorted by C1, and that sort sets the order in which each
                // person's forms come out.
                DB.KSOZK11Row[] rows = ((DB)DataManager.T).KSOZK11.Select("C1<>0", "C1") as DB.KSOZK11Row[];
                DB.KZYUZO1Row[] roww = ((DB)DataManager.T).KZYUZO1.Select("", "C1") as DB.KZYUZO1Row[];
                String id;
                
                // 税理士情報を印刷一覧から抽出
                if (checkBoxZeirishi_Iraisha.Checked)
                {
                    // With sort-by-client on, all forms of one person are grouped together: for
                    // each heir in C1 order, every matching inheritance form of that heir, then
                    // the same for each gift recipient.
                    int C2;
                    foreach (DB.KSOZK11Row row in rows)
                    {
                        C2 = row.C2;
                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            id = drawclass.ID;
                            switch (id)
                            {
                                case "KZDIRS":
                                case "KZTPS1":
                                case "KZTS12":
                                case "KZTS13":
                                case "KZTS14":
                                case "KZTPS2":
                                case "KZTS22":
                                case "KZTS23":
                                case "KZTS24":
                                    // A draw class is kept when any row in its first data set has
                                    // the person's C2. Its data set must contain C2 as an int for
                                    // the cast.
                                    foreach (DataRow row1 in drawclass.DataRows[0])
                                    {
                                        if (C2 == (int)row1["C2"])
                                        {
                                            sakujoList.Add(drawclass);
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // Gift recipients come after all heirs, with the same matching by C2.
                    foreach (DB.KZYUZO1Row row in roww)
                    {
                        C2 = row.C2;
                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            id = drawclass.ID;
                            switch (id)
                            {
                                case "KZDIRZ":
                                case "KZTPZ1":
                                case "KZTZ12":
                                case "KZTZ13":
                                case "KZTZ14":
                                case "KZTPZ2":
                                case "KZTZ22":
                                case "KZTZ23":
                                case "KZTZ24":
                                    foreach (DataRow row1 in drawclass.DataRows[0])
                                    {
                                        if (C2 == (int)row1["C2"])
                                        {
                                            sakujoList.Add(drawclass);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                // シート抽出
                else
                {
                    // 1.予め「申告書第１表の２」を印刷一覧に追加する。
                    foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                    {
                        // Without sort-by-client, the list is grouped by form type: every KZDIRS
                        // first, then the annex-1 group per heir, the annex-2 group per heir,
                        // every KZDIRZ, and then the two gift annex groups per recipient.
                        if (drawclass.ID == "KZDIRS")
                        {
                            sakujoList.Add(drawclass);
                        }
                    }

                    // 2.「相続時精算課税分の相続税額の付表１」を印刷一覧に追加する。
                    foreach (DB.KSOZK11Row row in rows)
                    {
                        // Steps 2 and 3 walk the heirs twice, once for each annex group, so all
                        // annex-1 pages come before any annex-2 page.
                        int C2 = row.C2;
                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            id = drawclass.ID;
                            switch (id)
                            {
                                case "KZTPS1":
                                case "KZTS12":
                                case "KZTS13":
                                case "KZTS14":
                                    foreach (DataRow row1 in drawclass.DataRows[0])
                                    {
                                        if (C2 == (int)row1["C2"])
                                        {
                                            sakujoList.Add(drawclass);
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // 3.「相続時精算課税分の相続税額の付表２」を印刷一覧に追加する。
                    foreach (DB.KSOZK11Row row in rows)
                    {
                        int C2 = row.C2;
                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            id = drawclass.ID;
                            switch (id)
                            {
                                case "KZTPS2":
                                case "KZTS22":
                                case "KZTS23":
                                case "KZTS24":
                                    foreach (DataRow row1 in drawclass.DataRows[0])
                                    {
                                        if (C2 == (int)row1["C2"])
                                        {
                                            sakujoList.Add(drawclass);
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // 4.予め「申告書第１表の３」を印刷一覧に追加する。
                    foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                    {
                        if (drawclass.ID == "KZDIRZ")
                        {
                            sakujoList.Add(drawclass);
                        }
                    }

                    // 5.「相続時精算課税分の贈与税額の付表１」を印刷一覧に追加する。
                    foreach (DB.KZYUZO1Row row in roww)
                    {
                        int C2 = row.C2;
                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            id = drawclass.ID;
                            switch (id)
                            {
                                case "KZTPZ1":
                                case "KZTZ12":
                                case "KZTZ13":
                                case "KZTZ14":
                                    foreach (DataRow row1 in drawclass.DataRows[0])
                                    {
                                        if (C2 == (int)row1["C2"])
                                        {
                                            sakujoList.Add(drawclass);
                                        }
                                    }
                                    break;
                            }
                        }
                    }

                    // 6.「相続時精算課税分の贈与税額の付表２」を印刷一覧に追加する。
                    foreach (DB.KZYUZO1Row row in roww)
                    {
                        int C2 = row.C2;
                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            id = drawclass.ID;
                            switch (id)
                            {
                                case "KZTPZ2":
                                case "KZTZ22":
                                case "KZTZ23":
                                case "KZTZ24":
                                    foreach (DataRow row1 in drawclass.DataRows[0])
                                    {
                                        if (C2 == (int)row1["C2"])
                                        {
                                            sakujoList.Add(drawclass);
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                }
                // The list is emptied and refilled in the new order, so the caller's document
                // prints only what was collected.
                document_.DrawClassList.Clear();
                document_.DrawClassList.AddRange(sakujoList);
            }

            // #8407 税理士情報の税理士印刷チェックがオフの場合でも贈与税金額計算用紙は印刷対象になってしまう
            if (GridView_.Name == "handDataGridView7")
            {
                // For the gift tax grid, the draw list is reordered by recipient in KZYUZO1 C1
                // order. Draw classes with no data rows, or whose first row matches no recipient,
                // are dropped.
                if (this.checkBoxZouyo_zyuzosha.Checked)
                {
                    ArrayList removeList = new ArrayList();
                    // The empty filter selects every recipient, and the sort by C1 sets the output
                    // order.
                    DataRow[] zryz_temp = ((DB)DataManager.T).KZYUZO1.Select("", "C1") as DataRow[];

                    foreach (DataRow kz_temp in zryz_temp)
                    {
                        int C2_temp = (int)kz_temp["C2"];

                        foreach (SozokuDrawClass drawclass in document_.DrawClassList)
                        {
                            // Draw classes without data rows cannot be matched to a recipient and
                            // are skipped.
                            if (drawclass.DataRows != null)
                            {
                                // Only the first row of the first data set is compared, so each
                                // draw class belongs to the recipient named in that row.
                                DataRow zy_temp = (DataRow)drawclass.DataRows[0][0];
                                if (C2_temp == (int)zy_temp["C2"])
                                {
                                    removeList.Add(drawclass);
                                }
                            }
                        }
                    }

                    // As in the grid-2 branch, the document is refilled with the list in its new
                    // order.
                    document_.DrawClassList.Clear();
                    document_.DrawClassList.AddRange(removeList);
                }
            }
        }

        protected override SozokuPrintClass LoadPrintClass(string ID_)
        {
            SozokuPrintClass desc = PrintSozoku.Load(ID_, DataManager);
            // Every form loaded through this dialog is marked for blank-paper output, whatever the
            // loader set.
            desc.PrintBy = PrintByFormType.白紙印刷;
            return desc;
        }

        /// <summary>
        /// Adds a target bit to _targetflags for a ticked row, using OR so that bits set by earlier
        /// calls stay. The form ID is read from the row's last cell.
        /// </summary>
        protected override void SozokuPrintHantei(DataGridViewRow _row, DataGridViewCell _cell, ref int _targetflags)
        {
            //チェックが付いていて印刷していい条件と、ターゲットにセットする条件を
            //帳票によって変える
            string _id = _row.Cells[_row.Cells.Count - 1].Value.ToString();

            if (_cell.DataGridView.Name == "handDataGridView4") //相続税帳票の手続用
            {
                // In the declaration grid, the four forms that Load marked with the control-copy
                // suffix go to the CONTROL target, and every other form goes to OFFICIAL.
                if (_id == "S01000" || _id == "S08800" || _id == "S11F21" || _id=="S15000")
                {
                    _targetflags = _targetflags | (int)PrintTarget.CONTROL;
                }
                else
                {
                    _targetflags = _targetflags | (int)PrintTarget.OFFICIAL;
                }
            }
            else if (_cell.DataGridView.Name == "handDataGridView7")
            {
                // In the gift tax grid, the _H forms go to CONTROL and the rest go to OFFICIAL.
                if (_id == "KSA010_H" || _id == "KSA011_H" || _id == "KSA020_H" || _id == "KSA030_H")
                {
                    _targetflags = _targetflags | (int)PrintTarget.CONTROL;
                }
                else
                {
                    _targetflags = _targetflags | (int)PrintTarget.OFFICIAL;
                }
            } 
            else
            {
                // Rows from any other grid always go to OFFICIAL.
                _targetflags = _targetflags | (int)PrintTarget.OFFICIAL;
            }
        }

        /// <summary>
        /// 一括ページの印刷判定
        /// </summary>
        /// <param name="ID_"></param>
        protected override bool IsPrintHantei(string ID_)
        {
            // A ranged form prints when its stored selection is empty or at least one flag is set.
            // For example, [false, true] gives true, [false, false] gives false, and [] gives
            // true. RangeSelection must hold an entry for ID_.
            bool flg = false;
            flg = ((bool[])RangeSelection[ID_]).Length == 0;
            foreach (bool bl in (bool[])RangeSelection[ID_])
            {
                if (bl)
                {
                    flg = true;
                    break;
                }
            }
            return flg;
        }

        #endregion

        #endregion

        #region DB関連

        /// <summary>
        /// 全選択ボタン押下時判定
        /// </summary>
        /// <param name="dm_"></param>
        /// <param name="CellID_"></param>
        protected override bool onSelectAll(DataManager dm_, string CellID_)
        {
            // Tells the select-all button whether a form has data to print, mostly by checking for
            // rows that match a filter in the form's table or for a non-zero value in a named
            // field. An ID that no case lists gives false.
            Object obj = null;
            try
            {
                // Cases that break, and do not return, fall through to the final return false, so
                // those forms count as empty when the check fails.
                switch (CellID_)
                {
                    case "KKIHON":
                        if (((DB)dm_.T).KSOZK11.Select("C1>=1 AND C11<>''").Length != 0) { return true; }
                        break;
                    case "KZYUZO":
                        if (((DB)dm_.T).KZYUZO1.Select("C1>=1 AND C17<>''").Length != 0) { return true; }
                        break;
                    case "KZDIRS":
                        if (((DB)dm_.T).KSOZK11.Select("C44='作成する'").Length != 0) { return true; }
                        break;
                    case "KZTPS1":
                    case "KZTS12":
                    case "KZTS13":
                    case "KZTS14":
                        if (((DB)dm_.T).KSOZK11.Select("C45='作成する'").Length != 0) { return true; }
                        break;
                    case "KZTPS2":
                    case "KZTS22":
                    case "KZTS23":
                    case "KZTS24":
                        if (((DB)dm_.T).KSOZK11.Select("C46='作成する'").Length != 0) { return true; }
                        break;
                    case "KZDIRZ":
                        if (((DB)dm_.T).KZYUZO1.Select("C32='作成する'").Length != 0) { return true; }
                        break;
                    case "KZTPZ1":
                    case "KZTZ12":
                    case "KZTZ13":
                    case "KZTZ14":
                        if (((DB)dm_.T).KZYUZO1.Select("C33='作成する'").Length != 0) { return true; }
                        break;
                    case "KZTPZ2":
                    case "KZTZ22":
                    case "KZTZ23":
                    case "KZTZ24":
                        if (((DB)dm_.T).KZYUZO1.Select("C34='作成する'").Length != 0) { return true; }
                        break;
                    case "HTOTI1":
                    case "HTOTI2":
                    case "HTOTI3":
                        if (((DB)dm_.T).HTOTI11.Rows.Count > 0) { return true; }
                        break;
                    case "HSYAK1":
                    case "HSYAK2":
                        if (((DB)dm_.T).HSYAK11.Rows.Count > 0) { return true; }
                        break;
                    case "HNOUTI":
                        if (((DB)dm_.T).HNOUTI1.Rows.Count > 0) { return true; }
                        break;
                    case "HEIGYO":
                        if (((DB)dm_.T).HEIGYO1.Rows.Count > 0) { return true; }
                        break;
                    case "HZYOZY":
                        if (((DB)dm_.T).HZYOZY1.Select("C10>=1").Length != 0) { return true; }
                        break;
                    case "HTENTO":
                        if (((DB)dm_.T).HTENTO1.Select("C10>=1").Length != 0) { return true; }
                        break;
                    case "HHZ010":
                    case "HHZ012":
                    case "HHZ020":
                    case "HHZ030":
                    case "HHZ040":
                    case "HHZ050":
                    case "HHZ060":
                    case "HHZ070":
                    case "HHZ080":
                        if (((DB)dm_.T).HHZ0KN1.Rows.Count > 0) { return true; }
                        break;
                    case "HTEIKI":
                        if (((DB)dm_.T).HTEIKI1.Rows.Count > 0) { return true; }
                        break;
                    case "HYOKIN":
                        if (((DB)dm_.T).HYOKIN1.Select("C10>=1").Length != 0) { return true; }
                        break;
                    case "HSANRI":
                        if (((DB)dm_.T).HSANRI1.Select("C9>=1 OR C10>=1").Length != 0) { return true; }
                        break;
                    case "SZAIRI":
                    case "S01000":
                    case "S01001":
                    case "S010S0":
                    case "S010S1":
                    case "S02000":
                        // These forms are always treated as having data.
                        return true;
                    case "S010F1":
                        // Some cases return the test result directly in place of testing and
                        // breaking. Both give the same true or false.
                        return (((DB)dm_.T).KSOZK11.Select("C1001=0 AND C1011=1").Length != 0);
                    case "S010F2":
                        // Requires both the filing type "確定" and a non-zero value in the named
                        // field. For example, "修正" gives false whatever the value.
                        return dm_["X_SHINKOKUKUBUN"].S == "確定" && dm_["S01000_T_1_7_2"].C != 0;
                    case "S03000":
                    case "S030S0":
                    case "S030S1":
                        if (((DB)dm_.T).KSOZK11.Select("C39=0").Length != 0) { return true; }
                        break;
                    case "S04000":
                        return (((DB)dm_.T).KSOZK11.Select("C1>=1 AND C36=0").Length != 0);
                    case "S04020":
                        return (((DB)dm_.T).S040002.Select("C10>=1").Length != 0);
                    case "S05000":
                        if (((DB)dm_.T).KSOZK11.Select("C27=0").Length != 0) { return true; }
                        break;
                    case "S050F0":
                        // Needs KSOZK11 rows with C27=0 and a true B value on the named field.
                        if ((((DB)dm_.T).KSOZK11.Select("C27=0").Length != 0) && dm_["S05000_T_0_0_2"].B) { return true; }
                        break;
                    case "S06000":
                        if (((DB)dm_.T).S060001.Select("C10>=1").Length != 0 ||
                            ((DB)dm_.T).S060002.Select("C10>=1").Length != 0 ||
                            ((DB)dm_.T).S060003.Select("C10>=1").Length != 0 ||
                            ((DB)dm_.T).S060004.Select("C10>=1").Length != 0 ||
                            ((DB)dm_.T).S060005.Select("C10>=1").Length != 0)
                        {
                            return true;
                        }
                        break;
                    case "S07000":
                        if (dm_["S07000_T_3_1_5"].C != 0 ||
                            dm_["S07000_T_103_1_5"].C != 0)
                        {
                            return true;
                        }
                        break;
                    case "S08000":
                        // For "確定" filings, either KSOZK11 rows with C39=0 or S080001 rows count.
                        // For other filings, only S080001 rows count.
                        if (dm_["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            if (((DB)dm_.T).KSOZK11.Select("C39=0").Length != 0 || ((DB)dm_.T).S080001.Select("C10>=1").Length != 0) { return true; }
                        }
                        else
                        {
                            if (((DB)dm_.T).S080001.Select("C10>=1").Length != 0) { return true; }
                        }
                        break;
                    case "S08200":
                    case "S082S0":
                        if (((DB)dm_.T).KSOZK11.Select("C40=0").Length != 0) { return true; }
                        break;
                    case "S082F1":
                        return (((DB)dm_.T).S082A01.Select("C57='付表１'").Length != 0);
                    case "S082F2":
                        return (((DB)dm_.T).S082A01.Select("C57='付表２'").Length != 0);
                    case "S082F3":
                        return (((DB)dm_.T).S082A01.Select("C57='付表３'").Length != 0);
                    case "S08220":
                    case "S0822S":
                        if (((DB)dm_.T).KSOZK11.Select("C51=0").Length != 0) { return true; }
                        break;
                    case "S08221":
                        return (((DB)dm_.T).S0822A1.Select("C57='付表１'").Length != 0);
                    case "S08222":
                        return (((DB)dm_.T).S0822A1.Select("C57='付表２'").Length != 0);
                    case "S08400":
                    case "S084S0":
                    case "S084F1":
                        if (((DB)dm_.T).KSOZK11.Select("C47=0").Length != 0) { return true; }
                        break;
                    case "S08300":
                        if (((DB)dm_.T).S083001.Rows.Count > 0) { return true; }
                        break;
                    case "S083S0":
                        if (((DB)dm_.T).S083S01.Rows.Count > 0) { return true; }
                        break;
                    case "S09000":
                        obj = ((DB)dm_.T).S090001.Compute("COUNT(VIEWIDX)", "C17<>0");
                        // The nested ternary turns a DBNull or zero count into 0 and any count of
                        // 1 or more into 1. For example, a count of 2 gives true.
                        return (!(obj is DBNull ? 0 : (int)obj < 1 ? 0 : 1).Equals(0));
                    case "S10000":
                        obj = ((DB)dm_.T).S100001.Compute("COUNT(VIEWIDX)", "C19<>0");
                        return (!(obj is DBNull ? 0 : (int)obj < 1 ? 0 : 1).Equals(0));
                    case "S11000":
                        return true;
                    case "S11200":
                        if (dm_["S11200_T_1_1_1"].C > 0) { return true; }
                        break;
                    case "S11F10":
                        if (dm_["S11F10_T_1_1_2"].A == FieldAttribute.REQUIRED_INPUT
                        || dm_["S11F10_T_3_1_1"].I == 1)
                        { return true; }
                        break;
                    case "S11F21":
                    case "S11F22":
                        // Both filing types need SZAIRI1 rows with C201=1 and C219<>0. Other
                        // filing types also need the named field to be 0, while S11F2S below needs
                        // it to be 1, so at most one of the two groups is selected.
                        if (dm_["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            if (((DB)dm_.T).SZAIRI1.Select("C201=1 AND C219<>0").Length != 0) { return true; }
                        }
                        else
                        {
                            if (((DB)dm_.T).SZAIRI1.Select("C201=1 AND C219<>0").Length != 0 && dm_["S11F21_T_2_1_1"].I == 0) { return true; }
                        }
                        break;
                    case "S11F2S":
                        if (((DB)dm_.T).SZAIRI1.Select("C201=1 AND C219<>0").Length != 0 && dm_["S11F21_T_2_1_1"].I == 1) { return true; }
                        break;
                    case "S11F23":
                        return (((DB)dm_.T).SZAIRI1.Select("C231=1").Length != 0);
                    case "S11F30":
                        if (dm_["S11F30_T_1_3_1"].C > 0) { return true; }
                        break;
                    case "S11F40":
                        if (dm_["S11F40_T_2_4_3"].C > 0 ||
                        dm_["S11F41_T_2_4_3"].C > 0)
                        { return true; }
                        break;
                    case "S12000":
                        //下表作成有り
                        if ((((DB)dm_.T).KSOZK11.Select("C39=0").Length != 0)) { return true; }
                        break;
                    case "S13000":
                        if (dm_["S13000_T_4_3_1"].C != 0) { return true; }
                        break;
                    case "S14000":
                        if ((dm_["S14000_T_2_1_3"].S != String.Empty)
                        || (dm_["S14000_T_2_1_4"].S != String.Empty)
                        || (dm_["S14000_T_1_1_1"].C != 0)
                        || (dm_["S14000_T_3_1_1"].C != 0)
                        || (dm_["S14000_T_5_1_1"].C != 0)
                        ) { return true; }
                        break;
                    case "S15000":
                    case "S15001":
                    case "S150S0":
                        return true;
                    case "CRZ310":
                    case "CRZ991":
                    case "RISIZE":
                        if (((DB)dm_.T).KSOZK11.Select("C41=0").Length != 0) { return true; }
                        break;
                    case "CRZ160":
                        if (((DB)dm_.T).KSOZK11.Select("C42=0").Length != 0) { return true; }
                        break;
                    case "TEZ020":
                    case "TEZ021":
                    case "TEZ022":
                    case "TEZ028":
                        if (((DB)dm_.T).KSOZK11.Select("C43='作成する'").Length != 0) { return true; }
                        break;
                    case "KSA010":
                        if (((DB)dm_.T).KZYUZO1.Rows.Count > 0) { return true; }
                        break;
                    case "KSA011":
                        if (((DB)dm_.T).KZYUZO1.Select("C93=1").Length != 0) { return true; }
                        break;
                    case "KSA020":
                        if (((DB)dm_.T).KZYUZO1.Select("C92=1").Length != 0) { return true; }
                        break;
                    case "KSA030":
                        if (((DB)dm_.T).KZYUZO1.Select("C31='修正'").Length != 0) { return true; }
                        break;
                    case "TEA065":
                        if (((DB)dm_.T).KZYUZO1.Select("C91=1").Length != 0) { return true; }
                        break;
                    case "KSB010":
                        if (((DB)dm_.T).KTOKUT1.Select("C19='作成する'").Length != 0) { return true; }
                        break;
                    case "S08500":
                    case "S085S0":
                    case "S085F1":
                        if (((DB)dm_.T).KSOZK11.Select("C49=0").Length != 0) { return true; }
                        break;
                    case "MUL010":
                        if (((DB)dm_.T).MUL0101.Select(String.Empty).Length != 0) { return true; }
                        break;
                    case "S040F0":
                        if ((((DB)dm_.T).S040F01.Select("C1>=1").Length != 0) ||
                            (((DB)dm_.T).S040F02.Select("C1>=1").Length != 0))
                        { return true; }
                        break;
                    case "S08800":
                        if (((DB)dm_.T).S088001.Count > 0) { return true; }
                        break;
                    case "S088S0":
                        if (((DB)dm_.T).S088S01.Count > 0) { return true; }
                        break;
                    case "S11F20":
                        // S11F20 decides by field attributes in IsS11F20.
                        return IsS11F20(dm_);
                    default:
                        // Unlisted IDs are never selected.
                        return false;
                }
                return false;
            }
            catch
            {
                // Any exception in a lookup shows the form ID in a message box and treats the form
                // as empty, so one failing form does not stop select-all for the others.
                System.Windows.Forms.MessageBox.Show(CellID_);
                return false;
            }
        }
        private bool IsS11F20(DataManager D)
        {
            // True when any of three cases holds: fields 1 and 2 are both REQUIRED_INPUT while the
            // S11F10 field is INPUT_READ_ONLY; or field 3 is REQUIRED_INPUT along with field 1 or
            // field 2; or the T_3_1_1 value is 1.
            return (D["S11F20_T_1_1_2"].A == FieldAttribute.REQUIRED_INPUT
                 && D["S11F20_T_1_1_1"].A == FieldAttribute.REQUIRED_INPUT
                 && D["S11F10_T_1_1_2"].A == FieldAttribute.INPUT_READ_ONLY)
                || (D["S11F20_T_1_1_3"].A == FieldAttribute.REQUIRED_INPUT
                 && (D["S11F20_T_1_1_1"].A == FieldAttribute.REQUIRED_INPUT
                 || D["S11F20_T_1_1_2"].A == FieldAttribute.REQUIRED_INPUT))
                || D["S11F20_T_3_1_1"].I == 1;
        }

        #endregion

        #region ボタンイベント処理

        /// <summary>
        /// The help button and F1 both open help under the form's Name.
        /// </summary>
        private void buttonHelp_Click_1(object sender, EventArgs e)
        {
            SozokHelp.HelpMain(this.Name);
        }

        private void PrintHakushiDialog_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the F1 key is handled, and any other key passes through unhandled.
            if (Keys.F1 == e.KeyCode) SozokHelp.HelpMain(this.Name);
        }

        #endregion

        #region 印字設定画面のボタン

        /// <summary>
        /// Disables select-all while the tab titled "一覧" is showing and enables it on every other
        /// tab.
        /// </summary>
        private void tabPrintList_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
        {
            // 「印刷一覧」タブが表示された
            if (tabPrintList.SelectedTab.Text == "一覧")
            {
                this.buttonAllSelect.Enabled = false;
            }
            else
            {
                this.buttonAllSelect.Enabled = true;
            }
        }

        /// <summary>
        /// Closing saves the same settings as SaveInjiSettei: the dialog's own options first, then
        /// the print-position settings of the embedded control.
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // 一括相続税申告書（カラー）
            this.SaveSetting();
  
            // 各種印字位置調整
            this.ucInjiSettei1.SaveSetting();
        }

        /// <summary>
        /// Ticking the option disables the SZAIRI row and unticking it enables the row again. In
        /// both cases SetZaisanListRowVisible clears its tick.
        /// </summary>
        private void checkBoxSin_ExceptZaisan_CheckedChanged(object sender, EventArgs e)
        {
            SetZaisanListRowVisible(!checkBoxSin_ExceptZaisan.Checked);
        }
        #endregion

        /// <summary>
        /// Runs once the form is first shown: it selects the "相続税" page of the print-settings
        /// control and only then clears _Setting, so the focus logic in tabPrint_SelectedTabChanged
        /// works only from this point on.
        /// </summary>
        private void PrintHakushiDialog_Shown(object sender, EventArgs e)
        {
            //ウィンドウ表示時に相続タブを選択しておく
            ucInjiSettei1.TabSelect("相続税");

            // 印刷ボタン押下で印字設定タブを初めて表示するため、タブ表示イベントを通過する前にフォーカスが当たってしまうのを防ぐ
            _Setting = false;
        }
    }
}
