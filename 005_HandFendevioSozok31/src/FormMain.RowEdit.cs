/*
 * Routes row, cell, function-key and menu-state commands from the main form either to the active
 * MDI child form or to a sub form held in static fields of SozokCommonCls. RowEdit picks a handler
 * from the first six characters of the child's control name, checks the form against one of
 * several base form types, and calls that type's Edit method with the shared _dataManager; after a
 * copy it enables the row or column paste tool. Cell copy, cut and paste, F9 and the
 * overwrite-state query go to the sub form whenever camelShowSubForm is set, and to the base class
 * otherwise. ChangeSelectComboBox and ListEditFormShowProc test the active form name, the sub form
 * name and the active field name in a fixed order, and call the base method only when no branch
 * has set isMatch. Most methods wrap their work in a try with an empty catch, so a failure ends
 * the command without a message.
 */
using System.Collections.Generic;
using System.Windows.Forms;

using Hand.Fendevio.Sozok31;

using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
    /// <summary>
    /// メインフォーム
    /// </summary>
    public partial class FormMain : FormMainBase
    {
        /// <summary>
        /// 行操作
        /// </summary>
        protected override void RowEdit(FormMDIBase mdi_, DBEditType type_)
        {
            // Any exception from the dispatch or from an Edit call reaches the empty catch at the
            // end, so the command ends with no edit and no fallback to base.RowEdit; this includes
            // a control name shorter than six characters, for which Substring throws.
            try
            {
                // Only the first six characters of the control name choose the branch, so every
                // form whose name starts with a listed prefix gets the same handling, and unlisted
                // prefixes go to base.RowEdit through the default case.
                switch (((Control)mdi_).Name.Substring(0, 6))
                {
                    case "KZYUZO": // 寄与料率の情報
                        // In each listed case the form type is checked before any cast; when the
                        // check fails the case only breaks, so the command is ignored for that
                        // form and base.RowEdit is not called.
                        if (mdi_ is FormMDIBaseSozok2)
                        {
                            // This break is not inside the inner switch, so it leaves the name
                            // switch itself and none of the edit calls below run when IsNeedCheck
                            // returns true.
                            if ((mdi_ as Table_KZYUZO).IsNeedCheck()) break;

                            // Each Edit call gets the shared _dataManager and the form itself; a
                            // DBEditType with no case here does nothing.
                            switch (type_)
                            {
                                case DBEditType.挿入:
                                    (mdi_ as FormMDIBaseSozok2).EditInsert(_dataManager, mdi_);
                                    break;

                                case DBEditType.削除:
                                    (mdi_ as FormMDIBaseSozok2).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる:
                                    (mdi_ as FormMDIBaseSozok2).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる:
                                    (mdi_ as FormMDIBaseSozok2).EditDown(_dataManager, mdi_);
                                    break;

                                case DBEditType.貼付け:
                                    (mdi_ as FormMDIBaseSozok2).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.コピー:
                                    (mdi_ as FormMDIBaseSozok2).EditCopy(_dataManager, mdi_);
                                    // A copy enables the row paste tool (行の貼付け), so pasting
                                    // becomes available after a row has been copied; this method
                                    // never disables it again.
                                    GetTool("行の貼付け").SharedProps.Enabled = true;
                                    break;
                            }
                        }
                        break;

                    // The 相続財産 list can be either a Table_SZAIRI or a Table_SZAIRI_1 form, and the
                    // two branches below run the same steps for each.
                    case "SZAIRI": // 相続財産(遺産目結果)
                        if (mdi_ is Table_SZAIRI)
                        {
                            // Rows are edited only when the form shows the 財産リスト layout; the
                            // 共有分割財産 layout and any other form type leave the data unchanged.
                            switch ((mdi_ as Table_SZAIRI).IsFormType)
                            {
                                case CalculateSZAIRI.FormType.共有分割財産:
                                    break;

                                case CalculateSZAIRI.FormType.財産リスト:
                                    switch (type_)
                                    {
                                        // The edits themselves are made through the form viewed as
                                        // FormMDIBaseSozok1, with the same six commands as the
                                        // other list forms.
                                        case DBEditType.削除:
                                            (mdi_ as FormMDIBaseSozok1).EditDelete(_dataManager, mdi_);
                                            break;

                                        case DBEditType.コピー:
                                            (mdi_ as FormMDIBaseSozok1).EditCopy(_dataManager, mdi_);
                                            GetTool("行の貼付け").SharedProps.Enabled = true;
                                            break;

                                        case DBEditType.上げる:
                                            (mdi_ as FormMDIBaseSozok1).EditUp(_dataManager, mdi_);
                                            break;

                                        case DBEditType.下げる:
                                            (mdi_ as FormMDIBaseSozok1).EditDown(_dataManager, mdi_);
                                            break;

                                        case DBEditType.挿入:
                                            (mdi_ as FormMDIBaseSozok1).EditInsert(_dataManager, mdi_);
                                            break;

                                        case DBEditType.貼付け:
                                            (mdi_ as FormMDIBaseSozok1).EditPaste(_dataManager, mdi_);
                                            break;
                                    }
                                    (mdi_ as Table_SZAIRI).IsDataSet();
                                    break;
                            }
                        }
                        else if (mdi_ is Table_SZAIRI_1)
                        {
                            // Same handling as the Table_SZAIRI branch above, for the
                            // Table_SZAIRI_1 form.
                            switch ((mdi_ as Table_SZAIRI_1).IsFormType)
                            {
                                case CalculateSZAIRI.FormType.共有分割財産:
                                    break;

                                case CalculateSZAIRI.FormType.財産リスト:
                                    switch (type_)
                                    {
                                        case DBEditType.削除:
                                            (mdi_ as FormMDIBaseSozok1).EditDelete(_dataManager, mdi_);
                                            break;

                                        case DBEditType.コピー:
                                            (mdi_ as FormMDIBaseSozok1).EditCopy(_dataManager, mdi_);
                                            GetTool("行の貼付け").SharedProps.Enabled = true;
                                            break;

                                        case DBEditType.上げる:
                                            (mdi_ as FormMDIBaseSozok1).EditUp(_dataManager, mdi_);
                                            break;

                                        case DBEditType.下げる:
                                            (mdi_ as FormMDIBaseSozok1).EditDown(_dataManager, mdi_);
                                            break;

                                        case DBEditType.挿入:
                                            (mdi_ as FormMDIBaseSozok1).EditInsert(_dataManager, mdi_);
                                            break;

                                        case DBEditType.貼付け:
                                            (mdi_ as FormMDIBaseSozok1).EditPaste(_dataManager, mdi_);
                                            break;
                                    }
                                    (mdi_ as Table_SZAIRI_1).IsDataSet();
                                    break;
                            }

                        }
                        break;

                    // For this form a copy enables the column paste tool (列の貼付け) instead of the
                    // row one, and any DBEditType not listed is handed to base.RowEdit.
                    case "S04020": // 第4表 相続税の課税価格計算書
                        if (mdi_ is FormMDIBaseSozok3)
                        {
                            switch (type_)
                            {
                                case DBEditType.コピー: // コピー
                                    (mdi_ as FormMDIBaseSozok3).EditCopy(_dataManager, mdi_);
                                    GetTool("列の貼付け").SharedProps.Enabled = true;
                                    break;

                                case DBEditType.貼付け: // 貼付け
                                    (mdi_ as FormMDIBaseSozok3).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok3).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok3).EditDown(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok3).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok3).EditInsert(_dataManager, mdi_);
                                    break;

                                // The fallback to base.RowEdit is reached only after the form
                                // passed the FormMDIBaseSozok3 check.
                                default:
                                    base.RowEdit(mdi_, type_);
                                    break;
                            }
                        }
                        break;

                    // This form handles only delete, move and insert itself; copy and paste are
                    // not listed and go through the default case to base.RowEdit.
                    case "S06000": // 第6表_1 農地・準農地等の生前一括贈与税額の計算書
                        if (mdi_ is FormMDIBaseSozok3)
                        {
                            switch (type_)
                            {
                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok3).EditDelete(_dataManager, mdi_);

                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok3).EditDown(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok3).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok3).EditInsert(_dataManager, mdi_);
                                    break;

                                default:
                                    base.RowEdit(mdi_, type_);
                                    break;
                            }
                        }
                        break;

                    // Five forms share one handler; the break inside the if ends the case when the
                    // type check passed, and the break after it ends the case when it failed.
                    case "S08000": // 第8表 農地・準農地等の生前贈与財産の明細
                    case "S080S0": // 第8表付表1 名義変更農地等についての贈与税の納税猶予に関する明細書
                    case "S084F1": // 第8表付表3 農地等納税猶予税額の計算明細書
                    case "ISANBU": // 遺産分割シート配分税額計算書
                    case "TEA068": // 変更届出書付表1(土地目録)
                        if (mdi_ is FormMDIBaseSozok3)
                        {
                            switch (type_)
                            {
                                case DBEditType.コピー: // コピー
                                    (mdi_ as FormMDIBaseSozok3).EditCopy(_dataManager, mdi_);
                                    GetTool("行の貼付け").SharedProps.Enabled = true;
                                    break;

                                case DBEditType.貼付け: // 貼付け
                                    (mdi_ as FormMDIBaseSozok3).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok3).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok3).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok3).EditDown(_dataManager, mdi_);
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok3).EditInsert(_dataManager, mdi_);
                                    break;

                                default:
                                    base.RowEdit(mdi_, type_);
                                    break;
                            }
                            break;
                        }
                        break;

                    // These seven forms use the FormMDIBaseSozok1 edit methods, with the same six
                    // commands, row paste enabling and base fallback as the group above.
                    case "S09000": // 第9表 相続時精算課税適用財産の明細書
                    case "S10000": // 第10表 相続税額の2割加算が行われる場合の計算明細書
                    case "S11200": // 第11表付表2 小規模宅地等についての相続税の課税価格の計算明細書
                    case "S11F30": // 第11・11の2表付表3 特定計画山林についての相続税の課税価格の計算明細書
                    case "S11F41": // 第11・11の2表付表4 特定事業用資産についての相続税の課税価格の計算明細書
                    case "S13000": // 第13表 教育資金に係る非課税の計算明細書
                    case "S14000": // 第14表 結婚・子育て資金に係る非課税の計算明細書
                        if (mdi_ is FormMDIBaseSozok1)
                        {
                            switch (type_)
                            {
                                case DBEditType.コピー: // コピー
                                    (mdi_ as FormMDIBaseSozok1).EditCopy(_dataManager, mdi_);
                                    GetTool("行の貼付け").SharedProps.Enabled = true;
                                    break;

                                case DBEditType.貼付け: // 貼付け
                                    (mdi_ as FormMDIBaseSozok1).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok1).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok1).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok1).EditDown(_dataManager, mdi_);
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok1).EditInsert(_dataManager, mdi_);
                                    break;

                                default:
                                    base.RowEdit(mdi_, type_);
                                    break;
                            }
                            break;
                        }
                        break;

                    // Unlike the earlier groups, delete here also passes configManager, and there
                    // is no default case, so an unlisted DBEditType does nothing instead of
                    // reaching base.RowEdit.
                    case "HZYOZY": // その他の加算金額
                    case "HTENTO": // その他の特例適用財産取得者一覧表
                    case "HYOKIN": // 預貯金等以外の相続財産の配分
                    case "HSANRI": // 申告相続分
                        if (mdi_ is FormMDIBaseSozok3)
                        {
                            switch (type_)
                            {
                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok3).EditDelete(_dataManager, mdi_, configManager);
                                    break;

                                case DBEditType.コピー: // コピー
                                    (mdi_ as FormMDIBaseSozok3).EditCopy(_dataManager, mdi_);
                                    GetTool("行の貼付け").SharedProps.Enabled = true;
                                    break;

                                case DBEditType.貼付け: // 貼付け
                                    (mdi_ as FormMDIBaseSozok3).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok3).EditInsert(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok3).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok3).EditDown(_dataManager, mdi_);
                                    break;
                            }
                        }
                        break;
                    // This form has the same six commands and no default case, like the group
                    // above, but its delete call does not pass configManager.
                    case "HHZ000": // 配偶者税額軽減適用判定書
                        if (mdi_ is FormMDIBaseSozok3)
                        {
                            switch (type_)
                            {
                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok3).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.コピー: // コピー
                                    (mdi_ as FormMDIBaseSozok3).EditCopy(_dataManager, mdi_);
                                    GetTool("行の貼付け").SharedProps.Enabled = true;
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok3).EditInsert(_dataManager, mdi_);
                                    break;

                                case DBEditType.貼付け: // 貼付け
                                    (mdi_ as FormMDIBaseSozok3).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok3).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok3).EditDown(_dataManager, mdi_);
                                    break;


                            }
                        }
                        break;

                    // The two forms share one handler, and the copy step reads the name prefix
                    // again to decide which paste tool to enable.
                    case "MUL010": // 第1表 相続税の総額の計算書
                    case "S010F2": // 第1表付表2 相続人及び相続放棄者の一覧表
                        if (mdi_ is FormMDIBaseSozok3)
                        {
                            switch (type_)
                            {
                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok3).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.コピー: // コピー
                                    (mdi_ as FormMDIBaseSozok3).EditCopy(_dataManager, mdi_);
                                    // MUL010 enables column paste and S010F2 row paste; since this
                                    // case accepts only these two prefixes, the else branch always
                                    // means S010F2.
                                    if (((Control)mdi_).Name.Substring(0, 6) == "MUL010")
                                    {
                                        GetTool("列の貼付け").SharedProps.Enabled = true;
                                    }
                                    else
                                    {
                                        GetTool("行の貼付け").SharedProps.Enabled = true;
                                    }
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok3).EditInsert(_dataManager, mdi_);
                                    break;

                                case DBEditType.貼付け: // 貼付け
                                    (mdi_ as FormMDIBaseSozok3).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok3).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok3).EditDown(_dataManager, mdi_);
                                    break;
                            }
                            break;
                        }
                        break;
                    // This form goes through FormMDIBaseSozok6 and offers only delete, insert and
                    // the two moves; copy and paste have no case and no default, so they do
                    // nothing here.
                    case "S010F1": // 第1表付表1 香典返戻費用、葬式費用等の負担額がない場合
                        if (mdi_ is FormMDIBaseSozok6)
                        {
                            switch (type_)
                            {
                                case DBEditType.削除: // 削除
                                    (mdi_ as FormMDIBaseSozok6).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.挿入: // 挿入
                                    (mdi_ as FormMDIBaseSozok6).EditInsert(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる: // 上げる
                                    (mdi_ as FormMDIBaseSozok6).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる: // 下げる
                                    (mdi_ as FormMDIBaseSozok6).EditDown(_dataManager, mdi_);
                                    break;
                            }
                            break;
                        }
                        break;

                    // Same six commands and row paste enabling as the KZYUZO branch, but without
                    // the IsNeedCheck gate.
                    case "Z00000":
                        if (mdi_ is FormMDIBaseSozok2)
                        {
                            switch (type_)
                            {
                                case DBEditType.挿入:
                                    (mdi_ as FormMDIBaseSozok2).EditInsert(_dataManager, mdi_);
                                    break;

                                case DBEditType.削除:
                                    (mdi_ as FormMDIBaseSozok2).EditDelete(_dataManager, mdi_);
                                    break;

                                case DBEditType.上げる:
                                    (mdi_ as FormMDIBaseSozok2).EditUp(_dataManager, mdi_);
                                    break;

                                case DBEditType.下げる:
                                    (mdi_ as FormMDIBaseSozok2).EditDown(_dataManager, mdi_);
                                    break;

                                case DBEditType.貼付け:
                                    (mdi_ as FormMDIBaseSozok2).EditPaste(_dataManager, mdi_);
                                    break;

                                case DBEditType.コピー:
                                    (mdi_ as FormMDIBaseSozok2).EditCopy(_dataManager, mdi_);
                                    GetTool("行の貼付け").SharedProps.Enabled = true;
                                    break;
                            }
                        }
                        break;

                    // Any unlisted prefix keeps the base class row handling unchanged.
                    default:
                        base.RowEdit(mdi_, type_);
                        break;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// shift+f8キーを押した際の動作
        /// </summary>
        public override void ExecuteF8(bool isShift_)
        {
            // The shift flag is passed through unchanged, so this override adds no behaviour of
            // its own.
            base.ExecuteF8(isShift_);
        }

        /// <summary>
        /// F5キーを実行した際の動作
        /// </summary>
        public override void ExecuteF5()
        {
            // F5 always opens the list editing in 財産リスト mode with null as the first argument,
            // whatever form is active, and the base F5 handling is not called.
            SozokDataListEdit(null, SozokCommonCls.SOZOKEditType.財産リスト);
        }


        /// <summary>
        /// When camelShowSubForm is set the copy comes from the shared sub form, not the MDI child,
        /// and mdi_ is ignored; if that sub form field is null nothing is copied and the base
        /// method is not called either.
        /// </summary>
        protected override void CellCopy(FormMDIBase mdi_)
        {
            if (camelShowSubForm)
            {
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm != null)
                {
                    (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).CellCopy();
                }
            }
            else
            {
                base.CellCopy(mdi_);
            }
        }

        /// <summary>
        /// Same routing as CellCopy, for cut: the sub form when camelShowSubForm is set, otherwise
        /// the base handling of the MDI child.
        /// </summary>
        protected override void CellCut(FormMDIBase mdi_)
        {
            if (camelShowSubForm)
            {
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm != null)
                {
                    (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).CellCut();
                }
            }
            else
            {
                base.CellCut(mdi_);
            }
        }

        /// <summary>
        /// Same routing as CellCopy, for paste; a null sub form field again means the paste does
        /// nothing.
        /// </summary>
        protected override void CellPaste(FormMDIBase mdi_)
        {
            if (camelShowSubForm)
            {
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm != null)
                {
                    (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).CellPaste();
                }
            }
            else
            {
                base.CellPaste(mdi_);
            }
        }

        /// <summary>
        /// With a sub form shown, F9 toggles that sub form's field attribute: MODIFIED_OVER becomes
        /// OVERWRITE, and any other value, OVERWRITE included, becomes MODIFIED_OVER.
        /// </summary>
        protected override void ExecuteF9()
        {
            if (camelShowSubForm)
            {
                // camelFormMDIBaseSozokSubForm1 is preferred over camelFormMDIBaseSozokSubForm
                // when both are set; if both are null the key does nothing and the base F9 is not
                // called.
                if (SozokCommonCls.camelFormMDIBaseSozokSubForm1 != null)
                {
                    (SozokCommonCls.camelFormMDIBaseSozokSubForm1 as FormMDIBaseSozokSubForm).On_chkF9(
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm1 as FormMDIBaseSozokSubForm).IsAttr == FieldAttribute.MODIFIED_OVER ? FieldAttribute.OVERWRITE : FieldAttribute.MODIFIED_OVER);
                }
                else if (SozokCommonCls.camelFormMDIBaseSozokSubForm != null)
                {
                    (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).On_chkF9(
                            (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).IsAttr == FieldAttribute.MODIFIED_OVER ? FieldAttribute.OVERWRITE : FieldAttribute.MODIFIED_OVER);
                }
            }
            else
            {
                // No sub form is shown, so F9 keeps its base behaviour for the MDI child.
                base.ExecuteF9();
            }
        }

        /// <summary>
        /// 上書きモードの状態を返す
        /// </summary>
        protected override bool IsOverWriteState()
        {
            // Reads the same attribute that ExecuteF9 toggles, so after F9 turns a sub form to
            // OVERWRITE this returns true, and after a second F9 it returns false.
            try
            {
                if (camelShowSubForm)
                {
                    // Uses the same preference order as ExecuteF9, so the state reported belongs
                    // to the same sub form that F9 would toggle.
                    if (SozokCommonCls.camelFormMDIBaseSozokSubForm1 != null)
                    {
                        return (SozokCommonCls.camelFormMDIBaseSozokSubForm1 as FormMDIBaseSozokSubForm).IsAttr == FieldAttribute.OVERWRITE;
                    }
                    else
                    {
                        // If camelFormMDIBaseSozokSubForm is null here, reading IsAttr throws and
                        // the catch sends control to the final return false.
                        return (SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).IsAttr == FieldAttribute.OVERWRITE;
                    }
                }
                else
                {
                    return base.IsOverWriteState();
                }
            }
            catch
            {
            }
            // Reached only when an exception was caught, so a failure is reported as not being in
            // overwrite mode.
            return false;
        }

        /// <summary>
        /// Decides which code sets the menu state for the current field: a form-specific helper
        /// when one branch matches, otherwise the base method with overWrite_ as it stands after
        /// the checks below.
        /// </summary>
        protected override void ChangeSelectComboBox(bool overWrite_)
        {
            // isMatch records that a branch handled the call; while it stays false, the base
            // method runs at the end, even after an exception.
            bool isMatch = false;
            FormMDIBase mdi = (FormMDIBase)ActiveMdiChild;
            try
            {
                // With a sub form open whose name is not S082A0, S085A0, S0822A or SZAKIN,
                // overWrite_ is forced to false and no branch sets isMatch, so the base method is
                // always called with false in that case.
                if (IsShowSubForm && !(IsShowSubFormName == "S082A0" || IsShowSubFormName == "S085A0" || IsShowSubFormName == "S0822A" || IsShowSubFormName == "SZAKIN"))
                {
                    overWrite_ = false;
                }
                else
                {
                    // This form-name check comes before the sub form checks, so on SZAIRI_SHINK an
                    // S082A0, S0822A or S085A0 sub form never reaches its own branch below.
                    if (mdi != null && ((Control)mdi).Name == "SZAIRI_SHINK")
                    {
                        // On SZAIRI_SHINK only the SZAKIN sub form with active field
                        // SZAIRI_T_2_1_3 or SZAIRI_T_2_1_5 uses the S08XX helper, with the active
                        // field name; otherwise a true overWrite_ goes to the SZAIRI helper and a
                        // false one falls to the base method.
                        if (IsShowSubForm && IsShowSubFormName == "SZAKIN" && (IsActiveFieldName == "SZAIRI_T_2_1_3" || IsActiveFieldName == "SZAIRI_T_2_1_5"))
                        {
                            ChangeSelectComboBox_S08XX(overWrite_, IsActiveFieldName);
                            isMatch = true;
                        }
                        else if (overWrite_ == true)
                        {
                            ChangeSelectComboBox_SZAIRI(overWrite_, mdi);
                            isMatch = true;
                        }
                    }
                    else if (mdi != null && ((Control)mdi).Name == "S12000_SHINK")
                    {
                        // For S12000_SHINK with a sub form open, isMatch is set without any call,
                        // so neither a helper nor the base method touches the menu; without a sub
                        // form the base method runs.
                        if (IsShowSubForm)
                        {
                            isMatch = true;
                        }
                    }
                    else if (IsShowSubForm && IsShowSubFormName == "S082A0" && IsActiveFieldName == FormMDIBaseSozokSubForm.camelFieldName)
                    {
                        // The three sub form names read the field name from
                        // FormMDIBaseSozokSubForm.camelFieldName and match only when it equals the
                        // active field; otherwise the base method decides.
                        ChangeSelectComboBox_S08XX(overWrite_, FormMDIBaseSozokSubForm.camelFieldName);
                        isMatch = true;
                    }
                    else if (IsShowSubForm && IsShowSubFormName == "S0822A" && IsActiveFieldName == FormMDIBaseSozokSubForm.camelFieldName)
                    {
                        ChangeSelectComboBox_S08XX(overWrite_, FormMDIBaseSozokSubForm.camelFieldName);
                        isMatch = true;
                    }
                    else if (IsShowSubForm && IsShowSubFormName == "S085A0" && IsActiveFieldName == FormMDIBaseSozokSubForm.camelFieldName)
                    {
                        ChangeSelectComboBox_S08XX(overWrite_, FormMDIBaseSozokSubForm.camelFieldName);
                        isMatch = true;
                    }
                }
            }
            catch
            {
            }

            // The base method also runs when an exception was thrown before isMatch was set.
            // It reads the active MDI child's field, so with none (a registration dialog opened from the tree) it gets false.
            if (!isMatch)
            {
                base.ChangeSelectComboBox(overWrite_ && mdi != null);
            }
        }

        /// <summary>
        /// Keeps overWrite_ only when the field's L[null] value is long enough: Length / 2 is
        /// integer division, so lengths 0 to 3 give at most 1 and disable 項目の編集, while length 4
        /// gives 2 and leaves overWrite_ as passed.
        /// </summary>
        private void ChangeSelectComboBox_S08XX(bool overWrite_, string FieldName_)
        {
            // If reading the field throws, the catch skips MenuEnableSetSub, so the 項目の編集 menu
            // keeps its previous state.
            try
            {
                if (_dataManager[FieldName_].L[null].Length / 2 <= 1) overWrite_ = false;
                base.MenuEnableSetSub("項目の編集", overWrite_);
            }
            catch { }
        }

        /// <summary>
        /// Opens list editing for the current field: an open sub form or the SZAIRI_SHINK form
        /// picks a specific handler, and everything else, including a caught exception, goes to the
        /// base method.
        /// </summary>
        protected override void ListEditFormShowProc()
        {
            bool isMatch = false;
            FormMDIBase mdi = (FormMDIBase)ActiveMdiChild;
            try
            {
                if (IsShowSubForm)
                {
                    if (IsShowSubFormName == "S082A0")
                    {
                        // The field's current S value is passed as the only element of a new list,
                        // together with the field name and the active MDI child, which may be null
                        // here.
                        FormMain_ButtonChangeClick(FormMDIBaseSozokSubForm.camelFieldName, new List<string>() { _dataManager[FormMDIBaseSozokSubForm.camelFieldName].S }, mdi);
                        isMatch = true;
                    }
                    else if (IsShowSubFormName == "S0822A")
                    {
                        FormMain_ButtonChangeClick(FormMDIBaseSozokSubForm.camelFieldName, new List<string>() { _dataManager[FormMDIBaseSozokSubForm.camelFieldName].S }, mdi);
                        isMatch = true;
                    }
                    else if (IsShowSubFormName == "S085A0")
                    {
                        FormMain_ButtonChangeClick(FormMDIBaseSozokSubForm.camelFieldName, new List<string>() { _dataManager[FormMDIBaseSozokSubForm.camelFieldName].S }, mdi);
                        isMatch = true;
                    }
                    else if (IsShowSubFormName == "SZAKIN")
                    {
                        // The SZAKIN sub form uses the active field name rather than
                        // camelFieldName, both as the name passed and as the key for the value
                        // read.
                        FormMain_ButtonChangeClick(IsActiveFieldName, new List<string>() { _dataManager[IsActiveFieldName].S }, mdi);
                        isMatch = true;
                    }
                }
                else
                {
                    // Without an active MDI child, mdi is null and reading its name throws; the
                    // catch leaves isMatch false, so the base method runs instead.
                    if (((Control)mdi).Name == "SZAIRI_SHINK")
                    {
                        ListEditFormShowProc_SZAIRI();
                        isMatch = true;
                    }
                }
            }
            catch
            {
            }
            // Sub forms with other names and every MDI child other than SZAIRI_SHINK keep the base
            // list editing behaviour.
            if (!isMatch)
            {
                base.ListEditFormShowProc();
            }
        }
    }
}
