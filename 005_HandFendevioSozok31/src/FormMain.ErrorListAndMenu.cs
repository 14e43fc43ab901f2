/*
 * Wires the error-check engine and its error-list pane to this form, and maintains the form-menu
 * toolbar and tree. SchemaMapFileLoad builds the Sozok_Schema instance and a SchemaIkkatsuCheck,
 * and routes the check's per-form, per-row and field-check callbacks into that instance. When a
 * check run finishes, AfterExecuteProcess may recalculate, then fills the error list and opens or
 * closes its dock pane. Clicking an error calls back into TyohyoOpen, which opens or activates the
 * target form and field. The remaining methods toggle menu tools and tree nodes and drive the
 * list-edit dialog for the active field.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Diagnostics;
using System.Linq.Expressions;

using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinTree;

using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.SchemaCheck;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : FormMainBase
    {
        #region Function

        /// <summary>
        /// エラーチェック関係初期化
        /// </summary>
        protected override bool SchemaMapFileLoad()
        {
            try
            {
                // The static instance must exist before the subscriptions below, because each
                // delegate binds to the instance current at subscription time; replacing it later
                // would leave these handlers on the old object.
                Sozok_Schema.IsSozok_Schema = new Sozok_Schema(_dataManager as DataManager);

                //バリデーションチェック
                //エラーチェックNo用
                camelSchemaClass = SchemaUtility.GetSchemaCheckClass(_dataManager);
                //エラーチェック一括用
                if (camelSchemaClass != null)
                {
                    // The check and the delegates are built only when a schema class was found;
                    // otherwise the error list stays unconfigured and the method returns false.
                    camelSchemaIkkatsuCheck = new SchemaIkkatsuCheck(camelSchemaClass, _dataManager, TreeTyohyo);

                    camelSchemaIkkatsuCheck.TyohyoKobetuCheck += new SchemaIkkatsuCheck.InvokeTyohyoKobetu(Sozok_Schema.IsSozok_Schema.TyohyoKobetuCheck);
                    camelSchemaIkkatsuCheck.RowKobetuCheck += new SchemaIkkatsuCheck.InvokeRowKobetu(Sozok_Schema.IsSozok_Schema.RowKobetuCheck);
                    camelSchemaIkkatsuCheck.GetSeqRows += new SchemaIkkatsuCheck.InvokeGetSeqRows(Sozok_Schema.IsSozok_Schema.GetSeqRows);
                    camelSchemaIkkatsuCheck.onGetDatas_Sozok += new SchemaIkkatsuCheck.InvokeGetDatas_Sozok(Sozok_Schema.IsSozok_Schema.GetDatas_Sozok);
                    // AfterExecute is the only check callback handled by this form; the other
                    // check callbacks go to the schema instance.
                    camelSchemaIkkatsuCheck.AfterExecute += new SchemaIkkatsuCheck.InvokeAfterExecute(AfterExecuteProcess);
                    camelSchemaIkkatsuCheck.onCheckMojiSize_Sozok += new SchemaIkkatsuCheck.CheckMojiSize_Sozok(Sozok_Schema.IsSozok_Schema.CheckMojiSize_Sozok);
                    camelSchemaIkkatsuCheck.onCheckGroup_Sozok += new SchemaIkkatsuCheck.CheckGroup_Sozok(Sozok_Schema.IsSozok_Schema.CheckGroup_Sozok);
                    camelSchemaIkkatsuCheck.onCheckRequired += new SchemaIkkatsuCheck.CheckGroup_Sozok(Sozok_Schema.IsSozok_Schema.CheckRequired);
                    camelSchemaIkkatsuCheck.onCheckDate += new SchemaIkkatsuCheck.CheckGroup_Sozok(Sozok_Schema.IsSozok_Schema.CheckDate);
                    camelSchemaIkkatsuCheck.onCheckTelNum += new SchemaIkkatsuCheck.CheckGroup_Sozok(Sozok_Schema.IsSozok_Schema.CheckTelNum);

                    camelSchemaIkkatsuCheck.onGetTyohyoName_Sozok += TabTextName;

                    //エラーリスト
                    ucSchemaError1.IsSozok = false;
                    ucSchemaError1.IsReCheck = false;
                    ucSchemaError1.camelProductType = ProductType.Sozok31;
                    ucSchemaError1.MessageMan = messageManagerLambda;
                    // The error-list control shares the same SchemaIkkatsuCheck instance, so
                    // re-checks started from the pane use the handlers wired above.
                    ucSchemaError1.IkkatsuCheck = camelSchemaIkkatsuCheck;

                    #region Delegateセット

                    // Selecting an error row ends in TyohyoOpen, which opens the form and moves to
                    // the field the row points at.
                    ucSchemaError1.onTyohyoOpen_Sozok += new UCErrorList_Sozok.InvokeTyohyoOpen(TyohyoOpen);
                    ucSchemaError1.onGetName += new UCErrorList_Sozok.InvokeGetName(Sozok_Schema.IsSozok_Schema.GetName);
                    ucSchemaError1.onGetTName += new UCErrorList_Sozok.InvokeGetName(Sozok_Schema.IsSozok_Schema.GetTName);
                    ucSchemaError1.onGetNo += new UCErrorList_Sozok.InvokeGetNo(Sozok_Schema.IsSozok_Schema.GetNo);
                    ucSchemaError1.SetCellValue += new UCSchemaError.InvokeSetCellValue(Sozok_Schema.IsSozok_Schema.SetCellValue);
                    ucSchemaError1.GetTabPageKey += new UCSchemaError.InvokeGetTabPageKey(Sozok_Schema.IsSozok_Schema.GetTabPageKey);

                    // Closing the pane from inside the control runs this form's override, so grid
                    // settings are saved first.
                    ucSchemaError1.SchemaErrorDockClose += new UCSchemaError.InvokeSchemaErrorDockClose(SchemaErrorDockClose);
                    #endregion

                    ucSchemaError1.SetActiveTabAppearance_BackColor = Color.DeepPink;
                    ucSchemaError1.SetActiveTabAppearance_BackColor2 = Color.Plum;
                    ucSchemaError1.SetAppearance_BackColor = Color.PeachPuff;
                    ucSchemaError1.SetAppearance_BackColor2 = Color.Plum;

                    // The initial tab layout is built with false; ResetSchemaErrorGrid passes the
                    // schema instance's IsSozok instead.
                    ucSchemaError1.SetTabPageSetting_Sozok(Sozok_Schema.IsSozok_Schema.IsErrorTabPages.ToArray(), false);
                }
                return camelSchemaClass != null;
            }
            catch (Exception e)
            {
                // The exception is traced and then rethrown, so the caller still sees the failure.
                System.Diagnostics.Trace.WriteLine(e.ToString());
                throw;
            }
        }

        /// <summary>
        /// エラーリストを閉じる。
        /// </summary>
        public override void SchemaErrorDockClose()
        {
            // Grid settings are saved before the base class closes the dock, while the grid still
            // holds its current layout.
            ucSchemaError1.GridSettingSave_Sozok(ucSchemaError1.IsSozok);
            base.SchemaErrorDockClose();
        }

        /// <summary>
        /// エラーリスト オフセット値リセット
        /// </summary>
        protected override void ResetSchemaErrorGrid()
        {
            // The stored settings are cleared first, and then the tab pages are rebuilt so the
            // grid picks up the defaults.
            UCSchemaError.SettingReset_Sozok();
            ucSchemaError1.SetTabPageSetting_Sozok(Sozok_Schema.IsSozok_Schema.IsErrorTabPages.ToArray(), Sozok_Schema.IsSozok_Schema.IsSozok);
        }

        #endregion

        /// <summary>
        /// 帳票 選択
        /// </summary>
        /// <param name="ID_"></param>
        /// <param name="kubun_"></param>
        /// <param name="text_"></param>
        private void TyohyoOpen(string ID_, string kubun_, string text_, string fieldNo_, int viewidx_, int Key1_, int Key2_, int SortNum_)
        {
            try
            {
                // When the KZYUZO_KIHON child exists and a Table_KZYUZO form is active, that form
                // gets a chance to veto the switch; a false result from Before_ChangeKey aborts
                // the open.
                if (IsMdiChildExistence("KZYUZO_KIHON") && ActiveMdiChild is Table_KZYUZO)
                {
                    if (!(ActiveMdiChild as FormDataSelectBase).Before_ChangeKey(true))
                    {
                        return;
                    }
                }

                // The result says whether the child form already existed, and TargetFormActive
                // receives it to decide how to activate the target field.
                bool existence = MakeMdiChild(ID_, kubun_, text_, viewidx_, Key1_, Key2_);

                TargetFormActive(fieldNo_, viewidx_, Key1_, Key2_, SortNum_, existence);
            }
            catch
            {
            }
        }

        /// <summary>
        /// エラーチェック完了時の処理 SAVE LOAD 組み込み処理
        /// </summary>
        /// <param name="errorList_">エラー収容</param>
        private void AfterExecuteProcess(bool isReCalc_, SchemaErrorClass[] errorList_)
        {
            // Any exception during post-check handling is swallowed, so the check run itself is
            // never reported as failed here.
            try
            {
                if (isReCalc_) //差分では行わない
                {
                    // Event invocation is suspended during the full recalculation so per-change
                    // events do not fire for every recomputed value, and it is restored before the
                    // redraw.
                    _dataManager.InvokeEvent = false;
                    CalculateMain.IsCalculateGroup = 10;
                    CalculateMain.AllExecute(_dataManager as DataManager, new EventArgs());
                    _dataManager.InvokeEvent = true;
                    RedrawMDIChildren();
                }
                // The list is filled before the pane is opened or closed, so an empty array clears
                // earlier results.
                ucSchemaError1.SetErrorList_Sozok(errorList_);

                // With zero errors the pane is closed and message M129 is shown; otherwise the
                // pane is forced open and SOZOKI057 is shown.
                if (errorList_.Length == 0)
                {
                    SchemaCheckPaneForceOpenClose("", false, true);
                    messageManagerLambda.MessageShow("M129");
                }
                else
                {
                    UtilityDockMan.SchemaCheckPaneForceOpenClose(ultraDockManager1, true);

                    // レイアウトの崩れを直す #10077 Redmine
                    Size s = UtilityDockMan.GetSchemaCheckDockAreaPane(ultraDockManager1).Size;
                    // Growing the pane by one pixel and then setting it back forces it to re-lay
                    // out; the line's own comment says this repairs broken layout.
                    s.Height += 1;
                    UtilityDockMan.GetSchemaCheckDockAreaPane(ultraDockManager1).Size = s;
                    s.Height -= 1;
                    UtilityDockMan.GetSchemaCheckDockAreaPane(ultraDockManager1).Size = s;

                    messageManagerKobetu.MessageShow("SOZOKI057");
                }
            }
            catch
            {
            }
        }

        #region override functions

        /// <summary>
        /// Keeps the error-list tooltips in step with the configuration flag after the base class
        /// applies its own setting.
        /// </summary>
        protected override void SetTooltipEnabled()
        {
            base.SetTooltipEnabled();
            ucSchemaError1.SetTooltipEnable(configManager.Setting.IsTooltipShow);
        }

        /// <summary>
        /// The caller's overWrite_ request can only be lowered to false here, never raised. The
        /// list size used is half the array length, so a 6-entry array counts as 3 items. Editing
        /// is disabled when there is at most one item, when there are exactly two and one is the
        /// head-empty entry, or when the list allows neither delete nor sort.
        /// </summary>
        private void ChangeSelectComboBox_SZAIRI(bool overWrite_, FormMDIBase _formMDIBase)
        {
            bool isTaisyoCode = false;

            try
            {
                String FldNo = _formMDIBase.GetActiveFldNo();
                string listName = CalculateMain.GetListName(_dataManager as DataManager, FldNo, _formMDIBase.GetActiveRow(), ref isTaisyoCode);

                //「項目の編集」メニュー有効化処理追加
                bool hasFromItem = ListManager.HasHeadEmpty(FldNo, listName);
                bool hasDelButton = ListManager.CanDelete(FldNo, listName);
                bool hasSortButton = ListManager.CanSort(FldNo, listName);
                int listItemsCount = ListManager.GetList(_dataManager as DataManager, FldNo, listName).Length / 2;

                if (listItemsCount <= 1)
                {
                    overWrite_ = false;
                }
                else if (listItemsCount == 2 && hasFromItem)
                {
                    overWrite_ = false;
                }
                else if (!hasDelButton && !hasSortButton)
                {
                    overWrite_ = false;
                }

                // Any exception skips this call, so the menu item keeps its previous enabled
                // state.
                MenuEnableSetSub("項目の編集", overWrite_);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Opens the list editor for the active form's current field and row, using the same
        /// list-name lookup as ChangeSelectComboBox_SZAIRI.
        /// </summary>
        private void ListEditFormShowProc_SZAIRI()
        {
            bool isTaisyoCode = false;

            try
            {
                FormMDIBase form = (FormMDIBase)ActiveMdiChild;
                string FldNo = form.GetActiveFldNo();

                string listName = CalculateMain.GetListName(_dataManager as DataManager, FldNo, form.GetActiveRow(), ref isTaisyoCode);
                bool hasDelButton = ListManager.CanDelete(FldNo, listName);
                bool hasSortButton = ListManager.CanSort(FldNo, listName);
                bool hasHeaderItem = ListManager.HasHeadEmpty(FldNo, listName);

                // The using block disposes the dialog whichever way it closes; if it is cancelled,
                // nothing is written back.
                using (FormListEdit f = new FormListEdit(_dataManager as DataManager, FldNo, listName))
                {
                    f.IsReadOnly = _dataManager.IsReadOnly;
                    f.CanDelete = hasDelButton;
                    f.CanSort = hasSortButton;
                    f.ListData = ListManager.GetList(_dataManager as DataManager, FldNo, listName);
                    f.NotDeleteItems = _dataManager.notDeleteListItems(FldNo);
                    f.MessageMan = messageManagerLambda;
                    // Only an OK result writes the edited list back, redraws the MDI children
                    // through the form's grandparent (when that is a FormMainBase), and then runs
                    // AfterListEdit for the field.
                    if (f.ShowDialog() == DialogResult.OK)
                    {
                        //リストの内容を更新する
                        ListManager.SetList(_dataManager as DataManager, FldNo, listName, f.ListData);

                        if (form.Parent.Parent is FormMainBase)
                        {
                            (form.Parent.Parent as FormMainBase).RedrawMDIChildren();
                        }

                        AfterListEdit(FldNo);
                    }
                }
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// 帳票メニューをクリアする
        /// </summary>
        private void MenuItemInit()
        {
            // Clears the same seven keys, in the same order, that MenuItemSet fills.
            MenuClear("KIHON", "基本情報");
            MenuClear("HYOKA", "評価明細書");
            MenuClear("SHINK", "相続税申告書");
            MenuClear("OTHER", "その他相続税の帳票");
            MenuClear("ZOUYO", "贈与税");
            MenuClear("DENSHI", "電子申告");
            MenuClear("MYNUM", "マイナンバー");
        }

        /// <summary>
        /// 帳票メニューをセットする
        /// </summary>
        private void MenuItemSet()
        {
            SetMenuList("KIHON", "基本情報");
            SetMenuList("HYOKA", "評価明細書");
            SetMenuList("SHINK", "相続税申告書");
            SetMenuList("OTHER", "その他相続税の帳票");
            SetMenuList("ZOUYO", "贈与税");
            SetMenuList("DENSHI", "電子申告");
            SetMenuList("MYNUM", "マイナンバー");
        }

        /// <summary>
        /// Returns true as soon as any KSOZK11 row with nonzero C1 has at least two of the seven
        /// byte columns equal to zero. For example, a row with C39 = 0 and C40 = 0 and the rest
        /// nonzero gives NOZE = 2, which ends the loop with true. With no such row, or no rows at
        /// all, it returns false.
        /// </summary>
        private bool SetMenuList_Nozeyuyo()
        {

            System.Data.DataRow[] KSOZK11_DATA = null;
            Boolean FLG_NOZE = false;
            int NOZE = 0;

            KSOZK11_DATA = (_dataManager.T as DB).KSOZK11.Select("C1<>0", "C1");

            for (int i = 0; i < KSOZK11_DATA.Length; i++)
            {
                // The unboxing casts require each column to hold a byte; any other stored type
                // throws, and this method has no catch.
                byte[] TYPES = new byte[] {
                    (byte)KSOZK11_DATA[i]["C39"],//歳幼
                    (byte)KSOZK11_DATA[i]["C40"],//控除前の暦年課税贈与税額
                    (byte)KSOZK11_DATA[i]["C47"],//取消し割合
                    (byte)KSOZK11_DATA[i]["C49"],//取消し割合２
                    (byte)KSOZK11_DATA[i]["C51"],//控除額
                    (byte)KSOZK11_DATA[i]["C52"],//控除額２
                    (byte)KSOZK11_DATA[i]["C53"]//控除額３
                };

                // The counter is reset for each row, so zeros are never summed across rows.
                NOZE = 0;

                foreach (byte TYPE in TYPES)
                {
                    if (TYPE == 0)
                    {
                        NOZE++;
                    }
                }

                if (NOZE >= 2)
                {
                    FLG_NOZE = true;
                }

                if (FLG_NOZE)
                {
                    break;
                }

            }

            return FLG_NOZE;
        }
        /// <summary>
        /// 指定したTOOLのVisibleを設定
        /// </summary>
        /// <param name="Key_">TOOLのキー</param>
        /// <param name="Visible_">Visible</param>
        protected void MenuVisibleSetSub(String Key_, bool Visible_)
        {
            // Hides the tool and the matching tree node when Visible_ is false. A popup menu with
            // no child tools is always hidden, whatever Visible_ asks for.
            try
            {
                ToolBase tool = GetTool(Key_);
                if (tool != null)
                {
                    //Popupメニュー用に1つでも存在しないとメニューが非表示
                    if (tool is PopupMenuTool && (tool as PopupMenuTool).Tools.Count <= 0)
                    {
                        Visible_ = false;
                    }

                    // The property is assigned only when it actually changes, which avoids
                    // needless toolbar updates.
                    if (tool.SharedProps.Visible != Visible_)
                    {
                        tool.SharedProps.Visible = Visible_;
                    }
                }

                //帳票メニュー
                UltraTreeNode node = ultraTreeTyohyoMenu.GetNodeByKey(Key_);
                // The tree node uses the possibly lowered Visible_, but the nodes for
                // DCHECK_DENSHI and ZCHECK_DENSHI are never changed here.
                if (node != null && node.Visible != Visible_)
                {
                    if (Key_ != "DCHECK_DENSHI" && Key_ != "ZCHECK_DENSHI")
                    {
                        node.Visible = Visible_;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// 指定したKeyのToolを取得
        /// </summary>
        /// <param name="key_">キー</param>
        /// <returns></returns>
        private ToolBase GetTool(String key_)
        {
            try
            {
                // Returns null both for an unknown key and when the lookup throws, so callers only
                // need the null check.
                if (ultraToolbarsManager1.Tools.Exists(key_))
                {
                    return ultraToolbarsManager1.Tools[key_];
                }
            }
            catch (Exception)
            {
            }

            return null;
        }

        /// <summary>
        /// 帳票（サブ）画面を生成
        /// 大まかな流れ
        /// 事前データのチェック
        /// 共通項目の平行移動チェック
        /// 権限のチェック
        /// 初期ロード
        /// バランスの設定
        /// </summary>
        /// <param name="id_">帳票ID</param>
        /// <returns></returns>
        public FormMDIBase MakeSubMdiBase(string id_, string kubun_, string Text_)
        {
            // Stays null when creation fails or throws, so a null return means no form was made.
            FormMDIBase form = null;

            try
            {
                // MakeMdiBase can change id_ through ref, and the changed id is the one passed to
                // SettingMdiDialog. If SettingMdiDialog throws, the form already created is still
                // returned.
                form = MakeMdiBase(ref id_);

                if (form != null)
                {
                    SettingMdiDialog(form, id_, kubun_, Text_);
                }
            }
            catch
            {
            }

            return form;
        }

    }
}
