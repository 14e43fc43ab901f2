/*
 * Routes every toolbar click of the main window to the matching action: file operations, backup
 * and restore, printing and print preview, print settings, record navigation, sub-form tools,
 * debug tools and a system-information dump. The click handler first logs the tool key and lets
 * the base class or a pre-check consume the click, then runs a second switch on the same key for
 * the local actions. Print paths share the static PrintSozoku.IsActived guard so only one print or
 * preview runs at a time. The form-level flags isTyohyoShowing, isDataSelecting and isItiranClick
 * are set around the work and restored in finally blocks.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31.Print;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.FendevioCommon2;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using Hand.Fendevio.Sozok31.FormDebug;

namespace Hand.Fendevio.Sozok31
{
	public partial class FormMain : FormMainBase
	{
		/// <summary>
		/// ツールクリックイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void ultraToolbarsManager1_ToolClick(object sender, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			// The flag is set just before the tab-display tool's check state is reverted below, so
			// the next click that reaches here is consumed once and the flag cleared; this runs
			// before the wait cursor is set, so the cursor is left untouched.
			if (throughToolClick)
			{
				throughToolClick = false;
				return;
			}

			// Saved so the finally block can put the flag back to its value before this click,
			// whatever the branches below set it to.
			bool oldTyohyoShowing = isTyohyoShowing;
			Cursor = Cursors.WaitCursor;
			try
			{
				IsFormDebug.EventLogAdd("ultraToolbarsManager1_ToolClick  -  " + e.Tool.Key);
				// Keys that IsTyohyo accepts skip the pre-check and mark a form as showing; for
				// any other key a true result from the check method ends the click with no further
				// action.
				if (IsTyohyo(e.Tool.Key) == true)
				{
					isTyohyoShowing = true;
				}
				else if (this.ultraToolbarsManager1_ToolClick_Check(e.Tool.Key))
				{
					return;
				}

				// Tab display cannot be toggled while child windows are open: a message is shown
				// and the tool's check state is flipped back, with throughToolClick absorbing the
				// resulting event.
				if ((e.Tool.Key == "タブ表示") && (MdiChildren.Length > 0))
				{
					messageManagerKobetu.MessageShow("SOZOKI055");
					throughToolClick = true;
					((Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool).Checked = !((Infragistics.Win.UltraWinToolbars.StateButtonTool)e.Tool).Checked;
					return;
				}
				else if ((e.Tool.Key == "タブ表示") && (MdiChildren.Length == 1))
				{
					try
					{
						Form dummy_form = new Form();
						dummy_form.FormBorderStyle = FormBorderStyle.FixedDialog;
						dummy_form.MdiParent = this;
						dummy_form.Show();
						base.ultraToolbarsManager1_ToolClick(sender, e);
						dummy_form.Close();
					}
					catch
					{
					}
				}
				else
				{
					// Keys not handled above go to the base handler first; after a save, a
					// follow-up message is shown.
					base.ultraToolbarsManager1_ToolClick(sender, e);
					if (e.Tool.Key == "保存")
					{
						ShowMessageAfterSave();
					}
				}

				// The three print keys recalculate before the print case in the next switch, so
				// they print from freshly computed values.
				switch (e.Tool.Key)
				{
					case "OCR印刷（相続税）":
					case "OCR印刷（贈与税）":
					case "遺産分割協議書印刷":
						RecalculationProc();
						break;
				}

				switch (e.Tool.Key)
				{
					case "新規作成":
						ShowKihonJohoTable();
						break;
					case "開く":
						using (FormOpen formOpen = new FormOpen())
						using (DialogPropertyEdit propertyEdit = new DialogPropertyEdit())
						{
							// Before_Open runs whether or not the open dialog succeeded; the
							// basic-info table is shown only on success.
							if (this.FormOpenShowProc(formOpen, "データを開く", "02", propertyEdit))
							{
								ShowKihonJohoTable();
							}
							Before_Open();
						}
						break;
					case "データ変換":
						using (FormConvert formConvert = new FormConvert(ConvertType.変換))
						using (DialogPropertyEdit propertyEdit = new DialogPropertyEdit())
						{
							this.FormKurikoshiShowProc(formConvert, new ConvertProc(ConvertMain.NewHenkan), "前年度データ読込", "04-3", propertyEdit);
						}
						break;
					case "修正申告データ作成":
						using (FormConvert formConvert = new FormConvert(ConvertType.修正))
						using (DialogPropertyEdit propertyEdit = new DialogPropertyEdit())
						{
							this.FormKurikoshiShowProc(formConvert, new ConvertProc(ConvertMain.Syusei), "修正申告データ作成", "04-4", propertyEdit);
						}
						break;
					case "バックアップ":
						// Backup and restore use the same form and helper; only the boolean and
						// the caption differ between the two cases.
						using (FormBackup formBackup = new FormBackup(_dataManager, messageManagerLambda, true))
						using (FormSearch formSearch = new FormSearch())
						using (FormBackupLog log = new FormBackupLog())
						{
							formBackup.SearchForm = formSearch;
							formBackup.BackupLogForm = log;
							this.FormBackUpShowProc(formBackup, "バックアップ");
						}
						break;
					case "リストア":
						using (FormBackup formBackup = new FormBackup(_dataManager, messageManagerLambda, false))
						using (FormSearch formSearch = new FormSearch())
						using (FormBackupLog log = new FormBackupLog())
						{
							formBackup.SearchForm = formSearch;
							formBackup.BackupLogForm = log;
							this.FormBackUpShowProc(formBackup, "リストア");
						}
						break;
					case "削除":
						using (FormDelete formDelete = new FormDelete())
						using (DialogPropertyEdit propertyEdit = new DialogPropertyEdit())
						{
							this.DeleteStatusFormShowProc(formDelete, propertyEdit);
						}
						break;
					case "ステータス変更":
						using (FormStatusEdit formStatusEdit = new FormStatusEdit())
						using (DialogPropertyEdit propertyEdit = new DialogPropertyEdit())
						{
							this.DeleteStatusFormShowProc(formStatusEdit, propertyEdit);
						}
						break;
					case "税理士基本情報一括変更":
						using (FormSearch formSearch = new FormSearch())
						{
							this.ZeirishiIkkatuProc(formSearch, formZeirishiIkkatu_DataListColumnSet);
						}
						break;
					case "白紙印刷":
					case "OCR印刷（相続税）":
					case "OCR印刷（贈与税）":
					case "遺産分割協議書印刷":
						//印刷
						if (e.Tool.Key == "OCR印刷（相続税）")
						{
							// For inheritance-tax OCR the message is only a warning and printing
							// continues; for gift-tax OCR an empty KZYUZO1 table shows a message
							// and stops before printing.
							if (SozokCommonCls.IsKakutei(_dataManager) == false)
							{
								messageManagerKobetu.MessageShow("SOZOKI043");
							}
						}

						if (e.Tool.Key == "OCR印刷（贈与税）")
						{
							if (((DB)_dataManager.T).KZYUZO1.Rows.Count < 1)
							{
								messageManagerKobetu.MessageShow("SOZOKI044");
								break;
							}
						}

						// A print or preview already in progress makes this click do nothing; the
						// flag is cleared in finally so an exception cannot leave printing
						// blocked.
						if (PrintSozoku.IsActived)
						{
							break;
						}

						PrintSozoku.IsActived = true;
						try
						{
							bool bkModified = _dataManager.Modified;
							_dataManager.Modified = bkModified;

							PrintSozoku printSozoku = new PrintSozoku(_dataManager);
							printSozoku.IsFormMain = this;
							if (e.Tool.Key == "白紙印刷")
							{
								printSozoku.Hakushi();
							}
							if (e.Tool.Key == "OCR印刷（相続税）" || e.Tool.Key == "OCR印刷（贈与税）")
							{
								printSozoku.OCR(e.Tool.Key);
							}
							if (e.Tool.Key == "遺産分割協議書印刷")
							{
								printSozoku.Isanbu();
							}
						}
						finally
						{
							PrintSozoku.IsActived = false;
						}
						break;
					case "印刷プレビュー":
						//印刷プレビュー
						if (PrintSozoku.IsActived)
						{
							break;
						}

						PrintSozoku.IsActived = true;
						try
						{
							bool bkModified = _dataManager.Modified;
							_dataManager.Modified = bkModified;

							PrintSozoku printSozoku = new PrintSozoku(_dataManager);
							printSozoku.IsFormMain = this;
							// The print-settings button in the preview is enabled by the same rule
							// as the toolbar tool for the active child, and pressing it opens
							// InjiSetteiDialogShow.
							printSozoku.IsOption2 = GetProcessSelectToolEnable("印字設定", ActiveMdiChild.Name);
							printSozoku.Option2_Click += new PrintPreviewDialog.EventHandlerButtonClick(InjiSetteiDialogShow);

							// The form id is the part of the active child's name before the first
							// underscore; for example a name "ABC_2" gives "ABC", and the cases
							// below may replace it with a more specific form id.
							string[] tableName = ActiveMdiChild.Name.Split(new char[] { '_' });
							//コントロールインデックス
							int tab_index = (ActiveMdiChild.Controls[0] is TabControl) ? (ActiveMdiChild.Controls[0] as TabControl).SelectedIndex : -1;

							switch (tableName[0])
							{
								case DB.KZTPS1:
									//申告書　（１）
									//一画面しかないのでこの処理で実行
									if (tab_index > 0)
									{
										// Tab 0 keeps the combined form id; any later tab maps to
										// the single-page form numbered one above the index, so
										// tab index 2 gives KZTS1 followed by "3".
										tableName[0] = string.Format("{0}{1}", DB.KZTS1, tab_index + 1);
									}
									break;
								case DB.KZTPS2:
									//申告書　（２）
									//一画面しかないのでこの処理で実行
									if (tab_index > 0)
									{
										tableName[0] = string.Format("{0}{1}", DB.KZTS2, tab_index + 1);
									}
									break;
								case DB.KZTPZ1:
									//贈与税申告書　（１）
									//一画面しかないのでこの処理で実行
									if (tab_index > 0)
									{
										tableName[0] = string.Format("{0}{1}", DB.KZTZ1, tab_index + 1);
									}
									break;
								case DB.KZTPZ2:
									//贈与税申告書　（２）
									//一画面しかないのでこの処理で実行
									if (tab_index > 0)
									{
										tableName[0] = string.Format("{0}{1}", DB.KZTZ2, tab_index + 1);
									}
									break;
								case DB.Z00000:
									//住所氏名入力
									string pageName = string.Empty;
									// Only the first UltraTabControl among the child's controls is
									// used; a caption matching none of the cases below leaves the
									// id unchanged.
									foreach (var ctl in ActiveMdiChild.Controls)
									{
										if (ctl is UltraTabControl)
										{
											pageName = (ctl as UltraTabControl).SelectedTab.Text;
											break;
										}
									}
									switch (pageName)
									{
										case "第一表":
											tableName[0] = DB.KSA010;
											break;
										case "第一表の二":
											tableName[0] = DB.KSA011;
											break;
										case "第二表":
											tableName[0] = DB.KSA020;
											break;
										case "第三表":
											tableName[0] = DB.KSA030;
											break;
										case "送信票":
											tableName[0] = "TEA065";
											break;
										default:
											break;
									}
									break;
								case DB.HHZ000:
									//被相続人入力
									int tab = (ActiveMdiChild as Table_HHZ000).IsSelectTab;
									switch (tab)
									{
										case 0:
											tableName[0] = DB.HHZ010;
											break;
										case 1:
											tableName[0] = DB.HHZ012;
											break;
										case 2:
											tableName[0] = DB.HHZ020;
											break;
										case 3:
											tableName[0] = DB.HHZ030;
											break;
										case 4:
											tableName[0] = DB.HHZ040;
											break;
										case 5:
											tableName[0] = DB.HHZ050;
											break;
										case 6:
											tableName[0] = DB.HHZ060;
											break;
										case 7:
											tableName[0] = DB.HHZ070;
											break;
										case 8:
											tableName[0] = DB.HHZ080;
											break;
										default:
											break;
									}
									break;
								case DB.S11F21:
									// The original form is previewed for a final return, or for an
									// amended return whose S11F21_T_2_1_1 value is 0; any other
									// amended case uses S11F2S.
									if (_dataManager[DB.X_SHINKOKUKUBUN].S == "確定" || (_dataManager[DB.X_SHINKOKUKUBUN].S == "修正" && _dataManager[DB.S11F21_T_2_1_1].I == 0))
									{
										tableName[0] = DB.S11F21;
									}
									else
									{
										tableName[0] = DB.S11F2S;
									}
									break;
								case DB.S15000:
									if (_dataManager[DB.X_SHINKOKUKUBUN].S == "修正")
									{
										tableName[0] = DB.S150S0;
									}
									break;
								default:
									break;
							}

							printSozoku.Preview(tableName[0], -1);
						}
						finally
						{
							PrintSozoku.IsActived = false;

							// Runs after every preview, including a failed one, so the menu list
							// and enabled states are refreshed afterwards.
							SetMenuList("MYNUM", "マイナンバー");
							MenuEnableSet();
						}
						break;
					case "印字設定":
						// The screen id comes from the active child's name, as in the preview;
						// child windows are redrawn only when the dialog ends with OK.
						string id = ActiveMdiChild.Name.Split(new char[] { '_' })[0];
						if (InjiSetteiDialogShow(null, id))
						{
							RedrawMDIChildren();
						}

						break;

					case "設定":
						//設定
						using (FormOptionSetting formOptionSetting = new FormOptionSetting())
						{
							this.OptionFormShowProc(formOptionSetting);
						}
						break;
					case "バージョン情報":
						//バージョン情報
						using (FormVersionInfo versionInfo = new FormVersionInfo(_dataManager))
						{
							versionInfo.LicenseDataManager = licenseDataManager;
							versionInfo.ShowDialog();
						}
						break;
					case "T最初":
					case "M最初":
						// Record navigation runs only when IsNeedCheckProc returns false and the
						// active child is a FormMDIBase; the T and M variants of each key do the
						// same thing.
						if ((IsNeedCheckProc(ActiveMdiChild, false, false, false, false) == false) && (ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							SozokDataListEdit(ActiveMdiChild as FormMDIBase, SozokCommonCls.SOZOKEditType.最初);
						}
						break;
					case "T前へ":
					case "M前へ":
						if ((IsNeedCheckProc(ActiveMdiChild, false, false, false, false) == false) && (ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							SozokDataListEdit(ActiveMdiChild as FormMDIBase, SozokCommonCls.SOZOKEditType.前へ);
						}
						break;
					case "T次へ":
					case "M次へ":
						if ((IsNeedCheckProc(ActiveMdiChild, false, false, false, false) == false) && (ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							SozokDataListEdit(ActiveMdiChild as FormMDIBase, SozokCommonCls.SOZOKEditType.次へ);
						}
						break;
					case "T最後":
					case "M最後":
						if ((IsNeedCheckProc(ActiveMdiChild, false, false, false, false) == false) && (ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							SozokDataListEdit(ActiveMdiChild as FormMDIBase, SozokCommonCls.SOZOKEditType.最後);
						}
						break;
					case "Tデータ一覧":
					case "Mデータ一覧":
						//一覧
						if ((ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							// Both flags are held true during the data list and cleared
							// afterwards; the outer finally then restores isTyohyoShowing to its
							// saved value.
							isTyohyoShowing = true;
							isDataSelecting = true;
							try
							{
								SozokDataListEdit(ActiveMdiChild as FormMDIBase, SozokCommonCls.SOZOKEditType.データ一覧);
							}
							finally
							{
								isTyohyoShowing = false;
								isDataSelecting = false;
							}
						}
						break;
					case "Mテキスト出力":
					case "Tテキスト出力":
					case "Mデータ受入":
					case "Tデータ受入":
						//テキスト出力
						if ((ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							// The sub-form chosen depends on the tool's caption, not its key, so
							// the four keys here all go through one dispatcher.
							ShowSubFormControl(ActiveMdiChild as FormMDIBase, e);
						}
						break;
					case "RowDataMonitor":
						if ((ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
						{
							// Opened modeless and not disposed here; it lives independently of
							// this click.
							RowDebugForm _RowDebugForm = new RowDebugForm(this);
							_RowDebugForm.Show();
						}
						break;
					case "ＤＢデータ作成":
						using (DebugDataCreateForm ddcf = new DebugDataCreateForm(_dataManager))
						{
							ddcf.ShowDialog();
							RedrawMDIChildren();
						}
						break;
					case "デバッグ画面":
						// A closed debug form is disposed, so a fresh one is created before
						// showing it again.
						if (IsFormDebug.IsDisposed)
						{
							IsFormDebug = new FormDebug.FormDebug();
						}
						IsFormDebug.Show();
						break;
					case "SystemInfo":
						// Each line is "name,value", giving module versions, OS and runtime
						// versions, processor entries, screen size and DPI.
						string sysinfo = string.Empty;
						sysinfo += "Sozoku31.exe," + FormVersionInfo.ProgramVersion + Environment.NewLine;
						sysinfo += "Lambda.dll," + FormVersionInfo.LambdaDLLVersion + Environment.NewLine;
						sysinfo += "Print.dll," + FormVersionInfo.PrintDLLVersion + Environment.NewLine;
                        sysinfo += "DenshiMaster.dll," + FormVersionInfo.DenshiMasterDLLVersion + Environment.NewLine;
                        sysinfo += "FendevioCommon.dll," + FormVersionInfo.FendevioCommonDLLVersion + Environment.NewLine;

						sysinfo += Environment.NewLine;

						sysinfo += "Windows," + Environment.OSVersion.VersionString + Environment.NewLine;
						sysinfo += ".Net Framework," + Environment.Version.ToString() + Environment.NewLine;
						sysinfo += Environment.NewLine;

						// WMI が使えない環境（Mono）ではプロセッサの行を出さない
						try
						{
						System.Management.ManagementClass mc = new System.Management.ManagementClass("Win32_Processor");
						foreach (System.Management.ManagementObject mo in mc.GetInstances())
						{
							sysinfo += "Processor Name," + mo["Name"].ToString() + Environment.NewLine;
							sysinfo += "Processor ClockSpeed," + mo["MaxClockSpeed"].ToString() + Environment.NewLine;
						}
						}
						catch (NotImplementedException)
						{
						}

						sysinfo += Environment.NewLine;

						sysinfo += "Resolution," + Screen.PrimaryScreen.Bounds.Width.ToString() + "×" + Screen.PrimaryScreen.Bounds.Height.ToString() + Environment.NewLine;
						// DPI is read from a Graphics created on this window's handle, so it
						// reflects the display that handle belongs to.
						sysinfo += "DPI," + Graphics.FromHwnd(this.Handle).DpiX.ToString();

						// The clipboard copy replaces each line break with "&br;", so the whole
						// text becomes one line; the dialog shows the original multi-line text.
						Clipboard.SetText(sysinfo.Replace(Environment.NewLine, "&br;"));

						MessageManager.SimpleMessageShow("システム情報", "システム情報", sysinfo, "", Hand.Fendevio.MahoujinCommon2.MessageIconType.Information);

						break;
					case "目次":
						ShowHelp.ShowPDFHelp(0);

						break;
					default:
						break;
				}
				// Runs after every key that reaches the end of the switches; the early returns
				// above skip it.
				MdiChildAfterCloseProc();
			}
			catch
			{
			}
			finally
			{
				// Also runs on the early returns inside the try, so the cursor is reset and
				// isItiranClick cleared in every case except the throughToolClick return.
				isTyohyoShowing = oldTyohyoShowing;
				isItiranClick = false;
				Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		/// <summary>
		/// データ一覧表示
		/// </summary>
		public void Itiran_Show()
		{
			// Same data-list sequence as the toolbar case, callable from outside; here the flags
			// end false rather than at any earlier value.
			try
			{
				if ((ActiveMdiChild != null) && (ActiveMdiChild is FormMDIBase))
				{
					isTyohyoShowing = true;
					isDataSelecting = true;
					try
					{
						SozokDataListEdit(ActiveMdiChild as FormMDIBase, SozokCommonCls.SOZOKEditType.データ一覧);
					}
					finally
					{
						isTyohyoShowing = false;
						isDataSelecting = false;
					}
				}
			}
			catch
			{
			}
		}

		private void ultraToolbarsManager1_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
		}

		/// <summary>
		/// Matches the preview dialog's button-click delegate as well as the direct call; the
		/// default tab is chosen from the active child's form id, gift tax for the listed ids and
		/// inheritance tax otherwise, and the result is true only when the dialog returns OK.
		/// </summary>
		private bool InjiSetteiDialogShow(object sender, string id_)
		{
			using (DialogInjiSettei settei = new DialogInjiSettei(_dataManager))
			{
				string[] name = ActiveMdiChild.Name.Split(new char[] { '_' });

				switch (name[0])
				{
					case DB.Z00000:
					case DB.KSB010:
					case DB.KZDIRZ:
					case DB.KZTPZ1:
					case DB.KZTPZ2:
					case DB.KZYUZO:
						settei.DefaultTab = "贈与税";
						break;
					default:
						settei.DefaultTab = "相続税";
						break;
				}

				return settei.ShowDialog() == DialogResult.OK;
			}
		}

		private bool Before_Open()
		{
			// Each check after a file is opened is independent, so several warnings can appear in
			// a row; the agreement check runs only for a final return, and the method returns
			// false in every case.
			if (_dataManager[DB.S11F21_T_1_1_2].C > 330
				|| _dataManager[DB.S11F21_T_1_1_8].C > 400
				|| _dataManager[DB.S11F21_T_1_1_6].C > 200)
			{
				_dataManager.MessageManKobetu.MessageShow("SOZOKI024");
			}

			if (_dataManager[DB.S11F30_T_1_2_1].C > 1000000000)
			{
				_dataManager.MessageManKobetu.MessageShow("SOZOKI025");
			}

			if (CalculateCommon.IsS11F10_TyoseiGendoOver(_dataManager, this))
			{
				_dataManager.MessageManKobetu.MessageShow("SOZOKI021");
			}

			if (_dataManager[DB.X_SHINKOKUKUBUN].S == "確定")
			{
				if (CalculateCommon.IsS11F21_doiCheck(_dataManager))
				{
					_dataManager.MessageManKobetu.MessageShow("SOZOKI090");
				}
			}

			if (CalculateCommon.IsS11F20_TyoseiGendoOver(_dataManager, this))
			{
				_dataManager.MessageManKobetu.MessageShow("SOZOKI096");
			}
			return false;
		}

		/// <summary>
		/// サブフォーム表示
		/// </summary>
		/// <param name="mdi_"></param>
		/// <param name="e"></param>
		private void ShowSubFormControl(FormMDIBase mdi_, Infragistics.Win.UltraWinToolbars.ToolClickEventArgs e)
		{
			try
			{
				// Matched on the caption text including its accelerator marker, so a caption that
				// differs even in that marker falls to default and nothing opens.
				switch (e.Tool.SharedProps.Caption)
				{
					case "データ受入(&T)":
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.データ受入);
						break;
					case "一の宅地選択(&T)":
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.一の宅地選択);
						break;
					case "特例農地選択(&T)":
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.特例農地選択);
						break;
					case "テキスト出力(&X)":
						//テキスト出力(CSV出力)
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.テキスト出力);
						break;
					case "相続税の総額(&X)":
						//相続税の総額(計算書）
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.相続税の総額);
						break;
					case "認定承継会社(&X)":
						//非上場の株式等の認定承継会社(別紙２－２)
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.認定承継会社);
						break;
					case "認定医療法人(&X)":
						//持分の定めのない医療法人の認定(相続税)
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.認定医療法人);
						break;
					case "（C1）判定(&X)":
						//非上場の株式等の納税猶予（C１）判定表
						SozokDataSelectEdit(mdi_, SozokCommonCls.SOZOKEditType.判定);
						break;
					default:
						break;
				}
			}
			catch
			{
			}
		}

		private void FormMain_buttonPrintPreview(object sender, EventArgs e)
		{
			// Uses the same one-at-a-time guard as the toolbar print paths, but always previews
			// form "S050F1"; the active child's name only decides whether the print-settings
			// button is enabled.
			if (PrintSozoku.IsActived)
			{
				return;
			}

			PrintSozoku.IsActived = true;
			try
			{
				bool bkModified = _dataManager.Modified;

				_dataManager.Modified = bkModified;

				PrintSozoku printSozoku = new PrintSozoku(_dataManager);
				printSozoku.IsFormMain = this;

				printSozoku.IsOption2 = GetProcessSelectToolEnable("印字設定", ActiveMdiChild.Name);
				printSozoku.Option2_Click += new PrintPreviewDialog.EventHandlerButtonClick(InjiSetteiDialogShow);

				printSozoku.Preview("S050F1", -1);
			}
			finally
			{
				PrintSozoku.IsActived = false;
			}
		}

		/// <summary>
		/// Given to ZeirishiIkkatuProc as the column-setup callback for the data list; the empty
		/// body leaves the list unchanged.
		/// </summary>
		private void formZeirishiIkkatu_DataListColumnSet(UserControlDataList dataList_, bool checkUse_)
		{
		}
	}
}
