/*
 * Connects the main MDI window to its modal selection and registration screens and to the shared
 * recalculation state. Selection dialogs are created with this form's methods wired to their
 * events, so row edits inside them call back into DBRowEdit_Recalculation, Hantei_FormClose,
 * SchemaCheckPaneForceOpenClose or the S082A01/S0822A1/S085A01 handlers. Those handlers write
 * through CalculateDefaultToTable and then set CalculateMain.IsCalculateGroup, IsCalculateDBName
 * and the recalculate-button flag. The deletion helpers close dependent screens by number
 * according to the deleted row's values and then rebuild menu lists, while the sub-form launchers
 * use a row count, the window config and camelItiranClick to choose between opening a form
 * directly and going through a selection dialog. Exceptions are caught inside each method, so a
 * failure keeps any steps already done and the method returns its default.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;

using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.FormSelect;
using Hand.Fendevio.Sozok31.FormSub;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// 画面間の連携処理を定義する
    /// </summary>
    public partial class FormMain : FormMainBase
    {
        #region "DBメンテの連携処理"
        /// <summary>
        /// DBメンテナンスの再計算処理
        /// </summary>
        /// <param name="IsID"></param>
        public void DBRowEdit_Recalculation(string IsID)
        {
            // Set only when IsID matches one of the cases below; an unmatched ID leaves the
            // recalculation group and DB name untouched.
            bool flag = false;

            // Any exception ends the method silently, so a throw from ChangeSaveState also skips
            // the recalculation setup.
            try
            {
                // 選択画面で足した・消した・動かした行は保存できるようにする
                ChangeSaveState();
                // Save state is changed before the ID is checked, so even IDs outside the switch
                // mark the data as savable. The switch maps the table ID to a recalculation group:
                // KSOZK1 gives 1, S09000 and S10000 give 2, KZYUZO and KTOKUT give 4, and every
                // other listed ID gives 3.
                switch (IsID)
                {
                    case "KSOZK1":
                        flag = true;
                        CalculateMain.IsCalculateGroup = 1;
                        break;

                    case "S09000":
                    case "S10000":
                        flag = true;
                        CalculateMain.IsCalculateGroup = 2;
                        break;

                    case "SZAIRI":
                    case "S11F30":
                    case "S11F41":
                    case "S11200":
                    case "S12000":
                    case "S13000":
                        flag = true;
                        CalculateMain.IsCalculateGroup = 3;
                        break;

                    case "S14000":
                        // S14000 triggers recalculation only while CalculateMain.IsTargetTable is
                        // true; otherwise the break leaves flag false and the method returns at
                        // the check below.
                        if (CalculateMain.IsTargetTable == false)
                        {
                            break;
                        }
                        flag = true;
                        CalculateMain.IsCalculateGroup = 3;
                        break;

                    case "S11F21":
                    case "S11F23":
                    case "S11F40":
                        flag = true;
                        CalculateMain.IsCalculateGroup = 3;
                        break;

                    case "KZYUZO":
                    case "KTOKUT":
                        flag = true;
                        CalculateMain.IsCalculateGroup = 4;
                        break;

                    case "HTOTI1":
                    case "HSYAK1":
                    case "HNOUTI":
                    case "HTEIKI":
                    case "HEIGYO":
                    case "HHZ000":
                        flag = true;
                        CalculateMain.IsCalculateGroup = 3;
                        break;
                }

                // Example: IsID "S11F23" sets group 3 and reaches here with flag true, so the name
                // is recorded and the button is shown; IsID "XYZ" returns here with group, name
                // and button flag unchanged.
                if (!flag)
                {
                    return;
                }
                // Group and DB name are stored together on CalculateMain so they describe the same
                // table; the flag only makes the recalculate button visible.
                CalculateMain.IsCalculateDBName = IsID;
                Is再計算ボタンVisible = true;
            }
            catch
            {

                return;
            }
        }

        /// <summary>
        /// 削除処理（現時点では未使用）
        /// </summary>
        /// <param name="IsID"></param>
        /// <param name="values_"></param>
        private void Before_Delete(string IsID, string[] values_)
        {
            // values_ must hold at least three entries; a shorter array throws inside the try, and
            // any screens closed before that stay closed.
            try
            {
                // With Open_ false the schema-check pane is closed whatever IsID is, as traced in
                // SchemaCheckPaneForceOpenClose.
                SchemaCheckPaneForceOpenClose(IsID, false);
                // Screen 22 closes unconditionally, then 13, 14 and 15 each close only when the
                // matching value is exactly "作成する"; any other text, including null, leaves that
                // screen open.
                Hantei_FormClose(22);
                if (values_[0] == "作成する")
                {
                    Hantei_FormClose(13);
                }
                if (values_[1] == "作成する")
                {
                    Hantei_FormClose(14);
                }
                if (values_[2] == "作成する")
                {
                    Hantei_FormClose(15);
                }

            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// 「遺産争い解消の実績」既存行の削除処理
        /// 同期画面の終了と、スキーマ―チェック一覧の画面を閉じる処理
        /// </summary>
        private void Before_Delete(string C32_, string C33_, string C34_)
        {
            // Same sequence as the array overload, but the three values come as separate arguments
            // and the pane name is fixed to KZYUZO, so there is no array length to satisfy.
            try
            {
                SchemaCheckPaneForceOpenClose("KZYUZO", false);
                Hantei_FormClose(22);
                // Example: C32_ = "作成する", C33_ = "" and C34_ = "作成する" closes 22, 13 and 15 and
                // leaves 14 open.
                if (C32_ == "作成する")
                {
                    Hantei_FormClose(13);
                }
                if (C33_ == "作成する")
                {
                    Hantei_FormClose(14);
                }
                if (C34_ == "作成する")
                {
                    Hantei_FormClose(15);
                }
            }
            catch
            {
                return;                
            }
        }        
        /// <summary>
        /// Decides whether to close the schema-check dock; the only action taken is
        /// SchemaErrorDockClose, so this method never opens it. Open_ false closes the pane in
        /// every case. Open_ true closes it when schema mode is off and FormName_ is not in the
        /// list below, and when schema mode is on the caller's Try_ decides.
        /// </summary>
        public void SchemaCheckPaneForceOpenClose(string FormName_ = "", bool Open_ = false, bool Try_ = false)
        {
            // Form names for which an open request with schema mode off keeps the pane; IndexOf
            // does an exact, case-sensitive match.
            List<string> lstCarriedForward = new List<string>(new string[]
            {
                "KKIHON_KIHON",
                "KZYUZO_KIHON",
                "KZKIHO_KIHON",
                "KZDIRZ_KIHON",
                "KZTPZ1_KIHON",
                "KZTPZ2_KIHON",
                "HTOTI1_HYOKA",
                "Z00000_ZOUYO",
                "KSB010_ZOUYO"
            });
            try
            {
                // Example: ("HTOTI1_HYOKA", true) with IsSozok false finds the name at index 6,
                // sets Try_ false and leaves the pane alone; ("HTOTI1", true) is not listed, so
                // the pane closes.
                if (Sozok_Schema.IsSozok_Schema.IsSozok == false)
                {
                    if (Open_ == true)
                    {
                        if (lstCarriedForward.IndexOf(FormName_) >= 0)
                        {
                            Try_ = false;
                        }
                        else
                        {
                            Try_ = true;
                        }
                    }
                    else
                    {
                        Try_ = true;
                    }
                }
                else if (Open_ == false)
                {
                    // With schema mode on and Open_ true this branch is skipped and Try_ keeps
                    // whatever the caller passed, which defaults to false.
                    Try_ = true;
                }
                if (Try_ == true)
                {
                    // The log entry is written before the close, so it appears even when
                    // SchemaErrorDockClose throws and the catch hides the error.
                    IsFormDebug.EventLogAdd("SchemaCheckPaneForceOpenClose - スキーマ―チェック一覧の画面を閉じる処理");
                    SchemaErrorDockClose();
                }
            }
            catch
            {
                return;
            }
        }

        /// <summary>
        /// Indexes 0 to 14 of values_ are read, so the array needs at least 15 entries; a shorter
        /// one throws partway, the catch returns and the finally still rebuilds both menus. Indexes
        /// 0-4 and 9-14 are compared with "0", indexes 5-8 with "作成する".
        /// </summary>
        private void After_Delete(string IsID, string[] values_)
        {
            try
            {
                if (values_[0] == "0")
                {
                    Hantei_FormClose(1);
                }
                // Several entries close screen 5, so it can be requested more than once in one
                // pass; values_[1], [2] and [9] all "0" make three calls for it.
                if (values_[1] == "0")
                {
                    Hantei_FormClose(2);
                    Hantei_FormClose(5);
                }
                if (values_[2] == "0")
                {
                    Hantei_FormClose(3);
                    Hantei_FormClose(5);
                }
                if (values_[3] == "0")
                {
                    Hantei_FormClose(7);
                }
                if (values_[4] == "0")
                {
                    Hantei_FormClose(8);
                }
                // Example: values_[5] = "作成する" with any other text in [6] to [8] closes only
                // screen 9 from this group.
                if (values_[5] == "作成する")
                {
                    Hantei_FormClose(9);
                }
                if (values_[6] == "作成する")
                {
                    Hantei_FormClose(10);
                }
                if (values_[7] == "作成する")
                {
                    Hantei_FormClose(11);
                }
                if (values_[8] == "作成する")
                {
                    Hantei_FormClose(12);
                }
                if (values_[9] == "0")
                {
                    Hantei_FormClose(4);
                    Hantei_FormClose(5);
                }
                if (values_[10] == "0")
                {
                    Hantei_FormClose(5);
                    Hantei_FormClose(37);
                }
                if (values_[11] == "0")
                {
                    Hantei_FormClose(43);
                }
                if (values_[12] == "0")
                {
                    Hantei_FormClose(5);
                    Hantei_FormClose(44);
                }
                // Either of the last two entries being "0" is enough to close screen 5.
                if (values_[13] == "0" || values_[14] == "0")
                {
                    Hantei_FormClose(5);
                }

                //メニューの参照情報を削除したので、閉じる
                Hantei_FormClose(42);
                // Screens 42, 21 and 24 close on every pass that reaches here, whatever the
                // values.
                Hantei_FormClose(21);
                Hantei_FormClose(24);

                //遺産争い解消の実績、スキーマチェック一覧
                Hantei_FormClose(51);
                Hantei_FormClose(52);
                // The pane is closed under the KSOZK1 name; with Open_ false the name does not
                // change the outcome.
                SchemaCheckPaneForceOpenClose("KSOZK1", false);

            }
            catch
            {
                return;
            }
            finally
            {
                // Runs after a caught exception too, so the KIHON and SHINK menus are rebuilt from
                // whatever data remains after the delete.
                SetMenuList("KIHON", "基本情報");
                SetMenuList("SHINK", "相続税申告書");
            }
        }

        /// <summary>
        /// Typed counterpart of the array version covering values_[0] to [11]: byte flags are
        /// compared with 0 and strings with "作成する". It has nothing for values_[12] to [14] and does
        /// not close screens 51 and 52 or the schema pane.
        /// </summary>
        private void After_Delete(byte C27_, byte C39_, byte C40_, byte C41_, byte C42_, string C43_, string C44_, string C45_, string C46_, byte C47_, byte C49_, byte C1001_)
        {
            try
            {
                if (C27_ == 0)
                {
                    Hantei_FormClose(1);
                }
                if (C39_ == 0)
                {
                    Hantei_FormClose(2);
                    Hantei_FormClose(5);
                }
                if (C40_ == 0)
                {
                    Hantei_FormClose(3);
                    Hantei_FormClose(5);
                }
                if (C41_ == 0)
                {
                    Hantei_FormClose(7);
                }
                if (C42_ == 0)
                {
                    Hantei_FormClose(8);
                }
                if (C43_ == "作成する")
                {
                    Hantei_FormClose(9);
                }
                if (C44_ == "作成する")
                {
                    Hantei_FormClose(10);
                }
                if (C45_ == "作成する")
                {
                    Hantei_FormClose(11);
                }
                if (C46_ == "作成する")
                {
                    Hantei_FormClose(12);
                }
                // C47_ and C49_ also close screen 5, matching indexes 9 and 10 of the array
                // version.
                if (C47_ == 0)
                {
                    Hantei_FormClose(4);
                    Hantei_FormClose(5);
                }
                if (C49_ == 0)
                {
                    Hantei_FormClose(5);
                    Hantei_FormClose(37);
                }
                if (C1001_ == 0)
                {
                    Hantei_FormClose(43);
                }
                //メニュー情報が削除されたので．画面を閉じる
                Hantei_FormClose(42);
                Hantei_FormClose(21);
                Hantei_FormClose(24);
            }
            catch
            {

                return;
            }
            finally
            {
                // Menus are rebuilt in finally, so they refresh even when a close call throws.
                SetMenuList("KIHON", "基本情報");
                SetMenuList("SHINK", "相続税申告書");
            }
        }

        /// <summary>
        /// Refreshes the KIHON and DENSHI menus rather than SHINK, closes no screens and has no
        /// try, so an exception reaches the caller.
        /// </summary>
        private void After_Delete_Zuzo()
        {
            SetMenuList("KIHON", "基本情報");
            SetMenuList("DENSHI", "電子申告");
        }

        #endregion

        #region <<資産選択画面の制御処理理>>
        /// <summary>
        /// 資産選択画面を起動する
        /// </summary>
        /// <param name="IsID_"></param>
        /// <param name="IsC1_"></param>
        /// <param name="IsEnable_"></param>
        /// <param name="IsCheck_"></param>
        /// <param name="IsNo_"></param>
        /// <returns></returns>
        private DialogResult ShowFormZaisanSelect(string IsID_, int IsC1_, bool IsEnable_, bool IsCheck_, ref string IsNo_)
        {
            // Stays 0 unless the call came from a list click, in which case the index last stored
            // for IsID_ is restored.
            int IsIndex = 0;
            // Returned as No if an exception occurs before the dialog is shown.
            DialogResult OBJ = DialogResult.No;

            try
            {
                // For S11F21 screen 31 is closed before the dialog opens.
                if (IsID_ == "S11F21")
                {
                    this.Hantei_FormClose(31); //利子所得のスキーマ検証
                }

                //インデックス番号を設定
                if (camelItiranClick == true)
                {
                    IsIndex = SozokCommonCls.Get_SelectForm_Index(IsID_);
                }

                // Called before the dialog is created, so the row editor has left its cell before
                // the modal screen takes input.
                RowEditorLeaveCell();
                using (FormZaisanSelect IsForm = new FormZaisanSelect(_dataManager, IsID_, IsC1_, IsEnable_, IsCheck_, IsIndex))
                {
                    // The recalculation callback is wired for every ID, so row changes in the
                    // dialog reach DBRowEdit_Recalculation while it is still open.
                    IsForm.DBRowEdit_Recalculation += new FormSelectBase.Event_DBRowEditRecalculation(DBRowEdit_Recalculation);
                    IsForm.ButtonNewClick += new FormZaisanSelect.Event_ButtonNewClick(_FormZaisanSelect_ButtonNewClick);

                    //利子所得（固定金利の支払利息対象財産）（スキーマ検証のみで行数の増減、DB削除はない）
                    if (IsID_ == "S11F21")
                    {
                        // Up/down and after-delete handlers are attached only for S11F21; other
                        // IDs get no such callbacks.
                        IsForm.Before_UpDown += new FormSelectBase.Event_Before_UpDown(_FormZaisanSelect_Before_UpDown);
                        IsForm.After_Delete += new FormSelectBase.Event_After_Delete(_FormZaisanSelect_After_Delete);
                    }

                    // Modal: execution waits here while the dialog's callbacks run against this
                    // form.
                    OBJ = IsForm.ShowDialog();

                    // Only OK stores the dialog's index for IsID_ and overwrites IsNo_; any other
                    // result leaves IsNo_ as the caller passed it.
                    if (OBJ == DialogResult.OK)
                    {
                        SozokCommonCls.Set_SelectForm_Index(IsID_, IsForm.IsIndex);
                        IsNo_ = IsForm.IsNo;
                    }
                }

                // The SHINK menu is rebuilt and the menu list switched on after the dialog
                // whatever its result, but an exception skips both.
                SetMenuList("SHINK", "相続税申告書");
                ChangeMenuList(true);
            }
            catch
            {
            }
            return OBJ;
        }
        #endregion

        #region <<評価額選択画面の制御処理理>>

        /// <summary>
        /// 再計算が必要のため、インスタンス化
        /// </summary>
        /// <param name="IsID_"></param>
        public void Setting_Recalculation(string IsID_)
        {
            try
            {
                // Unlike DBRowEdit_Recalculation, the group is fixed at 3 for any ID and
                // ChangeSaveState is not called.
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = IsID_;
                Is再計算ボタンVisible = true;
            }
            catch
            {
            }
        }
        private FormMDIBase Form_HyokaForm(DataManager D, string id_)
        {
            // Stays null on cancel, for an ID outside the six handled, or on exception, so callers
            // must handle a null return.
            FormMDIBase IsForm_ = null;
            int IsGroup_ = 0;
            int IsIndex = 0;

            try
            {
                // IsGroup_ is passed to FormHyokaSelect; HTOTI1, HSYAK1 and HNOUTI also close
                // screen 35 first, and an unknown ID keeps group 0.
                switch (id_)
                {
                    case "HTOTI1":
                        Hantei_FormClose(35); //相続財産の価額の検討
                        IsGroup_ = 1;
                        break;
                    case "HSYAK1":
                        Hantei_FormClose(35); //相続財産の価額の検討
                        IsGroup_ = 2;
                        break;
                    case "HNOUTI":
                        Hantei_FormClose(35); //相続財産の価額の検討
                        IsGroup_ = 3;
                        break;
                    case "HEIGYO":
                        IsGroup_ = 4;
                        break;
                    case "HHZ000":
                        IsGroup_ = 5;
                        break;
                    case "HTEIKI":
                        IsGroup_ = 6;
                        break;
                }

                //インデックス番号を設定
                if (camelItiranClick == true)
                {
                    // The index is restored only for list clicks; a direct open starts the dialog
                    // at index 0.
                    IsIndex = SozokCommonCls.Get_SelectForm_Index(id_);
                }

                using (FormHyokaSelect IsForm = new FormHyokaSelect(D, id_, IsGroup_, IsIndex))
                {
                    // These subscriptions let the dialog request recalculation, close screens and
                    // drive the schema pane through this form's own methods.
                    IsForm.DBRowEdit_Recalculation += new FormSelectBase.Event_DBRowEditRecalculation(DBRowEdit_Recalculation);
                    IsForm.Hantei_FormClose += new FormSelectBase.Event_Hantei_FormClose(Hantei_FormClose);
                    IsForm.SchemaCheckPaneForceOpenClose += new FormSelectBase.Event_SchemaCheckPaneForceOpenClose(SchemaCheckPaneForceOpenClose);
                    // On OK the chosen index is remembered for id_ and the dialog's IsC1 goes to
                    // the new Table_ form's constructor; the form is created here but not shown.
                    // On cancel the active MDI child is redrawn, and if there is none or it is not
                    // a FormMDIBase the cast throws and null is returned.
                    if (IsForm.ShowDialog() == DialogResult.OK)
                    {
                        SozokCommonCls.Set_SelectForm_Index(id_, IsForm.IsIndex);
                        switch (id_)
                        {
                            case "HTOTI1":
                                IsForm_ = new FormSub.Table_HTOTI1(D, IsForm.IsC1);
                                break;
                            case "HSYAK1":
                                IsForm_ = new FormSub.Table_HSYAK1(D, IsForm.IsC1);
                                break;
                            case "HNOUTI":
                                IsForm_ = new FormSub.Table_HNOUTI(D, IsForm.IsC1);
                                break;
                            case "HEIGYO":
                                IsForm_ = new FormSub.Table_HEIGYO(D, IsForm.IsC1);
                                break;
                            case "HHZ000":
                                IsForm_ = new FormSub.Table_HHZ000(D, IsForm.IsC1);
                                break;
                            case "HTEIKI":
                                IsForm_ = new FormSub.Table_HTEIKI(D, IsForm.IsC1);
                                break;
                        }
                    }
                    else
                    {
                        ((FormMDIBase)this.ActiveMdiChild).DBReDraw();
                        ((FormMDIBase)this.ActiveMdiChild).ReDraw();
                    }
                }
            }
            catch
            {
            }
            finally
            {
                // Runs after every outcome, including cancel and caught exceptions, so edits made
                // inside the dialog are recalculated before returning.
                RecalculationProc();
            }
            return IsForm_;
        }
        #endregion

        #region <<各画面を起動する制御処理>>

        /// <summary>
        /// （相続税の課税遺産総額に加算される暦年課税分の贈与財産価額）
        /// </summary>
        /// <param name="D"></param>
        /// <param name="id_"></param>
        private FormMDIBase Form_S082SubForm(DataManager D, string id_)
        {
            // Null when the dialog path ends with the SHINK child already open, for TEZ000, or on
            // exception.
            FormMDIBase IsForm_ = null;
            DataRow[] IsRow = null;
            string IsWhere_ = string.Empty;
            string IsCnt_ = string.Empty;
            // isTarget starts from the window config and is cleared when no rows match; isData
            // records only whether rows exist and is passed to the selection dialog.
            bool isTarget = true;
            bool isData = true;

            try
            {
                //帳票プレビュー選択可否
                isTarget = CalculateCommon.IsWindowFormConfig(D, id_);

                #region <<選択対象判定>>
                // Builds the DataTable.Select filter: S08200 and S082S0 look for C40=0 in KSOZK11,
                // and S082F1 to S082F3 look in S082A01 for their C57 value with nonzero C11 and
                // C21. Any other ID leaves the filter empty, which Select treats as matching all
                // rows.
                switch (id_)
                {
                    #region ＜相続時精算課税＞

                    case "S08200":
                    case "S082S0":

                        IsWhere_ = "C40=0";
                        break;

                    //相続時精算課税の適用を受けた財産の明細書
                    case "S082F1":

                        //C57=表名称
                        IsWhere_ = "C57='付表１' AND C11<>0 AND C21<>0";
                        break;

                    //相続時精算課税の適用を受けた土地又は建物に係る課税価格の計算書
                    case "S082F2":

                        //C57=表名称
                        IsWhere_ = "C57='付表２' AND C11<>0 AND C21<>0";
                        break;

                    //相続時精算課税の適用を受けた有価証券に係る課税価格の計算書
                    case "S082F3":

                        //C57=表名称
                        IsWhere_ = "C57='付表３' AND C11<>0 AND C21<>0";
                        break;
                    #endregion
                }
                #endregion

                #region <<抽出件数判定>>
                //1件以上がデータとして判定する
                if (id_ == "TEZ000")
                {
                    isTarget = false;
                }
                else
                {
                    if (id_ == "S08200" || id_ == "S082S0")
                    {
                        IsRow = ((DB)D.T).KSOZK11.Select(IsWhere_, "C1");
                    }
                    else
                    {
                        IsRow = ((DB)D.T).S082A01.Select(IsWhere_);
                    }
                    // Example: S082F2 with no S082A01 row whose C57 is '付表２' and whose C11 and C21
                    // are nonzero yields zero rows, so isTarget and isData become false, the
                    // config is stored as false, and the selection dialog opens.
                    if (IsRow.Length == 0)
                    {
                        isTarget = false;
                        isData = false;

                        //画面表示可否の設定
                        CalculateCommon.IsWindowFormConfig(D, id_, false);
                    }
                }
                #endregion

                // The form opens directly only when it is a target and the call did not come from
                // a list click; every other case goes through the selection dialog.
                if (isTarget == true && camelItiranClick == false)
                {
                    IsForm_ = Form_ShowS082Form(D, id_);
                }
                else
                {
                    // Cell editing is left and pending recalculation run first, then screen 6 plus
                    // a form-specific screen are closed before the dialog can change rows.
                    RowEditorLeaveCell();
                    RecalculationProc();

                    //初期化
                    this.Hantei_FormClose(6);

                    switch (id_)
                    {
                        case "S082S0":
                            this.Hantei_FormClose(29);
                            break;
                        case "TEZ000":
                            this.Hantei_FormClose(30);
                            break;
                        case "S082F1":
                        case "S082F2":
                        case "S082F3":
                            this.Hantei_FormClose(28);
                            break;
                    }

                    //抽出データがない場合は、出力文面で選択画面を表示する
                    using (FormSyokeKaisyaSelect IsForm = new FormSyokeKaisyaSelect(this._dataManager, id_, isData, isTarget))
                    {
                        // Each dialog button calls back into the S082A01 handlers below, which
                        // post the change and flag recalculation.
                        IsForm.ButtonNewClick += new FormSelectBase.Event_ButtonNewClick(S082A01_ExecNew);
                        IsForm.ButtonChangeClick += new FormSelectBase.Event_ButtonChangeClick(S082A01_EventChange);
                        IsForm.ButtonDeleteClick += new FormSelectBase.Event_ButtonDeleteClick(S082A01_EventDelete);
                        IsForm.ButtonUpClick += new FormSelectBase.Event_ButtonUpClick(S082A01_EventUp);
                        IsForm.ButtonDownClick += new FormSelectBase.Event_ButtonDownClick(S082A01_EventDown);
                        IsForm.ShowDialog();
                        // Recalculation runs again after the dialog closes, covering rows added,
                        // changed, deleted or moved inside it.
                        RecalculationProc();

                        //多重起動防止
                        if (id_ != "TEZ000" && base.IsMdiChildExistence(id_ + "_SHINK") == false)
                        {
                            IsShowSubForm = false;
                            camelItiranClick = false;
                            IsForm_ = Form_ShowS082Form(D, id_);
                        }
                    }
                }
            }
            catch
            {
            }
            return IsForm_;
        }

        /// <summary>
        /// （相続税の課税遺産総額に加算される暦年課税分の贈与財産価額：特例農地等分）
        /// </summary>
        /// <param name="D"></param>
        /// <param name="id_"></param>
        private FormMDIBase Form_S0822SubForm(DataManager D, string id_)
        {
            // Same flow as Form_S082SubForm for the S0822 forms, using S0822A1 rows, screen 45 as
            // the common close and FormTokureiSyokeKaisyaSelect.
            FormMDIBase IsForm_ = null;
            DataRow[] IsRow = null;
            string IsWhere_ = string.Empty;
            string IsCnt_ = string.Empty;
            bool isTarget = true;
            bool isData = true;

            try
            {
                //帳票プレビュー選択可否
                isTarget = CalculateCommon.IsWindowFormConfig(D, id_);

                #region <<選択対象判定>>
                // S08220 and S0822S check KSOZK11 for C51=0; S08221 and S08222 check S0822A1 by
                // C57 with nonzero C11 and C21.
                switch (id_)
                {
                    #region ＜特例農地等＞

                    case "S08220":
                    case "S0822S":

                        IsWhere_ = "C51=0";
                        break;

                    case "S08221":

                        //C57=表名称
                        IsWhere_ = "C57='付表１' AND C11<>0 AND C21<>0";
                        break;

                    case "S08222":

                        //C57=表名称
                        IsWhere_ = "C57='付表２' AND C11<>0 AND C21<>0";
                        break;
                    #endregion
                }
                #endregion

                #region <<抽出件数判定>>
                //1件以上がデータとして判定する
                if (id_ == "TEZ000")
                {
                    isTarget = false;
                }
                else
                {
                    if (id_ == "S08220" || id_ == "S0822S")
                    {
                        // The filter is written inline here and matches the IsWhere_ built for
                        // these two IDs.
                        IsRow = ((DB)D.T).KSOZK11.Select("C51=0", "C1");
                    }
                    else
                    {
                        IsRow = ((DB)D.T).S0822A1.Select(IsWhere_);
                    }
                    if (IsRow.Length == 0)
                    {
                        isTarget = false;
                        isData = false;

                        //画面表示可否の設定
                        CalculateCommon.IsWindowFormConfig(D, id_, false);
                    }
                }
                #endregion

                if (isTarget == true && camelItiranClick == false)
                {
                    IsForm_ = Form_ShowS0822Form(D, id_);
                }
                else
                {
                    RowEditorLeaveCell();
                    RecalculationProc();

                    //初期化
                    this.Hantei_FormClose(45);

                    // S08221 and S08222 share screen 46, S0822S closes 47, and S08220 closes only
                    // 45.
                    switch (id_)
                    {
                        case "S08221":
                        case "S08222":
                            this.Hantei_FormClose(46);
                            break;                        
                        case "S0822S":
                            this.Hantei_FormClose(47);
                            break;
                    }

                    //抽出データがない場合は、出力文面で選択画面を表示する
                    using (FormTokureiSyokeKaisyaSelect IsForm = new FormTokureiSyokeKaisyaSelect(this._dataManager, id_, isData, isTarget))
                    {
                        IsForm.ButtonNewClick += new FormSelectBase.Event_ButtonNewClick(S0822A1_ExecNew);
                        IsForm.ButtonChangeClick += new FormSelectBase.Event_ButtonChangeClick(S0822A1_EventChange);
                        IsForm.ButtonDeleteClick += new FormSelectBase.Event_ButtonDeleteClick(S0822A1_EventDelete);
                        IsForm.ButtonUpClick += new FormSelectBase.Event_ButtonUpClick(S0822A1_EventUp);
                        IsForm.ButtonDownClick += new FormSelectBase.Event_ButtonDownClick(S0822A1_EventDown);                        
                        IsForm.ShowDialog();

                        RecalculationProc();

                        //多重起動防止
                        if (base.IsMdiChildExistence(id_ + "_SHINK") == false)
                        {
                            IsShowSubForm = false;
                            camelItiranClick = false;
                            IsForm_ = Form_ShowS0822Form(D, id_);
                        }
                    }
                }
            }
            catch
            {
            }
            return IsForm_;
        }

        /// <summary>
        /// （相続税の課税遺産総額に加算される暦年課税分の贈与財産価額：特例分）
        /// </summary>
        /// <param name="D"></param>
        /// <param name="id_"></param>
        private FormMDIBase Form_S085SubForm(DataManager D, string id_)
        {
            FormMDIBase IsForm_ = null;
            string IsCnt_ = string.Empty;
            // Holds the boxed COUNT result returned by DataTable.Compute.
            object IsCalc_ = null;
            bool isTarget = true;
            bool isData = true;

            try
            {
                //帳票プレビュー選択可否
                isTarget = CalculateCommon.IsWindowFormConfig(D, id_);

                #region <<選択対象判定>>

                // Only S085F1 is row-checked; S085S0, TEZ000 and other IDs keep the config value
                // as isTarget, and isData stays true.
                if (id_ == "S085F1")
                {
                    IsCalc_ = ((DB)D.T).S085A01.Compute("COUNT(VIEWIDX)", string.Empty);
                    // COUNT(VIEWIDX) on S085A01 counts rows with a non-null VIEWIDX; an empty
                    // table gives 0, which clears isTarget and isData and opens the dialog in its
                    // no-data state.
                    if (IsCalc_ == null || (int)IsCalc_ < 1)
                    {
                        isTarget = false;
                        isData = false;
                        //画面表示可否の設定
                        CalculateCommon.IsWindowFormConfig(D, id_, false);
                    }
                }
                #endregion

                if (isTarget == true && camelItiranClick == false)
                {
                    IsForm_ = Form_ShowS085Form(D, id_);
                }
                else
                {
                    RowEditorLeaveCell();
                    RecalculationProc();

                    //初期化
                    this.Hantei_FormClose(38);

                    // Screen 38 is closed on every entry to this branch, plus 39, 40 or 41 for
                    // S085F1, S085S0 or TEZ000.
                    switch (id_)
                    {
                        case "S085F1":
                            this.Hantei_FormClose(39);
                            break;
                        case "S085S0":
                            this.Hantei_FormClose(40);
                            break;
                        case "TEZ000":
                            this.Hantei_FormClose(41);
                            break;
                    }

                    using (FormNinteiIryoHojinSelect IsForm = new FormNinteiIryoHojinSelect(this._dataManager, id_, isData, isTarget))
                    {
                        IsForm.ButtonNewClick += new FormSelectBase.Event_ButtonNewClick(S085A01_ExecNew);
                        IsForm.ButtonChangeClick += new FormSelectBase.Event_ButtonChangeClick(S085A01_EventChange);
                        IsForm.ButtonDeleteClick += new FormSelectBase.Event_ButtonDeleteClick(S085A01_EventDelete);
                        IsForm.ButtonUpClick += new FormSelectBase.Event_ButtonUpClick(S085A01_EventUp);
                        IsForm.ButtonDownClick += new FormSelectBase.Event_ButtonDownClick(S085A01_EventDown);
                        IsForm.ShowDialog();
                        // After the dialog recalculation runs, and the form is reopened unless its
                        // SHINK child is already present.
                        RecalculationProc();

                        //多重起動防止
                        if (base.IsMdiChildExistence(id_ + "_SHINK") == false)
                        {
                            IsShowSubForm = false;
                            camelItiranClick = false;
                            IsForm_ = Form_ShowS085Form(D, id_);
                        }
                    }
                }
            }
            catch
            {
            }
            return IsForm_;
        }
        /// <summary>
        /// Selection-then-create for MUL010: the stored index is restored only for list clicks, OK
        /// stores the new index and creates Table_MUL010 from the dialog's IsC2, and cancel redraws
        /// the active MDI child and returns null.
        /// </summary>
        private FormMDIBase Form_MUL010SubForm(DataManager D)
        {
            FormMDIBase IsForm_ = null;
            int IsIndex = 0;
            try
            {
                //インデックス番号を設定
                if (camelItiranClick == true)
                {
                    IsIndex = SozokCommonCls.Get_SelectForm_Index("MUL010");
                }

                using (FormMULSelect IsForm = new FormMULSelect(D, IsIndex))
                {
                    if (IsForm.ShowDialog() == DialogResult.OK)
                    {
                        SozokCommonCls.Set_SelectForm_Index("MUL010", IsForm.IsIndex);
                        IsForm_ = new FormSub.Table_MUL010(D, IsForm.IsC2);                        
                    }
                    else
                    {
                        ((FormMDIBase)this.ActiveMdiChild).DBReDraw();
                        ((FormMDIBase)this.ActiveMdiChild).ReDraw();
                    }
                }
            }
            catch
            {
            }
            return IsForm_;
        }
      
        /// <summary>
        /// 認定承継会社を新規登録する
        /// </summary>
        /// <param name="FormName_"></param>
        private void S082A01_ExecNew(string FormName_)
        {
            // Stays None unless the sub form closes normally, so a failure before ShowDialog skips
            // both the post and the recalculation setup in finally.
            DialogResult OBJ = DialogResult.None;
            try
            {
                this.IsShowSubForm = true; //下位の画面を起動した親画面フラグをTrueにする
                // Set together with IsShowSubForm and both reset in finally, so other code sees
                // them only while the sub form is open.
                this.IsShowSubFormName = "S082A0";

                // Mode 0 with index 0 matches the 0, 0, 0 post below; the change path passes mode
                // 1 with the row's C21 instead.
                CalculateDefault.MakeWorkTable_S082A01(this._dataManager, 0, 0);

                // The sub form is held in the static SozokCommonCls.camelFormMDIBaseSozokSubForm
                // while open and cleared in finally.
                SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S082A0", "SHINK", "認定承継会社の登録");

                // Only a Table_S082A01 gets the change-button handler; another type is shown
                // without it, and a null from MakeSubMdiBase makes the cast below throw into the
                // catch.
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_S082A01)
                {                                        
                    ((Table_S082A01)SozokCommonCls.camelFormMDIBaseSozokSubForm).ButtonChangeClick += FormMain_ButtonChangeClick;
                }    
                ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).ShowDialog(this);

                // Read from the form after ShowDialog returns, so only an OK close posts mode 0
                // back to the main table.
                OBJ = ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).DialogResult;
                if (OBJ == DialogResult.OK)
                {
                    CalculateDefaultToTable.S082A0_POST(this._dataManager, 0, 0, 0);
                }                
            }
            catch
            {
            }
            finally
            {
                // Shared flags and the static sub form reference are reset whatever happened; this
                // path also clears IsActiveFieldName.
                this.IsShowSubForm = false;
                this.IsShowSubFormName = string.Empty;
                IsActiveFieldName = string.Empty;
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

                // Group 3 and name S082A0 are set only after an OK close, so a cancelled
                // registration leaves recalculation and save state untouched.
                if (OBJ == DialogResult.OK)
                {
                    //再計算を設定
                    CalculateMain.IsCalculateGroup = 3;
                    CalculateMain.IsCalculateDBName = "S082A0";
                    Is再計算ボタンVisible = true;
                    // 本表に書き戻した会社は、一覧を閉じる前から保存の状態としてメイン画面に出す
                    ChangeSaveState();
                }
            }
        }

        /// <summary>
        /// 認定承継会社を変更登録する
        /// </summary>
        /// <param name="FormName_"></param>
        private void S082A01_EventChange(string FormName_, int C21_, int C20_)
        {
            // Same flow as S082A01_ExecNew, but mode 1 and C21_ are used where the new path uses
            // 0, and C20_ is passed on to the post.
            DialogResult OBJ = DialogResult.None;

            try
            {
                this.IsShowSubForm = true; //下位の画面を起動した親画面フラグをTrueにする
                this.IsShowSubFormName = "S082A0";

                CalculateDefault.MakeWorkTable_S082A01(this._dataManager, 1, C21_);
                SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S082A0", "SHINK", "認定承継会社の登録");
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_S082A01)
                {
                    ((Table_S082A01)SozokCommonCls.camelFormMDIBaseSozokSubForm).ButtonChangeClick += FormMain_ButtonChangeClick;
                }
                ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).ShowDialog();

                // ShowDialog here is called without an owner, unlike the new path; the result is
                // read the same way.
                OBJ = ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).DialogResult;
                if (OBJ == DialogResult.OK)
                {
                    CalculateDefaultToTable.S082A0_POST(this._dataManager, 1, C21_, C20_);
                }
                
            }
            catch
            {
            }
            finally
            {
                // Unlike the new path, IsActiveFieldName is not cleared here.
                this.IsShowSubForm = false;
                this.IsShowSubFormName = string.Empty;
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

                if (OBJ == DialogResult.OK)
                {
                    //再計算を設定
                    CalculateMain.IsCalculateGroup = 3;
                    CalculateMain.IsCalculateDBName = "S082A0";
                    Is再計算ボタンVisible = true;
                    ChangeSaveState();
                }
            }
        }

        /// <summary>
        /// 認定承継会社を削除する
        /// </summary>
        /// <param name="FormName_"></param>
        private void S082A01_EventDelete(string FormName_, int C21_, int C20_)
        {
            try
            {                
                // Mode 2 posts the delete for C21_ and C20_ straight away; no dialog is shown in
                // this handler.
                CalculateDefaultToTable.S082A0_POST(this._dataManager, 2, C21_, C20_);
            }
            catch
            {
            }
            finally
            {
                //再計算を設定
                CalculateMain.IsCalculateGroup = 3;
                // Set in finally, so the recalculation flags and save state change even when the
                // post throws.
                CalculateMain.IsCalculateDBName = "S082A0";
                Is再計算ボタンVisible = true;
                ChangeSaveState();
            }
        }
        private void S082A01_EventUp(string FormName_, int C21_, int C20_)
        {
            
            try
            {
                
                // Mode 3 is the value the up button passes; recalculation is flagged afterwards
                // the same way as delete.
                CalculateDefaultToTable.S082A0_POST(this._dataManager, 3, C21_, C20_);
            }
            catch
            {
            }
            finally
            {
                //再計算を設定
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S082A0";
                Is再計算ボタンVisible = true;
                ChangeSaveState();
            }

        }
        private void S082A01_EventDown(string FormName_, int C21_, int C20_)
        {
            
            try
            {                
                // Mode 4 is the value the down button passes.
                CalculateDefaultToTable.S082A0_POST(this._dataManager, 4, C21_, C20_);
            }
            catch
            {
            }
            finally
            {
                //再計算を設定
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S082A0";
                Is再計算ボタンVisible = true;
                ChangeSaveState();
            }

        }

        /// <summary>
        /// 認定医療法人等を新規登録する
        /// </summary>
        /// <param name="FormName_"></param>
        private void S085A01_ExecNew(string FormName_)
        {
            // Mirror of S082A01_ExecNew for the S085A0 sub form: same flags, static reference and
            // mode 0 post, with S085A0 as the recalculation name.
            DialogResult OBJ = DialogResult.None;

            try
            {
                this.IsShowSubForm = true; //下位の画面を起動した親画面フラグをTrueにする
                this.IsShowSubFormName = "S085A0";

                CalculateDefault.MakeWorkTable_S085A01(this._dataManager, 0, 0);

                SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S085A0", "SHINK", "認定医療法人の登録");
                // Only a Table_S085A01 gets the change-button handler.
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_S085A01)
                {
                    ((Table_S085A01)SozokCommonCls.camelFormMDIBaseSozokSubForm).ButtonChangeClick += FormMain_ButtonChangeClick;
                }
                ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).ShowDialog(this);

                OBJ = ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).DialogResult;
                if (OBJ == DialogResult.OK)
                {
                    CalculateDefaultToTable.S085A0_POST(this._dataManager, 0, 0, 0);
                }

            }
            catch
            {
            }
            finally
            {
                this.IsShowSubForm = false;
                this.IsShowSubFormName = string.Empty;
                // Cleared here as in the S082 new path.
                IsActiveFieldName = string.Empty;
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

                if (OBJ == DialogResult.OK)
                {
                    //再計算を設定
                    CalculateMain.IsCalculateGroup = 3;
                    CalculateMain.IsCalculateDBName = "S085A0";
                    Is再計算ボタンVisible = true;
                    ChangeSaveState();
                }
            }
        }

        /// <summary>
        /// 認定医療法人等を変更登録する
        /// </summary>
        /// <param name="FormName_"></param>
        private void S085A01_EventChange(string FormName_, int C21_, int C20_)
        {
            // Mode 1 flow for S085A0, matching S082A01_EventChange including the owner-less
            // ShowDialog.
            DialogResult OBJ = DialogResult.None;

            try
            {
                this.IsShowSubForm = true; //下位の画面を起動した親画面フラグをTrueにする
                this.IsShowSubFormName = "S085A0";

                CalculateDefault.MakeWorkTable_S085A01(this._dataManager, 1, C21_);
                SozokCommonCls.camelFormMDIBaseSozokSubForm = MakeSubMdiBase("S085A0", "SHINK", "認定医療法人の登録");
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_S085A01)
                {
                    ((Table_S085A01)SozokCommonCls.camelFormMDIBaseSozokSubForm).ButtonChangeClick += FormMain_ButtonChangeClick;
                }
                ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).ShowDialog();

                OBJ = ((MdiChildBaseFormSozoku)SozokCommonCls.camelFormMDIBaseSozokSubForm).DialogResult;
                if (OBJ == DialogResult.OK)
                {
                    CalculateDefaultToTable.S085A0_POST(this._dataManager, 1, C21_, C20_);
                }

            }
            catch
            {
            }
            finally
            {
                this.IsShowSubForm = false;
                this.IsShowSubFormName = string.Empty;
                // IsActiveFieldName is left as it is on this path.
                SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

                if (OBJ == DialogResult.OK)
                {
                    //再計算を設定
                    CalculateMain.IsCalculateGroup = 3;
                    CalculateMain.IsCalculateDBName = "S085A0";
                    Is再計算ボタンVisible = true;
                    ChangeSaveState();
                }
            }
        }

        /// <summary>
        /// 認定医療法人等を削除する
        /// </summary>
        /// <param name="FormName_"></param>
        private void S085A01_EventDelete(string FormName_, int C21_, int C20_)
        {
            try
            {

                // Mode 2 delete; the flags in finally are set even if the post fails.
                CalculateDefaultToTable.S085A0_POST(this._dataManager, 2, C21_, C20_);
            }
            catch
            {
            }
            finally
            {
                //再計算を設定
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S085A0";
                Is再計算ボタンVisible = true;
                ChangeSaveState();
            }
        }
        private void S085A01_EventUp(string FormName_, int C21_, int C20_)
        {

            try
            {

                // Mode 3 for up.
                CalculateDefaultToTable.S085A0_POST(this._dataManager, 3, C21_, C20_);
            }
            catch
            {
            }
            finally
            {
                //再計算を設定
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S085A0";
                Is再計算ボタンVisible = true;
                ChangeSaveState();
            }

        }
        private void S085A01_EventDown(string FormName_, int C21_, int C20_)
        {

            try
            {

                // Mode 4 for down; each of the S085A01 delete, up and down handlers ends by
                // setting group 3, S085A0 and the save state.
                CalculateDefaultToTable.S085A0_POST(this._dataManager, 4, C21_, C20_);
            }
            catch
            {
            }
            finally
            {
                //再計算を設定
                CalculateMain.IsCalculateGroup = 3;
                CalculateMain.IsCalculateDBName = "S085A0";
                Is再計算ボタンVisible = true;
                ChangeSaveState();
            }

        }

        #endregion
    }
}
