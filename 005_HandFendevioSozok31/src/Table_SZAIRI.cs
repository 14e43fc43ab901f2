/*
 * Shows the rows of the SZAIRI1 table on eight tabs, where tab index 0 to 7 feeds rowList1 to
 * rowList8 with the rows whose C2 is 1 to 8, sorted by C3. When camelAllChaeckFlg is set, only
 * rows with C213 non-zero are listed. The button handlers open a modal sub-form from
 * FormMain.MakeSubMdiBase and hold it in the static SozokCommonCls.camelFormMDIBaseSozokSubForm
 * while FormMain.IsShowSubForm is true; finally blocks reset both. After the dialog they write
 * work tables back into D, rerun CalculateMain.ExecuteSZAIRI and ExecuteSZASUM, then put the
 * cursor back through AfterReDrawActive. IsDataSet copies the selected tab's current row and its
 * C1 into that tab's buttonList, so button actions work on the row under the cursor.
 */
using System.Drawing;
using System;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

namespace Hand.Fendevio.Sozok31
{
    public partial class Table_SZAIRI : FormMDIBaseSozokNeedCheck1
    {
        // ボタンリストの一括登録・更新を押した時の処理
        private void buttonList21_onKyoIkkatuClick(object sender, EventArgs e)
        {
            // The cell position stays at an empty field and row 0 when the list is empty. With the
            // filter off, AfterReDrawActive then moves nowhere.
            String ActiveField = string.Empty;
            int idx = 0;
            bool IsCheck;

            try
            {
                // LeaveCell runs before the active field and row number are read and before any
                // sub-form opens.
                LeaveCell();
                if (IsActiveRowList.DataRows.Length != 0)
                {
                    ActiveField = this.GetActiveFldNo();
                    idx = this.IsActiveCurrentRowNum;
                }

                // Nothing is opened unless the form sits two parents below a FormMain. The finally
                // block below runs in either case.
                if (this.Parent.Parent is FormMain)
                {
                    this.camelFormType = CalculateSZAIRI.FormType.共有一括入力;
                    this.D["X_ACTIVEFORMNAME"].S = "WKYOIK_SHINK";

                    // 作業テーブルをクリア
                    CalculateDefault.Clear_WKYOIK1(this.D);
                    // Both work tables are cleared here and again in the finally block. Each run
                    // therefore starts and ends with empty WKYOIK1 and WZAKYO1 tables, even when
                    // the dialog is cancelled or posting throws.
                    CalculateDefault.Clear_WZAKYO1(this.D);

                    (this.MdiParent as FormMain).IsShowSubForm = true;
                    // The static field is the only reference that lets the code after ShowDialog
                    // read results from the sub-form. It is set to null in the finally block.
                    SozokCommonCls.camelFormMDIBaseSozokSubForm = (this.Parent.Parent as FormMain).MakeSubMdiBase("SZAIKA", "SHINK", "財産リスト-共有一括入力");
                    // 作業テーブルを作成
                    CalculateDefault.MakeWorkTable_WKYOIK1(this.D);

                    // ShowDialog blocks until the sub-form closes, so everything below sees the
                    // sub-form's final state.
                    SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();

                    // Only an OK result posts WKYOIK1 back. Any other result skips posting,
                    // recalculation and redraw, and leaves the filter state unchanged.
                    if (SozokCommonCls.camelFormMDIBaseSozokSubForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                    {
                        this.Cursor = Cursors.WaitCursor;
                        try
                        {
                            // テーブル更新
                            CalculateDefaultToTable.WKYOIK_POST(this.D);

                            // 再計算
                            // 財産は共有なので、対象の被相続人が同じ計算グループは一緒に計算
                            onKyoIkkatu_AfterCalculate();

                            // The sub-form's IsCheck becomes the filter state for all eight tabs.
                            // AllCheckOnOff sets camelAllChaeckFlg, ticks or clears every checkbox
                            // and reloads every list through DBReDraw.
                            IsCheck = ((SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAIKA).IsCheck);
                            AllCheckOnOff(IsCheck);
                            
                            IsActiveRowList.ReDraw();
                            // With IsCheck true the cursor goes to the tab's first column in row 0
                            // instead of the remembered cell.
                            AfterReDrawActive(ActiveField, idx, IsCheck);
                        }
                        finally
                        {
                            this.Cursor = Cursors.Default;
                            // camelCalculateGroup is set in the finally block, so it is assigned
                            // even when posting or recalculation throws.
                            this.camelCalculateGroup = 3;
                        }
                    }
                }
            }
            catch
            {
            }
            finally
            {
                (this.MdiParent as FormMain).IsShowSubForm = false;
                // Exceptions from the whole handler are discarded by the empty catch above. This
                // block still resets the shared sub-form state.
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

                // 作業テーブルをクリア
                CalculateDefault.Clear_WKYOIK1(this.D);
                CalculateDefault.Clear_WZAKYO1(this.D);
            }
        }

        /// <summary>
        /// Recalculates every WKYOIK1 row marked with C4 = 1 by passing its C1 to ExecuteSZAIRI,
        /// then totals once. An exception stops the loop silently, and rows already recalculated
        /// keep their new values.
        /// </summary>
        private void onKyoIkkatu_AfterCalculate()
        {
            DataRow[] DataRows;
            DB.WKYOIK1Row RowWk5;

            try
            {
                // For example, if WKYOIK1 holds rows with C1 = 5 and C1 = 9 and only the second
                // has C4 = 1, then only ExecuteSZAIRI(D, 9) runs.
                DataRows = ((DB)D.T).WKYOIK1.Select("C4=1");
                foreach (DataRow DataRow in DataRows)
                {
                    RowWk5 = DataRow as DB.WKYOIK1Row;
                    CalculateMain.ExecuteSZAIRI(D, RowWk5.C1);
                }
                // ExecuteSZASUM runs once after all rows, not once per row, so the totals reflect
                // every recalculated row.
                CalculateMain.ExecuteSZASUM(D);
            }
            catch { }
        }

        // 最後に処理が終わった後に再描画を行う
        private void AfterReDrawActive(String ActiveField_, int idx_, bool IsCheck_)
        {
            // The caller's field and row are copied into locals because the filter-on branch
            // replaces them with a fixed column and row 0.
            string strPointFieldNo = ActiveField_;
            int intPointRowIndex = idx_;

            try
            {
                // On an empty list no cursor move is attempted at all.
                if (IsActiveRowList.DataRows.Length != 0)
                {
                    // 全選択有りなら、選択枠再表示をし必要なら変更時項目に合わせる
                    if (IsCheck_ == true)
                    {
                        // The tab index picks the landing column. Tabs 0 to 3 and 6 go to C101 and
                        // tabs 4, 5 and 7 go to C111, both at row 0. For example, tab 5 lands on
                        // C111 in the top row. Any other index keeps the passed field and row.
                        switch (ultraTabControl1.SelectedTab.Index)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                            case 6:
                                strPointFieldNo = "SZAIRI_D_1_C101";
                                intPointRowIndex = 0;
                                break; 
                            case 4:
                            case 5:
                            case 7:
                                strPointFieldNo = "SZAIRI_D_1_C111";
                                intPointRowIndex = 0;
                                break;
                        }
                        // The list is refreshed and the editor detached before MoveFieldNo places
                        // the cursor again.
                        IsActiveRowList.Refresh();
                        Row.Editor = null;
                        IsActiveRowList.meisai.MoveFieldNo(strPointFieldNo, intPointRowIndex);
                    }
                    else if (strPointFieldNo != string.Empty)
                    {
                        // 15表区分
                        if (strPointFieldNo == "SZAIRI_D_1_C151" || strPointFieldNo == "SZAIRI_D_1_C153" || strPointFieldNo == "SZAIRI_D_1_C155")
                        {
                            // A remembered cell in C151, C153 or C155 is moved to C120 in the same
                            // row instead.
                            IsActiveRowList.meisai.MoveFieldNo("SZAIRI_D_1_C120", intPointRowIndex);
                        }
                        else
                        {
                            // Any other non-empty field keeps its column and row. An empty field
                            // with the filter off causes no move.
                            IsActiveRowList.meisai.MoveFieldNo(strPointFieldNo, intPointRowIndex);
                        }
                    }
                }
            }
            catch { }
        }

        // ボタンリストの共有分割財産を押した時の処理
        private void buttonList21_onKyoyuClick(object sender, EventArgs e)
        {
            // The remembered cell is restored after the dialog whether or not the data changed.
            String ActiveField = string.Empty;
            int idx = 0;
            try
            {
                // The whole action needs at least one row on the active tab. With an empty list
                // nothing opens, but the finally block still resets the shared state.
                if (IsActiveRowList.DataRows.Length != 0)
                {
                    if (IsActiveRowList.DataRows.Length != 0)
                    {
                        ActiveField = this.GetActiveFldNo();
                        idx = this.IsActiveCurrentRowNum;
                    }

                    if (this.Parent.Parent is FormMain)
                    {
                        this.camelFormType = CalculateSZAIRI.FormType.共有分割財産;
                        // The form type and X_ACTIVEFORMNAME are set before the work table and
                        // sub-form are built.
                        this.D["X_ACTIVEFORMNAME"].S = "WZAKYO_SHINK";

                        // 条件判定
                        string strJyoken = CalculateCommon.HanteiJyoken(D, this.IsC1);

                        // 作業テーブルを作成
                        CalculateDefault.MakeWorkTable_WZAKYO1(this.D, this.IsC1, strJyoken);

                        (this.MdiParent as FormMain).IsShowSubForm = true;
                        // Unlike the bulk-entry button, the work table is built before the
                        // sub-form is created. The condition string from HanteiJyoken is computed
                        // once and used for both.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm = (this.Parent.Parent as FormMain).MakeSubMdiBase("SZAKYO", "SHINK", "財産リスト-共有分割財産");

                        // IsC1 and IsJyoken are handed over only when the created form is a
                        // Table_SZAKYO.
                        if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_SZAKYO)
                        {
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAKYO).IsC1 = this.IsC1;
                        }

                        if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_SZAKYO)
                        {
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAKYO).IsJyoken = strJyoken;
                        }

                        // Once the dialog closes, posting below does not look at DialogResult.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();

                        // テーブル更新
                        if (!this.D.IsReadOnly)
                        {
                            // Posting runs whenever D is writable and reads IsC1 and IsJyoken back
                            // from the sub-form. Whatever values the sub-form holds at close are
                            // the ones posted.
                            CalculateDefaultToTable.WZAKYO1_TO_SZAKYO1_POST(this.D, (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAKYO).IsC1, (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAKYO).IsJyoken);

                            // Only the row identified by this.IsC1 is recalculated, followed by
                            // the totals.
                            CalculateMain.ExecuteSZAIRI(this.D, this.IsC1);
                            CalculateMain.ExecuteSZASUM(this.D);
                        }

                        // The whole form is redrawn here, not just the active list.
                        this.ReDraw();

                        // checkBox1 stands for the filter state because AllCheckOnOff keeps all
                        // eight checkboxes equal.
                        AfterReDrawActive(ActiveField, idx, this.checkBox1.Checked);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                (this.MdiParent as FormMain).IsShowSubForm = false;
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
            }
        }

        // ボタンリストの財産の種類ボタンを押した時の処理
        private void buttonList21_onButtonClickBefore(object sender, EventArgs e)
        {
            // The calculation group and DB name are saved before the button's action, so the
            // after-handler can put them back if they come back as 0 or empty.
            camelCalculateGroup = CalculateMain.IsCalculateGroup;
            camelCalculateDBName = CalculateMain.IsCalculateDBName;
            // LeaveCell and IsDataSet run first, so the button list acts on the current row with
            // any open edit left.
            this.LeaveCell();
            IsDataSet();
        }

        private void buttonList21_onButtonClickAfter(object sender, EventArgs e)
        {
            try
            {
                // The form type and X_ACTIVEFORMNAME return to the list's own values once the
                // button action ends.
                this.camelFormType = CalculateSZAIRI.FormType.財産リスト;
                this.D["X_ACTIVEFORMNAME"].S = "SZAIRI_SHINK";
                (this.Parent.Parent as FormMain).ChangeMenuList(true);
                // The saved values are restored only when the current ones are 0 or empty. A
                // non-zero group or a non-empty name set during the action is kept.
                if (CalculateMain.IsCalculateGroup == 0)
                    CalculateMain.IsCalculateGroup = camelCalculateGroup;
                if (CalculateMain.IsCalculateDBName == string.Empty)
                    CalculateMain.IsCalculateDBName = camelCalculateDBName;
                this.StateChange();

                // The recalculate button is made visible whenever a calculation group is still
                // pending and the button is hidden.
                if (CalculateMain.IsCalculateGroup != 0 && !(this.Parent.Parent as FormMain).Is再計算ボタンVisible)
                {
                    (this.Parent.Parent as FormMain).Is再計算ボタンVisible = true;
                }
            }
            catch { }
        }

        // ボタンリストの被相続人の持分を押した時の処理
        private void buttonList21_onHisozokClick(object sender, EventArgs e)
        {
            // Same flow as the shared-split button, but posting here depends on an OK result and
            // ends with Refresh rather than a full ReDraw.
            String ActiveField = string.Empty;
            int idx = 0;

            try
            {
                if (IsActiveRowList.DataRows.Length != 0)
                {
                    if (IsActiveRowList.DataRows.Length != 0)
                    {
                        ActiveField = this.GetActiveFldNo();
                        idx = this.IsActiveCurrentRowNum;
                    }

                    if (this.Parent.Parent is FormMain)
                    {
                        this.camelFormType = CalculateSZAIRI.FormType.被相続人;
                        // The form type and active form name are set before the sub-form is
                        // created.
                        this.D["X_ACTIVEFORMNAME"].SS = "HISOZK_SHINK";

                        (this.MdiParent as FormMain).IsShowSubForm = true;
                        // The sub-form receives this.IsC1 only when it is a Table_SZAHIS.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm = (this.Parent.Parent as FormMain).MakeSubMdiBase("SZAHIS", "SHINK", "財産リスト-被相続人の持分");

                        if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_SZAHIS)
                        {
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAHIS).IsC1 = this.IsC1;
                        }
                        // ShowDialog blocks until the sub-form closes. The result is checked
                        // below.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();

                        // テーブル更新（OK のときだけ。キャンセルは財産の値のままで、同じ値を書き戻しても案件が変更ありになる）
                        if (!this.D.IsReadOnly && SozokCommonCls.camelFormMDIBaseSozokSubForm.DialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            // After HISOZOK_POST, only the row identified by this.IsC1 and the
                            // totals are recalculated.
                            CalculateDefaultToTable.HISOZOK_POST(this.D);

                            CalculateMain.ExecuteSZAIRI(this.D, this.IsC1);
                            CalculateMain.ExecuteSZASUM(this.D);
                        }

                        // Refresh repaints the list without reselecting rows from the table.
                        IsActiveRowList.Refresh();

                        AfterReDrawActive(ActiveField, idx, this.checkBox1.Checked);
                    }
                }
            }
            catch
            {
            }
            finally
            {
                (this.MdiParent as FormMain).IsShowSubForm = false;
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
            }
        }

        // 預貯金ボタン
        private void button_onKinyuClick(object sender, System.EventArgs e)
        {
            // Unlike the other sub-form buttons, the finally block here also restores the form
            // type, moves the cursor and rebuilds the menu, even when the list was empty and
            // nothing opened.
            String ActiveField = string.Empty;
            int idx = 0;

            try
            {
                if (IsActiveRowList.DataRows.Length != 0)
                {
                    if (IsActiveRowList.DataRows.Length != 0)
                    {
                        ActiveField = this.GetActiveFldNo();
                        idx = this.IsActiveCurrentRowNum;
                    }

                    if (this.Parent.Parent is FormMain)
                    {
                        this.camelFormType = CalculateSZAIRI.FormType.金融機関情報;
                        // IsShowSubFormName is set alongside IsShowSubForm, and both are cleared
                        // in the finally block.
                        this.D["X_ACTIVEFORMNAME"].SS = "SZAKIN_SHINK";

                        (this.MdiParent as FormMain).IsShowSubForm = true;
                        (this.Parent.Parent as FormMain).IsShowSubFormName = "SZAKIN";

                        // KinyuKikanSetting fills the SZAIRI_T_2_1 fields from the current row
                        // before the sub-form is created.
                        KinyuKikanSetting();

                        SozokCommonCls.camelFormMDIBaseSozokSubForm = (this.Parent.Parent as FormMain).MakeSubMdiBase("SZAKIN", "SHINK", "e-Tax送信専用金融機関情報");

                        // While the dialog is open, FormMain's handler receives the sub-form's
                        // ButtonChangeClick events.
                        if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_SZAKIN)
                        {
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAKIN).ButtonChangeClick += new Table_SZAKIN.Event_ButtonChangeClick(((FormMain)this.Parent.Parent).FormMain_ButtonChangeClick);
                        }

                        // ShowDialog blocks until the sub-form closes.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();

                        // テーブル更新
                        if (!this.D.IsReadOnly)
                        {
                            // KISOZOK_POST runs whenever D is writable, regardless of
                            // DialogResult, and no recalculation follows.
                            CalculateDefaultToTable.KISOZOK_POST(this.D);
                        }

                        // Only a repaint follows; the cursor is restored in the finally block.
                        IsActiveRowList.Refresh();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                (this.MdiParent as FormMain).IsShowSubForm = false;
                (this.Parent.Parent as FormMain).IsShowSubFormName = string.Empty;
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
                // Resetting camelFormType here means a failed or skipped dialog still leaves the
                // list in its own mode.
                camelFormType = CalculateSZAIRI.FormType.財産リスト;
                AfterReDrawActive(ActiveField, idx, this.checkBox1.Checked);
                (this.MdiParent as FormMain).ChangeMenuList(true);
            }
        }


        /// <summary>
        /// Copies C1 and C132 to C136 of the current SZAIRI1 row into the six SZAIRI_T_2_1 fields.
        /// When the current row is not an SZAIRI1Row, all six are set to empty so no values from an
        /// earlier row remain.
        /// </summary>
        private void KinyuKikanSetting()
        {
            try
            {
                if (GetActiveRow() is DB.SZAIRI1Row)
                {
                    DB.SZAIRI1Row RowMA = GetActiveRow() as DB.SZAIRI1Row;
                    // C1 is converted with ToString. The other five columns are assigned as they
                    // are.
                    this.D["SZAIRI_T_2_1_1"].SS = RowMA.C1.ToString();
                    this.D["SZAIRI_T_2_1_2"].SS = RowMA.C132;
                    this.D["SZAIRI_T_2_1_3"].SS = RowMA.C133;
                    this.D["SZAIRI_T_2_1_4"].SS = RowMA.C134;
                    this.D["SZAIRI_T_2_1_5"].SS = RowMA.C135;
                    this.D["SZAIRI_T_2_1_6"].SS = RowMA.C136;
                }
                else
                {
                    this.D["SZAIRI_T_2_1_1"].SS = string.Empty;
                    this.D["SZAIRI_T_2_1_2"].SS = string.Empty;
                    this.D["SZAIRI_T_2_1_3"].SS = string.Empty;
                    this.D["SZAIRI_T_2_1_4"].SS = string.Empty;
                    this.D["SZAIRI_T_2_1_5"].SS = string.Empty;
                    this.D["SZAIRI_T_2_1_6"].SS = string.Empty;
                }
            }
            catch { }
        }

        /// <summary>
        /// The filter flag is cleared before AllDBReDraw, so the first load lists every row on each
        /// tab.
        /// </summary>
        private void Table_SZAIRI_Load(object sender, EventArgs e)
        {
            try
            {
                this.camelAllChaeckFlg = false;
                this.EventSetting();
                this.AllDBReDraw();

                // Each of the eight button lists gets the same data manager D.
                buttonList21.IsDataManager = D;
                buttonList22.IsDataManager = D;
                buttonList23.IsDataManager = D;
                buttonList24.IsDataManager = D;
                buttonList25.IsDataManager = D;
                buttonList26.IsDataManager = D;
                buttonList27.IsDataManager = D;
                buttonList28.IsDataManager = D;
            }
            catch { }
        }

        /// <summary>
        /// Reselects and redraws only the selected tab's list. For example, with tab 2 selected and
        /// the filter on, rowList3 gets the rows matching "C2=3 AND C213&lt;&gt;0", sorted by C3.
        /// The other tabs keep their earlier DataRows until AllDBReDraw runs.
        /// </summary>
        public void RowReDraw()
        {
            string strWhere = this.camelAllChaeckFlg ? " AND C213<>0" : string.Empty;

            try
            {
                // An index outside 0 to 7 matches no case and leaves every list unchanged.
                switch (this.ultraTabControl1.SelectedTab.Index)
                {
                    case 0:
                        this.rowList1.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=1" + strWhere, "C3");
                        this.rowList1.ReDraw();
                        break;
                    case 1:
                        this.rowList2.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=2" + strWhere, "C3");
                        this.rowList2.ReDraw();
                        break;
                    case 2:
                        this.rowList3.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=3" + strWhere, "C3");
                        this.rowList3.ReDraw();
                        break;
                    case 3:
                        this.rowList4.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=4" + strWhere, "C3");
                        this.rowList4.ReDraw();
                        break;
                    case 4:
                        this.rowList5.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=5" + strWhere, "C3");
                        this.rowList5.ReDraw();
                        break;
                    case 5:
                        this.rowList6.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=6" + strWhere, "C3");
                        this.rowList6.ReDraw();
                        break;
                    case 6:
                        this.rowList7.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=7" + strWhere, "C3");
                        this.rowList7.ReDraw();
                        break;
                    case 7:
                        this.rowList8.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=8" + strWhere, "C3");
                        this.rowList8.ReDraw();
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Redraws every tab after a calculation. When CalculateSZAIRI.IsAllCalc is set and this
        /// form is the active MDI child, FormMain's SchemaCheckPaneForceOpenClose is called with
        /// this form's name. The flag is cleared afterwards, so the pane call happens once per
        /// IsAllCalc.
        /// </summary>
        public override void DBReDraw()
        {
            if (CalculateSZAIRI.IsAllCalc)
            {
                if ((this.MdiParent as FormMain) != null && (this.MdiParent as FormMain).ActiveMdiChild is Table_SZAIRI)
                {
                    (this.MdiParent as FormMain).SchemaCheckPaneForceOpenClose(this.Name, false, false);
                }
            }
            // AllDBReDraw runs whether or not the flag was set.
            AllDBReDraw();
            CalculateSZAIRI.IsAllCalc = false;
        }

        /// <summary>
        /// Reloads all eight lists while keeping the cursor on the same DataRow. The row index, row
        /// object and field are captured first. After the reload, the row object is searched in the
        /// new active list. For example, a row at index 2 that sorts to index 0 after recalculation
        /// leaves the cursor at index 0. If the row is gone, the old index is used.
        /// </summary>
        private void AllDBReDraw()
        {
            //現在の行番（読み直した後は同じ財産の行番）
            int intBackupRowIdx = GetActiveRowIndex();
            DataRow backupRow = GetActiveRow();
            //現在の項目番
            string strBackupFNo = GetActiveFldNo();
            // The filter suffix is built once and appended to all eight queries.
            string strWhere = this.camelAllChaeckFlg ? " AND C213<>0" : string.Empty;

            try
            {
                if (IsAllCalculateAfterReDraw)
                {
                    // Before the row arrays are replaced, the editor is detached and the text and
                    // combo boxes hidden, so no editor stays over a row that may have moved.
                    base.Row.Editor = null;
                    if (this.IsActiveComboBox.Visible) this.IsActiveComboBox.Visible = false;
                    if (this.IsActiveTextBox.Visible) this.IsActiveTextBox.Visible = false;
                }
                this.rowList1.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=1" + strWhere, "C3");
                this.rowList2.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=2" + strWhere, "C3");
                this.rowList3.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=3" + strWhere, "C3");
                this.rowList4.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=4" + strWhere, "C3");
                this.rowList5.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=5" + strWhere, "C3");
                this.rowList6.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=6" + strWhere, "C3");
                this.rowList7.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=7" + strWhere, "C3");
                this.rowList8.DataRows = ((DB)this.D.T).SZAIRI1.Select("C2=8" + strWhere, "C3");
                // Array.IndexOf compares references, so only the same DataRow object counts as
                // found.
                if (Array.IndexOf(IsActiveRowList.DataRows, backupRow) >= 0) intBackupRowIdx = Array.IndexOf(IsActiveRowList.DataRows, backupRow);
            }
            finally
            {
                // This runs even if a Select throws. An empty active list just hides both input
                // boxes.
                if (IsActiveRowList.DataRows.Length == 0)
                {
                    if (this.IsActiveComboBox.Visible) this.IsActiveComboBox.Visible = false;
                    if (this.IsActiveTextBox.Visible) this.IsActiveTextBox.Visible = false;
                }
                else
                {
                    try
                    {
                        // 強制フォーカス移動
                        if (IsAllCalculateAfterReDraw)
                        {
                            // If the old index is past the end of the new list, the indexer
                            // throws. The catch below then leaves the cursor where it is.
                            DB.SZAIRI1Row IsActiveSZAIRI1Row = (DB.SZAIRI1Row)this.IsActiveRowList.meisai.DataRows[intBackupRowIdx];
                            // IsNoChangeHantei may send the cursor to another column depending on
                            // the row's flags.
                            strBackupFNo = IsNoChangeHantei(IsActiveSZAIRI1Row, strBackupFNo);

                            // タブ切り替え後の再描画実行時に変動しないセル
                            if (strBackupFNo == "SZAIRI_D_1_C131")
                            {
                                strBackupFNo = "SZAIRI_D_1_C117";
                                this.laButton1.Visible = false;
                                this.laButton2.Visible = false;
                                this.laButton3.Visible = false;
                                this.IsActiveRowList.Refresh();
                            }

                            this.IsActiveRowList.meisai.MoveFieldNo(strBackupFNo, intBackupRowIdx);
                        }
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Chooses the column to land on after a redraw. Rows with F2 set go to C111 when the
        /// active cell's A_ flag column is 1. Otherwise, F1 set, C201 = 1, C401 = 1, or C154 equal
        /// to the fixed text together with an A_ flag of 1 sends the cursor to IsFirstFieldNo. In
        /// every other case the cell is unchanged.
        /// </summary>
        private string IsNoChangeHantei(DB.SZAIRI1Row SZAIRI1Row_, string ActiveCellName_)
        {
            string strReturnCellName = ActiveCellName_;

            // 被代襲者
            if (SZAIRI1Row_.F2)
            {
                // The flag column is named "A_" plus the column name from Utility.GetColumnName.
                // The byte cast throws if that column holds another type.
                if ((byte)SZAIRI1Row_["A_" + Utility.GetColumnName(ActiveCellName_)] == 1)
                {
                    strReturnCellName = "SZAIRI_D_1_C111";
                }
            }
            // 平成15年表区分に記載がある場合
            else if (SZAIRI1Row_.F1
                || SZAIRI1Row_.C201 == 1
                || SZAIRI1Row_.C401 == 1
                || (SZAIRI1Row_.C154 == "共有財産"
                    && (byte)SZAIRI1Row_["A_" + Utility.GetColumnName(ActiveCellName_)] == 1)
                )
            {
                // Because || short-circuits, the A_ flag is only read when F1 is false, C201 and
                // C401 are not 1, and C154 matches.
                strReturnCellName = this.IsFirstFieldNo;
            }

            return strReturnCellName;
        }

        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            // AllCheckOnOff sets checkBox1.Checked itself, and setting Checked to a new value
            // raises this event again. The isAllCheck guard stops that nested call from running
            // AllCheckOnOff a second time.
            if (isAllCheck)
                return;

            this.LeaveCell();
            this.AllCheckOnOff((sender as CheckBox).Checked);
        }

        /// <summary>
        /// 右クリックメニューで載せるアイコンのオンオフを指定するメソッド
        /// </summary>
        /// <returns>オンオフ状態を持つ行編集状態オブジェクト</returns>
        protected override RowEditState ChangeRowEditStateEx()
        {
            // Starts from the base class state and only narrows or replaces its flags.
            RowEditState state = base.ChangeRowEditStateEx();

            try
            {
                // IsDataSet first brings the button list in line with the current row.
                IsDataSet();
                // While the filter is on, every row command is disabled; on an empty list only
                // the insert (the first asset) is left. Inserts and deletes on a filtered view are
                // blocked, the same as in RowAdd.
                if (IsActiveRowList.DataRows.Length == 0 || camelAllChaeckFlg)
                {
                    // For example, with the filter on IsLength becomes false, so insert is also
                    // off. On an unfiltered empty list, insert keeps the base IsLength.
                    state.IsLength = state.IsLength && !camelAllChaeckFlg;
                    state.IsSide = false;
                    state.IsTop = false;
                    state.IsBottom = false;
                    state.IsDelete = false;
                    state.IsInsert = state.IsLength;
                    state.IsCopy = false;
                    state.IsPaste = false;
                    return state;
                }

                // Paste, delete and copy follow the form's own enable properties and replace the
                // base values.
                state.IsPaste = this.IsEnablePasteButton;
                state.IsDelete = this.IsEnableDeleteButton;
                state.IsCopy = this.IsEnableCopyButton;
                // 上へ・下へ移動は同じ細目の財産とだけ（ほかの細目とは、計算が元の順に戻す）
                state.IsTop = state.IsTop && SameKindNeighbour(GetActiveRow(), -1) != null;
                state.IsBottom = state.IsBottom && SameKindNeighbour(GetActiveRow(), 1) != null;
            }
            catch { }
            // If anything throws, the state is returned as far as it was changed.
            return state;
        }

        /// <summary>
        /// チェックを一括でオンオフするメソッド
        /// 一件もデータがない時、Editorをnullに、文字ボックス、コンボボックスを非表示にする
        /// EventMasterのComboBox再描画のボタン表示に関係あります
        /// </summary>
        /// <param name="Check_">オンオフを指定</param>
        private void AllCheckOnOff(bool Check_)
        {
            // IsFormData records whether the active list had rows before the reload. isAllCheck is
            // raised first, so the CheckedChanged events fired by the assignments below return
            // early.
            bool IsFormData = false;
            isAllCheck = true;

            String ActiveField = this.GetActiveFldNo();
            int idx = this.GetActiveRowIndex();

            try
            {
                // The flag must be set before DBReDraw, because AllDBReDraw reads it to add the
                // C213 filter.
                this.camelAllChaeckFlg = Check_;
                this.checkBox1.Checked = Check_;
                this.checkBox2.Checked = Check_;
                this.checkBox3.Checked = Check_;
                this.checkBox4.Checked = Check_;
                this.checkBox5.Checked = Check_;
                this.checkBox6.Checked = Check_;
                this.checkBox7.Checked = Check_;
                this.checkBox7.Checked = Check_;
                this.checkBox8.Checked = Check_;

                // RowsCount is read before DBReDraw replaces the rows.
                IsFormData = IsActiveRowList.meisai.RowsCount == 0 ? false : true;

                this.DBReDraw();

                IsDataSet();
                // Returning here still runs the finally block, which places the editor.
                return;
            }
            catch
            {
                return;
            }
            finally
            {
                try
                {
                    // StateChange and ReDrawReflesh run whether the reload succeeded or threw.
                    this.StateChange();
                    this.ReDrawReflesh();
                    Rows meisai = IsActiveRowList.meisai;

                    // A list that was empty before the reload loses its editor.
                    if (!IsFormData)
                        meisai.Editor = null;

                    // When rows remain, an editor-less list goes to IsFirstFieldNo in row 0.
                    // Otherwise the cursor returns to the remembered field, also in row 0 rather
                    // than the old row.
                    if (meisai.RowsCount != 0)
                    {
                        if (meisai.Editor == null)
                        {
                            meisai.MoveFieldNo(this.IsFirstFieldNo, 0);
                        }
                        else
                        {
                            // When turning the filter on with a combo box editor whose
                            // CurrentRecordNum is not 0, the record is reset to 0 and the form
                            // repainted before the move.
                            if (meisai.Editor is laComboBox
                              && Check_ == true
                              && (meisai.Editor as laComboBox).CurrentRecordNum != 0)
                            {
                                (meisai.Editor as laComboBox).CurrentRecordNum = 0;
                                this.ReDrawReflesh();
                            }

                            meisai.MoveFieldNo(ActiveField, 0);
                        }
                    }
                    else
                    {
                        // An empty list after the reload has no editor.
                        meisai.Editor = null;
                    }
                }
                catch
                {
                }
                finally
                {
                    // The guard is lowered in the innermost finally, so a throw during editor
                    // placement cannot leave checkbox events blocked.
                    isAllCheck = false;
                }
            }
        }

        private void ultraTabControl1_SelectedTabChanged(object sender, SelectedTabChangedEventArgs e)
        {
            // ReDrawReflesh and IsDataSet run outside the try, so the new tab's button list is
            // filled before its rows are touched.
            ReDrawReflesh();
            IsDataSet();
            
            try
            {
                RowList ColumnActiveRowList = IsActiveRowList;
                if (ColumnActiveRowList == null) return;

                Rows meisai = ColumnActiveRowList.meisai;
                // An empty tab gets no editor, and both input boxes are hidden.
                if (meisai.RowsCount  == 0)
                {
                    meisai.Editor = null;

                    this.IsActiveTextBox.Visible = false;
                    this.IsActiveComboBox.Visible = false;
                    return;
                }

                // Row is pointed at the new tab's rows, so later base-class calls that use Row act
                // on the visible list.
                this.Row = meisai;
                this.IsActiveTextBox.Visible = false;
                this.IsActiveComboBox.Visible = false;
                // A tab change always lands on the first field of row 0.
                IsActiveRowList.meisai.MoveFieldNo(IsFirstFieldNo, 0);
            }
            catch { }
        }

        /// <summary>
        /// The base class runs first. Only an active SZAIRI1Row goes on to the column-specific
        /// updates.
        /// </summary>
        public override void FormMDIBase_BeforeCalculate(CalcEventArgs e)
        {
            DB.SZAIRI1Row IsActiveSZAIRI1Row = null;

            base.FormMDIBase_BeforeCalculate(e);
            if (!(GetActiveRow() is DB.SZAIRI1Row))
            {
                return;
            }

            IsActiveSZAIRI1Row = GetActiveRow() as DB.SZAIRI1Row;
            // C101 updates the 15-table split. C151 and C153 each pass the new value in their own
            // slot and an empty string in the other, then refresh the linked SZAKYO1 row. Other
            // fields get no extra step.
            switch (e.FNo)
            {
                case "SZAIRI_D_1_C101":
                    CalculateCommon.Set15Hyokubun(D, e.Value, IsActiveSZAIRI1Row);
                    break;
                case "SZAIRI_D_1_C151":
                    CalculateCommon.SetSozokuJyoho(D, e.Value, string.Empty, "C151", "C152", "C153", IsActiveSZAIRI1Row);
                    CalculateCommon.SetSZAKYO1Row(D, IsActiveSZAIRI1Row);
                    break;
                case "SZAIRI_D_1_C153":
                    CalculateCommon.SetSozokuJyoho(D, string.Empty, e.Value, "C151", "C152", "C153", IsActiveSZAIRI1Row);
                    CalculateCommon.SetSZAKYO1Row(D, IsActiveSZAIRI1Row);
                    break;
            }
        }

        public override void FormMDIBase_CalculatedCell(string fno_)
        {
            // The base class calculation runs before FollowOrder reorders the screen.
            base.FormMDIBase_CalculatedCell(fno_);
            // 計算は財産を細目の順に並べ直す（C3）：画面もその順に
            FollowOrder();
        }

        public override void RowAdd(int index_, string tableId_, string fieldNo_)
        {
            // Adding is refused when D is read-only or the filter is on, matching the disabled
            // insert command in ChangeRowEditStateEx.
            if (D.IsReadOnly || this.checkBox1.Checked)
                return;

            EditInsertNew(this.D,IsActiveRow);

            // Only the current tab's list is reselected after the insert.
            RowReDraw();
        }

        /// <summary>
        /// Copies the selected tab's current row and its C1 into that tab's button list, or -1 and
        /// null when the list is empty. For example, on tab 0 with rowList1 at row 3 holding C1 =
        /// 17, buttonList21 gets IsC1 = 17 and that DataRow.
        /// </summary>
        public void IsDataSet()
        {
            try
            {
                switch (this.ultraTabControl1.SelectedTab.Index)
                {
                    case 0:
                        if (this.rowList1.meisai.DataRows.Length == 0)
                        {
                            this.buttonList21.IsC1 = -1;
                            this.buttonList21.IsDataRow = null;
                        }
                        else
                        {
                            // The (int) unboxing throws if C1 is not an int, and a CurrentRowNum
                            // past the end also throws. In both cases the catch leaves the button
                            // list with its earlier values.
                            this.buttonList21.IsC1 = (int)this.rowList1.meisai.DataRows[this.rowList1.meisai.CurrentRowNum]["C1"];
                            this.buttonList21.IsDataRow = this.rowList1.meisai.DataRows[this.rowList1.meisai.CurrentRowNum];
                        }
                        break;
                    case 1:
                        if (this.rowList2.meisai.DataRows.Length == 0)
                        {
                            this.buttonList22.IsC1 = -1;
                            this.buttonList22.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList22.IsC1 = (int)this.rowList2.meisai.DataRows[this.rowList2.meisai.CurrentRowNum]["C1"];
                            this.buttonList22.IsDataRow = this.rowList2.meisai.DataRows[this.rowList2.meisai.CurrentRowNum];
                        }
                        break;
                    case 2:
                        if (this.rowList3.meisai.DataRows.Length == 0)
                        {
                            this.buttonList23.IsC1 = -1;
                            this.buttonList23.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList23.IsC1 = (int)this.rowList3.meisai.DataRows[this.rowList3.meisai.CurrentRowNum]["C1"];
                            this.buttonList23.IsDataRow = this.rowList3.meisai.DataRows[this.rowList3.meisai.CurrentRowNum];
                        }
                        break;
                    case 3:
                        if (this.rowList4.meisai.DataRows.Length == 0)
                        {
                            this.buttonList24.IsC1 = -1;
                            this.buttonList24.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList24.IsC1 = (int)this.rowList4.meisai.DataRows[this.rowList4.meisai.CurrentRowNum]["C1"];
                            this.buttonList24.IsDataRow = this.rowList4.meisai.DataRows[this.rowList4.meisai.CurrentRowNum];
                        }
                        break;
                    case 4:
                        if (this.rowList5.meisai.DataRows.Length == 0)
                        {
                            this.buttonList25.IsC1 = -1;
                            this.buttonList25.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList25.IsC1 = (int)this.rowList5.meisai.DataRows[this.rowList5.meisai.CurrentRowNum]["C1"];
                            this.buttonList25.IsDataRow = this.rowList5.meisai.DataRows[this.rowList5.meisai.CurrentRowNum];
                        }
                        break;
                    case 5:
                        if (this.rowList6.meisai.DataRows.Length == 0)
                        {
                            this.buttonList26.IsC1 = -1;
                            this.buttonList26.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList26.IsC1 = (int)this.rowList6.meisai.DataRows[this.rowList6.meisai.CurrentRowNum]["C1"];
                            this.buttonList26.IsDataRow = this.rowList6.meisai.DataRows[this.rowList6.meisai.CurrentRowNum];
                        }
                        break;
                    case 6:
                        if (this.rowList7.meisai.DataRows.Length == 0)
                        {
                            this.buttonList27.IsC1 = -1;
                            this.buttonList27.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList27.IsC1 = (int)this.rowList7.meisai.DataRows[this.rowList7.meisai.CurrentRowNum]["C1"];
                            this.buttonList27.IsDataRow = this.rowList7.meisai.DataRows[this.rowList7.meisai.CurrentRowNum];
                        }
                        break;
                    case 7:
                        if (this.rowList8.meisai.DataRows.Length == 0)
                        {
                            this.buttonList28.IsC1 = -1;
                            this.buttonList28.IsDataRow = null;
                        }
                        else
                        {
                            this.buttonList28.IsC1 = (int)this.rowList8.meisai.DataRows[this.rowList8.meisai.CurrentRowNum]["C1"];
                            this.buttonList28.IsDataRow = this.rowList8.meisai.DataRows[this.rowList8.meisai.CurrentRowNum];
                        }
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// The editor is detached when there is no active list or the active list is empty, before
        /// the base deactivation runs.
        /// </summary>
        protected override void OnDeactivate(EventArgs e)
        {
            if (IsActiveRowList == null)
            {
                Row.Editor = null;
            }
            else if (IsActiveRowList.DataRows.Length == 0 && (Row.Editor) != null)
            {
                Row.Editor = null;
            }

            base.OnDeactivate(e);
        }

        protected override void Table_Active(object sender, EventArgs e)
        {
            string ActiveField = string.Empty;
            try
            {
                ActiveField = this.GetActiveFldNo();
                // Row 0 is passed, so with the filter off the cursor returns to the current field
                // in the top row.
                AfterReDrawActive(ActiveField, 0, this.checkBox1.Checked);

                // The minimum scroll height is 372 scaled by BaseDPISize and is assigned only when
                // it differs. For example, a scale of 1.5 gives 558.
                if (this.AutoScrollMinSize.Height != (int)((372f) * SozokCommonCls.BaseDPISize))
                    this.AutoScrollMinSize = new Size(0, (int)((372f) * SozokCommonCls.BaseDPISize));

            }
            catch { }
        }

        private void Table_SZAIRI_Shown(object sender, EventArgs e)
        {
            // IsShown is set before Schama_MoveField moves to the field, tab and key held in
            // IsMoveFieldName, IsMoveTab and IsKey2.
            IsShown = true;
            Schama_MoveField(IsMoveFieldName, 0, IsMoveTab, IsKey2, 0, false);
        }
    }
}
