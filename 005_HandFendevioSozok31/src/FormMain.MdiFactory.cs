/*
 * Builds the MDI child window that the main form should show for a screen ID, and runs the
 * selection dialogs, recalculation and menu actions that some IDs need first. The ref overload of
 * MakeMdiBase is the main dispatcher. Plain IDs construct a Table_ form directly. Other IDs first
 * commit the active child's pending cell edit through BeforeSubFormShow, then go through a
 * Form_*SubForm helper, which recalculates, shows a Show*Select dialog and builds the child from
 * the row the user picked. The keyed overload opens a child straight from a known row key with no
 * dialog. All of them share _dataManager, swallow exceptions and return null when nothing should
 * open, so callers must treat null as "show nothing".
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlTypes;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.FormSelect;
using Hand.Fendevio.Common2;
using Hand.Fendevio.SchemaCheck;

namespace Hand.Fendevio.Sozok31
{
    public partial class FormMain : FormMainBase
    {
        #region プライベート関数

        /// <summary>
        /// Maps the screen ID id_ to a new, not yet shown child form and returns it. It returns
        /// null when the ID matches no case, the user cancels a selection, a check blocks opening,
        /// an exception occurs, or the ID is a menu action or modal check that opens no child
        /// (MPASSI, MNUMIN, MPASSC, MPASSO, DCHECK, ZCHECK). id_ is passed by ref because some
        /// branches rewrite it: seven-character IDs such as "S08200S" are cut to "S08200", and the
        /// S11 helper can change it to "SZAIRI". The caller then sees the ID of the form actually
        /// produced.
        /// </summary>
        private FormMDIBase MakeMdiBase(ref string id_)
        {
            FormMDIBase dest = null;
            // Holds the raw object returned by DataTable.Compute in the MNUMIN branch; it is typed
            // object because Compute can return DBNull instead of a number.
            object mynum_count1;

            try
            {
                switch (id_)
                {
                    case "KKIHON":
                        // When X_SHINKOKUKUBUN holds "確定" the first class is built; any other
                        // value picks the "_1" variant. The same two-way choice is repeated below
                        // for SZAIRI, S06000 and S11200, and in Form_KihonSubForm and
                        // Form_S11SubForm.
                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            dest = new Table_HKIHON(_dataManager);
                        }
                        else
                        {
                            dest = new Table_HKIHON_1(_dataManager);
                        }
                        break;
                    case "KSOZK1":
                        // BeforeSubFormShow runs before the selection dialog opens, so the cell
                        // being edited in the current child is committed and the dialog and
                        // recalculation see the edited value.
                        BeforeSubFormShow();
                        // Form_KihonSubForm also takes id_ by ref, so any change it makes reaches
                        // the caller of MakeMdiBase through both ref parameters.
                        dest = Form_KihonSubForm(_dataManager, ref id_);
                        break;
                    case "KZYUZO":
                        BeforeSubFormShow();
                        dest = Form_KihonSubForm(_dataManager, ref id_);
                        break;
                    case "KZKIHO":
                        dest = new Table_KZKIHO(_dataManager);
                        ((Table_KZKIHO)dest).MessageManagerLambda = messageManagerLambda;
                        break;
                    case "KZDIRS":
                    case "KZTPS1":
                    case "KZTPS2":
                    case "KZDIRZ":
                    case "KZTPZ1":
                    case "KZTPZ2":
                        BeforeSubFormShow();
                        // All six attached-document IDs share one builder, which receives id_ to
                        // tell them apart; the pending cell edit is committed first as for the
                        // other dialog-driven IDs.
                        dest = MakeTenpuMdiBase(id_);
                        break;
                    case "MEMO00":
                        dest = new Lambda.Table_MEMO(_dataManager);
                        break;
                    case "HZYOZY":
                        dest = new Table_HZYOZY(_dataManager);
                        break;
                    case "HTENTO":
                        dest = new Table_HTENTO(_dataManager);
                        break;
                    case "HYOKIN":
                        dest = new Table_HYOKIN(_dataManager);
                        break;
                    case "HSANRI":
                        // DEFINE.S35 is passed to Hantei_FormClose before Table_HSANRI is
                        // constructed, so that step finishes before the new child exists; SZAIRI
                        // and S12000 below follow the same order with their own DEFINE values.
                        Hantei_FormClose((int)DEFINE.S35);
                        dest = new Table_HSANRI(_dataManager);
                        break;
                    case "HTOTI1":
                    case "HSYAK1":
                    case "HNOUTI":
                    case "HEIGYO":
                    case "HHZ000":
                    case "HTEIKI":
                        BeforeSubFormShow();
                        // Form_HyokaForm receives id_ by value, so nothing it does can change the
                        // ID the caller gets back.
                        dest = Form_HyokaForm(_dataManager, id_);
                        break;
                    case "SZAIRI":
                        Hantei_FormClose((int)DEFINE.S16);
                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            dest = new Table_SZAIRI(_dataManager);
                        }
                        else
                        {
                            dest = new Table_SZAIRI_1(_dataManager);
                        }
                        break;
                    case "SZAKYO":
                        dest = new Table_SZAKYO(_dataManager);
                        break;
                    case "SZAHIS":
                        dest = new Table_SZAHIS(_dataManager);
                        break;
                    case "SZASUM":
                        dest = new Table_SZASUM(_dataManager);
                        break;
                    case "SZAIKA":
                        dest = new Table_SZAIKA(_dataManager);
                        break;
                    case "SZAKIN":
                        dest = new Table_SZAKIN(_dataManager);
                        break;
                    case "S01000":
                        dest = new Table_S01000(_dataManager);
                        break;
                    case "S010S0":
                        dest = new Table_S010S0(_dataManager);
                        break;
                    case "S010F1":
                        dest = new Table_S010F1(_dataManager);
                        break;
                    case "S010F2":
                        dest = new Table_S010F2(_dataManager);
                        break;
                    case "S02000":
                        dest = new Table_S02000(_dataManager);
                        break;
                    case "S03000":
                        dest = new Table_S03000(_dataManager);
                        break;
                    case "S030S0":
                        dest = new Table_S030S0(_dataManager);
                        break;
                    case "S04000":
                        dest = new Table_S04000(_dataManager);
                        break;
                    case "S040F0":
                        dest = new Table_S040F0(_dataManager);
                        break;
                    case "S04020":
                        dest = new Table_S04020(_dataManager);
                        break;
                    case "S05000":
                        dest = new Table_S05000(_dataManager);
                        break;
                    case "S050F0":
                        dest = new Table_S050F0(_dataManager);
                        break;
                    case "S06000":
                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            dest = new Table_S06000(_dataManager);
                        }
                        else
                        {
                            dest = new Table_S06000_1(_dataManager);
                        }
                        break;
                    case "S06000S":
                        dest = new Table_S06000S(_dataManager);
                        break;
                    case "S07000":
                        dest = new Table_S07000(_dataManager);
                        break;
                    case "S08000":
                        dest = new Table_S08000(_dataManager);
                        break;
                    case "S080S0":
                        dest = new Table_S080S0(_dataManager);
                        break;
                    case "S08400":
                        dest = new Table_S08400(_dataManager);
                        break;
                    case "S084S0":
                        dest = new Table_S084S0(_dataManager);
                        break;
                    case "S084F1":
                        dest = new Table_S084F1(_dataManager);
                        break;
                    case "S08300":
                        dest = new Table_S08300(_dataManager);
                        break;
                    case "S083S0":
                        dest = new Table_S083S0(_dataManager);
                        break;
                    case "S08800":
                        dest = new Table_S08800(_dataManager);
                        break;
                    case "S088S0":
                        dest = new Table_S088S0(_dataManager);
                        break;
                    case "S09000":
                        dest = new Table_S09000(_dataManager);
                        break;
                    case "S10000":
                        dest = new Table_S10000(_dataManager);
                        break;
                    case "S11000":
                        dest = new Table_S11000(_dataManager);
                        break;
                    case "S11200":
                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            dest = new Table_S11200(_dataManager);
                        }
                        else
                        {
                            dest = new Table_S11200_1(_dataManager);
                        }
                        break;
                    case "S11F10":
                        dest = new Table_S11F10(_dataManager);
                        break;
                    case "S11F20":
                        dest = new Table_S11F20(_dataManager);
                        break;
                    case "S11F30":
                        dest = new Table_S11F30(_dataManager);
                        break;
                    case "S11F41":
                        dest = new Table_S11F42(_dataManager);
                        break;
                    case "S12000":
                        Hantei_FormClose((int)DEFINE.S20);
                        dest = new Table_S12000(_dataManager);
                        // X_ACTIVEFORMNAME is set to the form key plus the "_SHINK" suffix. This
                        // is the same naming that Form_S11SubForm uses with IsMdiChildExistence
                        // and ActivateMdi.
                        _dataManager["X_ACTIVEFORMNAME"].S = "S12000_SHINK";
                        break;
                    case "S13000":
                        dest = new Table_S13000(_dataManager);
                        break;
                    case "SKYIKA":
                        dest = new Table_SKYIKA(_dataManager);
                        break;
                    case "SKYOFU":
                        dest = new Table_SKYOFU(_dataManager);
                        break;
                    case "S14000":
                        dest = new Table_S14000(_dataManager);
                        break;
                    case "S15000":
                        dest = new Table_S15000(_dataManager);
                        break;
                    case "S082A0":
                        dest = new FormSub.Table_S082A01(_dataManager);
                        break;
                    case "S08200":
                    case "S082S0":
                    case "S082F1":
                    case "S082F2":
                    case "S082F3":
                        BeforeSubFormShow();
                        dest = Form_S082SubForm(_dataManager, id_);
                        break;
                    case "S08200S":
                    case "S082S0S":
                    case "TEZ000S":
                        BeforeSubFormShow();
                        // The trailing letter only routes the call into this branch. Substring(0,
                        // 6) turns "S082S0S" into "S082S0" and "TEZ000S" into "TEZ000", so the
                        // sub-form builder receives the six-character base ID, and through ref so
                        // does the caller.
                        id_ = id_.Substring(0, 6);
                        dest = Form_S082SubForm(_dataManager, id_);
                        break;

                    case "S08500S":
                    case "S085S0S":
                    case "S085F1S":
                    case "TEZ000R":
                        BeforeSubFormShow();
                        // Same trimming for the S085 group: "TEZ000R" becomes "TEZ000" and
                        // "S085F1S" becomes "S085F1" before reaching Form_S085SubForm.
                        id_ = id_.Substring(0, 6);
                        dest = Form_S085SubForm(_dataManager, id_);
                        break;
                    case "S085A0":
                        dest = new FormSub.Table_S085A01(_dataManager);
                        break;
                    case "S08500":
                    case "S085S0":
                    case "S085F1":
                        BeforeSubFormShow();
                        dest = Form_S085SubForm(_dataManager, id_);
                        break;
                    case "S08220":
                    case "S0822S":
                    case "S08221":
                    case "S08222":
                        BeforeSubFormShow();
                        // The six-character IDs in this group are trimmed too. Substring(0, 6) on
                        // a six-character string returns it unchanged, so "S08220" passes through
                        // as is, while "S08220S" in the later group becomes "S08220".
                        id_ = id_.Substring(0, 6);
                        dest = Form_S0822SubForm(_dataManager, id_);
                        break;
                    case "S0822A":
                        dest = new FormSub.Table_S0822A1(_dataManager);
                        break;
                    case "S08220S":
                    case "S0822SS":
                    case "TEZ000P":
                        BeforeSubFormShow();
                        id_ = id_.Substring(0, 6);
                        dest = Form_S0822SubForm(_dataManager, id_);
                        break;
                    case "S11F21":
                    case "S11F23":
                    case "S11F40":
                        BeforeSubFormShow();
                        // Form_S11SubForm may change id_ to "SZAIRI" when its dialog returns the
                        // special key "-99". That new ID flows back to the caller through both ref
                        // parameters.
                        dest = Form_S11SubForm(_dataManager, ref id_);
                        break;
                    case "S084F1S":
                        BeforeSubFormShow();
                        // The select forms from here on are constructed directly rather than
                        // through a Form_*SubForm helper; this one and the next five still commit
                        // the active cell first.
                        dest = new FormSelectSub.FormS084F0Select1(_dataManager);
                        break;
                    case "S11F20S":
                        BeforeSubFormShow();
                        dest = new FormSelectSub.FormS11F21Select1(_dataManager);
                        break;
                    case "S11F23S":
                        BeforeSubFormShow();
                        dest = new FormSelectSub.FormS11F23Select(_dataManager);
                        break;
                    case "S11F23R":
                        BeforeSubFormShow();
                        dest = new FormSelectSub.FormS11F23KubunSelect(_dataManager);
                        break;
                    case "S11F40S":
                        BeforeSubFormShow();
                        dest = new FormSelectSub.FormS11F40Select1(_dataManager);
                        break;
                    case "S12000S":
                        BeforeSubFormShow();
                        dest = new FormSelectSub.FormS12000Select1(_dataManager);
                        break;
                    case "KSA000":
                        // KSA000, S11200S and S050F0S are created without BeforeSubFormShow, so a
                        // pending cell edit in the active child is not committed before they are
                        // built.
                        dest = new FormSelectSub.FormKSA000Select(_dataManager);
                        break;
                    case "S11200S":
                        dest = new FormSelectSub.FormS11200Select(_dataManager);
                        break;
                    case "S050F0S":
                        dest = new FormSub.Table_S05FHO(_dataManager);
                        break;
                    case "ISANBU":
                        dest = new Table_ISANBU(_dataManager);
                        break;
                    case "CRZ310":
                        dest = new Table_CRZ310(_dataManager);
                        break;
                    case "CRZ160":
                        dest = new Table_CRZ160(_dataManager);
                        break;
                    case "TEZ000":
                        // Recalculation runs first. If it leaves CalculateMain.IsCloseKoseiForm
                        // set, the break skips construction and null is returned, so no TEZ000
                        // window opens.
                        RecalculationProc();
                        if (CalculateMain.IsCloseKoseiForm)
                        {
                            break;
                        }
                        dest = new Table_TEZ000(_dataManager);
                        break;
                    case "MUL010":
                        BeforeSubFormShow();
                        dest = Form_MUL010SubForm(_dataManager);
                        break;
                    case "Z00000":
                        BeforeSubFormShow();
                        dest = Form_ZouyoSubForm( id_);
                        break;
                    case "KSB010":
                        BeforeSubFormShow();
                        dest = Form_BZouyoSubForm(id_);
                        break;
                    case "TEA068":
                        dest = new Table_TEA068(_dataManager);
                        break;
                    case "DCHECK":
                    case "ZCHECK":
                        // When camelSchemaClass is null no check runs; message M126 is shown with
                        // schemaCheckLoadErrorMessage as its argument, and the branch returns
                        // null.
                        if (camelSchemaClass != null)
                        {

                            // DCHECK always recalculates. ZCHECK recalculates only when
                            // CalculateMain.IsCalculateDBName is one of the four listed names; for
                            // any other name the check runs on the figures as they stand.
                            if (id_ == "DCHECK")
                            {
                                RecalculationProc();
                            }
                            else
                            {
                                switch (CalculateMain.IsCalculateDBName)
                                {
                                    case "KZYUZO":
                                    case "KZKIHO":
                                    case "KTOKUT":
                                    case "HTOTI1":
                                        RecalculationProc();
                                        break;
                                }

                            }

                            // A false result from BeforeSchemacheck lets the check proceed, and
                            // true shows SOZOKI056 instead. The pane is reset, the schema
                            // singleton's mode flag and dictionary are prepared, and the error tab
                            // pages are configured before the modal FormSchemaCheck_Sozok opens.
                            // The using block disposes the dialog after it closes, and the branch
                            // returns null either way.
                            if (!BeforeSchemacheck(id_))
                            {
                                SchemaCheckPaneForceOpenClose("", false, true);
                                // The same DCHECK-or-not flag goes to the schema singleton, the
                                // tab-page setup and the dialog constructor, so all three work in
                                // the same mode.
                                Sozok_Schema.IsSozok_Schema.IsSozok = (id_ == "DCHECK" ? true : false);
                                Sozok_Schema.IsSozok_Schema.SettingDictionary();



                                ucSchemaError1.SetTabPageSetting_Sozok(Sozok_Schema.IsSozok_Schema.IsErrorTabPages.ToArray(), (id_ == "DCHECK" ? true : false));
                                using (FormSchemaCheck_Sozok f = new FormSchemaCheck_Sozok(camelSchemaClass, _dataManager, camelSchemaIkkatsuCheck, id_ == "DCHECK" ? true : false))
                                {
                                    f.ShowDialog();

                                }
                            }
                            else
                            {
                                messageManagerKobetu.MessageShow("SOZOKI056");
                            }
                        }
                        else
                        {
                            messageManagerLambda.MessageShow("M126", new string[] { schemaCheckLoadErrorMessage });
                        }
                        break;
                    case "MPASSI":
                        // MPASSI switches the menu type to YourNumber, signs in with the Myna
                        // password type, rebuilds the MYNUM menu and updates item enabling; like
                        // the other M-prefixed IDs it opens no child.
                        MenuType = menuType.YourNumber;
                        SignInCloud(Hand.Fendevio.FendevioCipher.ForgetPasswordType.Myna);
                        SetMenuList("MYNUM", "マイナンバー");
                        MenuEnableSet();

                        break;
                    case "MNUMIN":

                        // Counts KSOZK11 rows whose C1 is not 0. The cast below expects an Int32,
                        // and the DBNull branch handles a null result. In both paths input is
                        // refused with SOZOKI074 when no such row exists and KZYUZO1 is empty. For
                        // example, a count of 0 with 0 KZYUZO1 rows stops here, while a count of 0
                        // with one KZYUZO1 row goes on to the dialog.
                        mynum_count1 = ((DB)_dataManager.T).KSOZK11.Compute("COUNT(VIEWIDX)", "C1<>0");
                        if (!(mynum_count1 is DBNull))
                        {
                            if ((Int32)mynum_count1 < 1 && ((DB)_dataManager.T).KZYUZO1.Rows.Count == 0)
                            {
                                messageManagerKobetu.MessageShow("SOZOKI074");
                                // This break leaves the switch, not only the if, so dest stays
                                // null and no child is returned.
                                break;
                            }
                        }
                        else
                        {
                            if (((DB)_dataManager.T).KZYUZO1.Rows.Count == 0)
                            {
                                messageManagerKobetu.MessageShow("SOZOKI074");
                                break;
                            }
                        }
                        


                        // A false result from PreProcessOpenMynumberInput ends the branch before
                        // events are switched off or the dialog is created.
                        if (!PreProcessOpenMynumberInput())
                        {
                            break;
                        }
                        // Data manager events are switched off while the modal
                        // MyNumberInputDialog1 runs and switched back on after ShowDialog returns.
                        // The dialog is owned by this form, uses the Lambda message manager, and
                        // has its ClearMynumberKey event routed to SetMyNumberKey.
                        _dataManager.InvokeEvent = false;
                        using (MyNumberInputDialog1 mf = new MyNumberInputDialog1(_dataManager, messageManagerKobetu, configManager.Setting.IsDebugMode))
                        {
                            mf.MessageMan = messageManagerLambda;
                            mf.Owner = this;
                            mf.ClearMynumberKey += new FormMyNumberBase.InvokeClearMynumberKey(SetMyNumberKey);
                            mf.ShowDialog();
                        }
                        _dataManager.InvokeEvent = true;
                        // 入力画面で変えたデータは保存できるようにする
                        ChangeSaveState();

                        break;
                    case "MPASSC":
                        // Password change and sign-out both rebuild the MYNUM menu after the
                        // action runs; neither opens a child, so null is returned.
                        ChangePassword();
                        SetMenuList("MYNUM", "マイナンバー");
                        break;

                    case "MPASSO":
                        SignOut();
                        SetMenuList("MYNUM", "マイナンバー");
                        break;
                }




            }
            catch (Exception eee_)
            {

                // Any exception from the branches ends up here. The message is read into ss_ and
                // dest is returned as it stood when the exception occurred, usually null.
                string ss_ = eee_.Message;
            }
            return dest;
        }

        /// <summary>
        /// Commits the cell being edited in the active MDI child by calling ExecuteLeaveCell on its
        /// Row. When there is no active child, the cast yields null and the Row access throws. That
        /// exception, and an invalid cast from a child that is not a FormMDIBase, is swallowed so
        /// the caller carries on.
        /// </summary>
        private void BeforeSubFormShow()
        {
            try
            {

                ((FormMDIBase)ActiveMdiChild).Row.ExecuteLeaveCell();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds a child directly from a row key, with no selection dialog, recalculation or
        /// BeforeSubFormShow. Key1_ is the lookup key for KSOZK1 and KZYUZO and is passed straight
        /// to the keyed constructors of the per-row tables. Apart from KKIHON, no X_SHINKOKUKUBUN
        /// check is made, so SZAIRI, S06000 and S11200 always get the first class here. IDs without
        /// a case and exceptions both give null.
        /// </summary>
        private FormMDIBase MakeMdiBase(string id_, int ViewIdx_, int Key1_, int Key2_)
        {
            FormMDIBase dest = null;
            try
            {
                switch (id_)
                {
                    case "KKIHON":
                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                        {
                            dest = new Table_HKIHON(_dataManager);
                        }
                        else
                        {
                            dest = new Table_HKIHON_1(_dataManager);
                        }
                        break;
                    case "KSOZK1":
                        DB.KSOZK11Row ksozk_;
                        // Key1_ is resolved to a KSOZK11 row through CalculateCommon. A missing
                        // row leaves dest null so nothing opens; otherwise the form is built from
                        // the row's C2.
                        ksozk_ = CalculateCommon.IsKSOZK11Row(_dataManager, Key1_);

                        if (ksozk_ != null)
                        {
                            dest = new Table_KSOZK1(_dataManager, ksozk_.C2);
                        }
                        break;
                    case "KZDIRS":
                        dest = new Table_KZDIRS(_dataManager,Key1_);
                        break;
                    case "KZTPS1":
                        dest = new Table_KZTPS1(_dataManager,Key1_);
                        break;
                    case "KZTPS2":
                        dest = new Table_KZTPS2(_dataManager,Key1_);
                        break;
                    case "SZAIRI":
                        dest = new Table_SZAIRI(_dataManager);
                        break;
                    case "S11F21":
                        dest = new Table_S11F21(_dataManager, Key1_);
                        break;
                    case "S010F2":
                        dest = new Table_S010F2(_dataManager);
                        break;
                    case "S04020":
                        dest = new Table_S04020(_dataManager);
                        break;

                    case "S06000":
                        dest = new Table_S06000(_dataManager);
                        break;
                    case "S07000":
                        dest = new Table_S07000(_dataManager);
                        break;
                    case "S08000":
                        dest = new Table_S08000(_dataManager);
                        break;
                    case "S09000":
                        dest = new Table_S09000(_dataManager);
                        break;

                    case "S10000":
                        dest = new Table_S10000(_dataManager);
                        break;
                    case "S11000":
                        dest = new Table_S11000(_dataManager);
                        break;
                    case "S11200":
                        dest = new Table_S11200(_dataManager);
                        break;

                    case "S13000":
                        dest = new Table_S13000(_dataManager);
                        break;
                    case "S14000":
                        dest = new Table_S14000(_dataManager);
                        break;
                    case "TEA068":
                        dest = new Table_TEA068(_dataManager);
                        break;
                    case "KZYUZO":
                        DB.KZYUZO1Row row_;
                        // Same lookup for KZYUZO1, but the form needs both C1 and C2 of the found
                        // row.
                        row_ = CalculateCommon.IsKZYUZO1Row(_dataManager, Key1_);

                        if (row_ != null)
                        {
                            dest = new Table_KZYUZO(_dataManager, row_.C1, row_.C2);
                        }
                        break;
                    case "KZDIRZ":
                        dest = new Table_KZDIRZ(_dataManager, Key1_);
                        break;
                    case "KZTPZ1":
                        dest = new Table_KZTPZ1(_dataManager, Key1_);
                        break;
                    case "KZTPZ2":
                        dest = new Table_KZTPZ2(_dataManager, Key1_);
                        break;
					case "HTOTI1":
						dest = new Table_HTOTI1(_dataManager, Key1_);
						break;
                    case "Z00000":
                        dest = new Table_Z00000(_dataManager, Key1_);
                        break;
                    case "KSB010":
                        dest = new Table_KSB010(_dataManager, Key1_);
                        break;
                }
            }
            catch
            {
            }
            return dest;
        }

        /// <summary>
        /// Opens the KSOZK1 or KZYUZO record chosen in FormKSozokSelect. Both IDs recalculate first
        /// so the dialog lists current figures. OK builds the form from the keys the dialog
        /// returned. Cancel recalculates again and refreshes the combo lists of an active
        /// FormMDIBaseSozok5 child. Any other result or an exception returns null, and the children
        /// are redrawn in every non-exception case.
        /// </summary>
        private FormMDIBase Form_KihonSubForm(DataManager D, ref string id_)
        {
            FormMDIBase f = null;
            int IsC1_ = 0, IsC2_ = 0;
            string IsC11_ = string.Empty;
            try
            {
                switch (id_)
                {
                    case "KSOZK1":
                        RecalculationProc();
                        break;
                    case "KZYUZO":
                        RecalculationProc();
                        break;
                }
                // IsC1_, IsC2_ and IsC11_ are filled only when the dialog returns OK; otherwise
                // they keep 0, 0 and string.Empty.
                DialogResult retVal = ShowFormKihonSelect(id_, ref IsC1_, ref IsC2_, ref IsC11_);
                if (retVal == DialogResult.OK)
                {
                    //相続人の名前を取得

                    switch (id_)
                    {
                        case "KSOZK1":
                            if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                            {
                                // KSOZK1 is keyed by IsC2_ alone, with IsC11_ assigned to IsName;
                                // KZYUZO below uses IsC1_ and IsC2_. Both KSOZK1 variants have
                                // IsName set through a Table_KSOZK1 cast.
                                f = new Table_KSOZK1(D, IsC2_);
                                ((Table_KSOZK1)f).IsName = IsC11_;
                            }
                            else
                            {
                                f = new Table_KSOZK2(D, IsC2_);
                                ((Table_KSOZK1)f).IsName = IsC11_;
                            }
                            break;
                        case "KZYUZO":
                            f = new Table_KZYUZO(D, IsC1_, IsC2_);
                            break;
                    }
                    // If ForceActiveForm has been disposed and the new form is of the same class,
                    // compared by type name, the new form takes its place so ForceActiveForm
                    // refers to a live window.
                    if (f.GetType().Name == ForceActiveForm.GetType().Name && ForceActiveForm.IsDisposed == true)
                    {
                        ForceActiveForm = f;
                    }
                }
                else if (retVal == DialogResult.Cancel)
                {
                    //選択画面でキャンセルされた時、計算をもとにもどす
                    RecalculationProc();

                    if (this.ActiveMdiChild != null)
                    {
                        if (this.ActiveMdiChild is FormMDIBaseSozok5)
                        {
                            ((FormMDIBaseSozok5)this.ActiveMdiChild).ChangeComboList();
                        }
                    }
                }
                // Runs after OK or Cancel; ShowFormKihonSelect has already redrawn in its finally
                // block, so the children are redrawn twice.
                this.RedrawMDIChildren();
            }
            catch
            {
            }
            return f;


        }

        /// <summary>
        /// Opens S11F21, S11F23 or S11F40 either directly or through ShowFormZaisanSelect. Direct
        /// opening needs the saved window setting, at least one SELECT1 row of the matching
        /// category, and camelItiranClick false. Otherwise the dialog decides the key, and a "-99"
        /// key from S11F21 or S11F40 redirects to the SZAIRI form and rewrites id_. Recalculation
        /// always happens first. Null is returned when no single row matches, when an existing
        /// window is activated instead, on cancel, or on error.
        /// </summary>
        private FormMDIBase Form_S11SubForm(DataManager D, ref string id_)
        {
            FormMDIBase f = null;
            DataRow[] rows;
            string IsKey_ = string.Empty;
            bool isM = true;
            bool isSubForm = true;

            int intType = 0;

            try
            {
                // isM is the window-form setting stored for this ID. It is read before
                // recalculation and decides, together with camelItiranClick, whether the dialog
                // can be skipped.
                isM = CalculateCommon.IsWindowFormConfig(D, id_);

                RecalculationProc();
                // intType maps the ID to its SELECT1 category: S11F21 is 1, S11F23 is 2, S11F40 is
                // 3. Any other ID leaves 0.
                switch (id_)
                {
                    case "S11F21":
                        intType = 1;
                        break;
                    case "S11F23":
                        intType = 2;
                        break;
                    case "S11F40":
                        intType = 3;
                        break;

                }

                rows = ((DB)D.T).SELECT1.Select("C1=" + intType.ToString());

                // With no SELECT1 row of that category, the direct path is disabled and the dialog
                // is told there is no sub-form. The setting is written back as false, so the next
                // call also reads false.
                if (rows.Length == 0)
                {
                    isM = false;
                    isSubForm = false;
                    CalculateCommon.IsWindowFormConfig(D, id_, false);
                }


                //２.選択画面で1レコードしかない場合は表示なしで開く処理

                if (isM == true && camelItiranClick == false)
                {
                    //ひとつめのレコードを自動で選択

                    SozokCommonCls.Set_SelectForm_Index(id_, 0);
                    // On the direct path the stored selection index is set to 0 and no dialog is
                    // shown. S11F21 needs exactly one SZAIRI1 row matching "C211=1 AND C201=1",
                    // and zero or several matches leave f null. S11F23 uses the S11F231 row with
                    // key 1, and S11F40 uses the same pattern on C411 and C401.
                    switch (id_)
                    {
                        case "S11F21":
                            rows = ((DB)D.T).SZAIRI1.Select("C211=1 AND C201=1");
                            if (rows.Length == 1)
                            {
                                // DEFINE.S17 and DEFINE.S36 are passed to Hantei_FormClose before
                                // the S11F21 form is built, and X_ACTIVEFORMNAME records it with
                                // the _SHINK suffix; S11F23 and S11F40 use S18 and S19 in place of
                                // S17.
                                Hantei_FormClose((int)DEFINE.S17);
                                Hantei_FormClose((int)DEFINE.S36);
                                f = new Table_S11F21(D, (int)rows[0]["C1"]);
                                _dataManager["X_ACTIVEFORMNAME"].S = "S11F21_SHINK";
                            }
                            break;
                        case "S11F23":
                            DB.S11F231Row row_ = CalculateCommon.IsS11F231Row(_dataManager, 1,true);
                            if (row_ != null)
                            {
                                Hantei_FormClose((int)DEFINE.S18);
                                Hantei_FormClose((int)DEFINE.S36);
                                f = new Table_S11F23(D, row_.C1);
                            }
                            break;
                        case "S11F40":
                            rows = ((DB)D.T).SZAIRI1.Select("C411=1 AND C401=1");
                            if (rows.Length == 1)
                            {
                                Hantei_FormClose((int)DEFINE.S19);
                                Hantei_FormClose((int)DEFINE.S36);
                                f = new Table_S11F40(D, (int)rows[0]["C1"]);
                                _dataManager["X_ACTIVEFORMNAME"].S = "S11F40_SHINK";
                            }
                            break;
                    }
                }
                else
                {
                    // On OK the dialog fills IsKey_, a string that is spliced into the row filters
                    // below; "-99" is handled as a special value for S11F21 and S11F40.
                    DialogResult retVal = ShowFormZaisanSelect(id_, intType, isSubForm, isM, ref IsKey_);
                    if (retVal == DialogResult.OK)
                    {
                        switch (id_)
                        {
                            case "S11F21":
                                // For "-99" the message is shown and id_ becomes "SZAIRI", which
                                // the caller sees through ref. An existing SZAIRI_SHINK window is
                                // activated and f stays null; otherwise a new SZAIRI form is built
                                // with the same X_SHINKOKUKUBUN choice as in MakeMdiBase.
                                if (IsKey_ == "-99")
                                {
                                    messageManagerKobetu.MessageShow("SOZOKI035");

                                    id_ = "SZAIRI";
                                    if (base.IsMdiChildExistence(id_ + "_SHINK") == true)
                                    {
                                        base.ActivateMdi(id_ + "_SHINK");
                                    }
                                    else
                                    {


                                        Hantei_FormClose((int)DEFINE.S16);
                                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                                        {
                                            f = new Table_SZAIRI(D);
                                        }
                                        else
                                        {
                                            f = new Table_SZAIRI_1(D);
                                        }
                                       
                                    }

                                }
                                else
                                {
                                    // IsKey_ is inserted as text: "3" gives the filter "C211=3 AND
                                    // C201=1". The form opens only if exactly one SZAIRI1 row
                                    // matches.
                                    rows = ((DB)D.T).SZAIRI1.Select("C211=" + IsKey_ + " AND C201=1");
                                    if (rows.Length == 1)
                                    {
                                        Hantei_FormClose((int)DEFINE.S17);
                                        Hantei_FormClose((int)DEFINE.S36);
                                        f = new Table_S11F21(D, (int)rows[0]["C1"]);
                                        _dataManager["X_ACTIVEFORMNAME"].S = "S11F21_SHINK";
                                    }
                                }

                                break;
                            case "S11F23":
                                // Convert.ToInt32 throws on a non-numeric IsKey_, and the outer
                                // catch then returns f as null.
                                DB.S11F231Row row_ = CalculateCommon.IsS11F231Row(_dataManager, Convert.ToInt32(IsKey_) ,true);
                                if (row_ != null)
                                {
                                    Hantei_FormClose((int)DEFINE.S18);
                                    Hantei_FormClose((int)DEFINE.S36);
                                    f = new Table_S11F23(D, row_.C1);
                                }
                                break;
                            case "S11F40":
                                if (IsKey_ == "-99")
                                {
                                    messageManagerKobetu.MessageShow("SOZOKI036");

                                    id_ = "SZAIRI";
                                    if (base.IsMdiChildExistence(id_ + "_SHINK") == true)
                                    {
                                        base.ActivateMdi(id_ + "_SHINK");
                                    }
                                    else
                                    {
                                        Hantei_FormClose((int)DEFINE.S16);
                                        if (_dataManager["X_SHINKOKUKUBUN"].S == "確定")
                                        {
                                            f = new Table_SZAIRI(D);
                                        }
                                        else
                                        {
                                            f = new Table_SZAIRI_1(D);
                                        }
                                    }

                                }
                                else
                                {
                                    rows = ((DB)D.T).SZAIRI1.Select("C411=" + IsKey_ + " AND C401=1");
                                    if (rows.Length == 1)
                                    {
                                        Hantei_FormClose((int)DEFINE.S19);
                                        Hantei_FormClose((int)DEFINE.S36);
                                        f = new Table_S11F40(D, (int)rows[0]["C1"]);
                                        _dataManager["X_ACTIVEFORMNAME"].S = "S11F40_SHINK";
                                    }
                                }
                                break;
                        }



                    }
                    else if (retVal == DialogResult.Cancel)
                    {
                        //選択画面でキャンセルされた時、計算をもとにもどす
                        RecalculationProc();
                    }

                    // Runs after any dialog result on the dialog path; the direct path above does
                    // not redraw here.
                    this.RedrawMDIChildren();
                }

            }
            catch
            {
            }
            return f;


        }

        /// <summary>
        /// Recalculates, shows FormZSozokSelect, and on OK opens Table_Z00000 for the returned
        /// IsC2_ key. Cancel recalculates again. Any other result, or an exception, returns null.
        /// </summary>
        private FormMDIBase Form_ZouyoSubForm(string IsID_)
        {
            FormMDIBase f = null;
            int IsC1_ = 0;
            int IsC2_ = 0;
            try
            {
                RecalculationProc();
                DialogResult retVal = ShowFormZouyoSelect(IsID_, ref IsC1_, ref IsC2_);
                if (retVal == DialogResult.OK)
                {

                    f = new Table_Z00000(_dataManager, IsC2_);

                }
                else if (retVal == DialogResult.Cancel)
                {
                    //選択画面でキャンセルされた時、計算をもとにもどす
                    RecalculationProc();
                }

                this.RedrawMDIChildren();
            }
            catch
            {
            }
            return f;


        }

        /// <summary>
        /// Same flow for KSB010: FormBSozokSelect chooses the record and Table_KSB010 is built from
        /// IsC2_ on OK.
        /// </summary>
        private FormMDIBase Form_BZouyoSubForm(string IsID_)
        {
            FormMDIBase f = null;
            int IsC1_ = 0;
            int IsC2_ = 0;

            try
            {
                RecalculationProc();
                DialogResult retVal = ShowFormBZouyoSelect(IsID_, ref IsC1_, ref IsC2_);
                if (retVal == DialogResult.OK)
                {

                    f = new Table_KSB010(_dataManager, IsC2_);
                }
                else if (retVal == DialogResult.Cancel)
                {
                    //選択画面でキャンセルされた時、計算をもとにもどす
                    RecalculationProc();
                }
                this.RedrawMDIChildren();
            }
            catch
            {
            }
            return f;


        }

        /// <summary>
        /// Shows the modal FormKSozokSelect for KSOZK1 or KZYUZO and returns its result, copying
        /// the chosen keys and name into the ref parameters only on OK. The pending edit is
        /// committed first. When camelItiranClick is set, the stored index is passed so the list
        /// reopens at the same position. The dialog's events are wired to this form's handlers, so
        /// recalculation, deletes, moves and report display inside it act on the main form. If an
        /// exception occurs, result keeps its last value: DialogResult.No if the dialog never
        /// returned.
        /// </summary>
        private DialogResult ShowFormKihonSelect(string IsID_, ref int IsC1_, ref int IsC2_, ref string IsC11_)
        {

            int _ndx = 0;
            DialogResult result = DialogResult.No;
            try
            {
                RowEditorLeaveCell();
                if (camelItiranClick == true)
                {
                    _ndx = SozokCommonCls.Get_SelectForm_Index(IsID_);
                }

                using (FormKSozokSelect fzm = new FormKSozokSelect(_dataManager, IsID_,_ndx))
                {

                    fzm.Hantei_FormClose += new FormSelectBase.Event_Hantei_FormClose(Hantei_FormClose);
                    fzm.RecalculationProc += new FormSelectBase.Event_RecalculationProc(RecalculationProc);
                    fzm.RecalculationProcs += new FormSelectBase.Event_RecalculationProcs(RecalculationProc);
                    fzm.DBRowEdit_Recalculation += DBRowEdit_Recalculation;
                    fzm.Before_Delete += Before_Delete;
                    fzm.After_Delete += After_Delete;
                    fzm.After_Delete_Zuzo += After_Delete_Zuzo;
                    fzm.Before_UpDown += _FormKSozokSelect_Before_UpDown;

                    fzm.TyouhyouShow += new FormSelectBase.Event_TyouhyouShow(TyouhyouShow);

                    // On OK the dialog's IsIndex is stored per ID with Set_SelectForm_Index;
                    // Get_SelectForm_Index reads it back on the next opening when camelItiranClick
                    // is set.
                    result = fzm.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        SozokCommonCls.Set_SelectForm_Index(IsID_, fzm.IsIndex);
                        IsC1_ = fzm.IsC1;
                        IsC2_ = fzm.IsC2;
                        IsC11_ = fzm.IsC11;
                    }
                }
                // The SHINK menu is restored and ChangeMenuList(true) applied whatever the dialog
                // returned, before the redraw in finally.
                SetMenuList("SHINK", "相続税申告書");
                ChangeMenuList(true);

                return result;
            }
            catch
            {

            }
            finally
            {
                this.RedrawMDIChildren();
            }

            return result;

        }
        /// <summary>
        /// Runs before the dialog moves a row up or down. KZYUZO passes DEFINE.S22 and S27 to
        /// Hantei_FormClose, and KSOZK1 passes S24 and S25. For every ID the schema check pane is
        /// then updated with both flags false.
        /// </summary>
        void _FormKSozokSelect_Before_UpDown(string IsID_)
        {
            switch (IsID_)
            {
                case "KZYUZO":
                    Hantei_FormClose((int)FormMainBase.DEFINE.S22);
                    Hantei_FormClose((int)FormMainBase.DEFINE.S27);
                    break;
                case "KSOZK1":
                    Hantei_FormClose((int)FormMainBase.DEFINE.S24);
                    Hantei_FormClose((int)FormMainBase.DEFINE.S25);
                    break;
            }
            SchemaCheckPaneForceOpenClose(IsID_,false, false);
        }
        /// <summary>
        /// Only S11F21 updates the schema check pane before a move; any other ID does nothing.
        /// </summary>
        void _FormZaisanSelect_Before_UpDown(string IsID_)
        {
            switch (IsID_)
            {
                case "S11F21":
                    SchemaCheckPaneForceOpenClose(IsID_,false, false);
                    break;
               

            }
        }

        /// <summary>
        /// 削除された後に呼ばれます。
        /// </summary>
        /// <param name="IsID_"></param>
        void _FormZaisanSelect_After_Delete(string IsID_,string[] values_)
        {
            // As with the move handler, only S11F21 updates the schema check pane after a delete;
            // other IDs do nothing.
            switch (IsID_)
            {
                case "S11F21":
                    SchemaCheckPaneForceOpenClose(IsID_,false, false);
                    break;
            

            }
    

        }

        /// <summary>
        /// Same flow as ShowFormKihonSelect, but for FormZSozokSelect. Only Hantei_FormClose is
        /// wired to the dialog, and the stored index is fetched before the pending edit is
        /// committed.
        /// </summary>
        private DialogResult ShowFormZouyoSelect(string IsID_, ref int IsC1_, ref int IsC2_)
        {
            int _ndx = 0;
            DialogResult result = DialogResult.No;
            try
            {
                //前回選択していたものの情報があれば、取得
                if (camelItiranClick == true)
                {
                    _ndx = SozokCommonCls.Get_SelectForm_Index(IsID_);
                }

                //選択中のレコードを確定させる
                RowEditorLeaveCell();

                using (FormZSozokSelect fz = new FormZSozokSelect(_dataManager, _ndx))
                {
                    fz.Hantei_FormClose += new FormSelectBase.Event_Hantei_FormClose(Hantei_FormClose);
                    result = fz.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        //戻ってきた時のために、今の位置を記録しておく
                        SozokCommonCls.Set_SelectForm_Index(IsID_, fz.IsIndex);

                        IsC1_ = fz.IsC1;
                        IsC2_ = fz.IsC2;
                    }
                }
                SetMenuList("SHINK", "相続税申告書");
                ChangeMenuList(true);

                return result;
            }
            catch
            {

            }
            finally
            {
                this.RedrawMDIChildren();
            }

            return result;

        }

        /// <summary>
        /// Same flow again for FormBSozokSelect, but no dialog events are wired, so nothing inside
        /// that dialog calls back into the main form.
        /// </summary>
        private DialogResult ShowFormBZouyoSelect(string IsID_, ref int IsC1_, ref int IsC2_)
        {
            int _ndx = 0;
            DialogResult result = DialogResult.No;
            try
            {
                //前回選択していたものの情報があれば、取得
                if (camelItiranClick == true)
                {
                    _ndx = SozokCommonCls.Get_SelectForm_Index(IsID_);
                }

                //選択中のレコードを確定させる
                RowEditorLeaveCell();

                using (FormBSozokSelect fz = new FormBSozokSelect(_dataManager, _ndx))
                {
                    result = fz.ShowDialog();
                    if (result == DialogResult.OK)
                    {
                        //戻ってきた時のために、今の位置を記録しておく
                        SozokCommonCls.Set_SelectForm_Index(IsID_, fz.IsIndex);

                        IsC1_ = fz.IsC1;
                        IsC2_ = fz.IsC2;
                    }
                }
                SetMenuList("SHINK", "相続税申告書");
                ChangeMenuList(true);


                return result;
            }
            catch
            {

            }
            finally
            {
                this.RedrawMDIChildren();
            }

            return result;

        }

        /// <summary>
        /// Ｊ関係を閉じる
        /// </summary>
        /// <param name="Jyoken_"></param>
        void _FormZSozokSelect_Before_Click(int Jyoken_)
        {
            // A Jyoken_ of 1 also passes DEFINE.S34 to Hantei_FormClose; S23 is passed for every
            // value, and after S34 when both apply.
            if (Jyoken_ == 1)
            {
                Hantei_FormClose((int)DEFINE.S34);
            }
            Hantei_FormClose((int)DEFINE.S23);
        }
        #endregion
    }
}
