/*
 * Runs the main form's modal sub-dialogs and builds its MDI child windows. Most entry points
 * follow the same steps: CalculateDefault builds a work table, MakeSubMdiBase or a FormSozokSelect
 * creates the dialog, and the dialog sits in the shared static slot
 * SC.camelFormMDIBaseSozokSubForm while it is shown. On OK the results go back through
 * CalculateDefaultToTable or CalculateCommon. The IsShowSubForm flags and that slot are set before
 * a dialog opens and reset in finally blocks, so every exit path clears them, including a
 * swallowed exception. Row edits of S0822A mark recalculation group 3 and call ChangeSaveState;
 * SettingMdi names, parents, hooks up and shows each child window.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Sozok31.FormSelect;
using Hand.Fendevio.Sozok31.FormSelectSub;
using Hand.Fendevio.Sozok31.FormSub;
using SC = Hand.Fendevio.Sozok31.SozokCommonCls;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : FormMainBase
    {
        /// <summary>
        /// Opens the S0822A registration dialog to add a new entry: work table mode 0 with index 0,
        /// and on OK posts the new row with mode 0. FormName_ is not read here.
        /// </summary>
        private void S0822A1_ExecNew(string FormName_)
        {
            // Starts as None so the finally block can tell OK apart from a cancelled dialog or an
            // exception thrown before the dialog returned.
            DialogResult ans = DialogResult.None;
            try
            {
                IsShowSubForm = true;
                IsShowSubFormName = "S0822A";
                // The work table must be filled before MakeSubMdiBase builds the dialog, which
                // edits it; mode 0 with index 0 means a new, empty entry.
                CalculateDefault.MakeWorkTable_S0822A1(_dataManager, 0, 0);
                SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S0822A", "SHINK", "特例認定承継会社の登録");
                // The change-button handler is attached only when the created form really is a
                // Table_S0822A1; any other form type is shown without it.
                if (SC.camelFormMDIBaseSozokSubForm is Table_S0822A1)
                {
                    (SC.camelFormMDIBaseSozokSubForm as Table_S0822A1).ButtonChangeClick += new Table_S0822A1.Event_ButtonChangeClick(FormMain_ButtonChangeClick);
                }
                // Shown modally with this form as owner; the next line reads DialogResult after
                // the dialog closes.
                SC.camelFormMDIBaseSozokSubForm.ShowDialog(this);
                ans = SC.camelFormMDIBaseSozokSubForm.DialogResult;
                if (ans == DialogResult.OK)
                {
                    // Mode 0 of S0822A_POST writes the dialog's work table back as a new row. If
                    // it throws, ans is already OK, so the finally block still marks recalculation
                    // and save state.
                    CalculateDefaultToTable.S0822A_POST(_dataManager, 0, 0, 0);
                }
            }
            catch
            {
                ;
            }
            finally
            {
                // Runs on every exit path, so the main form never stays flagged as showing a
                // sub-form after an error or a cancel.
                IsShowSubForm = false;
                IsShowSubFormName = string.Empty;
                IsActiveFieldName = string.Empty;
                // Releases the shared static slot so later code does not reach a closed dialog
                // through it.
                SC.camelFormMDIBaseSozokSubForm = null;
                if (ans == DialogResult.OK)
                {
                    // Group 3 together with the name S0822A tells CalculateMain which
                    // recalculation to run next; these are set only when the dialog ended with OK.
                    CalculateMain.IsCalculateGroup = 3;
                    CalculateMain.IsCalculateDBName = "S0822A";

                    #region 追加00891
                    Is再計算ボタンVisible = true;
                    #endregion
                    // 本表に書き戻した会社は、一覧を閉じる前から保存の状態としてメイン画面に出す
                    ChangeSaveState();
                }
            }
        }

        /// <summary>
        /// Edit variant of S0822A1_ExecNew: mode 1 loads the existing entry C21_ into the work
        /// table, and on OK posts mode 1 with C21_ and C20_ so that row is updated in place.
        /// </summary>
        private void S0822A1_EventChange(string FormName_, int C21_, int C20_)
        {
            DialogResult ans2 = DialogResult.None;
            try
            {
                IsShowSubForm = true;
                IsShowSubFormName = "S0822A";
                // Mode 1 fills the work table from the stored entry identified by C21_, not with
                // blank values as in mode 0.
                CalculateDefault.MakeWorkTable_S0822A1(_dataManager, 1, C21_);
                SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S0822A", "SHINK", "特例認定承継会社の登録");
                if (SC.camelFormMDIBaseSozokSubForm is Table_S0822A1)
                {
                    (SC.camelFormMDIBaseSozokSubForm as Table_S0822A1).ButtonChangeClick += new Table_S0822A1.Event_ButtonChangeClick(FormMain_ButtonChangeClick);
                }
                // Called without an owner argument, unlike the new-entry path, so no owner window
                // is passed to ShowDialog.
                SC.camelFormMDIBaseSozokSubForm.ShowDialog();
                ans2 = SC.camelFormMDIBaseSozokSubForm.DialogResult;
                if (ans2 == DialogResult.OK)
                {
                    // Written back only on OK; a cancelled edit leaves the stored row untouched
                    // and skips all the recalculation flags below.
                    CalculateDefaultToTable.S0822A_POST(_dataManager, 1, C21_, C20_);
                }
            }
            catch
            {
                ;
            }
            finally
            {
                IsShowSubForm = false;
                IsShowSubFormName = string.Empty;
                SC.camelFormMDIBaseSozokSubForm = null;
                if (ans2 == DialogResult.OK)
                {
                    CalculateMain.IsCalculateGroup = 3;
                    CalculateMain.IsCalculateDBName = "S0822A";

                    #region 追加00891
                    Is再計算ボタンVisible = true;
                    #endregion
                    ChangeSaveState();
                }
            }
        }

        /// <summary>
        /// Deletes entry C21_/C20_ through POST mode 2 with no dialog. The finally block marks
        /// recalculation and save state even if the post throws.
        /// </summary>
        private void S0822A1_EventDelete(string FormName_, int C21_, int C20_)
        {
            try
            {
                CalculateDefaultToTable.S0822A_POST(_dataManager, 2, C21_, C20_);
            }
            catch
            {
                ;
            }
            finally
            {
                // Not tied to the post succeeding: the finally block always asks for S0822A
                // recalculation after a delete attempt.
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S0822A";

                #region 追加00891
                Is再計算ボタンVisible = true;
                #endregion
                ChangeSaveState();
            }
        }

        /// <summary>
        /// Moves entry C21_/C20_ up through POST mode 3. It uses the same unconditional
        /// recalculation and save marking as delete.
        /// </summary>
        private void S0822A1_EventUp(string FormName_, int C21_, int C20_)
        {
            try
            {
                CalculateDefaultToTable.S0822A_POST(_dataManager, 3, C21_, C20_);
            }
            catch
            {
                ;
            }
            finally
            {
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S0822A";

                #region 追加00891
                Is再計算ボタンVisible = true;
                #endregion
                ChangeSaveState();
            }
        }

        /// <summary>
        /// Moves entry C21_/C20_ down through POST mode 4. It uses the same unconditional
        /// recalculation and save marking as delete.
        /// </summary>
        private void S0822A1_EventDown(string FormName_, int C21_, int C20_)
        {
            try
            {
                CalculateDefaultToTable.S0822A_POST(_dataManager, 4, C21_, C20_);
            }
            catch
            {
                ;
            }
            finally
            {
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S0822A";

                #region 追加00891
                Is再計算ボタンVisible = true;
                #endregion
                ChangeSaveState();
            }
        }

        /// <summary>
        /// 第14表以外のマルチページ
        /// </summary>
        private Hand.Fendevio.Lambda.FormMDIBase Form_ShowS082Form(Hand.Fendevio.Lambda.DataManager D, string id_)
        {
            // Maps a page id to a new S082 sub-table window. It returns null for an unknown id,
            // for an F page whose detail table has no rows, or when an exception is caught.
            FormMDIBase mdi = null;
            try
            {
                switch (id_)
                {
                    case "S08200": mdi = new FormSub.Table_S08200(_dataManager); break;
                    case "S082S0": mdi = new FormSub.Table_S082S0(_dataManager); break;
                    case "S082F1":
                        // With no rows in S082F11 the page gets no window; break leaves mdi as
                        // null, and the caller receives null instead of an empty form.
                        if (D.T.Tables["S082F11"].Rows.Count == 0) break;
                        mdi = new FormSub.Table_S082F1(_dataManager);
                        break;
                    case "S082F2":
                        if (D.T.Tables["S082F21"].Rows.Count == 0) break;
                        mdi = new FormSub.Table_S082F2(_dataManager);
                        break;
                    case "S082F3":
                        if (D.T.Tables["S082F31"].Rows.Count == 0) break;
                        mdi = new FormSub.Table_S082F3(_dataManager);
                        break;
                }
            }
            catch { ;}
            return mdi;
        }

        /// <summary>
        /// 第14表以外のマルチページ
        /// </summary>
        private Hand.Fendevio.Lambda.FormMDIBase Form_ShowS085Form(Hand.Fendevio.Lambda.DataManager D, string id_)
        {
            // Holds the raw result of DataTable.Compute, which may be DBNull, so it is checked
            // before the int cast.
            object val;
            FormMDIBase mdi = null;
            try
            {
                switch (id_)
                {
                    case "S08500": mdi = new Table_S08500(_dataManager); break;
                    case "S085S0": mdi = new Table_S085S0(_dataManager); break;
                    case "S085F1":
                        // COUNT(VIEWIDX) over S085A01 with an empty filter counts the rows in
                        // which VIEWIDX is not null. If D.T is not a DB, the cast yields null, the
                        // call throws, and the catch returns null.
                        val = (D.T as DB).S085A01.Compute("COUNT(VIEWIDX)", string.Empty);
                        // A DBNull or a count of 0 leaves mdi null, so page S085F1 opens only when
                        // at least one row carries a VIEWIDX. For example, a count of 2 builds
                        // Table_S085F1.
                        if (val is DBNull || (int)val < 1) break;

                        mdi = new Table_S085F1(_dataManager);
                        break;
                }
            }
            catch { ;}
            return mdi;
        }
        /// <summary>
        /// 第14表以外のマルチページ
        /// </summary>
        private Hand.Fendevio.Lambda.FormMDIBase Form_ShowS0822Form(Hand.Fendevio.Lambda.DataManager D, string id_)
        {
            // Same pattern as Form_ShowS082Form for S0822 pages: the 1 and 2 pages are skipped
            // when S082211 or S082221 is empty.
            FormMDIBase mdi = null;
            try
            {
                switch (id_)
                {
                    case "S08220": mdi = new Table_S08220(_dataManager); break;
                    case "S0822S": mdi = new Table_S0822S(_dataManager); break;
                    case "S08221":
                        if ((D.T as DB).S082211.Rows.Count == 0) break;
                        mdi = new Table_S08221(_dataManager);
                        break;
                    case "S08222":
                        if ((D.T as DB).S082221.Rows.Count == 0) break;
                        mdi = new Table_S08222(_dataManager);
                        break;
                }
            }
            catch { ;}
            return mdi;
        }

        /// <summary>
        /// 財産を作成する、【財産選択フォームのコントロールより呼び出し】
        /// </summary>
        /// <param name="IsID_">データベース名</param>
        private string _FormZaisanSelect_ButtonNewClick(string IsID_, int IsC1_, bool NoSelect_)
        {
            // Set when the WSELTB1 selection work table must be built before the dialog opens.
            bool isFlag = false;
            string IsNo = string.Empty;
            try
            {
                // S11F21 and S11F40 always recalculate first and then build the work table; S11F23
                // builds it only when NoSelect_ is false. Any other id builds nothing.
                switch (IsID_)
                {
                    case "S11F21":
                    case "S11F40":
                        RecalculationProc();
                        isFlag = true;
                        break;

                    case "S11F23":
                        if (!NoSelect_) isFlag = true;
                        break;

                }
                // MakeWorkTable_WSELTB1 receives IsC1_ and the id, so the selection list is built
                // for the caller's record.
                if (isFlag == true)
                {
                    CalculateDefault.MakeWorkTable_WSELTB1(_dataManager, IsID_, 0, IsC1_);
                }
                // Set before the dialog-type switch. For an id matching no case, no dialog opens
                // and an empty IsNo is returned after the finally block resets the flag.
                IsShowSubForm = true;
                switch (IsID_)
                {
                    case "S11F21":
                        SC.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S11F20S", "SHINK", "小規模宅地等の選択");
                        // FormMain_ButtonMakeClick has two overloads; the delegate type
                        // Event_FSelect_ButtonMakeClick decides which one is bound.
                        if (SC.camelFormMDIBaseSozokSubForm is FormS11F21Select1)
                        {
                            (SC.camelFormMDIBaseSozokSubForm as FormS11F21Select1).ButtonMakeClick += new FormSelectSub.FormS11F21Select1.Event_FSelect_ButtonMakeClick(FormMain_ButtonMakeClick);
                            (SC.camelFormMDIBaseSozokSubForm as FormS11F21Select1).ButtonPreviewClick += new FormSelectSub.FormS11F21Select1.Event_FSelect_ButtonPreviewClick(FormMain_ButtonPreviewClick);
                        }
                        SC.camelFormMDIBaseSozokSubForm.ShowDialog();
                        if (SC.camelFormMDIBaseSozokSubForm.DialogResult == DialogResult.OK)
                        {
                            IsNo = (SC.camelFormMDIBaseSozokSubForm as FormS11F21Select1).IsNo;
                        }
                        break;

                    case "S11F23":
                        SC.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S11F23S", "SHINK", "一の宅地等の選択");
                        if (SC.camelFormMDIBaseSozokSubForm is FormS11F23Select)
                        {
                            // With NoSelect_ set, the dialog opens for the record shown in the
                            // active Table_S11F23 window and only the reset make event is hooked;
                            // otherwise both make events are hooked.
                            if (NoSelect_)
                            {
                                // IsC1 and IsC232 are copied only when the active MDI child is a
                                // Table_S11F23; otherwise the dialog keeps its own values.
                                if (ActiveMdiChild is Table_S11F23)
                                {
                                    (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).IsC1 = (ActiveMdiChild as Table_S11F23).IsC1;
                                    (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).IsC232 = (ActiveMdiChild as Table_S11F23).IsC232;
                                }

                                (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).ButtonMakeClick_Reset += new FormSelectSub.FormS11F23Select.Event_FSelect_ButtonMakeClick_Reset(FormMain_ButtonMakeClick);
                            }
                            else
                            {
                                (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).ButtonMakeClick += new FormSelectSub.FormS11F21Select1.Event_FSelect_ButtonMakeClick(FormMain_ButtonMakeClick);
                                (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).ButtonMakeClick_Reset += new FormSelectSub.FormS11F23Select.Event_FSelect_ButtonMakeClick_Reset(FormMain_ButtonMakeClick);
                            }
                            (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).ButtonKubunClick += new FormSelectSub.FormS11F23Select.Event_ButtonKubunClick(FormMain_ButtonKubunClick);
                            (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).DBRowEdit_Recalculation += new FormSelectSub.FormS11F23Select.Event_DBRowEditRecalculation(DBRowEdit_Recalculation);
                            (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).RecalculationProc += RecalculationProc;
                        }
                        // While this dialog is open, its Kubun button can open a second dialog
                        // through FormMain_ButtonKubunClick, which uses the separate slot
                        // camelFormMDIBaseSozokSubForm1.
                        SC.camelFormMDIBaseSozokSubForm.ShowDialog();
                        // WZAKYO1 is cleared after the dialog closes, whatever its result.
                        CalculateDefault.Clear_WZAKYO1(_dataManager);
                        if (SC.camelFormMDIBaseSozokSubForm.DialogResult == DialogResult.OK)
                        {
                            IsNo = (SC.camelFormMDIBaseSozokSubForm as FormS11F23Select).IsNo;
                        }
                        break;
                    case "S11F40":
                        SC.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S11F40S", "SHINK", "特定計画山林の選択");
                        if (SC.camelFormMDIBaseSozokSubForm is FormS11F40Select1)
                        {
                            (SC.camelFormMDIBaseSozokSubForm as FormS11F40Select1).ButtonMakeClick += new FormSelectSub.FormS11F21Select1.Event_FSelect_ButtonMakeClick(FormMain_ButtonMakeClick);
                        }
                        SC.camelFormMDIBaseSozokSubForm.ShowDialog();
                        if (SC.camelFormMDIBaseSozokSubForm.DialogResult == DialogResult.OK)
                        {
                            IsNo = (SC.camelFormMDIBaseSozokSubForm as FormS11F40Select1).IsNo;
                        }
                        break;
                }
                // Clears the selection work table after any dialog closes. An exception skips this
                // call, but the finally block still runs.
                CalculateDefault.WSELTB1_Clear(_dataManager);
            }
            catch
            {
                ;
            }
            finally
            {
                IsShowSubForm = false;
                SC.camelFormMDIBaseSozokSubForm = null;
            }
            // The number chosen in the dialog, or an empty string when the dialog was cancelled,
            // the id was unknown or an exception was swallowed.
            return IsNo;
        }

        /// <summary>
        /// Print preview requested from a selection dialog. Only the 第11表付表2の1の2 type is previewed,
        /// as page S11F2X with -1 passed as the second argument; None does nothing, and every other
        /// type only shows a message box.
        /// </summary>
        void FormMain_ButtonPreviewClick(SC.ZaisanSelectFormType Type_)
        {
            // PrintSozoku.IsActived is a static guard: a second click while a preview is running
            // does nothing. The finally block below resets it even if Preview throws.
            if (!PrintSozoku.IsActived)
            {
                PrintSozoku.IsActived = true;
                try
                {
                    var modified = _dataManager.Modified;
                    _dataManager.Modified = modified;

                    var printSozoku = new PrintSozoku(_dataManager);
                    printSozoku.IsFormMain = this;
                    // Reads ActiveMdiChild.Name directly, so an MDI child must be active. An
                    // exception here is not caught in this method, though the guard is still
                    // reset.
                    printSozoku.IsOption2 = GetProcessSelectToolEnable("印字設定", ActiveMdiChild.Name);
                    printSozoku.Option2_Click += InjiSetteiDialogShow;
                    switch (Type_)
                    {
                        case SC.ZaisanSelectFormType.第11表付表2の1の2:
                            printSozoku.Preview("S11F2X", -1);
                            break;

                        case SC.ZaisanSelectFormType.第11表付表2の3:
                            MessageBox.Show("未実装");
                            break;

                        case SC.ZaisanSelectFormType.第11表付表4:
                            MessageBox.Show("未実装");
                            break;

                        case SC.ZaisanSelectFormType.第12表:
                            MessageBox.Show("未実装");
                            break;

                        case SC.ZaisanSelectFormType.None:
                            break;

                        default:
                            MessageBox.Show("未実装");
                            break;
                    }
                }
                finally
                {
                    PrintSozoku.IsActived = false;
                }
            }
        }

        /// <summary>
        /// Opens the usage-category dialog for record C1_. If the dialog reports IsChange, S11F23
        /// is recalculated for C233_ when that value is not 0; otherwise SZAIRI is recalculated for
        /// C1_.
        /// </summary>
        void FormMain_ButtonKubunClick(int C1_, int C233_)
        {
            try
            {
                // Uses the second static slot because this runs while the S11F23 selection dialog
                // is still held in camelFormMDIBaseSozokSubForm.
                SC.camelFormMDIBaseSozokSubForm1 = MakeSubMdiBase("S11F23R", "SHINK", "一の宅地等利用区分");
                if (SC.camelFormMDIBaseSozokSubForm1 is FormS11F23KubunSelect)
                {
                    (SC.camelFormMDIBaseSozokSubForm1 as FormS11F23KubunSelect).IsC1 = C1_;
                }
                SC.camelFormMDIBaseSozokSubForm1.ShowDialog();
                // Example: IsChange true and C233_ = 5 runs ExecuteS11F23 with 5; IsChange true
                // and C233_ = 0 runs ExecuteSZAIRI with C1_. A form of another type makes the
                // as-cast null, and the catch swallows the exception.
                if ((SC.camelFormMDIBaseSozokSubForm1 as FormS11F23KubunSelect).IsChange && C233_ != 0)
                {
                    CalculateMain.ExecuteS11F23(_dataManager, C233_);
                }
                else if ((SC.camelFormMDIBaseSozokSubForm1 as FormS11F23KubunSelect).IsChange)
                {
                    CalculateMain.ExecuteSZAIRI(_dataManager, C1_);
                }
            }
            catch
            {
                ;
            }
            finally
            {
                SC.camelFormMDIBaseSozokSubForm1 = null;
            }
        }

        /// <summary>
        /// Make handler for S11F21/S11F40-type selection dialogs: it forwards the form type to
        /// CalculateCommon and returns its int result to the dialog.
        /// </summary>
        int FormMain_ButtonMakeClick(SC.ZaisanSelectFormType Type_)
        {
            return CalculateCommon.F11MakeButtonClick(_dataManager, Type_);
        }

        /// <summary>
        /// Make handler bound to the reset event of the S11F23 dialog, and to its plain make event
        /// when a selection is made; it forwards the record keys C1_ and C232_.
        /// </summary>
        void FormMain_ButtonMakeClick(int C1_, int C232_)
        {
            CalculateCommon.F23MakeButtonClick(_dataManager, C1_, C232_);
        }

        /// <summary>
        /// マルチページの生成を行い、フォームウインドウを生成します。
        /// </summary>
        /// <param name="id_">ページの名前</param>
        private Hand.Fendevio.Lambda.FormMDIBase MakeTenpuMdiBase(string id_)
        {
            // Stays 0 unless the list was opened from the overview, in which case the last
            // selected row for this id is restored.
            int idx = 0;
            FormMDIBase mdi = null;
            try
            {
                // Recalculates before the selection list is built, so the list shows current
                // values.
                RecalculationProc();

                if (camelItiranClick)
                {
                    idx = SC.Get_SelectForm_Index(id_);
                }

                // The using block disposes the selection form on every path; only IsIndex and IsC2
                // are read from it after ShowDialog.
                using (FormSozokSelect fm = new FormSozokSelect(_dataManager, id_, idx))
                {
                    fm.EventCopy = new FormSelectBase.ExecCopy(CalculateCommon.ExecCopy);
                    fm.EventPaste = new FormSelectBase.ExecPaste(CalculateCommon.ExecPaste);
                    if (fm.ShowDialog() == DialogResult.OK)
                    {
                        // Stores the chosen index only on OK, so a cancel keeps the earlier
                        // position for the next time the list opens from the overview.
                        SC.Set_SelectForm_Index(id_, fm.IsIndex);
                        switch (id_)
                        {
                            // Each of the six ids opens its window for the chosen record fm.IsC2;
                            // any other id leaves mdi null.
                            case "KZDIRS": mdi = new Table_KZDIRS(_dataManager, fm.IsC2); break;
                            case "KZTPS1": mdi = new Table_KZTPS1(_dataManager, fm.IsC2); break;
                            case "KZTPS2": mdi = new Table_KZTPS2(_dataManager, fm.IsC2); break;

                            case "KZDIRZ": mdi = new Table_KZDIRZ(_dataManager, fm.IsC2); break;
                            case "KZTPZ1": mdi = new Table_KZTPZ1(_dataManager, fm.IsC2); break;
                            case "KZTPZ2": mdi = new Table_KZTPZ2(_dataManager, fm.IsC2); break;
                        }
                    }
                }
            }
            catch
            {
                ;
            }
            finally
            {
                // Runs whether a window was created, the list was cancelled or an exception was
                // swallowed.
                ChangeMenuList(true);
            }
            // Null when the list was cancelled, the id was not one of the six, or an exception
            // occurred; otherwise an unshown window for the caller to finish.
            return mdi;
        }

        /// <summary>
        /// Creates a KIHON-category window for id_ and finishes it through SettingMdi, then always
        /// calls MakeMdiChild with the same id and text.
        /// </summary>
        private void MakeMdiBase(string id_, string Text_)
        {
            FormMDIBase mdi = null;
            try
            {
                // id_ is passed by ref, so the overload may replace it; the replaced id is then
                // used by SettingMdi and MakeMdiChild.
                mdi = MakeMdiBase(ref id_);
                if (mdi != null)
                {
                    SettingMdi(mdi, id_, "KIHON", Text_);
                }
            }
            catch
            {
                ;
            }
            // Runs outside the try, so it is reached even when creation returned null or threw.
            MakeMdiChild(id_, "KIHON", Text_);
        }

        #region メソッド
        /// <summary>
        /// MDI設定
        /// </summary>
        private void SettingMdi(FormMDIBase mdi_, string id_, string kubun_, string text_)
        {
            try
            {
                // At any DPI other than 96, the listed tab and split containers are set to None
                // before Show and back to Fill after it.
                if (SozokCommonCls.GetDPI != 96f)
                {
                    if (mdi_ is Table_KSOZK1) (mdi_ as Table_KSOZK1).ultraTabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_KSOZK2) (mdi_ as Table_KSOZK2).ultraTabControl1.Dock = DockStyle.None;

                    if (mdi_ is Table_KZTPS1) (mdi_ as Table_KZTPS1).tabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_KZTPS2) (mdi_ as Table_KZTPS2).tabControl1.Dock = DockStyle.None;

                    if (mdi_ is Table_KZTPZ1) (mdi_ as Table_KZTPZ1).tabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_KZTPZ2) (mdi_ as Table_KZTPZ2).tabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_HTOTI1) (mdi_ as Table_HTOTI1).ultraTabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_HHZ000) (mdi_ as Table_HHZ000).ultraTabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_SZAIRI) (mdi_ as Table_SZAIRI).ultraTabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_SZAIRI_1) (mdi_ as Table_SZAIRI_1).ultraTabControl1.Dock = DockStyle.None;
                    if (mdi_ is Table_S030S0) (mdi_ as Table_S030S0).splitContainer1.Dock = DockStyle.None;
                    if (mdi_ is Table_S07000) (mdi_ as Table_S07000).ultraTabControl1.Dock = DockStyle.None;
                }

                mdi_.ControlScroll();
                // The window name is id and category joined by an underscore, for example id
                // KZDIRS with category KIHON gives "KZDIRS_KIHON".
                mdi_.Name = id_ + "_" + kubun_;
                mdi_.Text = TabTextName(id_, kubun_, text_);
                // Becomes an MDI child of this form here, before its events are hooked and before
                // it is shown.
                mdi_.MdiParent = this;
                mdi_.MessageMan = messageManagerKobetu;

                // These six events let the child report overwrite mode, combo selection, row and
                // cell edit state, save state and page changes back to the main form.
                mdi_.ChangeOverWriteState += new FormMDIBase.InvokeChangeState(ChangeOverWeiteState);
                mdi_.ChangeSelectComboBox += new FormMDIBase.InvokeChangeState(ChangeSelectComboBox);
                mdi_.ChangeRowEditState += new FormMDIBase.InvokeChangeRowsEditState(ChangeRowEditState);
                mdi_.ChangeCellEditState += new FormMDIBase.InvokeChangeCellEditState(ChangeCellEditState);
                mdi_.ChangeSaveState += new FormMDIBase.InvokeChangeSaveState(ChangeSaveState);
                mdi_.ChangePageState += new FormMDIBase.InvokeChangePageState(ChangePageState);

                mdi_.KeyDown += new KeyEventHandler(mdi_KeyDown);
                mdi_.Disposed += new EventHandler(mdi__Disposed);
                mdi_.Activated += new EventHandler(mdi__Activated);
                mdi_.Deactivate += new EventHandler(mdi__Deactivate);
                mdi_.FormClosing += new FormClosingEventHandler(mdi__FormClosing);

                // KIHON, HYOKA and SHINK each get their own icon; OTHER, ZOUYO and any other
                // category get the Itiran icon.
                switch (kubun_)
                {
                    case "KIHON": mdi_.Icon = Properties.Resources.Kihon; break;
                    case "HYOKA": mdi_.Icon = Properties.Resources.Hojinzei; break;
                    case "SHINK": mdi_.Icon = Properties.Resources.Tihouzei; break;
                    case "OTHER": case "ZOUYO": mdi_.Icon = Properties.Resources.Itiran; break;
                    default: mdi_.Icon = Properties.Resources.Itiran; break;
                }

                // The child is shown before CalcColor and the context menu are assigned, so both
                // are applied to an already visible window.
                mdi_.Show();
                mdi_.CalcColor = configManager.Setting.ColorIndex;
                mdi_.SetContextMenuStrip(contextMenuStrip1);
                // Cleared here after the window is shown; the flag is not set anywhere in this
                // method.
                isTabGroupInitializing = false;

                // A separate try, so a failure while restoring Fill docking does not skip
                // ResumeLayout and Activate.
                try
                {
                    if (SozokCommonCls.GetDPI != 96f)
                    {
                        if (mdi_ is Table_KSOZK1) (mdi_ as Table_KSOZK1).ultraTabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_KSOZK2) (mdi_ as Table_KSOZK2).ultraTabControl1.Dock = DockStyle.Fill;

                        if (mdi_ is Table_KZTPS1) (mdi_ as Table_KZTPS1).tabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_KZTPS2) (mdi_ as Table_KZTPS2).tabControl1.Dock = DockStyle.Fill;

                        if (mdi_ is Table_KZTPZ1) (mdi_ as Table_KZTPZ1).tabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_KZTPZ2) (mdi_ as Table_KZTPZ2).tabControl1.Dock = DockStyle.Fill;

                        if (mdi_ is Table_HTOTI1) (mdi_ as Table_HTOTI1).ultraTabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_HHZ000) (mdi_ as Table_HHZ000).ultraTabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_SZAIRI) (mdi_ as Table_SZAIRI).ultraTabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_SZAIRI_1) (mdi_ as Table_SZAIRI_1).ultraTabControl1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_S030S0) (mdi_ as Table_S030S0).splitContainer1.Dock = DockStyle.Fill;
                        if (mdi_ is Table_S07000) (mdi_ as Table_S07000).ultraTabControl1.Dock = DockStyle.Fill;
                    }
                }
                catch
                { ;}

                // Called after the docking has been restored to Fill. If an exception is caught
                // earlier in the outer try, this and Activate are skipped, which can leave a
                // partly set-up window.
                mdi_.ResumeLayout();

                mdi_.Activate();
            }
            catch { ;}
        }
        #endregion
    }
}
