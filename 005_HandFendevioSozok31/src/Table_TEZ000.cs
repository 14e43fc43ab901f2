/*
 * A Windows Forms MDI screen that shows a selected person's data (IsCode) on eight tabs keyed C101
 * to C108, each holding row lists filled from tables of the shared DataManager's DB. DBReDraw
 * drives a refresh in this order: it writes the code into a header field, shows or hides tabs from
 * the person's TEZ02K1 flags, writes footer totals with events suppressed, and then binds each row
 * list. Several tabs pair a parent list with child lists, which are filtered by the C4 value of
 * the parent list's first row. A tab change records the selection, switches the parent FormMain's
 * menu state and moves input to the tab's first field. Choosing a person in the grid sends the
 * view back to tab C101, and DPISizeChange shifts some child lists by DPI-dependent offsets.
 */
using System;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System.Drawing.Drawing2D;
using Infragistics.Win.Misc;

namespace Hand.Fendevio.Sozok31
{
    public partial class Table_TEZ000 : FormMDIBaseSozokBase
    {
        #region "Controls"

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Tabs are looked up by the keys C101 to C108 throughout the form; these keys match the
        /// flag columns of TEZ02K1 that TabControl reads.
        /// </summary>
        public UltraTabControl ultraTabControl1;
        private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private UltraTabPageControl ultraTabPageControl1;
        /// <summary>
        /// laComboBox1, laTextBox1 and laCheckBox1 to laCheckBox3 are the input controls
        /// TabFirstSelect hides when tab C101 is chosen, and rowList1 is the list it moves to on
        /// that tab.
        /// </summary>
        private laComboBox laComboBox1;
        private laTextBox laTextBox1;
        private laCheckBox laCheckBox3;
        private laCheckBox laCheckBox2;
        private laCheckBox laCheckBox1;
        private RowList rowList1;
        private UltraTabPageControl ultraTabPageControl2;
        private laTextBox laTextBox2;
        private laCheckBox laCheckBox5;
        private laCheckBox laCheckBox4;
        private RowList rowList2;
        private UltraTabPageControl ultraTabPageControl3;
        private laTextBox laTextBox3;
        private laCheckBox laCheckBox6;
        private laCheckBox laCheckBox7;
        private RowList rowList3;
        private UltraTabPageControl ultraTabPageControl4;
        private laTextBox laTextBox6;
        private laTextBox laTextBox5;
        private laTextBox laTextBox4;
        private laCheckBox laCheckBox8;
        private laCheckBox laCheckBox9;
        /// <summary>
        /// rowList4 holds the person's TEZ0281 rows, while rowList5 and rowList6 hold TEZ0282 and
        /// TEZ0283 rows keyed by the C4 of rowList4's first row. DPISizeChange moves rowList5 and
        /// rowList6.
        /// </summary>
        private RowList rowList6;
        private RowList rowList5;
        private RowList rowList4;
        private UltraTabPageControl ultraTabPageControl5;
        private laTextBox laTextBox8;
        private laTextBox laTextBox7;
        /// <summary>
        /// rowList8 holds TEZ0902 rows keyed by the C4 of rowList7's first TEZ0901 row, and
        /// DPISizeChange moves it.
        /// </summary>
        private RowList rowList8;
        private laCheckBox laCheckBox10;
        private laCheckBox laCheckBox11;
        private RowList rowList7;
        private UltraTabPageControl ultraTabPageControl6;
        private laTextBox laTextBox11;
        /// <summary>
        /// rowList10 and rowList11 hold TEZ0912 and TEZ0913 rows keyed by the C4 of rowList9's
        /// first TEZ0911 row. Both are moved by DPISizeChange.
        /// </summary>
        private RowList rowList11;
        private RowList rowList10;
        private laCheckBox laCheckBox13;
        private laCheckBox laCheckBox12;
        private laTextBox laTextBox10;
        private laTextBox laTextBox9;
        private RowList rowList9;
        private UltraTabPageControl ultraTabPageControl7;
        /// <summary>
        /// rowList13 and rowList14 hold TEZ0922 and TEZ0923 rows keyed by the C4 of rowList12's
        /// first TEZ0921 row. Both are moved by DPISizeChange.
        /// </summary>
        private RowList rowList12;
        private RowList rowList13;
        private RowList rowList14;
        private laCheckBox laCheckBox14;
        private laCheckBox laCheckBox15;
        private laTextBox laTextBox13;
        private laTextBox laTextBox12;
        private UltraTabPageControl ultraTabPageControl8;
        private laTextBox laTextBox14;
        private laCheckBox laCheckBox17;
        private laCheckBox laCheckBox16;
        /// <summary>
        /// rowList15 is the only list on tab C108 and has no child lists.
        /// </summary>
        private RowList rowList15;

        #endregion


        #region "Constracter"

        /// <summary>
        /// Builds the controls only. No DataManager is passed to a base constructor here, and the
        /// tab and grid handlers are not attached, so tab changes and grid selection on an instance
        /// made this way run none of this form's handlers.
        /// </summary>
        public Table_TEZ000()
        {
            this.InitializeComponent();
        }

        public Table_TEZ000(DataManager D):base(D)
        {
            this.InitializeComponent();
            this.D = D;

            // Tab selection is the entry point for menu switching and for moving to the first
            // field of the chosen tab.
            this.ultraTabControl1.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(ultraTabControl1_SelectedTabChanged);

            // Selecting another row in the person grid sends the view back to tab C101.
            this.ultraGrid1.AfterSelectChange += new AfterSelectChangeEventHandler(ultraGrid1_AfterSelectChange);
        }


        #endregion


        #region "スクロールバーコントロールの初期化"
        /// <summary>
        /// スクロールバーコントロール
        /// </summary>
        protected override void MDIScrollControl()
        {
            // Turns off the form's own scrolling by hiding the dummy scroll control and disabling
            // auto-scroll on panel1.
            this.DummyScrollControl.Visible = false;
            this.panel1.AutoScroll = false;
        }

        #endregion


        #region "HighDPI"

        /// <summary>
        /// Each offset starts at zero, so any offset a DPI branch leaves unset causes no shift. The
        /// offsets are added to the controls' current Location and Height, so every call moves the
        /// lists again.
        /// </summary>
        public override void DPISizeChange()
        {
            int C0281C4Width = 0;
            int T000EXCEL_C4Width = 0;
            int C0281C2Width = 0;
            int T000EXCEL_C2Height = 0;
            int T000EXCEL_D3Height = 0;
            int T000EXCEL_E3Height = 0;
            int T000EXCEL_A4Height = 0;
            int T000EXCEL_B4Height = 0;
            int T000EXCEL_C4Height = 0;
            int T000EXCEL_C5Height = 0;
            int T000EXCEL_C20Height = 0;
            int T000EXCEL_E20Height = 0;
            int T000EXCEL_F20Height = 0;

            // The base adjustment runs first, and the corrections below are applied to the
            // positions it leaves.
            base.DPISizeChange();

            try
            {
                // Makes the tab control fill the form if it is not docked yet.
                if (this.ultraTabControl1.Dock == DockStyle.None)
                    this.ultraTabControl1.Dock = DockStyle.Fill;

                // At exactly 120 DPI only the horizontal and A4/B4/C4 vertical offsets are set.
                // rowList5, rowList8, rowList10 and rowList13 keep their places, and no list
                // height is reduced.
                if (SozokCommonCls.GetDPI == 120F)
                {
                    C0281C4Width = 18;
                    T000EXCEL_C4Height = 20;
                    C0281C2Width = 14;
                    T000EXCEL_B4Height = 18;
                    T000EXCEL_C4Width = 15;
                    T000EXCEL_A4Height = 17;
                }
                else if (SozokCommonCls.GetDPI > 120F && SozokCommonCls.GetDPI <= 144F)
                {
                    // For DPI above 120 up to 144, the child lists move up by 25 and the
                    // lower-right lists by 42 to 47 before scaling. The three heights shrink by 4.
                    T000EXCEL_D3Height = 4;
                    T000EXCEL_E3Height = 4;
                    T000EXCEL_C2Height = 4;

                    T000EXCEL_C20Height = 25;
                    T000EXCEL_C5Height = 25;
                    T000EXCEL_E20Height = 25;
                    T000EXCEL_F20Height = 25;
                    C0281C4Width = 11;
                    C0281C2Width = 7;
                    T000EXCEL_C4Width = 7;
                    T000EXCEL_C4Height = 47;
                    T000EXCEL_B4Height = 43;
                    T000EXCEL_A4Height = 42;
                }
                else if (SozokCommonCls.GetDPI > 144F && SozokCommonCls.GetDPI < 192F)
                {
                    // For DPI above 144 and below 192 the same pattern uses smaller offsets: 20
                    // for the upper lists, 31 to 35 vertically, and 2 to 5 horizontally.
                    T000EXCEL_D3Height = 4;
                    T000EXCEL_E3Height = 4;
                    T000EXCEL_C2Height = 4;

                    T000EXCEL_C20Height = 20;
                    T000EXCEL_C5Height = 20;
                    T000EXCEL_E20Height = 20;
                    T000EXCEL_F20Height = 20;
                    C0281C4Width = 5;
                    C0281C2Width = 2;
                    T000EXCEL_C4Width = 3;
                    T000EXCEL_C4Height = 35;
                    T000EXCEL_B4Height = 31;
                    T000EXCEL_A4Height = 31;
                }
                else
                {
                    // Covers DPI below 120 and DPI of 192 or more, with the smallest vertical
                    // offsets.
                    T000EXCEL_D3Height = 4;
                    T000EXCEL_E3Height = 4;
                    T000EXCEL_C2Height = 4;

                    T000EXCEL_C20Height = 15;
                    T000EXCEL_C5Height = 15;
                    T000EXCEL_E20Height = 15;
                    T000EXCEL_F20Height = 15;
                    C0281C4Width = 15;
                    T000EXCEL_C4Height = 21;
                    C0281C2Width = 9;
                    T000EXCEL_B4Height = 20;
                    T000EXCEL_C4Width = 9;
                    T000EXCEL_A4Height = 20;
                }

                // Offsets are scaled by SozokCommonCls.BaseDPISize and truncated by the int cast.
                // For example, 25 × 1.5 = 37.5 moves rowList5 up by 37 pixels.
                this.rowList5.Location = new Point(this.rowList5.Location.X, this.rowList5.Location.Y - (int)(T000EXCEL_C20Height * SozokCommonCls.BaseDPISize));
                this.rowList6.Location = new Point((int)(this.rowList6.Location.X + C0281C4Width * SozokCommonCls.BaseDPISize), this.rowList6.Location.Y - (int)(T000EXCEL_C4Height * SozokCommonCls.BaseDPISize));
                // The height reduction is applied in raw pixels and is not multiplied by
                // BaseDPISize.
                this.rowList6.Height -= T000EXCEL_D3Height;

                this.rowList8.Location = new Point(this.rowList8.Location.X, this.rowList8.Location.Y - (int)(T000EXCEL_C5Height * SozokCommonCls.BaseDPISize));

                this.rowList10.Location = new Point(this.rowList10.Location.X, this.rowList10.Location.Y - (int)(T000EXCEL_E20Height * SozokCommonCls.BaseDPISize));
                this.rowList11.Location = new Point((int)(this.rowList11.Location.X + C0281C2Width * SozokCommonCls.BaseDPISize), this.rowList11.Location.Y - (int)(T000EXCEL_B4Height * SozokCommonCls.BaseDPISize));
                this.rowList11.Height -= T000EXCEL_E3Height;

                this.rowList13.Location = new Point(this.rowList13.Location.X, this.rowList13.Location.Y - (int)(T000EXCEL_F20Height * SozokCommonCls.BaseDPISize));
                this.rowList14.Location = new Point((int)(this.rowList14.Location.X + T000EXCEL_C4Width * SozokCommonCls.BaseDPISize), this.rowList14.Location.Y - (int)(T000EXCEL_A4Height * SozokCommonCls.BaseDPISize));
                this.rowList14.Height -= T000EXCEL_C2Height;
            }
            catch
            {
                ;
            }
        }
        #endregion 


        #region "再表示処理"

        /// <summary>
        /// Refreshes the whole screen for the current IsCode. Nothing happens while IsCode is 0,
        /// and any exception stops the refresh partway without reporting.
        /// </summary>
        public override void DBReDraw()
        {
            int T0281seq = 0;
            int T0901seq = 0;
            int T0911seq = 0;
            int T0921seq = 0;

            try
            {
                if (IsCode != 0)
                {
                    // Writes the person's code into a header field through the DataManager before
                    // the tabs and lists are updated.
                    D["TEZ028_T_1_1_1"].ESS = IsCode.ToString();

                    // Tabs are shown or hidden before any data is bound, and the footer totals are
                    // written after that.
                    TabControl();

                    FooterSettingReDraw();

                    // Top-level lists are filtered by C2 equal to the person's code and keep the
                    // table's default order because the sort argument is empty.
                    rowList1.DataRows  =  (D.T as DB).TEZ0201.Select("C2=" + IsCode.ToString(), "");
                    rowList2.DataRows  =  (D.T as DB).TEZ0211.Select("C2=" + IsCode.ToString(),"");
                    rowList3.DataRows  =  (D.T as DB).TEZ0221.Select("C2=" + IsCode.ToString(), "");

                    rowList4.DataRows  =  (D.T as DB).TEZ0281.Select("C2=" + IsCode.ToString(), "");
                    // Only the first parent row's C4 keys the child lists. With no parent row the
                    // key is 0, so the children are filtered on C4=0. For example, if the person's
                    // TEZ0281 row has C4=7, rowList5 gets TEZ0282 rows with C4=7 sorted by C5, and
                    // rowList6 gets TEZ0283 rows with C4=7 sorted by C20.
                    T0281seq =  rowList4.DataRows.Length > 0 ? (int)rowList4.DataRows[0]["C4"] : 0;
                    rowList5.DataRows  =  (D.T as DB).TEZ0282.Select("C4=" + T0281seq.ToString(), "C5");
                    rowList6.DataRows  =  (D.T as DB).TEZ0283.Select("C4=" + T0281seq.ToString(), "C20");

                    rowList7.DataRows  =  (D.T as DB).TEZ0901.Select("C2=" + IsCode.ToString(), "");
                    T0901seq = rowList7.DataRows.Length > 0 ? (int)rowList7.DataRows[0]["C4"] : 0;
                    rowList8.DataRows  =  (D.T as DB).TEZ0902.Select("C4=" + T0901seq.ToString(), "C5");

                    rowList9.DataRows  =  (D.T as DB).TEZ0911.Select("C2=" + IsCode.ToString(), "");
                    T0911seq = rowList9.DataRows.Length > 0 ? (int)rowList9.DataRows[0]["C4"] : 0;
                    rowList10.DataRows = (D.T as DB).TEZ0912.Select("C4=" + T0911seq.ToString(), "C5");
                    rowList11.DataRows = (D.T as DB).TEZ0913.Select("C4=" + T0911seq.ToString(), "C20");

                    rowList12.DataRows =  (D.T as DB).TEZ0921.Select("C2=" + IsCode.ToString(), "");
                    T0921seq = rowList12.DataRows.Length > 0 ? (int)rowList12.DataRows[0]["C4"] : 0;
                    rowList13.DataRows = (D.T as DB).TEZ0922.Select("C4=" + T0921seq.ToString(), "C5");
                    rowList14.DataRows = (D.T as DB).TEZ0923.Select("C4=" + T0921seq.ToString(), "C20");

                    rowList15.DataRows = (D.T as DB).TEZ0961.Select("C2=" + IsCode.ToString(), "");

                    // The lists are redrawn only after every DataRows assignment is done.
                    this.rowList1.Refresh();
                    this.rowList2.Refresh();
                    this.rowList3.Refresh();
                    this.rowList4.Refresh();
                    this.rowList5.Refresh();
                    this.rowList6.Refresh();
                    this.rowList7.Refresh();
                    this.rowList8.Refresh();
                    this.rowList9.Refresh();
                    this.rowList10.Refresh();
                    this.rowList11.Refresh();
                    this.rowList12.Refresh();
                    this.rowList13.Refresh();
                    this.rowList14.Refresh();
                    this.rowList15.Refresh();

                    // Only rowList6's detail part gets the extra redraw call.
                    this.MeisaiReDrawReflesh(rowList6.meisai);
                }
            }
            catch
            {
                ;
            }
        }

        #endregion


        #region "合計設定"

        // / <summary>
        // / 合計欄に表示する内容の計算
        // / </summary>
        protected override void FooterSettingReDraw()
        {
            // Saves the current InvokeEvent setting so the finally block can restore it even if a
            // lookup or assignment throws.
            bool IC_ = D.InvokeEvent;
            try
            {
                // 表示内容取得時はイベントが発生せぬようにする
                D.InvokeEvent = false;

                // Looks up one summary row per table for the person, always passing 0 as the third
                // argument. A null result is handled below by writing zeros.
                DB.TEZ0281Row dr1 = CalculateCommon.IsTEZ0281Row(D,IsCode, (int)0);
                DB.TEZ0901Row dr2 = CalculateCommon.IsTEZ0901Row(D,IsCode, (int)0);
                DB.TEZ0911Row dr3 = CalculateCommon.IsTEZ0911Row(D,IsCode, (int)0);
                DB.TEZ0921Row dr4 = CalculateCommon.IsTEZ0921Row(D,IsCode, (int)0);

                if (dr1 != null)
                {
                    // C201 and C202 from the TEZ0281 row go into the two TEZ028 total fields as
                    // text.
                    D["TEZ028_T_1_2_1"].ESS = dr1.C201.ToString();
                    D["TEZ028_T_1_2_2"].ESS = dr1.C202.ToString();
                }
                else
                {
                    // decimal.Zero.ToString() yields "0", so a missing row shows zero totals
                    // instead of keeping the previous person's values.
                    D["TEZ028_T_1_2_1"].ESS = decimal.Zero.ToString();
                    D["TEZ028_T_1_2_2"].ESS = decimal.Zero.ToString();
                }
                if (dr2 != null)
                {
                    D["TEZ090_T_1_2_1"].ESS = dr2.C201.ToString();
                    D["TEZ090_T_1_2_2"].ESS = dr2.C202.ToString();
                }
                else
                {
                    D["TEZ090_T_1_2_1"].ESS = decimal.Zero.ToString();
                    D["TEZ090_T_1_2_2"].ESS = decimal.Zero.ToString();
                }
                // TEZ0911 and TEZ0921 each feed a single total field (C201 only), unlike the two
                // fields written for TEZ0281 and TEZ0901.
                if (dr3 != null)
                {
                    D["TEZ091_T_1_2_1"].ESS = dr3.C201.ToString();
                }
                else
                {
                    D["TEZ091_T_1_2_1"].ESS = decimal.Zero.ToString();
                }
                if (dr4 != null)
                {
                    D["TEZ092_T_1_2_1"].ESS = dr4.C201.ToString();
                }
                else
                {
                    D["TEZ092_T_1_2_1"].ESS = decimal.Zero.ToString();
                }
               
            }
            catch
            {
                ;
            }
            finally
            {
                D.InvokeEvent = IC_;
            }
        }

        #endregion


        #region "タブ表示設定"

        /// <summary>
        /// 対象者ごとのタブ表示・非表示
        /// </summary>
        protected override void TabControl()
        {
            // Tab visibility comes from the person's first TEZ02K1 row. If IsCode is 0 or no such
            // row exists, every tab keeps its current visibility.
            System.Data.DataRow[] rows = null;
            DB.TEZ02K1Row tabRow = null;

            try
            {
                if (IsCode != 0)
                {
                    rows = (D.T as DB).TEZ02K1.Select("C2=" + IsCode.ToString());
                    if (rows.Length > 0)
                    {
                        tabRow = rows[0] as DB.TEZ02K1Row;

                        // A flag of 1 shows the tab with the same key as the column, and any other
                        // value hides it.
                        this.ultraTabControl1.Tabs["C101"].Visible = tabRow.C101 == 1;
                        this.ultraTabControl1.Tabs["C102"].Visible = tabRow.C102 == 1;
                        this.ultraTabControl1.Tabs["C103"].Visible = tabRow.C103 == 1;
                        this.ultraTabControl1.Tabs["C104"].Visible = tabRow.C104 == 1;
                        this.ultraTabControl1.Tabs["C105"].Visible = tabRow.C105 == 1;
                        this.ultraTabControl1.Tabs["C106"].Visible = tabRow.C106 == 1;
                        this.ultraTabControl1.Tabs["C107"].Visible = tabRow.C107 == 1;
                        this.ultraTabControl1.Tabs["C108"].Visible = tabRow.C108 == 1;
                    }
                }
            }
            catch
            {
                ;
            }
        }

        #endregion


        #region "ULTRAGRID 設定"

        /// <summary>
        /// ULTRAGRIDの表示設定
        /// </summary>
        protected override void Load_SozokUltraGridSetting()
        {
            // Configures the person grid to read KSOZK11 rows that match the C43 filter, sorted by
            // C1, with three columns of which only C11 is visible. UltraDataGridInit is handed the
            // finished settings.
            SozokCommonCls.SozokUltraGridSetting usrStcItemHeader;
            usrStcItemHeader = new SozokCommonCls.SozokUltraGridSetting();

            try
            {
                usrStcItemHeader.TableName = "KSOZK11";

                // 条件付加
                usrStcItemHeader.Where =  "C43='作成する'";

                // Sort
                usrStcItemHeader.Sort =  "C1";

                // Grid項目
                usrStcItemHeader._ColumnFields = new SozokCommonCls.ColumnFields[3];
                
                usrStcItemHeader._ColumnFields[0] = new SozokCommonCls.ColumnFields();
                usrStcItemHeader._ColumnFields[0].FieldName = "C1";
                usrStcItemHeader._ColumnFields[0].HeaderName = "№";
                usrStcItemHeader._ColumnFields[0].Visible = false;                 // 非表示
                usrStcItemHeader._ColumnFields[0].Width = (int)35;

                usrStcItemHeader._ColumnFields[1] = new SozokCommonCls.ColumnFields();
                usrStcItemHeader._ColumnFields[1].FieldName = "C2";
                usrStcItemHeader._ColumnFields[1].HeaderName = "Code";
                usrStcItemHeader._ColumnFields[1].Visible = false;                 // 非表示
                usrStcItemHeader._ColumnFields[1].Width = (int)10;

                usrStcItemHeader._ColumnFields[2] = new SozokCommonCls.ColumnFields();
                usrStcItemHeader._ColumnFields[2].FieldName = "C11";
                usrStcItemHeader._ColumnFields[2].HeaderName = "氏名";
                usrStcItemHeader._ColumnFields[2].Visible = true;                 // 表示           
                usrStcItemHeader._ColumnFields[2].Width = (int)140;

                this.UltraDataGridInit(usrStcItemHeader);
            }
            catch
            {
                ;
            }
        }


        #endregion


        #region "行追加"

        /// <summary>
        /// Has an empty body, so a row-add request reaching this form changes nothing.
        /// </summary>
        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
        }

        #endregion


        #region "タブ選択"

        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            try
            {
                // Does nothing while the form is not placed in a container or while the main form
                // reports that it is closing.
                if (this.Parent == null)
                    return;

                if ((this.Parent.Parent as FormMain).IsCloseHantei)
                    return;

                // Stores the chosen tab's index and key in the base class state before the
                // checkbox and menu updates use them.
                IsSelectTab = e.Tab.Index;
                IsSelectTabKey = e.Tab.Key;

                ControlCheckBox(e.Tab.Key);

                // Picks the main form's menu state by tab: 6 for C104 and C107, 13 for C106, and
                // 10 for every other tab.
                switch (e.Tab.Key)
                {
                    case "C104":
                    case "C107":
                        if (this.Parent.Parent is FormMain)
                            (this.Parent.Parent as FormMain).MenuEnableControl(6);
                        break;
                    case "C106":
                        if (this.Parent.Parent is FormMain)
                            (this.Parent.Parent as FormMain).MenuEnableControl(13);
                        break;
                    default:
                        if (this.Parent.Parent is FormMain)
                            (this.Parent.Parent as FormMain).MenuEnableControl(10);
                        break;
                }

                // Moving to the first field happens last, after the menu state is set.
                TabFirstSelect(e.Tab.Key);
            }
            catch
            {
                ;
            }
        }

        private void ultraGrid1_AfterSelectChange(object sender, AfterSelectChangeEventArgs e)
        {
            // Setting SelectedTab runs the tab-change handler when the tab actually changes, so
            // the menu state and focus are reset for the newly chosen person.
            this.ultraTabControl1.SelectedTab = this.ultraTabControl1.Tabs["C101"];
        }

        public override void MoveFirst()
        {
            // Reuses the per-tab logic to return to the first field of whichever tab is currently
            // selected.
            TabFirstSelect(this.ultraTabControl1.SelectedTab.Key);
        }

        /// <summary>
        /// タブ選択時の入力コントロールを隠し、先頭項目へ移動する
        /// </summary>
        private void TabFirstSelect(string Key_)
        {
            try
            {
                // For each tab key, hides that tab's visible input controls and then moves the
                // tab's first list to a fixed field. On tabs with child lists this is the parent
                // list (rowList4, rowList7, rowList9, rowList12). A key outside C101 to C108
                // matches no case and changes nothing.
                switch (Key_)
                {
                    case "C101":
                        if (this.laTextBox1.Visible) this.laTextBox1.Visible = false;
                        if (this.laComboBox1.Visible) this.laComboBox1.Visible = false;
                        if (this.laCheckBox1.Visible) this.laCheckBox1.Visible = false;
                        if (this.laCheckBox2.Visible) this.laCheckBox2.Visible = false;
                        if (this.laCheckBox3.Visible) this.laCheckBox3.Visible = false;
                        // Tab C101 is the only one that moves to field C30; every other tab moves
                        // to its table's C61 field.
                        this.rowList1.meisai.MoveFieldNo("TEZ020_D_1_C30");
                        break;
                    case "C102":
                        if (this.laTextBox2.Visible) this.laTextBox2.Visible = false;
                        if (this.laCheckBox4.Visible) this.laCheckBox4.Visible = false;
                        if (this.laCheckBox5.Visible) this.laCheckBox5.Visible = false;
                        this.rowList2.meisai.MoveFieldNo("TEZ021_D_1_C61");
                        break;
                    case "C103":
                        if (this.laTextBox3.Visible) this.laTextBox3.Visible = false;
                        if (this.laCheckBox6.Visible) this.laCheckBox6.Visible = false;
                        if (this.laCheckBox7.Visible) this.laCheckBox7.Visible = false;
                        this.rowList3.meisai.MoveFieldNo("TEZ022_D_1_C61");
                        break;
                    case "C104":
                        if (this.laTextBox4.Visible) this.laTextBox4.Visible = false;
                        if (this.laTextBox5.Visible) this.laTextBox5.Visible = false;
                        if (this.laTextBox6.Visible) this.laTextBox6.Visible = false;
                        if (this.laCheckBox8.Visible) this.laCheckBox8.Visible = false;
                        if (this.laCheckBox9.Visible) this.laCheckBox9.Visible = false;
                        this.rowList4.meisai.MoveFieldNo("TEZ028_D_1_C61");
                        break;
                    case "C105":
                        if (this.laTextBox7.Visible) this.laTextBox7.Visible = false;
                        if (this.laTextBox8.Visible) this.laTextBox8.Visible = false;
                        if (this.laCheckBox10.Visible) this.laCheckBox10.Visible = false;
                        if (this.laCheckBox11.Visible) this.laCheckBox11.Visible = false;
                        this.rowList7.meisai.MoveFieldNo("TEZ090_D_1_C61");
                        break;
                    case "C106":
                        if (this.laTextBox9.Visible) this.laTextBox9.Visible = false;
                        if (this.laTextBox10.Visible) this.laTextBox10.Visible = false;
                        if (this.laTextBox11.Visible) this.laTextBox11.Visible = false;
                        if (this.laCheckBox12.Visible) this.laCheckBox12.Visible = false;
                        if (this.laCheckBox13.Visible) this.laCheckBox13.Visible = false;
                        this.rowList9.meisai.MoveFieldNo("TEZ091_D_1_C61");
                        break;
                    case "C107":
                        if (this.laTextBox12.Visible) this.laTextBox12.Visible = false;
                        if (this.laTextBox13.Visible) this.laTextBox13.Visible = false;
                        if (this.laCheckBox14.Visible) this.laCheckBox14.Visible = false;
                        if (this.laCheckBox15.Visible) this.laCheckBox15.Visible = false;
                        this.rowList12.meisai.MoveFieldNo("TEZ092_D_1_C61");
                        break;
                    case "C108":
                        if (this.laTextBox14.Visible) this.laTextBox14.Visible = false;
                        if (this.laCheckBox16.Visible) this.laCheckBox16.Visible = false;
                        if (this.laCheckBox17.Visible) this.laCheckBox17.Visible = false;
                        // Tab C108 moves rowList15 to a field named with the TEZ096 prefix, which
                        // matches the TEZ0961 table bound to that list.
                        this.rowList15.meisai.MoveFieldNo("TEZ096_D_1_C61");
                        break;
                }
            }
            catch
            {
                ;
            }
        }

        #endregion
    }
}
