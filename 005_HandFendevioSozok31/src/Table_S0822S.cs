/*
 * Builds a form that lists records in a grid on the left and shows four row-list tables for the
 * chosen record in a panel on the right. When DBReDraw runs with a nonzero IsCode,
 * FooterSettingReDraw looks up the matching row and stores its C1 in camelC1. DBReDraw then uses
 * camelC1 to filter the rows of all four tables. FormMDIBase_MovingCell routes key moves between
 * rowList1, rowList4 and rowList3 by field number, and rowList3's row count decides whether focus
 * enters it or skips past it. Any move that this form does not handle is passed to the base form.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using System.ComponentModel;
using Infragistics.Win.UltraWinGrid;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// Wires the grid, the four row lists and the key routing onto the shared base form, which
    /// supplies D, IsCode, IsIndex, ultraGrid1 and panel1.
    /// </summary>
    public class Table_S0822S : FormMDIBaseSozokBase
    {
        #region JUMup

        /// <summary>
        /// Only builds the controls: no data manager is set and no Load handler is attached, so the
        /// first-cell focus done on load does not happen through this constructor.
        /// </summary>
        public Table_S0822S()
        {
            InitializeComponent();
        }

        public Table_S0822S(DataManager D)
            : base(D)
        {
            InitializeComponent();
            // Sets D again once the controls exist, so it holds the manager passed in even after
            // InitializeComponent has run.
            base.D = D;
            // On load, focus moves to the C1101 field of rowList1.
            this.Load += new EventHandler(Table_S082S0_Load);
        }
        
        #endregion JUMup

        #region 事前処理/MDIScrollControl

        /// <summary>
        /// IControlによる表組'★パネルをスクロール設定に追加します。
        /// </summary>
        protected override void MDIScrollControl()
        {
            // Turns off the panel's own scrolling, then places the dummy control past rowList4's
            // bottom-right corner. X is the grid width plus rowList4's right edge plus one
            // scrollbar width, and Y is rowList4's bottom plus one scrollbar height. With the
            // designer sizes and a 17-pixel bar this gives 160 + 808 + 17 = 985 and 448 + 310 + 17
            // = 775.
            panel1.AutoScroll = false;
            DummyScrollControl.Location = new System.Drawing.Point(ultraGrid1.Width + rowList4.Location.X + rowList4.Width + System.Windows.Forms.SystemInformation.VerticalScrollBarWidth,
                                                                   rowList4.Location.Y + rowList4.Height + System.Windows.Forms.SystemInformation.HorizontalScrollBarHeight);
            // Keeps the dummy control behind every other control in the panel.
            DummyScrollControl.SendToBack();
        }
        
        #endregion 事前処理/MDIScrollControl

        #region 事前処理/DPI設定時サイズ変更

        /// <summary>
        /// DPI設定時のサイズ変更をします。
        /// </summary>
        public override void DPISizeChange()
        {
            base.DPISizeChange();
            // The offsets stay 0 below 120 DPI. At exactly 120 they are 97 and 0, from 121 to 144
            // they are 106 and 6, and above 144 they are 100 and 6.
            int iHeightPlus = 0;
            int iMinusHeight = 0;
            try
            {
                 if (SozokCommonCls.GetDPI == 120)
                 {
                    iHeightPlus = 97;
                    iMinusHeight = 0;
                }
                else if (SozokCommonCls.GetDPI > 120 && SozokCommonCls.GetDPI <= 144)
                {
                    iHeightPlus = 106;
                    iMinusHeight = 6;
                }
                else if (SozokCommonCls.GetDPI > 144)
                {
                    iHeightPlus = 100;
                    iMinusHeight = 6;
                }

                // Right-aligns rowList3 with rowList4, less a scaled 30-pixel margin, and lifts it
                // iHeightPlus scaled pixels above rowList4's bottom. For example, at 120 DPI with
                // a scale of 1, X = 808 - (547 + 30) = 231 and Y = 758 - 97 = 661.
                rowList3.Location = new System.Drawing.Point(rowList4.Location.X + rowList4.Width - (rowList3.Width + (int)(30 * SozokCommonCls.BaseDPISize)),
                                                             rowList4.Height + rowList4.Location.Y - (int)((0 + iHeightPlus) * SozokCommonCls.BaseDPISize));
                // Each call shrinks rowList3 by iMinusHeight, which is 6 above 120 DPI and 0
                // otherwise.
                rowList3.Height -= iMinusHeight;
            }
            catch { }
        }

        #endregion 事前処理/DPI設定時サイズ変更

        #region PrevClick

        /// <summary>
        /// アクティブ行リスト
        /// </summary>
        public override RowList IsActiveRowList
        {
            // Returns null whatever cell has focus.
            get
            {
                return null;
            }
        }

        #endregion PrevClick

        /// <summary>
        /// Holds the C1 value of the row found for IsCode, or 0 when none is found.
        /// FooterSettingReDraw writes it and the DBReDraw filters read it.
        /// </summary>
        private int camelC1;
        #region FormMDIBase_MovingCell(表組内セル移動処理)

        /// <summary>
        /// 表組内でのセル移動時のイベントです。
        /// </summary>
        /// <param name="e_">セル移動イベント情報</param>
        public override void FormMDIBase_MovingCell(MoveEventArgs e_)
        {
            // Each case is keyed by the field being left and checks the key pressed. When it
            // matches, it moves focus with MoveFieldNo and sets Handled. Moves into rowList3
            // happen only when it has rows: row 0 when entering from above and row Length-1 when
            // entering from below. Otherwise focus skips to rowList4's C1351 or C351 field. For
            // example, with three rows, Shift+Tab from C1351 lands on C101 in row 2.
            try
            {
                switch (e_.FNo)
                {
                    #region　通常
                    // Tab or Enter without Shift goes to C1301, and Down goes to C341.
                    case "S0822S_D_1_C101":
                        if ((!e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                            (!e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Enter))
                        {
                            rowList4.meisai.MoveFieldNo("S0822S_D_1_C1301");
                            e_.Handled = true;
                        }
                        else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                        {
                            rowList4.meisai.MoveFieldNo("S0822S_D_1_C341");
                            e_.Handled = true;
                        }
                        break;
                    case "S0822S_D_1_C1131":
                        if (e_.KeyEventArgs.KeyCode == Keys.Down)
                        {
                            rowList4.meisai.MoveFieldNo("S0822S_D_1_C1301");
                            e_.Handled = true;
                        }
                        break;
                    // Shift+Tab or Shift+Enter goes back to C101, and Up goes to C1131.
                    case "S0822S_D_1_C1301":
                        if ((e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                           (e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Enter))
                        {
                            rowList1.meisai.MoveFieldNo("S0822S_D_1_C101");
                            e_.Handled = true;
                        }
                        else if (e_.KeyEventArgs.KeyCode == Keys.Up)
                        {
                            rowList1.meisai.MoveFieldNo("S0822S_D_1_C1131");
                            e_.Handled = true;
                        }
                        break;
                    // Down enters C1101 on rowList3's first row, or goes to C1351 when rowList3 is
                    // empty.
                    case "S0822S_D_1_C1341":
                        if (e_.KeyEventArgs.KeyCode == Keys.Down)
                        {
                            if (rowList3.DataRows.Length >= 1)
                            {
                                rowList3.meisai.MoveFieldNo("S0822S_D_2_C1101", 0);
                                e_.Handled = true;
                            }
                            else
                            { 
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C1351");
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Forward keys enter C1101 on rowList3's first row or fall back to C1351. Down
                    // enters C101 there or falls back to C351, and Up returns to C101.
                    case "S0822S_D_1_C341":
                        if ((!e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                            (!e_.KeyEventArgs.Shift &&
                             e_.KeyEventArgs.KeyCode == Keys.Enter))
                        {
                            if (rowList3.DataRows.Length >= 1)
                            {
                                rowList3.meisai.MoveFieldNo("S0822S_D_2_C1101", 0);
                                e_.Handled = true;
                            }
                            else
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C1351");
                                e_.Handled = true;
                            }
                        }
                        else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                        {
                            if (rowList3.DataRows.Length >= 1)
                            {
                                rowList3.meisai.MoveFieldNo("S0822S_D_2_C101", 0);
                                e_.Handled = true;
                            }
                            else
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C351");
                                e_.Handled = true;
                            }
                        }
                        else if (e_.KeyEventArgs.KeyCode == Keys.Up)
                        {
                            rowList1.meisai.MoveFieldNo("S0822S_D_1_C101");
                            e_.Handled = true;
                        }
                        break;
                    // Backward keys and Up enter rowList3's last row, at C101 and C1101
                    // respectively. When rowList3 is empty they return to C341 or C1341 instead.
                    case "S0822S_D_1_C1351":
                        if ((e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                           (e_.KeyEventArgs.Shift &&
                            e_.KeyEventArgs.KeyCode == Keys.Enter))
                        {
                            if (rowList3.DataRows.Length >= 1)
                            {
                                rowList3.meisai.MoveFieldNo("S0822S_D_2_C101", rowList3.DataRows.Length - 1);
                                e_.Handled = true;
                            }
                            else
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C341");
                                e_.Handled = true;
                            }
                        }
                        else if (e_.KeyEventArgs.KeyCode == Keys.Up)
                        {
                            if (rowList3.DataRows.Length >= 1)
                            {
                                rowList3.meisai.MoveFieldNo("S0822S_D_2_C1101", rowList3.DataRows.Length - 1);
                                e_.Handled = true;
                            }
                            else
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C1341");
                                e_.Handled = true;
                            }
                        }
                        break;
                    // Up enters C101 on rowList3's last row, or goes to C341 when rowList3 is
                    // empty.
                    case "S0822S_D_1_C351":
                        if (e_.KeyEventArgs.KeyCode == Keys.Up)
                        {
                            if (rowList3.DataRows.Length >= 1)
                            {
                                rowList3.meisai.MoveFieldNo("S0822S_D_2_C101", rowList3.DataRows.Length - 1);
                                e_.Handled = true;
                            }
                            else
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C341");
                                e_.Handled = true;
                            }
                        }
                        break;
                    case "S0822S_D_2_C1101":
                        // Both tests run, so a row that counts as both first and final gets the
                        // first-row and the final-row moves.
                        if (GetIsFirstRow())
                        {
                            if ((e_.KeyEventArgs.Shift &&
                                e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                                (e_.KeyEventArgs.Shift &&
                                e_.KeyEventArgs.KeyCode == Keys.Enter))
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C341");
                                e_.Handled = true;
                            }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                               rowList4.meisai.MoveFieldNo("S0822S_D_1_C1341");
                                e_.Handled = true;
                            }
                        }
                        if (GetIsFinalRow())
                        {
                            if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C1351");
                                e_.Handled = true;
                            }
                        }
                        break;
                    // On the first row, Up leaves for C341. On the last row, forward keys leave
                    // for C1351 and Down leaves for C351. A single row satisfies both tests.
                    case "S0822S_D_2_C101":
                        if (GetIsFirstRow())
                        {
                            if (e_.KeyEventArgs.KeyCode == Keys.Up)
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C341");
                                e_.Handled = true;
                            }
                        }
                        if (GetIsFinalRow())
                        {
                            if ((!e_.KeyEventArgs.Shift &&
                                e_.KeyEventArgs.KeyCode == Keys.Tab) ||
                                (!e_.KeyEventArgs.Shift &&
                                 e_.KeyEventArgs.KeyCode == Keys.Enter))
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C1351");
                                e_.Handled = true;
                            }
                            else if (e_.KeyEventArgs.KeyCode == Keys.Down)
                            {
                                rowList4.meisai.MoveFieldNo("S0822S_D_1_C351");
                                e_.Handled = true;
                            }
                        }
                        break;
                        #endregion　通常
                } 
            }
            catch{/*移動前セルなし*/ }
            finally
            {
                // Runs even after an exception, so the base form performs the move whenever no
                // case handled it, including keys such as Left that no case checks.
                if (!e_.Handled)
                {
                    base.FormMDIBase_MovingCell(e_);
                }
            }
        }

        #endregion FormMDIBase_MovingCell(表組内セル移動処理)

        #region DB再描写
        /// <summary>
        /// データベースが再描写された場合に実行される処理
        /// </summary>
        public override void DBReDraw()
        {
            // With IsCode 0 nothing is written and the tables keep the rows they had.
            if (IsCode != 0)
            {
                D["S0822S_T_1_1_1"].ESS = IsCode.ToString();
                // Must run before the filters below, because it sets camelC1. Without it the
                // tables would be filtered by the previous record's value.
                FooterSettingReDraw();
                // The filter text is built from camelC1, so 12 gives "C1=12" and no match gives
                // "C1=0". rowList1 and rowList4 are filled from the same S0822S1 selection.
                rowList1.DataRows = ((DB)D.T).S0822S1.Select("C1=" + camelC1);
                // rowList2 is sorted by C5 and rowList3 by C20.
                rowList2.DataRows = ((DB)D.T).S082202.Select("C1=" + camelC1, "C5");
                rowList3.DataRows = ((DB)D.T).S0822S2.Select("C1=" + camelC1, "C20");
                rowList4.DataRows = ((DB)D.T).S0822S1.Select("C1=" + camelC1);
                // Refreshes all four tables only after their rows are replaced.
                rowList1.Refresh();
                rowList2.Refresh();
                rowList3.Refresh();
                rowList4.Refresh();
            }
        }
        #endregion DB再描写

        #region 引数リンクされたDB再描写
        /// <summary>
        /// 引数がリンクされたDBの再描写
        /// </summary>
        protected override void FooterSettingReDraw()
        {
            try
            {
                // The code is written to this item only when the data manager allows edits.
                if (!D.IsReadOnly)
                {
                    D["S0822S_T_0_0_0"].ESS = IsCode.ToString();
                }
                // When no row matches IsCode, camelC1 becomes 0 and the item shows "0". Otherwise
                // the item shows the row's C201 value.
                DB.S0822S1Row S0822S1Row = CalculateCommon.IsS0822S1Row(D, IsCode);
                if (S0822S1Row == null)
                {
                    camelC1 = 0;
                    D["S0822S_T_1_2_1"].ESS = Decimal.Zero.ToString();
                }
                else
                {
                    camelC1 = S0822S1Row.C1;
                    D["S0822S_T_1_2_1"].ESS = S0822S1Row.C201.ToString();
                }
            }
            catch { }
        } 
        #endregion 引数リンクされたDB再描写

        private void Table_S082S0_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure to move focus on load is ignored.
                rowList1.meisai.MoveFieldNo("S0822S_D_1_C1101");
            
             }
            catch { }
        }
        
        /// <summary>
        /// 一覧グリッドの設定
        /// </summary>
        protected override void Load_SozokUltraGridSetting()
        {
            // Fills the left grid from KSOZK11 rows with C51=0, sorted by C1. Of the three
            // columns, only C11 is visible.
            SozokCommonCls.SozokUltraGridSetting tCls = new SozokCommonCls.SozokUltraGridSetting();
            try
            {
                tCls.TableName = "KSOZK11";
                tCls.Where = "C51=0";
                tCls.Sort = "C1";
                tCls._ColumnFields = new SozokCommonCls.ColumnFields[3];
                tCls._ColumnFields[0].FieldName = "C1";
                tCls._ColumnFields[0].HeaderName = "№";
                tCls._ColumnFields[0].Visible = false;
                tCls._ColumnFields[0].Width = 35;
                tCls._ColumnFields[1].FieldName = "C2";
                tCls._ColumnFields[1].HeaderName = "Code";
                tCls._ColumnFields[1].Visible = false;
                tCls._ColumnFields[1].Width = 10;
                tCls._ColumnFields[2].FieldName = "C11";
                tCls._ColumnFields[2].HeaderName = "特例経営承継人";
                tCls._ColumnFields[2].Visible = true;
                // The visible column is widened by the DPI scale only at exactly 120 DPI. For
                // example, a scale of 1.25 would make it 175 pixels, and every other DPI keeps
                // 140.
                if (SozokCommonCls.GetDPI == 120)
                {
                    tCls._ColumnFields[2].Width = (int)(140 * SozokCommonCls.BaseDPISize);
                }
                else
                {
                    tCls._ColumnFields[2].Width = 140;
                }
                // Hands the finished settings to the base form, which builds the grid from them.
                UltraDataGridInit(tCls);
            }
            catch { }
        }

        /// <summary>
        /// 最初のセルに移動
        /// </summary>
        public override void MoveFirst()
        {
            try
            {
                // Hides three of the text boxes before putting focus on rowList1's C1101 field.
                this.laTextBox2.Visible = false;
                this.laTextBox3.Visible = false;
                this.laTextBox4.Visible = false;
                rowList1.meisai.MoveFieldNo("S0822S_D_1_C1101");

                // This inner try means an IsIndex outside the grid's rows only skips the row
                // selection, and the hiding and focus already done still stand.
                try
                {
                    ultraGrid1.Rows[IsIndex].Selected = true;
                    ultraGrid1.Rows[IsIndex].Activate();
                }
                catch
                {

                }



            }
            catch { }
        }

        #region 行を追加します


        #region 行を追加します

        /// <summary>
        /// 明細表組の行を追加します。
        /// </summary>
        /// <param name="index_">          行番号</param>
        /// <param name="tableId_">        テーブル番号</param>
        /// <param name="fieldNo_">        項目番号</param>
        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
        }

        #endregion 事前処理/行を追加する
        #endregion 行を追加します

        #region 選択セルが入りました
        public override void FormMDIBase_EnterCell(object sender)
        {
            // The base handling runs first, then the screen is redrawn. Errors from the redraw are
            // ignored.
            base.FormMDIBase_EnterCell(sender);
            try
            {
                ReDrawReflesh();
            }
            catch { }
         
        }
        #endregion 選択セルが入りました

        #region デザイナ

        private System.ComponentModel.IContainer components;
        private RowList rowList2;
        private RowList rowList3;
        private RowList rowList1;
        private RowList rowList4;
        private laTextBox laTextBox4;
        private laTextBox laTextBox3;
        private laTextBox laTextBox2;
        private laTextBox laTextBox1;

        /// <summary>
        /// Releases the designer container when one exists, then lets the base form dispose its
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the four row lists and four text boxes, and sets up the inherited grid for
        /// single-row selection with no adding, deleting or filtering. Each list's cell layout is
        /// loaded from the form's resources. BeginInit and SuspendLayout are paired with EndInit
        /// and ResumeLayout at the end, so layout runs once after every property is set.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
            Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
            Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
            Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_S0822S));
            this.rowList2 = new RowList();
            this.rowList3 = new RowList();
            this.rowList1 = new RowList();
            this.rowList4 = new RowList();
            this.laTextBox4 = new laTextBox();
            this.laTextBox3 = new laTextBox();
            this.laTextBox2 = new laTextBox();
            this.laTextBox1 = new laTextBox();
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ultraDataSource1
            // 
            this.ultraDataSource1.Band.Key = "バンド 0";
            // 
            // ultraGrid1
            // 
            appearance1.BackColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Appearance = appearance1;
            ultraGridBand1.Header.ToolTipText = "ヘッダー";
            this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
            this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
            this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
            this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
            this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
            appearance2.BackColor = System.Drawing.Color.Transparent;
            this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance2;
            this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
            this.ultraGrid1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
            this.ultraGrid1.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Cell;
            appearance3.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance3.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance3.FontData.BoldAsString = "True";
            appearance3.FontData.Name = "メイリオ";
            appearance3.FontData.SizeInPoints = 10F;
            appearance3.ForeColor = System.Drawing.Color.White;
            appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Transparent;
            this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance3;
            this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
            appearance4.BackColor = System.Drawing.Color.DarkOrange;
            appearance4.BackColor2 = System.Drawing.Color.Moccasin;
            appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.VerticalWithGlassLeft50;
            appearance4.ForeColor = System.Drawing.Color.MidnightBlue;
            this.ultraGrid1.DisplayLayout.Override.HotTrackRowAppearance = appearance4;
            appearance5.BackColor = System.Drawing.Color.Azure;
            this.ultraGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance5;
            appearance6.BorderColor = System.Drawing.Color.White;
            this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance6;
            this.ultraGrid1.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
            appearance7.BackColor = System.Drawing.Color.FromArgb(175, 192, 130);
            appearance7.BackColor2 = System.Drawing.Color.FromArgb(99, 122, 68);
            appearance7.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance7;
            this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
            this.ultraGrid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
            appearance8.BackColor = System.Drawing.Color.FromArgb(251, 230, 148);
            appearance8.BackColor2 = System.Drawing.Color.FromArgb(238, 149, 21);
            appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.Vertical;
            appearance8.ForeColor = System.Drawing.Color.Navy;
            this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance8;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
            this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
            this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
            this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToLastItem;
            this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
            this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
            this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
            this.ultraGrid1.Size = new System.Drawing.Size(160, 781);
            this.ultraGrid1.TabIndex = 0;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.laTextBox4);
            this.panel1.Controls.Add(this.laTextBox3);
            this.panel1.Controls.Add(this.laTextBox2);
            this.panel1.Controls.Add(this.laTextBox1);
            this.panel1.Controls.Add(this.rowList2);
            this.panel1.Controls.Add(this.rowList3);
            this.panel1.Controls.Add(this.rowList1);
            this.panel1.Controls.Add(this.rowList4);
            this.panel1.Location = new System.Drawing.Point(160, 0);
            this.panel1.Size = new System.Drawing.Size(826, 781);
            // 
            // rowList2
            // 
            this.rowList2.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)));
            this.rowList2.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList2.ColumnCursorHeight = 0;
            this.rowList2.CurrentRowNum = 0;
            this.rowList2.DataRows = null;
            this.rowList2.DesignRowCount = 15;
            this.rowList2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList2.FooterCells.Add(((Cell)(resources.GetObject("rowList2.FooterCells"))));
            this.rowList2.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.FooterFixedCells"))));
            this.rowList2.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.FooterFixedCells1"))));
            this.rowList2.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.FooterFixedCells2"))));
            this.rowList2.FooterFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.FooterFixedCells3"))));
            this.rowList2.FooterHeight = 21;
            this.rowList2.FooterWidth = 515;
            this.rowList2.GridType = MeisaiType.Normal;
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells1"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells2"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells3"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells4"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells5"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells6"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells7"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells8"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells9"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells10"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells11"))));
            this.rowList2.HeaderFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.HeaderFixedCells12"))));
            this.rowList2.HeaderHeight = 81;
            this.rowList2.HeaderWidth = 515;
            this.rowList2.Location = new System.Drawing.Point(3, 243);
            this.rowList2.MeisaiCells.Add(((Cell)(resources.GetObject("rowList2.MeisaiCells"))));
            this.rowList2.MeisaiCells.Add(((Cell)(resources.GetObject("rowList2.MeisaiCells1"))));
            this.rowList2.MeisaiCells.Add(((Cell)(resources.GetObject("rowList2.MeisaiCells2"))));
            this.rowList2.MeisaiCells.Add(((Cell)(resources.GetObject("rowList2.MeisaiCells3"))));
            this.rowList2.MeisaiCells.Add(((Cell)(resources.GetObject("rowList2.MeisaiCells4"))));
            this.rowList2.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells"))));
            this.rowList2.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells1"))));
            this.rowList2.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells2"))));
            this.rowList2.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells3"))));
            this.rowList2.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells4"))));
            this.rowList2.Name = "rowList2";
            this.rowList2.RowCursorWidth = 0;
            this.rowList2.ShowColumnCursor = false;
            this.rowList2.ShowRowCursor = false;
            this.rowList2.Size = new System.Drawing.Size(515, 183);
            this.rowList2.TabIndex = 1;
            this.rowList2.Text = "rowList2";
            // 
            // rowList3
            // 
            this.rowList3.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rowList3.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList3.ColumnCursorHeight = 0;
            this.rowList3.CurrentRowNum = 0;
            this.rowList3.DataRows = null;
            this.rowList3.DesignRowCount = 6;
            this.rowList3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList3.FooterHeight = 1;
            this.rowList3.FooterWidth = 547;
            this.rowList3.GridType = MeisaiType.Normal;
            this.rowList3.HeaderHeight = 1;
            this.rowList3.HeaderWidth = 547;
            this.rowList3.Location = new System.Drawing.Point(248, 665);
            this.rowList3.MeisaiCells.Add(((Cell)(resources.GetObject("rowList3.MeisaiCells"))));
            this.rowList3.MeisaiCells.Add(((Cell)(resources.GetObject("rowList3.MeisaiCells1"))));
            this.rowList3.MeisaiCells.Add(((Cell)(resources.GetObject("rowList3.MeisaiCells2"))));
            this.rowList3.MeisaiCells.Add(((Cell)(resources.GetObject("rowList3.MeisaiCells3"))));
            this.rowList3.Name = "rowList3";
            this.rowList3.RowCursorWidth = 0;
            this.rowList3.ShowColumnCursor = false;
            this.rowList3.ShowRowCursor = false;
            this.rowList3.Size = new System.Drawing.Size(547, 62);
            this.rowList3.TabIndex = 3;
            this.rowList3.Text = "rowList3";
            // 
            // rowList1
            // 
            this.rowList1.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList1.ColumnCursorHeight = 0;
            this.rowList1.CurrentRowNum = 0;
            this.rowList1.DataRows = null;
            this.rowList1.DesignRowCount = 1;
            this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList1.FooterHeight = 1;
            this.rowList1.FooterWidth = 805;
            this.rowList1.GridType = MeisaiType.Normal;
            this.rowList1.HeaderHeight = 1;
            this.rowList1.HeaderWidth = 805;
            this.rowList1.Location = new System.Drawing.Point(3, 3);
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells8"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells9"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells10"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells12"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells13"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells14"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells15"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells16"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells17"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells18"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells19"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells20"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells21"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells22"))));
            this.rowList1.MeisaiCells.Add(((Cell)(resources.GetObject("rowList1.MeisaiCells23"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells11"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells12"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells13"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells14"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells15"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells16"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells17"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells18"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells19"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells20"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells21"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells22"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells23"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells24"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells25"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells26"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells27"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells28"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells29"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells30"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells31"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells32"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells33"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells34"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells35"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells36"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells37"))));
            this.rowList1.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells38"))));
            this.rowList1.Name = "rowList1";
            this.rowList1.RowCursorWidth = 0;
            this.rowList1.ShowColumnCursor = false;
            this.rowList1.ShowRowCursor = false;
            this.rowList1.Size = new System.Drawing.Size(805, 225);
            this.rowList1.TabIndex = 0;
            this.rowList1.Text = "rowList1";
            // 
            // rowList4
            // 
            this.rowList4.AlternatingRowColor = System.Drawing.Color.White;
            this.rowList4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.rowList4.BackColor = System.Drawing.SystemColors.HotTrack;
            this.rowList4.ColumnCursorHeight = 0;
            this.rowList4.CurrentRowNum = 0;
            this.rowList4.DataRows = null;
            this.rowList4.DesignRowCount = 1;
            this.rowList4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.rowList4.FooterHeight = 0;
            this.rowList4.FooterWidth = 805;
            this.rowList4.GridType = MeisaiType.Normal;
            this.rowList4.HeaderHeight = 0;
            this.rowList4.HeaderWidth = 805;
            this.rowList4.Location = new System.Drawing.Point(3, 448);
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells1"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells2"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells3"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells4"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells5"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells6"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells7"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells8"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells9"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells10"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells11"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells12"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells13"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells14"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells15"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells16"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells17"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells18"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells19"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells20"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells21"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells22"))));
            this.rowList4.MeisaiCells.Add(((Cell)(resources.GetObject("rowList4.MeisaiCells23"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells1"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells2"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells3"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells4"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells5"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells6"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells7"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells8"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells9"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells10"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells11"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells12"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells13"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells14"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells15"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells16"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells17"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells18"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells19"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells20"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells21"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells22"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells23"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells24"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells25"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells26"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells27"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells28"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells29"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells30"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells31"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells32"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells33"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells34"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells35"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells36"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells37"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells38"))));
            this.rowList4.MeisaiFixedCells.Add(((FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells39"))));
            this.rowList4.Name = "rowList4";
            this.rowList4.RowCursorWidth = 0;
            this.rowList4.ShowColumnCursor = false;
            this.rowList4.ShowRowCursor = false;
            this.rowList4.Size = new System.Drawing.Size(805, 310);
            this.rowList4.TabIndex = 2;
            this.rowList4.Text = "rowList4";
            // 
            // laTextBox4
            // 
            this.laTextBox4.Cell = null;
            this.laTextBox4.CurrentRecordNum = 0;
            this.laTextBox4.DataItem = null;
            this.laTextBox4.IsInput = false;
            this.laTextBox4.Location = new System.Drawing.Point(297, 555);
            this.laTextBox4.Name = "laTextBox4";
            this.laTextBox4.Size = new System.Drawing.Size(125, 20);
            this.laTextBox4.TabIndex = 24;
            // 
            // laTextBox3
            // 
            this.laTextBox3.Cell = null;
            this.laTextBox3.CurrentRecordNum = 0;
            this.laTextBox3.DataItem = null;
            this.laTextBox3.IsInput = false;
            this.laTextBox3.Location = new System.Drawing.Point(373, 620);
            this.laTextBox3.Name = "laTextBox3";
            this.laTextBox3.Size = new System.Drawing.Size(125, 20);
            this.laTextBox3.TabIndex = 23;
            // 
            // laTextBox2
            // 
            this.laTextBox2.Cell = null;
            this.laTextBox2.CurrentRecordNum = 0;
            this.laTextBox2.DataItem = null;
            this.laTextBox2.IsInput = false;
            this.laTextBox2.Location = new System.Drawing.Point(334, 335);
            this.laTextBox2.Name = "laTextBox2";
            this.laTextBox2.Size = new System.Drawing.Size(125, 20);
            this.laTextBox2.TabIndex = 22;
            // 
            // laTextBox1
            // 
            this.laTextBox1.Cell = null;
            this.laTextBox1.CurrentRecordNum = 0;
            this.laTextBox1.DataItem = null;
            this.laTextBox1.IsInput = false;
            this.laTextBox1.Location = new System.Drawing.Point(405, 68);
            this.laTextBox1.Name = "laTextBox1";
            this.laTextBox1.Size = new System.Drawing.Size(125, 20);
            this.laTextBox1.TabIndex = 21;
            // 
            // Table_S0822S
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(986, 781);
            this.Name = "Table_S0822S";
            this.Text = "Table_S082S0_";
            ((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion デザイナ
    }
}
