/*
 * Routes the main form's data-edit commands for inheritance-tax data to a dialog, import or
 * calculation, chosen first by edit type and then by the concrete type of the active MDI child;
 * afterwards it redraws that child and restores the menus. A list editor, opened from the special
 * farmland selection form, writes its result back into the shared data manager and protects rows
 * computed from the field's current list. A static routine seeds default values only for forms
 * that become visible in a new data set. The remaining methods set up menus, toolbars and the
 * recent-data display, and commit a pending cell edit. Several methods discard exceptions, so a
 * failing step silently skips the rest of that method.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31.FormSelect;
using Hand.Fendevio.Sozok31.FormSelectSub;
using Hand.Fendevio.Sozok31.FormSub;
using Infragistics.Win.UltraWinToolbars;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : FormMainBase
    {

        #region メソッド

        #region 相続税データの編集

        /// <summary>
        /// Menus are switched by MenuEnableControl(-2) on entry and ChangeMenuList(true) on a
        /// normal exit, bracketing whichever dialog the chosen branch opens. A window type or edit
        /// type that matches no branch passes straight through both calls and StateChange.
        /// </summary>
        private void SozokDataSelectEdit(FormMDIBase mdi_, SozokCommonCls.SOZOKEditType type_)
        {
            // Only the branches that need them fill these in: n holds the farmland window's
            // number, and name and text hold the window's name and title for the two report
            // branches.
            int n = 0;
            string name = string.Empty;
            string text = string.Empty;
            MenuEnableControl(-2);
            switch (type_)
            {
                case SozokCommonCls.SOZOKEditType.データ受入:
                    // Both SZAIRI window types take the same path. The import dialog receives the
                    // data manager, and only on OK does the window reload (DBReDraw) and repaint
                    // (ReDraw) before the SZAIRI values are recalculated. On cancel, nothing is
                    // touched.
                    if(mdi_ is Table_SZAIRI)
                    {
                        using (FormUkeire form = new FormUkeire(_dataManager))
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                mdi_.DBReDraw();
                                mdi_.ReDraw();
                                // The move back to the active field and current row runs only when
                                // the detail list has rows, so an import that leaves the list
                                // empty does not try to place the cursor on a missing row.
                                if ((mdi_ as Table_SZAIRI).IsActiveRowList.meisai.RowsCount > 0) (mdi_ as Table_SZAIRI).IsActiveRowList.meisai.MoveFieldNo((mdi_ as Table_SZAIRI).GetActiveFldNo(), (mdi_ as Table_SZAIRI).IsActiveCurrentRowNum);
                                DBRowEdit_Recalculation("SZAIRI");
                            }
                        }
                    }
                    else if(mdi_ is Table_SZAIRI_1)
                    {
                        using (FormUkeire form = new FormUkeire(_dataManager))
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                mdi_.DBReDraw();
                                mdi_.ReDraw();
                                if ((mdi_ as Table_SZAIRI_1).IsActiveRowList.meisai.RowsCount > 0) (mdi_ as Table_SZAIRI_1).IsActiveRowList.meisai.MoveFieldNo((mdi_ as Table_SZAIRI_1).GetActiveFldNo(), (mdi_ as Table_SZAIRI_1).IsActiveCurrentRowNum);
                                DBRowEdit_Recalculation("SZAIRI");
                            }
                        }
                    }
                    else if (mdi_ is Table_S084F1)
                    {
                        // Conversion defaults for S084F are built before the sub-form opens, so
                        // the transfer screen starts from data derived from the current set.
                        // IsShowSubForm stays true only while that modal window is shown.
                        ConvertUkeire.MakeConvertDefultDataS084F(_dataManager);
                        IsShowSubForm = true;
                        using (FormMDIBase formMdi = MakeSubMdiBase("S084F1S", "SHINK", "特例施業対象山林の転記"))
                        {
                            if (formMdi.ShowDialog() == DialogResult.OK)
                            {
                                mdi_.DBReDraw();
                                mdi_.ReDraw();
                            }
                        }
                        IsShowSubForm = false;
                    }
                    else if (mdi_ is Table_ISANBU)
                    {
                        // Replaces ISANBU rows from a text import; the window is redrawn and the
                        // save state raised only when the dialog returns OK.
                        using (FormTextIN formTextIn = new FormTextIN(_dataManager))
                        {
                            if (formTextIn.ShowDialog() == DialogResult.OK)
                            {
                                mdi_.DBReDraw();
                                mdi_.ReDraw();
                                // 行を置き換えた：セルの入力と同じく、保存できる状態をメイン画面に知らせる
                                ChangeSaveState();
                            }
                        }
                    }
                    else if (mdi_ is Table_CRZ310)
                    {
                        // CRZ310 and CRZ160 ask for confirmation first. After OK, the import runs
                        // under a wait cursor, with the table name and the window's IsCode as
                        // arguments. The window reloads only afterwards, so it shows the imported
                        // values.
                        using (FormUkeireQuestion form = new FormUkeireQuestion())
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                Cursor = Cursors.WaitCursor;
                                CalculateMain.ExecuteUkeire(_dataManager, "CRZ310", (mdi_ as Table_CRZ310).IsCode);
                                Cursor = Cursors.Default;
                                mdi_.DBReDraw();
                                mdi_.ReDraw();
                            }
                        }
                    }
                    else if (mdi_ is Table_CRZ160)
                    {
                        using (FormUkeireQuestion form = new FormUkeireQuestion())
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                Cursor = Cursors.WaitCursor;
                                CalculateMain.ExecuteUkeire(_dataManager, "CRZ160", (mdi_ as Table_CRZ160).IsCode);
                                Cursor = Cursors.Default;
                                mdi_.DBReDraw();
                                mdi_.ReDraw();
                            }
                        }
                    }
                    else if (mdi_ is Table_MUL010)
                    {
                        using (FormUkeireQuestion form = new FormUkeireQuestion())
                        {
                            if (form.ShowDialog() == DialogResult.OK)
                            {
                                Cursor = Cursors.WaitCursor;
                                // The order matters: the import fills the data for IsKey before
                                // ExecuteMUL010 calculates from it, and both finish before the
                                // window reloads.
                                ConvertUkeire.Nijisouzoku_Ukeire(_dataManager, (mdi_ as Table_MUL010).IsKey);
                                CalculateMain.ExecuteMUL010(_dataManager, (mdi_ as Table_MUL010).IsKey);
                                Cursor = Cursors.Default;
                                mdi_.DBReDraw();
                                // After repainting, cell sizes switch on whether KKIHON_T_1_1_5
                                // equals 1, and then the window runs its own post-import step.
                                mdi_.ReDraw();
                                (mdi_ as Table_MUL010).ChangeCellSize(_dataManager["KKIHON_T_1_1_5"].I == 1);
                                (mdi_ as Table_MUL010).UkeireAfter();
                            }
                        }
                    }
                    break;
                case SozokCommonCls.SOZOKEditType.一の宅地選択:
                    if (mdi_ is Table_S11F23)
                    {
                        // Builds the WSELTB1 work table for this window's key, passing 2 both here
                        // and to the selection call. After the selection closes, the window
                        // reloads and the cursor moves to field S11F23_D_1_C21.
                        CalculateDefault.MakeWorkTable_WSELTB1(_dataManager, (mdi_ as Table_S11F23).IsKey, 2);
                        IsShowSubForm = true;
                        _FormZaisanSelect_ButtonNewClick("S11F23", 2, true);
                        mdi_.DBReDraw();
                        mdi_.ReDraw();
                        IsShowSubForm = false;
                        mdi_.MoveFieldNo("S11F23_D_1_C21");
                    }
                    break;
                case SozokCommonCls.SOZOKEditType.特例農地選択:
                    if (mdi_ is Table_S12000)
                    {
                        // n keeps the window's current number because it is used twice: to build
                        // the work table and, later, to choose the row written back by
                        // WSELTB1_TO_SZAKYO1_POST.
                        n = (mdi_ as Table_S12000).IsNo; ;
                        // LeaveCell commits the cell being edited before the sub-form opens, and
                        // 項目の編集 is disabled while the selection form is shown.
                        CalculateDefault.MakeWorkTable_WSELTB1(_dataManager, "S12000", n, 4);
                        (mdi_ as Table_S12000).LeaveCell();
                        IsShowSubForm = true;
                        MenuEnableSetSub("項目の編集", false);
                        // The sub-form is held in the static
                        // SozokCommonCls.camelFormMDIBaseSozokSubForm while the dialog is open and
                        // set back to null afterwards. When it is the farmland selection form, its
                        // change button is wired to FormMain_ButtonChangeClick below.
                        SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S12000S", "SHINK", "特例農地等の選択");
                        if (SozokCommonCls.camelFormMDIBaseSozokSubForm is FormS12000Select1)
                        {
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormS12000Select1).ButtonChangeClick +=
                                new FormS12000Select1.Event_ButtonChangeClick(FormMain_ButtonChangeClick);
                        }
                        SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();
                        // The selection is written back only when the form reports a change. The
                        // work table is cleared after the redraw either way, then S12000 values
                        // are recalculated and the window returns to its first row.
                        if ((SozokCommonCls.camelFormMDIBaseSozokSubForm as FormS12000Select1).IsChange)
                        {
                            CalculateDefaultToTable.WSELTB1_TO_SZAKYO1_POST(_dataManager, n);
                        }
                        mdi_.DBReDraw();
                        mdi_.ReDraw();
                        CalculateDefault.WSELTB1_Clear(_dataManager);
                        IsShowSubForm = false;
                        SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
                        DBRowEdit_Recalculation("S12000");
                        (mdi_ as Table_S12000).MoveFirst();
                    }
                    break;
                case SozokCommonCls.SOZOKEditType.テキスト出力:
                    // Text export is offered only for ISANBU, and the dialog's result is not used.
                    if (mdi_ is Table_ISANBU)
                    {
                        using (FormTextOut form = new FormTextOut(_dataManager, messageManagerKobetu))
                        {
                            form.ShowDialog();
                        }
                    }
                    break;
                case SozokCommonCls.SOZOKEditType.判定:
                    // PrintSozoku.IsActived acts as a re-entry guard: a second 判定 request while a
                    // preview is running is ignored. The finally block clears the flag even when
                    // the preview throws.
                    if (!PrintSozoku.IsActived)
                    {
                        PrintSozoku.IsActived = true;
                        try
                        {
                            var oldmodified = _dataManager.Modified;
                            _dataManager.Modified = oldmodified;
                            PrintSozoku PrintSozoku_ = new PrintSozoku(_dataManager);
                            PrintSozoku_.IsFormMain = this as FormMain;
                            // The preview's second option button is enabled to match the 印字設定 tool
                            // state for the active child, and a click on it opens
                            // InjiSetteiDialogShow.
                            PrintSozoku_.IsOption2= GetProcessSelectToolEnable("印字設定", ActiveMdiChild.Name);
                            PrintSozoku_.Option2_Click += new PrintPreviewDialog.EventHandlerButtonClick(InjiSetteiDialogShow);  // 相続税の印刷設定
                            PrintSozoku_.Preview("HHZ0C1", -1);
                        }
                        finally
                        {
                            PrintSozoku.IsActived = false;
                        }
                    }
                    break;
                case SozokCommonCls.SOZOKEditType.相続税の総額:
                    // The pending cell edit is committed first, so the total-tax sheet works on
                    // the current value. The sheet is shared through the same static sub-form
                    // field as the farmland selection. When it is a Table_S05FHO, its
                    // print-preview button is forwarded to FormMain_buttonPrintPreview.
                    RowEditorLeaveCell();
                    IsShowSubForm = true;
                    SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S050F0S", "SHINK", "相続税の総額の計算書（第５表の付表用）");
                    if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_S05FHO)
                    {
                        ((Table_S05FHO)SozokCommonCls.camelFormMDIBaseSozokSubForm).buttonPrintPreview += new EventHandler(FormMain_buttonPrintPreview);
                    }
                    SozokCommonCls.camelFormMDIBaseSozokSubForm.ShowDialog();
                    IsShowSubForm = false;
                    SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
                    break;
                case SozokCommonCls.SOZOKEditType.認定承継会社:
                    // camelItiranClick and IsShowSubForm are set for the whole report branch and
                    // reset in finally. The finally block also redraws all MDI children and
                    // revalidates a data-selection window, even if opening the report threw.
                    try
                    {
                        camelItiranClick = true;
                        name = mdi_.Name;
                        text = mdi_.Text;
                        IsShowSubForm = true;

                        // The first six characters of the window name choose the report. For
                        // example, a window named S08200 opens S08200S_SHINK, while S082F1, S082F2
                        // and S082F3 open under their full name. A name shorter than six
                        // characters, or a null mdi_ at the Name access, throws, and the empty
                        // catch absorbs it.
                        switch (name.Substring(0, 6))
                        {
                            case "S08200":
                                // For the main sheets, Hantei_FormClose runs first, then LeaveCell
                                // commits the edited cell, and only then does the report open. The
                                // argument to Hantei_FormClose differs per group of names.
                                Hantei_FormClose(6);
                                if (mdi_ is Table_S08200) (mdi_ as Table_S08200).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "S_SHINK", text);
                                break;
                            case "S082S0":
                                Hantei_FormClose(6);
                                if (mdi_ is Table_S082S0) (mdi_ as Table_S082S0).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "S_SHINK", text);
                                break;
                            case "S082F1":
                            case "S082F2":
                            case "S082F3":
                                Hantei_FormClose(6);
                                TyouhyouShow(name, text);
                                break;
                            case "TEZ000":
                                if (!(mdi_ is Table_TEZ000)) break;
                                // For TEZ000, the selected tab decides the report. C104 opens the
                                // S_OTHER variant after Hantei_FormClose(6), C107 opens the
                                // P_OTHER variant after Hantei_FormClose(48), and any other tab
                                // opens nothing.
                                switch ((mdi_ as Table_TEZ000).IsSelectTabKey)
                                {
                                    case "C104":
                                        Hantei_FormClose(6);
                                        if (mdi_ is Table_TEZ000) (mdi_ as Table_TEZ000).LeaveCell();
                                        TyouhyouShow(name.Substring(0, 6) + "S_OTHER", text);
                                        break;
                                    case "C107":
                                        Hantei_FormClose(48);
                                        if (mdi_ is Table_TEZ000) (mdi_ as Table_TEZ000).LeaveCell();
                                        TyouhyouShow(name.Substring(0, 6) + "P_OTHER", text);
                                        break;
                                }
                                break;
                            case "S08220":
                                // The S08220, S0822S, S08221 and S08222 group calls
                                // Hantei_FormClose with both 45 and 46 before the report opens.
                                Hantei_FormClose(45);
                                Hantei_FormClose(46);
                                if (mdi_ is Table_S08220) (mdi_ as Table_S08220).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "S_SHINK", text);
                                break;
                            case "S0822S":
                                Hantei_FormClose(45);
                                Hantei_FormClose(46);
                                if (mdi_ is Table_S0822S) (mdi_ as Table_S0822S).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "S_SHINK", text);
                                break;
                            case "S08221":
                            case "S08222":
                                Hantei_FormClose(45);
                                Hantei_FormClose(46);
                                TyouhyouShow(name, text);
                                break;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        IsShowSubForm = false;
                        camelItiranClick = false;
                        RedrawMDIChildren();
                        if (mdi_ is FormDataSelectBase) (mdi_ as FormDataSelectBase).ReDrawReflesh();  // 再検証を呼ぶ
                                                                                                       
                    }
                    break;
                case SozokCommonCls.SOZOKEditType.認定医療法人:
                    // Same structure as the branch above, except that Hantei_FormClose(38) runs
                    // before the switch for every name, including names that match no case.
                    try
                    {
                        camelItiranClick = true;
                        name = mdi_.Name;
                        text = mdi_.Text;
                        Hantei_FormClose(38);                 //  印刷停止用
                        IsShowSubForm = true;

                        switch (name.Substring(0, 6))
                        {
                            case "S08500":
                                if (mdi_ is Table_S08500) (mdi_ as Table_S08500).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "S_SHINK", text);
                                break;
                            case "S085S0":
                                if (mdi_ is Table_S085S0) (mdi_ as Table_S085S0).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "S_SHINK", text);
                                break;
                            // S085F1 additionally calls Hantei_FormClose(39) and opens under its
                            // full name. TEZ000 in this branch uses the R_OTHER variant and does
                            // not check the selected tab.
                            case "S085F1":
                                Hantei_FormClose(39);
                                TyouhyouShow(name, text);
                                break;
                            case "TEZ000":
                                Hantei_FormClose(41);
                                if (mdi_ is Table_TEZ000) (mdi_ as Table_TEZ000).LeaveCell();
                                TyouhyouShow(name.Substring(0, 6) + "R_OTHER", text);
                                break;
                        }
                    }
                    catch
                    {
                    }
                    finally
                    {
                        IsShowSubForm = false;
                        camelItiranClick = false;
                        RedrawMDIChildren();
                        if (mdi_ is FormDataSelectBase) (mdi_ as FormDataSelectBase).ReDrawReflesh();  // 再検証を呼ぶ

                    }
                    break;
            }
            // These two calls run after every edit type. StateChange is skipped only when no
            // window was passed in.
            ChangeMenuList(true);
            if (mdi_ != null) mdi_.StateChange();
        }

        /// <summary>
        /// Handler for the farmland selection form's change button. It edits the string list of
        /// field FildName_ in a modal editor, with delete and sort permissions taken from
        /// ListManager and read-only mode from the data manager. The list replaces the field's
        /// value only on OK. Any exception is discarded, and the field stays unchanged if the
        /// exception comes before that assignment.
        /// </summary>
        public void FormMain_ButtonChangeClick(string FildName_, List<string> NotDeleteItem, FormMDIBase Base_)
        {
            try
            {
                bool canDelete = ListManager.CanDelete(FildName_);
                bool canSort = ListManager.CanSort(FildName_);

                using (FormListEdit form = new FormListEdit(_dataManager, FildName_))
                {
                    form.IsReadOnly = _dataManager.IsReadOnly;
                    form.CanDelete = canDelete;
                    form.CanSort = canSort;
                    form.ListData = _dataManager[FildName_].L;
                    // Rows whose text matches an entry in NotDeleteItem are passed to the editor
                    // as protected, computed from the list as it stands before editing.
                    form.NotDeleteItems = IsNotDeleteList(FildName_,NotDeleteItem);
                    form.MessageMan = messageManagerLambda;
                    if (form.ShowDialog() == DialogResult.OK)
                    {
                        _dataManager[FildName_].L = form.ListData;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the first-column text of each list row that matches a NotDeleteItem entry,
        /// comparing after SuperTrim on both sides. The returned text keeps the row's untrimmed
        /// form. A row is added once per matching entry, so an entry listed twice adds the row
        /// twice.
        /// </summary>
        private List<string> IsNotDeleteList(string FildName_,List<string> NotDeleteItem)
        {
            List<string> noatDeleteList = new List<string>();
            string[,] l = _dataManager[FildName_].L;
            // Row 0 is always skipped, and row 1 is skipped too when ListManager reports an empty
            // heading row.
            int no=1;
            try
            {
                //見出し行
                if(ListManager.HasHeadEmpty(FildName_))no++;
                // l.Length/2 is taken as the row count, which holds for a two-column list.
                // Example: a 5×2 list has Length 10, so rows 1 to 4 are checked, or rows 2 to 4
                // with an empty heading.
                for(int i=l.Length/2;no<i;no++)
                {
                    foreach(string j in NotDeleteItem)
                    {
                        if(SozokuUtility.SuperTrim(j)==SozokuUtility.SuperTrim(l[no,0]))
                        {
                        noatDeleteList.Add(l[no,0]);
                        }
                    }
                }
            }
            catch
            {

            }
            // Any exception ends the scan and returns what was collected up to that point, which
            // may be an empty list.
            return noatDeleteList;
        }

        #endregion

        /// <summary>
        /// ログインデータの繰越段階でのセット
        /// </summary>
        public static void DefaultValueSetProc(DataManager D,DataTable newTable_,DataTable oldTable_,bool oldDataReadMode_)
        {
            try
            {
                // Defaults apply only to forms that are newly visible: the ID_KUBUN keys of
                // visible rows in the new table, minus those visible in the old one. Example: if
                // the new table shows KKIHON_KIHON and S02000_SHINK and the old one showed only
                // KKIHON_KIHON, only the S02000 defaults run. With no old table, every visible
                // form counts as new.
                DataRow[] newShows = newTable_.Select("VISIBLE = true");
                List<String> newKeyList = new List<string>();
                foreach (DataRow dr in newShows)
                {
                    newKeyList.Add(dr["ID"] + "_" + dr["KUBUN"]);
                }

                List<string> oldKeyList = new List<string>();
                if (oldTable_ != null)
                {
                    DataRow[] oldShows = oldTable_.Select("VISIBLE = true");
                    foreach (DataRow dr in oldShows)
                    {
                        oldKeyList.Add(dr["ID"] + "_" + dr["KUBUN"]);
                    }
                }
                foreach (string s in oldKeyList)
                {
                    // Remove deletes only the first occurrence, so a key that appears twice in the
                    // new table and once in the old one is still treated as new.
                    if (newKeyList.IndexOf(s) >= 0) newKeyList.Remove(s);
                }

                // When the basic-info form is new, the data gets the manager's Ban and Version as
                // text, both era fields, filing type 確定 with code 1, status データ入力中 and cloud flag
                // 0. KKIHON_T_1_1_2, _3 and _4 are filled only when empty, which keeps
                // carried-over values, while KKIHON_T_1_1_9 is always reset to 0.
                if (newKeyList.IndexOf("KKIHON_KIHON") >= 0)
                {   
                    D["X_Ban"].SS = D.Ban.ToString();
                    D["X_Version"].SS = D.Version.ToString();
                    D["X_TEISYUTSUDAYera"].SS = Utility.GengoString(5); //平成
                    D["X_SOZOKUDAYera"].SS = Utility.GengoString(5);    //平成
                    D["X_SHINKOKUKUBUN"].SS = "確定";
                    D["X_SHINKOKUKBNkubunCD"].SS = "1";
                    if (D["KKIHON_T_1_1_2"].S == string.Empty) D["KKIHON_T_1_1_2"].SS = "2";        //申告区分(一般)
                    D["X_STATUS"].SS = DataStatusType.データ入力中.ToString();                                  //データ入力中
                    D.InitialShinkokuKubun = "";    //データ繰越でリセットしていたが、ここで処理した方がいい
                    D["X_Cloud"].SS = "0";          //クラウド初期化

                    if (D["KKIHON_T_1_1_3"].S == string.Empty)  D["KKIHON_T_1_1_3"].SS = "0";
                    if (D["KKIHON_T_1_1_4"].S == string.Empty) D["KKIHON_T_1_1_4"].SS = "0";
                    D["KKIHON_T_1_1_9"].SS = "0";   //第16表


                    D["SFORM_T_0_S08200"].SS = "true"; //特例適用後の「令和６年度税制改正の改正事項チェック表」は常に表示
                    D["SFORM_T_0_S082S0"].SS = "true"; //特例適用後の「株式等に係る贈与税の納税猶予及び免除の特例措置審査シート」は常に表示
                    D["SFORM_T_0_S08500"].SS = "true"; //特例適用後の「認定医療法人に係る持分なし医療法人への移行計画に関する認定申請チェックシート」は常に表示
                    D["SFORM_T_0_S085S0"].SS = "true"; //特例適用後の「持分なし医療法人への移行計画に関する認定手続依頼書兼審査チェックシート」は常に表示
                    D["SFORM_T_0_S08220"].SS = "true"; //特例適用後の「特例事業受贈者が今後確認停止届出書を提出する見込みチェックシート」は常に表示
                    D["SFORM_T_0_S0822S"].SS = "true"; //特例適用後の「一般法適用事業所をめぐる審査チェックリスト」は常に表示
                }

                //第２表
                if (newKeyList.IndexOf("S02000_SHINK") >= 0)
                {   //取得費加算の割合(3000%固定)
                    D["S02000_T_1_2_1"].SS = "3000";
                    //特例適用適用後の取得費加算の割合(600%固定)
                    D["S02000_T_1_2_2"].SS = "600";
                    //特定事業資産の特別控除の控除割合(3000%固定)
                    D["S02000_T_1_2_4"].SS = "3000";
                }
                //電子申告届出書等の提出
                if (newKeyList.IndexOf("TEA068_DENSHI") >= 0)
                {
                    // Each TEA068 item listed here (T_1_2_19 to 22 and T_1_3_1 to 23) starts as 無
                    // when the e-filing form is new.
                    D["TEA068_T_1_2_19"].SS = "無";
                    D["TEA068_T_1_2_20"].SS = "無";
                    D["TEA068_T_1_2_21"].SS = "無";
                    D["TEA068_T_1_2_22"].SS = "無";
                    D["TEA068_T_1_3_1"].SS = "無";
                    D["TEA068_T_1_3_2"].SS = "無";
                    D["TEA068_T_1_3_3"].SS = "無";
                    D["TEA068_T_1_3_4"].SS = "無";
                    D["TEA068_T_1_3_5"].SS = "無";
                    D["TEA068_T_1_3_6"].SS = "無";
                    D["TEA068_T_1_3_7"].SS = "無";
                    D["TEA068_T_1_3_8"].SS = "無";
                    D["TEA068_T_1_3_9"].SS = "無";
                    D["TEA068_T_1_3_10"].SS = "無";
                    D["TEA068_T_1_3_11"].SS = "無";
                    D["TEA068_T_1_3_12"].SS = "無";
                    D["TEA068_T_1_3_13"].SS = "無";
                    D["TEA068_T_1_3_14"].SS = "無";
                    D["TEA068_T_1_3_15"].SS = "無";
                    D["TEA068_T_1_3_16"].SS = "無";
                    D["TEA068_T_1_3_17"].SS = "無";
                    D["TEA068_T_1_3_18"].SS = "無";
                    D["TEA068_T_1_3_19"].SS = "無";
                    D["TEA068_T_1_3_20"].SS = "無";
                    D["TEA068_T_1_3_21"].SS = "無";
                    D["TEA068_T_1_3_22"].SS = "無";
                    D["TEA068_T_1_3_23"].SS = "無";
                }
                // Unlike the blocks above, this reset runs on every call, whichever forms are new.
                D["X_ZEIRISHIKBN"].SS = "0";  //新規データ時は税理士区分を初期化

                // 旧バージョンのデータを引き継いだ時
                if (!oldDataReadMode_)
                {
                    // The tax accountant defaults are applied only when oldDataReadMode_ is false,
                    // while Read15 runs in both modes. An exception anywhere in this method
                    // silently stops the remaining defaults.
                    FormZeirishiMaster.DefaultZeirishiSet(D);
                }

                SozokCommonCls.Read15(D);


            }
            catch
            {
            }
        }


        protected override void RecentDataListKobetuSetting()
        {
            try
            {
                // Sets the display pattern for the recent-data list's JigyoNendo from the
                // X_SOZOKUDAY era, year, month and day fields, with d2 on the year, month and day
                // parts.
                UCDataListRecentOpen.JigyoNendo.Format = "<X_SOZOKUDAYera><X_SOZOKUDAYyy;d2>.<X_SOZOKUDAYmm;d2>.<X_SOZOKUDAYdd;d2>";
            }
            catch
            {
            }
        }


        #region ツールバー等の初期化

        private void ToolBarInitialize()
        {

        }


        /// <summary>
        /// Hides the carry-over and scheduled-filing entries and relabels データ変換 as reading the
        /// previous year's data. It shows the OCR and division-agreement print tools but leaves
        /// them disabled, adds popups 2 to 8, and disables the edit, row and navigation items. An
        /// exception is shown in a message box and skips every step after it.
        /// </summary>
        private void TopMenuInit()
        {
            try
            {
                Toolbars.Tools["帳票メニューの設定"].SharedProps.Visible = false;
                
                MenuVisibleSet("データ繰越Old", false);
                MenuVisibleSet("納付書伝送ファイル作成", false);
                MenuVisibleSet("データ繰越New", false);
                MenuVisibleSet("データ繰越B", false);
                MenuVisibleSet("データ繰越", false);
                MenuVisibleSet("データ変換", true);
                MenuVisibleSet("修正申告データ作成", true);

                MenuVisibleSet("予定申告データ作成Old", false);
                MenuVisibleSet("予定申告データ作成New", false);
                MenuVisibleSet("予定申告データ作成B", false);
                MenuVisibleSet("予定申告データ作成", false);

                MenuVisibleSet("印字設定", true);
                MenuVisibleSet("処理選択", false);

                ultraGroupBox1.Visible = false;

                // Each toolbar is made visible and docked only while it is not yet in the toolbar
                // list; once listed, its current position is kept. Retu_Edit_ToolBar is hidden
                // only when the record-selection toolbar takes that first pass.
                if (!Toolbars.Toolbars["相続税個別処理ツールバー"].ShowInToolbarList)
                {
                    Toolbars.Toolbars["相続税個別処理ツールバー"].Visible = true;
                    Toolbars.Toolbars["相続税個別処理ツールバー"].ShowInToolbarList = true;
                    Toolbars.Toolbars["相続税個別処理ツールバー"].DockedColumn = 1;
                    Toolbars.Toolbars["相続税個別処理ツールバー"].DockedRow = 2;
                }
                if (!Toolbars.Toolbars["レコード選択ツールバー"].ShowInToolbarList)
                {
                    Toolbars.Toolbars["レコード選択ツールバー"].Visible = true;
                    Toolbars.Toolbars["レコード選択ツールバー"].ShowInToolbarList = true;
                    Toolbars.Toolbars["レコード選択ツールバー"].DockedColumn = 1;
                    Toolbars.Toolbars["レコード選択ツールバー"].DockedRow = 3;
                    Toolbars.Toolbars["Retu_Edit_ToolBar"].Visible = false;
                }
                Toolbars.Tools["データ変換"].SharedProps.Caption = "前年度データの読込(&D)";
                Toolbars.Tools["データ変換"].SharedProps.ToolTipText = "前年度版で作成したデータを読込みます";
                ((PopupMenuTool)Toolbars.Toolbars["MainMenu"].Tools["ファイル"]).Tools["データ変換"].InstanceProps.IsFirstInGroup=true;
                Toolbars.Tools["修正申告データ作成"].SharedProps.Caption = "修正申告データ作成（相続税）(&G)";
                Toolbars.Tools["修正申告データ作成"].SharedProps.ToolTipText = "修正申告データ（相続税）を作成します";

                Toolbars.Tools["テキストファイルの出力"].SharedProps.Visible = false;

                Toolbars.Tools["最近開いたデータ"].SharedProps.DisplayStyle = ToolDisplayStyle.ImageOnlyOnToolbars;

                Toolbars.Tools["OCR印刷"].SharedProps.Visible = false;
                Toolbars.Tools["あて名印刷"].SharedProps.Visible = false;
                Toolbars.Tools["OCR印刷（相続税）"].SharedProps.Visible = true;
                Toolbars.Tools["OCR印刷（相続税）"].SharedProps.Enabled = false;
                Toolbars.Tools["OCR印刷（贈与税）"].SharedProps.Visible = true;
                Toolbars.Tools["OCR印刷（贈与税）"].SharedProps.Enabled = false;
                Toolbars.Tools["遺産分割協議書印刷"].SharedProps.Visible = true;
                Toolbars.Tools["遺産分割協議書印刷"].SharedProps.Enabled = false;


                // When the configured list version differs from the data version, the マイナンバー popup
                // is removed here, before the AddToolPopup call with 8 adds it again.
                if (configManager.Setting.ListVersion != _dataManager.Version.ToString())
                {
                    RemoveToolPopup_Sozok("マイナンバー");
                }

                AddToolPopup(2, "基本情報", "(&1)基本情報", true);
                AddToolPopup(3, "評価明細書", "(&2)評価明細書", true);
                AddToolPopup(4, "相続税申告書", "(&3)相続税申告書", true);
                AddToolPopup(5, "その他相続税の帳票", "(&4)その他相続税の帳票", true);
                AddToolPopup(6, "贈与税", "(&5)贈与税", true);
                AddToolPopup(7, "電子申告", "(&6)電子申告", true);
                AddToolPopup(8, "マイナンバー", "(&7)マイナンバー", true);
                MenuVisibleSet("マイナンバー状態", true);

                MenuEnableSetSub("上書き", false);
                MenuEnableSetSub("項目の編集", false);
                MenuEnableSetSub("切り取り", false);
                MenuEnableSetSub("コピー", false);
                MenuEnableSetSub("貼り付け", false);

                MenuEnableSetSub("行の編集", false);
                MenuEnableSetSub("行の挿入", false);
                MenuEnableSetSub("行の削除", false);
                MenuEnableSetSub("行のコピー", false);
                MenuEnableSetSub("行の貼付け", false);
                MenuEnableSetSub("上へ移動", false);
                MenuEnableSetSub("下へ移動", false);

                MenuEnableSetSub("T最初", false);
                MenuEnableSetSub("T前へ", false);
                MenuEnableSetSub("T次へ", false);
                MenuEnableSetSub("T最後", false);
                MenuEnableSetSub("Tデータ一覧", false);
                MenuEnableSetSub("Tデータ受入", false);
                MenuEnableSetSub("Tテキスト出力", false);

                MenuEnableSetSub("Mデータ受入", false);
                MenuEnableSetSub("Mテキスト出力", false);
                MenuEnableSetSub("M最初", false);
                MenuEnableSetSub("M前へ", false);
                MenuEnableSetSub("M次へ", false);
                MenuEnableSetSub("M最後", false);
                MenuEnableSetSub("Mデータ一覧", false);
                MenuEnableSetSub("Mデータ受入", false);
                MenuEnableSetSub("Mデータ処理", false);
                MenuEnableSetSub("Mデータ選択", false);
                contextMenuStripSetting();
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
        }

        #endregion

        /// <summary>
        /// テキストボックスが編集中ならモデファイさせる
        /// 現在の所、印刷選択中で、印刷ボタンが押下された時に使用
        /// 理由は、印刷中のテキストボックスがモデファイしない為
        /// </summary>
        private void RowEditorLeaveCell()
        {
            try
            {
                // Only an active child that is a FormMDIBase with a row editor is affected;
                // otherwise nothing happens. A failure in the cast or in LeaveCell is discarded.
                FormMDIBase F = ActiveMdiChild as FormMDIBase;
                if (F != null)
                {
                    if (F.Row != null)
                    {
                        if (F.Row.Editor != null)
                        {
                            (F.Row.Editor as IInputCompo).LeaveCell();
                        }
                    }
                }
            }
            catch
            {
            }
        }

        #endregion
    }
}
