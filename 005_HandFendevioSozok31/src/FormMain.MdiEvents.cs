/*
 * Manages MDI child forms: each child is given its name, tab caption and event hookups, and
 * activation, deactivation and closing are coordinated so that leaving certain screens can run a
 * data check and pull focus back to the form just left. mdi__Deactivate records the form to return
 * to in ForceActiveForm, and mdi__Activated or ultraTabbedMdiManager1_TabActivated later
 * re-activates it and clears the field. isTyohyoShowing is a shared re-entry guard around each
 * check or forced activation, because activating a form raises these same events again.
 * isMDIClosing and iseCancel carry the outcome of a close from mdi__FormClosing to CloseMdiChild
 * and are reset in mdi__Disposed. ChangeMenuList chooses a menu mode from the active child's Name,
 * whose "id_kubun" format is set in SettingMdiDialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Security.Cryptography;

using Infragistics.Win;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinToolbars;
using System.Net.Sockets;

using Hand.Fendevio.Lambda;
using Hand;
using Hand.Fendevio.Sozok31.FormDebug;
using Hand.Fendevio.Sozok31.FormSub;

namespace Hand.Fendevio.Sozok31
{
	public partial class FormMain:FormMainBase
	{
		/// <summary>
		/// Returns the tab caption: a fixed label for known id_ values within kubun_, otherwise
		/// text_ unchanged. A kubun_ outside the listed groups hits the outer default and returns
		/// string.Empty, e.g. ("ABC", "FOO", "x") gives "". Any exception is swallowed and the
		/// current str is returned.
		/// </summary>
		private string TabTextName(string id_, string kubun_, string text_)
		{
			string str = string.Empty;
			try
			{
				//===================================================================
				//name.Text調整：
				//基本項目
				//===================================================================

				switch (kubun_)
				{
					case "KIHON":
						switch (id_)
						{
							case "KZYUZO":	str = "受贈者情報";		break;
							case "KZDIRS":	str = "代理権限証書（相続）"; break;
							case "KZTPS1":	str = "33条の2①の書面（相続）"; break;
							case "KZTPS2":	str = "33条の2②の書面（相続）"; break;
							case "KZDIRZ":	str = "代理権限証書（贈与）"; break;
							case "KZTPZ1":	str = "33条の2①の書面（贈与）"; break;
							case "KZTPZ2":	str = "33条の2②の書面（贈与）"; break;

							// These three ids pass text_ through explicitly, which is the same
							// result the default branch gives.
							case "KKIHON":	str = text_;		break;
							case "KSOZK1":	str = text_;		break;
							case "KZKIHO":	str = text_;		break;
							default: str = text_; break;
						}
						break;

					//===================================================================
					//name.Text調整：
					//評価
					//===================================================================

					case "HYOKA":
						// Evaluation screens: ten ids get fixed labels and any other id keeps
						// text_.
						switch (id_)
						{
							case "HTOTI1":	str = "土地等の評価";	break;
							case "HSYAK1":	str = "定期借地権等の評価";	break;
							case "HNOUTI":	str = "市街地農地等の評価";	break;
							case "HEIGYO":	str = "営業権の評価";	break;
							case "HZYOZY":	str = "上場株式の評価";	break;
							case "HTENTO":	str = "店頭銘柄他の評価";	break;
							case "HHZ000":	str = "取引相場のない株式の評価";	break;
							case "HTEIKI":	str = "定期金に関する権利の評価";	break;
							case "HYOKIN":	str = "定期預金等の評価";	break;
							case "HSANRI":	str = "山林・森林の立木の評価";	break;
							default: str = text_; break;
						}
						break;

					//===================================================================
					//name.Text調整：
					//SHINK 法定様式
					//===================================================================

					case "SHINK":
						// S11F20 and S11F11 both yield "第11表付表2", so two forms can show the same
						// caption while their Names, and so their menu modes, still differ.
						switch (id_)
						{
							case "SZAIRI": str = "財産リスト";		break;
							case "S01000": str = "第1表";		break;
							case "S010F1": str = "第1表付表1";	break;
							case "S010F2": str = "第1表付表2";	break;
							case "S010S0": str = "第1表（修正）";	break;
							case "S02000": str = "第2表";		break;
							case "S03000": str = "第3表";		break;
							case "S030S0": str = "第3表・第8表2（修正）";	break;
							case "S04000": str = "第4表";		break;
							case "S040F0": str = "第4表付表";	break;
							case "S08800": str = "第8の8表";	break;
							case "S088S0": str = "第8の8表（修正）";	break;
							case "S11F20": str = "第11表付表2";	break;
							case "S04020": str = "第4表の2";	break;
							case "S05000": str = "第5表";		break;
							case "S050F0": str = "第5表付表";	break;
							case "S06000": str = "第6表";		break;
							case "S07000": str = "第7表";		break;
							case "S08000": str = "第8表";		break;
							case "S080S0": str = "第8表（修正）";	break;
							case "S08200": str = "第8の2表";	break;
							case "S082S0": str = "第8の2表（修正）";	break;
							case "S08500": str = "第8の4表";	break;
							case "S085S0": str = "第8の4表（修正）";	break;
							case "S085F1": str = "第8の4表付表";	break;
							case "S082F1": str = "第8の2表付表1";	break;
							case "S082F2": str = "第8の2表付表2";	break;
							case "S082F3": str = "第8の2表付表3";	break;
							case "S08220": str = "第8の2の2表";	break;
							case "S0822S": str = "第8の2の2表（修正）";	break;
							case "S08221": str = "第8の2の2表付表1";	break;
							case "S08222": str = "第8の2の2表付表2";	break;
							case "S08400": str = "第8の3表";	break;
							case "S084S0": str = "第8の3表（修正）";	break;
							case "S084F1": str = "第8の3表付表";	break;
							case "S08300": str = "第8の7表";	break;
							case "S083S0": str = "第8の7表（修正）";	break;
							case "S09000": str = "第9表";		break;
							case "S10000": str = "第10表";		break;
							case "S11000": str = "第11表";		break;
							case "S11200": str = "第11の2表";	break;
							case "S11F10": str = "第11表付表2の2";	break;
							case "S11F11": str = "第11表付表2";	break;
							case "S11F21": str = "第11表付表1";	break;
							case "S11F23": str = "第11表付表1別表1";	break;
							case "S11F30": str = "第11表付表3";	break;
							case "S11F40": str = "第11表付表4　特定森林";	break;
							case "S11F41": str = "第11表付表4　特定受贈森林";	break;
							case "S12000": str = "第12表";		break;
							case "S13000": str = "第13表";		break;
							case "S14000": str = "第14表";		break;
							case "S15000": str = "第15表";		break;
							default: str = text_; break;
						}
						break;

					//===================================================================
					//name.Text調整：
					//ZOUYO　贈与セット
					//===================================================================

					case "OTHER":
					// Both groups always use the caller's text_ with no lookup.
					case "ZOUYO":
						str = text_;
						break;

					//===================================================================
					//name.Text調整：
					//native
					//===================================================================

					case "DENSHI":
						// Only TEA068 has a fixed label in this group.
						if (id_ == "TEA068")		str = "送信票";
						else str = text_;
						break;
					// Leaves str as string.Empty, so the child's tab caption will be empty.
					default: break;

				}
			}
			catch { }
			return str;
		}

		/// <summary>
		/// Menu state and tree selection are refreshed before the child re-syncs its own state, so
		/// both reflect the newly active form.
		/// </summary>
		private void FormMain_MdiChildActivate(object sender, EventArgs e)
		{
			MenuEnableSet();
			TreeActive();
			// 上書きなどは替えた画面のカーソルのあるセルに合わせる（前の画面のまま残さない）。キーもカーソルのあるセルに
			if (this.ActiveMdiChild is FormMDIBase)
			{
				((FormMDIBase)this.ActiveMdiChild).StateChange();
				((FormMDIBase)this.ActiveMdiChild).FocusActiveCell();
			}
		}

		/// <summary>
		/// Only when the tabbed MDI manager is disabled or there are several tab groups does this
		/// consume ForceActiveForm. The guard stops re-entry, since ActivateMdiChild raises this
		/// event again. The form's Activated handler is called directly because activating it from
		/// here does not run that handler itself.
		/// </summary>
		private void mdi__Activated(object sender, EventArgs e)
		{
			if (ultraTabbedMdiManager1.Enabled == false || ultraTabbedMdiManager1.TabGroups.Count > 1)
			{
				if (isTyohyoShowing == true) return;

				if (ForceActiveForm != null)
				{
					isTyohyoShowing = true;
					try
					{
						var action_form = ForceActiveForm;
						if (action_form.IsDisposed == false)
						{
							action_form.Focus();
							this.ActivateMdiChild(action_form);
							action_form.BringToFront();
							(this.ActiveMdiChild as FormMDIBase).FormMDIBase_Activated(this.ActiveMdiChild, null);
							sender = this.ActiveMdiChild;
						}

						// Cleared even when the stored form was disposed, so a disposed form is
						// never retried.
						ForceActiveForm = null;
						// Modified is saved and restored around the flag write, so setting
						// SOZOKDataCheck_EndFlag leaves the document's modified state unchanged.
						bool modified = _dataManager.Modified;
						if (_dataManager["SOZOKDataCheck_OnMouseDownFlag"].B == true)
							_dataManager["SOZOKDataCheck_EndFlag"].B = true;

						_dataManager.Modified = modified;
					}
					finally
					{
						isTyohyoShowing = false;
					}
				}
			}
			// Skipped only when the re-entry guard returned early.
			MenuEnableSet();
		}

		private void mdi__Deactivate(object sender, EventArgs e)
		{
			// Cleared by any path that defers work to a forced re-activation; RecalculationProc
			// runs at the end only if it stays true.
			bool isExeRecalculationProc = true;
			// True when the form losing focus and the newly active child are the same list type,
			// i.e. switching between two list tabs in different groups.
			var isRecalcSZAIRITabs = (    (ActiveMdiChild is Table_SZAIRI    && sender is Table_SZAIRI) 
									   || (ActiveMdiChild is Table_SZAIRI_1 && sender is Table_SZAIRI_1));

			// On these list-to-list switches the flags alternate. The first one only sets
			// isNotMessage039_2. The second sets isNotMessage039, resets the toggle, sends focus
			// back to sender and skips recalculation.
			if (ultraTabbedMdiManager1.TabGroups.Count > 1 && isRecalcSZAIRITabs
				&& !mdiTabGroupFlag && !_dataManager[(object)"SOZOKDataCheck_OnMouseDownFlag"].B)
			{
				//ＳＺＡＩＲＩへの切り替え時
				if (!this.isNotMessage039_2)
				{
					this.isNotMessage039_2 = true;
				}
				else 
				{
					this.isNotMessage039 = true;
					this.isNotMessage039_2 = false;
					ForceActiveForm = sender as Form;
					isExeRecalculationProc = false;    
				}
			}

			// The main check runs only when tabbed MDI is disabled or several groups exist and the
			// deactivation is not caused by a tab-group move.
			if (ultraTabbedMdiManager1.Enabled == false || (ultraTabbedMdiManager1.TabGroups.Count > 1 && mdiTabGroupFlag == false))
			{
				// Skipped while another check is in progress, while a child is closing, when
				// deactivation messages are suppressed, or while the list is being shown from a
				// message.
				if (isTyohyoShowing == false && isMDIClosing == false && !isNotDeactiveMessage && isShowingSZAIRIfromMessage == false)
				{
					isTyohyoShowing = true;
					try
					{
						// If the newly active child needs a check, sender is kept as the form to
						// return to, unless one is already pending or IsActivatedForceForm is set.
						if (IsNeedCheckProc(ActiveMdiChild, true, true, false, false))
						{
							if (!IsActivatedForceForm && ForceActiveForm == null)
								ForceActiveForm = sender as Form;

							IsActivatedForceForm = false;
							// Moving from KSOZK1 or KSOZK2 to the list in a multi-group layout
							// sets isNotMessage039.
							if (ultraTabbedMdiManager1.TabGroups.Count > 1)
							{
								if ((ActiveMdiChild is Table_SZAIRI || ActiveMdiChild is Table_SZAIRI_1) &&
									(sender is Table_KSOZK1 || sender is Table_KSOZK2))
								{
									this.isNotMessage039 = true;
								}
							}
							isExeRecalculationProc = false;
						}
						else
						{
							// With no check needed the list toggle restarts, so the next list
							// switch begins at its first step again.
							isNotMessage039_2 = false;
						}
						// Runs whether or not a check was needed.
						MdiChildAfterCloseProc();
					}
					finally
					{
						isTyohyoShowing = false;
					}
				}
			}

			if (isExeRecalculationProc && ForceActiveForm == null)
				RecalculationProc();

			// One-shot flag: every deactivation clears it, so it affects only the deactivation
			// that follows it being set.
			mdiTabGroupFlag = false;
		}

		/// <summary>
		/// The dock manager's navigator window is never shown.
		/// </summary>
		private void ultraDockManager1_BeforeNavigatorDisplayed(object sender, BeforeNavigatorDisplayedEventArgs e)
		{
			e.Cancel = true;
		}


		private void ultraTabbedMdiManager1_TabActivated(object sender, MdiTabEventArgs e)
		{
			if (e.Tab.Form is Table_KSOZK1 && isShowingSZAIRIfromMessage == true)
			{	//ごり　ＤＰ・ＳＺＡＩＲＩ（リスト・SHINK）　移動直後だとすやずやしない可能性があるので・・
				isShowingSZAIRIfromMessage = false;
				RedrawMDIChildren();
			}

			// Forced re-activation below applies only to the tabbed MDI manager.
			if (ultraTabbedMdiManager1.Enabled == false) return;

			if (ForceActiveForm != null)
			{
				// BeginUpdate/EndUpdate bracket the re-activation, and finally ensures EndUpdate
				// runs even if activation throws.
				ultraTabbedMdiManager1.BeginUpdate();
				try
				{
					if (this.ActiveMdiChild != ForceActiveForm &&
						ForceActiveForm.Disposing == false)
					{
						this.ActivateMdiChild(ForceActiveForm);
					}
					// Cleared whether or not activation was needed, so each forced form is handled
					// once.
					ForceActiveForm = null;
					(this.ActiveMdiChild as FormMDIBase).FormMDIBase_Activated(this.ActiveMdiChild, null);
				}
				finally
				{
					ultraTabbedMdiManager1.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Prepares a new child before it is shown. Name becomes id_ + "_" + kubun_, e.g. "S05000"
		/// and "SHINK" give "S05000_SHINK", the key ChangeMenuList switches on. Handlers are added
		/// with +=, so calling this twice on one form subscribes twice.
		/// </summary>
		public void SettingMdiDialog(FormMDIBase mdi_, string id_, string kubun_, string text_)
		{
			mdi_.SuspendLayout();
			mdi_.ControlScroll();

			mdi_.Name = id_ + "_" + kubun_;
			mdi_.Text = TabTextName(id_, kubun_, text_);
			mdi_.DialogFormMainBase = this;
			mdi_.MessageMan = messageManagerKobetu;

			mdi_.ChangeOverWriteState += new FormMDIBase.InvokeChangeState(Dummy_ExecuteChangeOverWriteState);
			mdi_.ChangeSelectComboBox += new FormMDIBase.InvokeChangeState(this.ChangeSelectComboBox);
			mdi_.ChangeRowEditState += new FormMDIBase.InvokeChangeRowsEditState(this.ChangeRowEditState);
			mdi_.ChangeCellEditState += new FormMDIBase.InvokeChangeCellEditState(base.ChangeCellEditState);
			mdi_.ChangeSaveState += new FormMDIBase.InvokeChangeSaveState(this.ChangeSaveState);

			mdi_.KeyDown += new KeyEventHandler(mdi_KeyDown);
			// A FormMDIBaseSozokSubForm1 child handles its own page changes; every other child
			// reports them to this form.
			if (mdi_ is FormMDIBaseSozokSubForm1)
				mdi_.ChangePageState += new FormMDIBase.InvokeChangePageState((mdi_ as FormMDIBaseSozokSubForm1).ChangePageState);
			else
                mdi_.ChangePageState += new FormMDIBase.InvokeChangePageState(this.ChangePageState);

			mdi_.Icon = this.Icon;
			mdi_.CalcColor = configManager.Setting.ColorIndex;
			mdi_.SetContextMenuStrip(this.contextMenuStrip1);
			mdi_.ResumeLayout();
		}

		/// <summary>
		/// The overwrite tool is enabled only when overwrite applies and the data is not read-only;
		/// its checked state is then synced. SettingFlg is true only during that assignment, on
		/// SozokCommonCls.camelFormMDIBaseSozokSubForm1 if set, otherwise on
		/// camelFormMDIBaseSozokSubForm.
		/// </summary>
		private void Dummy_ExecuteChangeOverWriteState(bool overWrite_)
		{
			MenuEnableSetSub("上書き", overWrite_ && _dataManager.IsReadOnly == false);

			if (SozokCommonCls.camelFormMDIBaseSozokSubForm1 != null)
			{
				(SozokCommonCls.camelFormMDIBaseSozokSubForm1 as FormMDIBaseSozokSubForm).SettingFlg = true;
				(base.Toolbars.Tools["上書き"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = IsOverWriteState();
				(SozokCommonCls.camelFormMDIBaseSozokSubForm1 as FormMDIBaseSozokSubForm).SettingFlg = false;
			}
			else if (SozokCommonCls.camelFormMDIBaseSozokSubForm != null)
			{
				(SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).SettingFlg = true;
				(base.Toolbars.Tools["上書き"] as Infragistics.Win.UltraWinToolbars.StateButtonTool).Checked = IsOverWriteState();
				(SozokCommonCls.camelFormMDIBaseSozokSubForm as FormMDIBaseSozokSubForm).SettingFlg = false;
			}
		}

		/// <summary>
		/// Resets both close flags to false, so the next close cycle starts without a leftover
		/// cancel.
		/// </summary>
		private void mdi__Disposed(object sender, EventArgs e)
		{
			isMDIClosing = false;
			iseCancel = false;
		}

		/// <summary>
		/// If a check is already running, the close proceeds without one. Otherwise IsNeedCheckProc
		/// decides whether to cancel; a cancel sets iseCancel for CloseMdiChild and undoes
		/// isMDIClosing.
		/// </summary>
		private void mdi__FormClosing(object sender, FormClosingEventArgs e)
		{
			isMDIClosing = true;
			IsFormDebug.EventLogAdd("mdi__FormClosing  -  " + (sender as FormMDIBase).Name);

			if (isTyohyoShowing == false)
			{
				isTyohyoShowing = true;
				try
				{
					e.Cancel = IsNeedCheckProc(sender as Form, true, false, true, false);
					if (e.Cancel == true)
					{
						iseCancel = true;
						isMDIClosing = false;
					}
					MdiChildAfterCloseProc();
				}
				finally
				{
					isTyohyoShowing = false;
				}
			}
		}

		/// <summary>
		/// Calls Before_CloseMdiChild, then closes children in MdiChildren order and stops at the
		/// first cancel. Returns false if any child remains; returns true otherwise, including when
		/// an exception is caught.
		/// </summary>
		public override bool CloseMdiChild()
		{
			try
			{
				Before_CloseMdiChild();

				foreach (var frm in MdiChildren)
				{
					frm.Close();
					if (iseCancel == true) break; //"キャンセル"ボタンが押された
				}
				if (MdiChildren.Length > 0)
				{
					return false;
				}
			}
			catch { }
			return true;
		}

		/// <summary>
		/// While camelItiranClick is set, nothing changes. With no active child, only the four data
		/// menu items change. Any exception is swallowed.
		/// </summary>
		public void ChangeMenuList(bool enableFlag_)
		{
			try
			{
				if (camelItiranClick == true) return;

				this.Toolbars.Tools["Mデータ処理"].SharedProps.Enabled = enableFlag_;
				this.Toolbars.Tools["Mデータ選択"].SharedProps.Enabled = enableFlag_;
				contextMenuStrip1.Items["Toolデータ選択"].Enabled = enableFlag_;
				contextMenuStrip1.Items["Toolデータ処理"].Enabled = enableFlag_;

				FormMDIBase camelTableController = (FormMDIBase)ActiveMdiChild;
				if (camelTableController == null) return;

				string showingKigou = camelTableController.Name;

				switch (showingKigou)
				{
					case "SZAIRI_SHINK": MenuEnableControl(1); break;

					case "KSOZK1_KIHON":
					case "KZYUZO_KIHON":
					case "KZDIRS_KIHON":
					case "KZTPS1_KIHON":
					case "KZTPS2_KIHON":
					case "KZDIRZ_KIHON":
					case "KZTPZ1_KIHON":
					case "KZTPZ2_KIHON":

					case "S11F21_SHINK":
					case "S11F40_SHINK":

					case "HTOTI1_HYOKA":
					case "HSYAK1_HYOKA":
					case "HNOUTI_HYOKA":
					case "HEIGYO_HYOKA":
					case "HTEIKI_HYOKA":

					case "Z00000_ZOUYO":
					case "KSB010_ZOUYO":
						MenuEnableControl(2);
						break;
					case "S084F1_SHINK":
					case "CRZ310_OTHER":
					case "CRZ160_OTHER":
						MenuEnableControl(3);
						break;
					case "ISANBU_OTHER":
						MenuEnableControl(4);
						break;
					case "S050F0_SHINK":
						MenuEnableControl(5);
						break;

					case "S08200_SHINK":
					case "S082S0_SHINK":
					case "S082F1_SHINK":
					case "S082F2_SHINK":
					case "S082F3_SHINK":
					case "S08220_SHINK":
					case "S0822S_SHINK":
					case "S08221_SHINK":
					case "S08222_SHINK":
						MenuEnableControl(6);
						break;

					case "S08500_SHINK":
					case "S085S0_SHINK":
					case "S085F1_SHINK":
						MenuEnableControl(13);
						break;

					case "S11F23_SHINK":
						MenuEnableControl(7);
						break;

					case "S12000_SHINK":
						MenuEnableControl(8);
						break;

					// Mode depends on the selected tab: index 4 gives 9, any other index gives 12.
					// A form with this Name but a different type sets no mode.
					case "HHZ000_HYOKA":

						if (camelTableController is Table_HHZ000)
						{
							int tabIndex = (int)(camelTableController as Table_HHZ000).IsSelectTab;
							if (tabIndex == 4)
								MenuEnableControl(9);
							else
								MenuEnableControl(12);
						}
						break;

					case "TEZ000_OTHER":
						if (camelTableController is Table_TEZ000)
						{
							// Tabs C104 and C107 share mode 6 with the 第8の2表 forms, C106 shares 13
							// with the 第8の4表 forms, and any other key gives 10.
							switch ((camelTableController as Table_TEZ000).IsSelectTabKey)
							{
								case "C104":
								case "C107":
									MenuEnableControl(6);
									break;
								case "C106":
									MenuEnableControl(13);
									break;
								default:
									MenuEnableControl(10);
									break;
							}
						}
						break;

					case "MUL010_OTHER":
						if (camelTableController is Table_MUL010)
						{
							// Tab 0 gives 14 and tab 1 gives 15; any other value leaves the menu
							// mode unchanged.
							switch ((camelTableController as Table_MUL010).IsSelectTab)
							{
								case 0: MenuEnableControl(14); break;
								case 1: MenuEnableControl(15); break;
							}
						}
						break;

					// Any name not listed, including children whose kubun_ fell outside
					// TabTextName's groups, gets mode 0.
					default: MenuEnableControl(0); break;
				}
			}
			catch { }
		}


	}
}
