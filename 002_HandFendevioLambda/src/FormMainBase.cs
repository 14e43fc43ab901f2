/*
 * Keeps the main window's menus, toolbars, form tree and info bar in step with the loaded data and
 * the active MDI child form, and sends function keys and context menu items to the editing
 * commands. MenuEnableSet is the central refresh: it reads _dataManager (alive, read-only,
 * modified, file path) and the MDI child list, then calls the smaller Change…State methods, each
 * of which sets a group of tools through MenuEnableSetSub. Overwrite toggling, from F9 or the
 * "上書き" menu item, first ends the current cell edit, then flips the state, then puts the cursor
 * back into the field. Opening a file from the recent-data popup follows a fixed order: validate,
 * close child forms, confirm save, open, record the path in the log, and finally refresh the menus
 * and info bar. Tool activation and deactivation switch the active editor's IME off and then back
 * to its cell's setting.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinTabbedMdi;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.UltraWinToolTip;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinStatusBar;
using Infragistics.Win.Misc;
using System.Windows.Forms.VisualStyles;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.DataIntegration;

namespace Hand.Fendevio.Lambda
{
	public partial class FormMainBase : System.Windows.Forms.Form
	{
		#region メニューの状態の変更

		/// <summary>
		/// Recomputes the enabled state of every data-dependent tool from the current data and the
		/// active child form; call it after a file is opened or closed, or the active form changes.
		/// Derived forms can override it.
		/// </summary>
		public virtual void MenuEnableSet()
		{
			// While isStarting is true the updates are not batched. The finally block checks the
			// same flag, so every BeginUpdate here is paired with an EndUpdate.
			if (isStarting == false)
			{
				this.ultraToolbarsManager1.BeginUpdate();
				this.ultraTreeTyohyoMenu.BeginUpdate();
			}

			// Any exception inside is ignored, so one missing tool key stops the rest of the
			// refresh without raising an error.
			try
			{
				bool enableFlg;

				// Most items depend only on whether data is loaded: with no data, editing,
				// printing, closing, memo and menu setup are all disabled together.
				if (_dataManager.IsDataAlive)
				{
					enableFlg = true;
				}
				else
				{
					enableFlg = false;
				}

				MenuEnableSetSub("編集", enableFlg);
				MenuEnableSetSub("印刷", enableFlg);
				MenuEnableSetSub("白紙印刷", enableFlg);
                MenuEnableSetSub("データを閉じる", enableFlg);
                MenuEnableSetSub("メモ", enableFlg);
                MenuEnableSetSub("帳票メニューの設定", enableFlg);
                // The form menu settings button sits outside the toolbar manager, so it is
                // switched directly and not through MenuEnableSetSub.
                this.ultraButtonMenuSet.Enabled = enableFlg;

                // The info-bar tools are reset to their captions, enabled or disabled with the
                // data; JohoBarChange later fills in the values.
                MenuTextInitialize("法人No", LambdaMainProperty.NumberCaption, enableFlg);
                MenuTextInitialize("法人名", LambdaMainProperty.NameCaption, enableFlg);
                MenuTextInitialize("区分", LambdaMainProperty.SinkokuKubunCaption, enableFlg);
                MenuTextInitialize("申告の種類", LambdaMainProperty.SinkokuKindCaption, enableFlg);
                MenuTextInitialize("事業年度", LambdaMainProperty.JigyoNendoCaption, enableFlg);

                // 帳票メニューのパネルが触ってないのに開いてしまう対策
				if (enableFlg == false)
				{
					// Forces the form-menu pane shut when no data is loaded.
					UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, false);
				}

                // The accounting integration item needs loaded data and an active integration. For
                // the 法人税 product it is also disabled when X_SHINKOKUKBNkubunCD equals 27.
                bool integrationFlg = enableFlg && this.diManager.IsDataIntegration;
                if (integrationFlg && _dataManager.Product == ProductType.法人税)
                {
                    integrationFlg = _dataManager["X_SHINKOKUKBNkubunCD"].C != 27;
                }
                MenuEnableSetSub("会計データ連動", integrationFlg);

                // The recalculation toolbar is only hidden here, never shown; ChangeRecalcState
                // shows it.
                if (!enableFlg)
                    toolbars.Toolbars["再計算ツールバー"].Visible = false;

                enableFlg = this.MdiChildren.Length > 0;

				// 入力を読込（読み取り専用の場合は使用しない）
				this.MenuEnableSetSub("読込", !this._dataManager.IsReadOnly);

				#region 印刷プレビューの設定

				// アクティブなフォームがメモの場合はFalseにする
				if (this.ActiveMdiChild != null && this.ActiveMdiChild.Name == "MEMO00_KIHON")
				{
					// A memo form never allows print preview, whatever GetProcessSelectToolEnable
					// would return.
					enableFlg = false;
				}
				else
				{
					// Print preview needs an active child, and the overridable check decides per
					// form name.
					enableFlg = this.ActiveMdiChild != null && this.GetProcessSelectToolEnable("印刷プレビュー", this.ActiveMdiChild.Name);
				}

				this.MenuEnableSetSub("印刷プレビュー", enableFlg);
				#endregion

                // 一時ファイルや読み取り専用のデータは、別名で保存しないようにする
				if (string.IsNullOrEmpty(_dataManager.FilePath) || _dataManager.FilePath.IndexOf(_dataManager.TempFilePath) == 0 || _dataManager.IsReadOnly)
				{
					// Reached when the file path is empty, starts with TempFilePath (IndexOf
					// returns 0), or the data is read-only.
					this.MenuEnableSetSub("別名で保存する", false);
				}
				else
				{
					this.MenuEnableSetSub("別名で保存する", true);
				}

				#region 編集状態の変更
				// With no active child, the row/column items are reset from a default
				// RowEditState.
				if (this.ActiveMdiChild == null)
				{
					ChangeRowEditState(new RowEditState());
				}

				ChangeSaveState();
				ChangeReadOnlyState();

				ChangeMynumberSininState();

				// A single child that is being disposed counts as no child: the overwrite,
				// item-edit and page toolbar states are reset to their off values.
				if (this.MdiChildren.Length == 1 && this.MdiChildren[0].Disposing == true)
				{
					ChangeOverWeiteState(false);
					ChangeSelectComboBox(false);
					ChangePageState(new PageState());
				}
				#endregion

                // The tabbed MDI manager follows the checked state of the "タブ表示" button on every
                // refresh.
                this.ultraTabbedMdiManager1.Enabled = (this.ultraToolbarsManager1.Tools["タブ表示"] as StateButtonTool).Checked;

				// 電子申告のファイル作成メニュー（項目）の線を引く
				try
				{
					((this.toolbars.Toolbars["MainMenu"].Tools["電子申告"]) as PopupMenuTool).Tools["DCHECK_DENSHI"].InstanceProps.IsFirstInGroup = true;
				}
				catch (Exception)
				{
				}

			}
			catch (Exception)
			{
			}
			finally
			{
				// Runs even after an exception, so the toolbar and tree always leave update mode
				// when they entered it.
				if (isStarting == false)
				{
					this.ultraToolbarsManager1.EndUpdate();
					this.ultraTreeTyohyoMenu.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Attaches two tooltips: one shown over the whole form tree, and one on the menu settings
		/// button.
		/// </summary>
		private void TreeTooltipInitialize()
		{
			this.treeToolTipInfo = new UltraToolTipInfo();

			this.ultraToolTipManager1.SetUltraToolTip(ultraTreeTyohyoMenu, this.treeToolTipInfo);

			this.treeToolTipInfo.ToolTipTitle = "帳票メニュー";
			this.treeToolTipInfo.ToolTipText = "編集したい帳票名をクリックして下さい。" + Environment.NewLine + "入力画面が開きます。";

			UltraToolTipInfo tooltipInfo = new UltraToolTipInfo("帳票の追加・削除・並び替え\r\nなどを行う画面を開きます", ToolTipImage.Default, "帳票メニューの設定", DefaultableBoolean.Default);
			this.ultraToolTipManager1.SetUltraToolTip(this.ultraButtonMenuSet, tooltipInfo);
		}

		/// <summary>
		/// Decides per tool and per form whether a child-form tool may be used. This base version
		/// only knows "印刷プレビュー" and returns false for any other tool type; formName_ is unused here
		/// and left for overrides.
		/// </summary>
		protected virtual bool GetProcessSelectToolEnable(string	processType_, 
									  string	formName_)
		{
			bool	ret = false;
			if (processType_ == "印刷プレビュー")
			{
				ret = (this.MdiChildren.Length > 0);

				// A lone child in the middle of disposal does not count as an open form.
				if (this.MdiChildren.Length == 1 && this.MdiChildren[0].Disposing == true)
				{
					ret = false;
				}
			}

			return ret;
		}

		#region フォーム切り替えを行ったら呼ばれる関数------------------------------------
		/// <summary>
		/// Selects the tree node whose key equals the active form's Name, so the tree highlights
		/// the form on screen. If no node has that key, the selection is cleared; any exception is
		/// ignored.
		/// </summary>
		public virtual void TreeActive()
		{
			try
			{
				if (this.ActiveMdiChild is FormMDIBase)
				{
					string THISFORM = (this.ActiveMdiChild as FormMDIBase).Name;
					UltraTreeNode  node = this.ultraTreeTyohyoMenu.GetNodeByKey(THISFORM);

					if (node == null)
					{
						this.ultraTreeTyohyoMenu.SelectedNodes.Clear();
					}
					else
					{
						node.Selected = true;
						this.ultraTreeTyohyoMenu.ActiveNode = node;
					}
				}
			}
			catch {}
		}
		#endregion -------------------------------------------------------------------------

		/// <summary>
		/// The read-only indicator tool is shown only while the data is read-only.
		/// </summary>
		protected void ChangeReadOnlyState()
		{
			this.ultraToolbarsManager1.Tools["読み取り専用モード"].SharedProps.Visible = _dataManager.IsReadOnly;
		}

		/// <summary>
		/// Save is available only when there are unsaved changes and the data is writable.
		/// </summary>
		protected void ChangeSaveState()
		{
			MenuEnableSetSub("保存", _dataManager.Modified && !_dataManager.IsReadOnly);
		}

		/// <summary>
		/// The visibility is assigned only when it actually changes.
		/// </summary>
		protected void ChangeRecalcState(bool recalcButtonVisible_)
		{
			if (this.toolbars.Toolbars["再計算ツールバー"].Visible != recalcButtonVisible_)
				this.toolbars.Toolbars["再計算ツールバー"].Visible = recalcButtonVisible_;
		}

		/// <summary>
		/// Sets the cut, copy and paste items from the state the active cell reports, batching the
		/// changes unless starting up.
		/// </summary>
		protected void ChangeCellEditState(CellEditState cellEditState_)
		{
			if (isStarting == false)
			{
				this.Toolbars.BeginUpdate();
				this.TreeTyohyo.BeginUpdate();
			}

			try
			{
				// Cut and paste change data, so read-only mode also blocks them; copy stays
				// available.
				MenuEnableSetSub("切り取り", (cellEditState_.IsCut  && !_dataManager.IsReadOnly));
				MenuEnableSetSub("コピー"  , cellEditState_.IsCopy);
				MenuEnableSetSub("貼り付け" ,(cellEditState_.IsPaste && !_dataManager.IsReadOnly));
			}
			finally
			{
				if (isStarting == false)
				{
					this.Toolbars.EndUpdate();
					this.TreeTyohyo.EndUpdate();
				}
			}
		}
		/// <summary>
		/// Every row item needs IsLength and every column item needs IsSide; each item also needs
		/// its own operation flag and writable data.
		/// </summary>
		protected virtual void ChangeRowEditState(RowEditState rowEditState_)
		{
			if (isStarting == false)
			{
				this.Toolbars.BeginUpdate();
				this.TreeTyohyo.BeginUpdate();
			}

			try
			{
				MenuEnableSetSub("行の編集", ( rowEditState_.IsLength && !_dataManager.IsReadOnly));
				MenuEnableSetSub("行の挿入", ( rowEditState_.IsLength && rowEditState_.IsInsert && !_dataManager.IsReadOnly));
				MenuEnableSetSub("行の削除", (rowEditState_.IsLength && rowEditState_.IsDelete && !_dataManager.IsReadOnly));
				MenuEnableSetSub("行のコピー", (rowEditState_.IsLength && rowEditState_.IsCopy   && !_dataManager.IsReadOnly));
				MenuEnableSetSub("行の貼付け", (rowEditState_.IsLength && rowEditState_.IsPaste  && !_dataManager.IsReadOnly));
				// IsTop enables "上へ移動" for rows and "左へ移動" for columns; IsBottom enables "下へ移動"
				// and "右へ移動".
				MenuEnableSetSub("上へ移動"  , (rowEditState_.IsTop     && rowEditState_.IsLength && !_dataManager.IsReadOnly));
				MenuEnableSetSub("下へ移動"  , (rowEditState_.IsBottom  && rowEditState_.IsLength && !_dataManager.IsReadOnly));

				MenuEnableSetSub("列の編集", (rowEditState_.IsSide  && !_dataManager.IsReadOnly));
				MenuEnableSetSub("列の挿入", (rowEditState_.IsSide && rowEditState_.IsInsert && !_dataManager.IsReadOnly));
				MenuEnableSetSub("列の削除", (rowEditState_.IsSide && rowEditState_.IsDelete && !_dataManager.IsReadOnly));
				MenuEnableSetSub("列のコピー", (rowEditState_.IsSide && rowEditState_.IsCopy   && !_dataManager.IsReadOnly));
				MenuEnableSetSub("列の貼付け", (rowEditState_.IsSide && rowEditState_.IsPaste  && !_dataManager.IsReadOnly));
				MenuEnableSetSub("右へ移動"  , (rowEditState_.IsBottom && rowEditState_.IsSide  && !_dataManager.IsReadOnly));
				MenuEnableSetSub("左へ移動"  , (rowEditState_.IsTop && rowEditState_.IsSide  && !_dataManager.IsReadOnly));
			}
			finally
			{
				if (isStarting == false)
				{
					this.Toolbars.EndUpdate();
					this.TreeTyohyo.EndUpdate();
				}
			}
		}

		/// <summary>
		/// Shows or hides the paging toolbar. For example, CurrentPage 1, MaxPage 3 and
		/// MaxMeisaiCount 50 give the captions "前の50件" and "次の50件", Prev disabled, Next enabled,
		/// and a page label of "1/3".
		/// </summary>
		protected void ChangePageState(PageState pageState_)
		{
			// Layout is suspended while captions change and resumed in finally, even if a tool key
			// is missing.
			this.SuspendLayout();
			try
			{
				if (pageState_.IsPageChange)
				{
					Toolbars.Toolbars["ページ変更ツールバー"].Visible = true;
				
					(this.Toolbars.Tools["DBPrev"].SharedProps as ToolPropsBase).Caption = string.Format("前の{0}件", pageState_.MaxMeisaiCount.ToString());
					this.Toolbars.Tools["DBPrev"].SharedProps.Enabled = (pageState_.CurrentPage > 1);
					
					(this.Toolbars.Tools["DBNext"].SharedProps as ToolPropsBase).Caption = string.Format("次の{0}件", pageState_.MaxMeisaiCount.ToString());
					this.Toolbars.Tools["DBNext"].SharedProps.Enabled = (pageState_.CurrentPage < pageState_.MaxPage);

					(this.Toolbars.Tools["DBPageNo"].SharedProps as ToolPropsBase).Caption = string.Format("{0}/{1}", pageState_.CurrentPage.ToString(), pageState_.MaxPage.ToString());
				}
				else
				{
					Toolbars.Toolbars["ページ変更ツールバー"].Visible = false;
				}
			}
			finally
			{
				ResumeLayout();
			}
		}

		/// <summary>
		/// Enables "項目の編集" for the active field's list. When called with true it checks the list
		/// first and may turn the value to false; when called with false it just disables the item.
		/// </summary>
		protected virtual void ChangeSelectComboBox(bool overWrite_)
		{
			if (overWrite_)
			{
				// This branch casts ActiveMdiChild to FormMDIBase, so callers pass true only when
				// such a child is active.
				string	activeFldNo = ((FormMDIBase)this.ActiveMdiChild).GetActiveFldNo();		// アクティブなフィールド
                bool    hasHeadEmpty = ListManager.HasHeadEmpty(activeFldNo);       // 先頭に空白があるかないか
                bool    canDelete    = ListManager.CanDelete(activeFldNo);          // 削除対象
                bool    canSort      = ListManager.CanSort(activeFldNo);            // 並び替え対象
				// The list holds two entries per master item, so the length is halved: a length of
				// 6 means 3 items.
				int		meisaiCount = _dataManager[activeFldNo].L[null].Length/2;		// 名称マスタの数
				// A list with zero or one item leaves nothing to edit.
				if (meisaiCount <= 1)       // 2で割ると名称マスタの数になる
				{
					overWrite_ = false;
				}
                else if (meisaiCount == 2 && hasHeadEmpty)
                {
                    // Two items where the first is the blank head entry leave only one real item,
                    // so editing is also off.
                    overWrite_ = false;
                }
                else
                {
                    // Otherwise editing is allowed if the list supports deleting or sorting.
                    if (canDelete)
                    {
                        overWrite_ = true;
                    }
                    else if (canSort)
                    {
                        overWrite_ = true;
                    }
                    else
                    {
                        // どちらでもなかったら、項目の編集を使用不可にする
                        overWrite_ = false;
                    }
                }

				MenuEnableSetSub("項目の編集", overWrite_);
				return;
			}
			else
			{
				MenuEnableSetSub("項目の編集", overWrite_);
			}
		}
		/// <summary>
		/// Returns true only when the active field's attribute is 上書入力. It starts from 上書計算, so
		/// when there is no FormMDIBase child or the lookup throws, the result is false.
		/// </summary>
		protected virtual bool IsOverWriteState()
		{
			FieldAttribute	fieldAttribute = FieldAttribute.上書計算;
			try
			{
				if (this.ActiveMdiChild is FormMDIBase)
				{
					FormMDIBase	formMDIBase = (FormMDIBase)this.ActiveMdiChild;
					// For a Rows grid the attribute is read from the active row's column "A_" plus
					// the active field's column name; other editors report it directly.
					if ( formMDIBase.Row is Rows )
					{
						fieldAttribute = (FieldAttribute)(formMDIBase.GetActiveRow())["A_" + Utility.GetColumnName(formMDIBase.GetActiveFldNo())];
					}
					else
					{
						fieldAttribute = formMDIBase.GetActiveAttribute();
					}
				}
			}
			catch {}
			if (fieldAttribute == FieldAttribute.上書入力)
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		/// <summary>
		/// Enables the overwrite button only on writable data, and sets its checked state from the
		/// active field's current attribute.
		/// </summary>
		protected void ChangeOverWeiteState(bool overWrite_)
		{
			MenuEnableSetSub("上書き", overWrite_ && !_dataManager.IsReadOnly);
			(this.ultraToolbarsManager1.Tools["上書き"] as StateButtonTool).Checked = IsOverWriteState();		
		}

		/// <summary>
		/// Passes the Shift state through to the active form's row editor, which handles the combo
		/// box selection.
		/// </summary>
		public virtual void ExecuteF8(bool isShift_)
		{
			if (this.ActiveMdiChild is FormMDIBase)
				((FormMDIBase)this.ActiveMdiChild).Row.ChangeSelectComboBox(isShift_);
		}

		/// <summary>
		/// Toggles overwrite only when the field's attribute and the button disagree, checking
		/// again after leaving the cell, because committing the typed value can change the
		/// attribute.
		/// </summary>
		protected virtual void ExecuteF9()
		{
			if (this.ActiveMdiChild is FormMDIBase)
			{
				if (IsOverWriteState() != (this.ultraToolbarsManager1.Tools["上書き"] as StateButtonTool).Checked)
				{
					FormMDIBase	formMDIBase = (FormMDIBase)this.ActiveMdiChild;
					// 編集メニュー・ツールの上書きも F9 と同じ：打っていた値を先に書き、それでも違えば切り替えて、セルに入り直す（その後に打った値で置き換える）
					this.RowEditorLeaveCell();
					if (IsOverWriteState() != (this.ultraToolbarsManager1.Tools["上書き"] as StateButtonTool).Checked) formMDIBase.ChangeOverWrite();
					// Re-entering the field lets any value typed afterwards be written under the
					// new mode.
					this.EnterCellAgain(formMDIBase);
				}
			}
		}

		/// <summary>カーソルのある欄に入り直す（欄にキーがあるときだけ。値は全部選ばれる）</summary>
		private void EnterCellAgain(FormMDIBase formMDIBase_)
		{
			// Only re-enters when the row editor is a Control that currently has focus, so a click
			// elsewhere does not pull focus back.
			Control editor = formMDIBase_ != null && formMDIBase_.Row != null ? formMDIBase_.Row.Editor as Control : null;
			if (editor != null && editor.Focused) formMDIBase_.Row.MoveFieldNo(formMDIBase_.GetActiveFldNo());
		}

		public virtual void ExecuteF5()
		{
		}

		#region ファンクションキー割当

		/// <summary>
		/// F5 and F8 call the overridable Execute methods; F9 goes through the same "上書き" path as
		/// the menu item.
		/// </summary>
		private void FormMainBase_KeyDown(object sender, KeyEventArgs e)
		{
			switch(e.KeyCode)
			{
				case Keys.F5:
					this.ExecuteF5();
					break;
				case Keys.F8:
					// Shift+F8 calls ExecuteF8(true) and plain F8 calls ExecuteF8(false).
					if (e.Shift == true)
					{
						this.ExecuteF8(true);
					}
					else
					{
						this.ExecuteF8(false);
					}
					break;
				case Keys.F9:
					// 上書き（編集メニュー・ツールと同じ）
					this.ExecuteContextMenu2("上書き", this.ActiveMdiChild as FormMDIBase);
					break;
			}
		}

		#endregion

		/// <summary>
		/// When a toolbar tool takes focus, the active editor's IME is switched off.
		/// AfterToolDeactivate restores it from the cell's own setting.
		/// </summary>
		private void ultraToolbarsManager1_AfterToolActivate(object sender, ToolEventArgs e)
		{
			try
			{
				if (this.MdiChildren.Length > 0)
				{
					if (this.ActiveMdiChild is FormMDIBase)
					{
						FormMDIBase	formMDIBase = (FormMDIBase)this.ActiveMdiChild;
						if (formMDIBase.Row.Editor is Control)
							(formMDIBase.Row.Editor as Control).ImeMode = ImeMode.Off;
					}
				}
			}
			catch {}
		}

		/// <summary>動的に法人情報バーを変更する</summary>
		protected virtual void JohoBarChange(object sender_, EventArgs eventArgs_)
		{
			// Each value passes through EscapeMnemonic so that characters in the data are not read
			// as menu access keys.
			this.SetHojinJohoBarCaption("法人No", LambdaMainProperty.NumberCaption, Utility.EscapeMnemonic(_dataManager["X_Number"].S));
			this.SetHojinJohoBarCaption("法人名", LambdaMainProperty.NameCaption, Utility.EscapeMnemonic(_dataManager[LambdaMainProperty.NameField].S));
			this.SetHojinJohoBarCaption("区分", LambdaMainProperty.SinkokuKubunCaption, Utility.EscapeMnemonic(LambdaMainProperty.ShinkokuKubunString(_dataManager["X_SHINKOKUKBNkubunCD"].S)));
			this.SetHojinJohoBarCaption("事業年度", LambdaMainProperty.JigyoNendoCaption, Utility.EscapeMnemonic(LambdaMainProperty.JigyoNendoFormatedString(_dataManager)));
		}

		protected void SetHojinJohoBarCaption(string Key_, string Caption_, string Text_)
		{
			this.ultraToolbarsManager1.Tools[Key_].SharedProps.Caption = Caption_ + " ： " + Text_ + "　　";
		}
		#endregion

		/// <summary>
		/// すべての記入画面の行の色を同じにする
		/// </summary>
		protected void MdiBaseRowColorSet()
		{
			// Copies the configured color index to every FormMDIBase child so that all input forms
			// share the same row color.
			LaColorIndex ti = this.configManager.Setting.ColorIndex;
			foreach (Form chd in this.MdiChildren)
			{
				if (chd is FormMDIBase)
				{
					(chd as FormMDIBase).CalcColor = ti;
				}
			}
		}

		#region コンテキストメニュー

		/// <summary>
		/// Runs a menu command on the active child form, cast to FormMDIBase.
		/// </summary>
		private void ExecuteContextMenu(string menu_)
		{
			this.ExecuteContextMenu2(menu_, (FormMDIBase)this.ActiveMdiChild);
		}

		/// <summary>
		/// Maps a menu tag to its editing action. Row and column commands share one DBEditType, and
		/// the row editor decides which one applies.
		/// </summary>
		private void ExecuteContextMenu2(string menu_, FormMDIBase formMDIBase_)
		{			
			switch(menu_)
			{
				case "切り取り":
					this.CellCut(formMDIBase_);
					break;

				case "コピー":
					this.CellCopy(formMDIBase_);
					break;

				case "貼り付け":
					this.CellPaste(formMDIBase_);
					break;

				case "上書き":
					// Does nothing while the overwrite tool is disabled, so F9 follows the same
					// read-only and field rules as the menu.
					if ( this.ultraToolbarsManager1.Tools[menu_].SharedProps.Enabled == true )
					{
						// The edit is committed first so that IsOverWriteState reads the attribute
						// after the typed value is written; the button is then set to the opposite
						// of that attribute.
						this.RowEditorLeaveCell();

						(this.ultraToolbarsManager1.Tools["上書き"] as StateButtonTool).Checked = !IsOverWriteState();
						// 離れたセルに入り直す：その後に打った値も書く（編集メニュー・ツールの上書きと同じ）
						this.EnterCellAgain(formMDIBase_);
					}
					break;

				// Item editing opens another window, so the cell edit is ended first.
				case "項目の編集":
					// TABカーソルを消しておく
					this.RowEditorLeaveCell();

					this.ListEditFormShowProc();
					break;

				// Copy, insert and move end the cell edit before they run; paste and delete run
				// without ending it.
				case "行のコピー":
				case "列のコピー":
					// TABカーソルを消しておく
					this.RowEditorLeaveCell();
					this.RowEdit(formMDIBase_, DBEditType.コピー);
					break;

				case "行の貼付け":
				case "列の貼付け":
					this.RowEdit(formMDIBase_, DBEditType.貼付け);
					break;

				case "行の挿入":
				case "列の挿入":
					// TABカーソルを消しておく
					this.RowEditorLeaveCell();
					this.RowEdit(formMDIBase_, DBEditType.挿入);
					break;

				case "行の削除":
				case "列の削除":
					this.RowEdit(formMDIBase_, DBEditType.削除);
					break;

				case "上へ移動":
				case "左へ移動":
					// TABカーソルを消しておく
					this.RowEditorLeaveCell();
					this.RowEdit(formMDIBase_, DBEditType.上へ移動);
					break;

				case "下へ移動":
				case "右へ移動":
					// TABカーソルを消しておく
					this.RowEditorLeaveCell();
					this.RowEdit(formMDIBase_, DBEditType.下へ移動);
					break;
			}
		}

		/// <summary>
		/// TABカーソルを消して、編集しているところを消す
		/// </summary>
		protected void RowEditorLeaveCell()
		{
			// Ends the active editor's cell edit. It is a no-op when there is no FormMDIBase
			// child, row or editor, and any exception is ignored so the caller can go on.
			try
			{
				FormMDIBase form = this.ActiveMdiChild as FormMDIBase;
				if (form != null  &&  form.Row != null  &&  form.Row.Editor != null)
				{
					(form.Row.Editor as IInputCompo).LeaveCell();
				}
			}
			catch { /* ここは処理続行 */ }
		}

		/// <summary>
		/// The context menu and both submenus send the item's Tag string as the command, and items
		/// without a Tag are ignored.
		/// </summary>
		private void contextMenuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag != null)
				this.ExecuteContextMenu(e.ClickedItem.Tag.ToString());
		}

		private void 行の編集ToolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag != null)
				this.ExecuteContextMenu(e.ClickedItem.Tag.ToString());
		}

		private void 列の編集toolStripMenuItem_DropDownItemClicked(object sender, ToolStripItemClickedEventArgs e)
		{
			if (e.ClickedItem.Tag != null)
				this.ExecuteContextMenu(e.ClickedItem.Tag.ToString());
		}

		#endregion

		/// <summary>
		/// The recent-data item is enabled only when the open-file log has entries. The list is
		/// sized on each dropdown, and the log is refreshed before it is shown.
		/// </summary>
		private void ultraToolbarsManager1_BeforeToolDropdown(object sender, BeforeToolDropdownEventArgs e)
		{
			if (e.Tool.Key == "ファイル")
			{
				this.ultraToolbarsManager1.Tools["最近開いたデータ"].SharedProps.Enabled = (this.configManager.Setting.OpenFileLog.Count > 0);
			}
			if (e.Tool.Key == "最近開いたデータ")
			{
				// リストの縦横サイズを決める
				this.UCDataListRecentOpen.Width = (int)((double)this.Width * 0.7);
				// Compares the free space to the right of the tool with the space to its left
				// inside the working area, and grows toward the larger side.
				if (Screen.GetWorkingArea(this).Right - e.Tool.Bounds.Right > e.Tool.Bounds.Left - Screen.GetWorkingArea(this).Left)
				{
					// 右のほうが広い
					if (e.Tool.Bounds.Right + this.UCDataListRecentOpen.Width > Screen.GetWorkingArea(this).Right)
					{
						// For example, with a working area from 0 to 1920, a tool spanning 200 to
						// 300 and a form 2400 wide, the list starts at 1680. Since 300 + 1680
						// overflows 1920, the width becomes (1920 − 300) × 0.7 = 1134.
						this.UCDataListRecentOpen.Width = (int)((Screen.GetWorkingArea(this).Right - e.Tool.Bounds.Right) * 0.7);
					}
				}
				else
				{
					// 左のほうが広い
					if (e.Tool.Bounds.Left - this.UCDataListRecentOpen.Width < Screen.GetWorkingArea(this).Left)
					{
						// On the left side the width is capped at 70% of the space between the
						// working-area edge and the tool's left edge.
						this.UCDataListRecentOpen.Width = (int)((e.Tool.Bounds.Left - Screen.GetWorkingArea(this).Left) * 0.7);
					}
				}

				// The height is also 70% of the form, and when that exceeds the working area it
				// becomes 70% of the working-area height.
				this.UCDataListRecentOpen.Height = (int)((double)this.Height * 0.7);
				if (this.UCDataListRecentOpen.Height > Screen.GetWorkingArea(this).Height)
				{
					this.UCDataListRecentOpen.Height = (int)((double)Screen.GetWorkingArea(this).Height * 0.7);
				}

                // データリスト記録はここで更新する
                this.configManager.Setting.OpenFileLogListUp();
            }
		}

        /// <summary>
        /// Treats a mouse click on a data row as choosing that file. Clicks on headers or on empty
        /// space are ignored.
        /// </summary>
        private void userControlDataList1_MouseClick(object sender, MouseEventArgs e)
        {
            // Hit-tests the grid at the click point to find the UI element under the mouse.
            UIElement element = this.UCDataListRecentOpen.ultraGridDataList.DisplayLayout.UIElement.ElementFromPoint(new Point(e.X, e.Y));
            if (element.ControlElement.ElementWithMouseCapture is HeaderUIElement)
                return;

            // Finds the row that owns the clicked element; it is null when the click landed
            // outside any row.
            UltraGridRow row = (UltraGridRow)element.GetContext(typeof(UltraGridRow));
            if (row == null)   // 行以外がクリックされた
                return;

            // 選択されている行なので、ボタンを押したことにする
            this.ActionMethodByGridSelected();
        }

        private void userControlDataList1_KeyDown(object sender, KeyEventArgs e)
        {
            // Only a plain Enter key counts; Enter with Shift, Ctrl or Alt is ignored.
            if (e.KeyCode != Keys.Return || e.Modifiers != Keys.None)
                return;

            // The active row must also be selected, so Enter does nothing when no row is
            // highlighted.
            UltraGridRow row = this.UCDataListRecentOpen.ultraGridDataList.ActiveRow;
            if (row != null && row.Selected)
                this.ActionMethodByGridSelected();
        }

        /// <summary>
        /// Hook run before a recent file is opened. Returning false closes the File menu and
        /// cancels the open; the base version always allows it.
        /// </summary>
        protected virtual bool ValidatingSelectedRecentDataList()
        {
            return true;
        }

        /// <summary>
        /// Opens the first selected file in the recent-data list. Each step below can stop the
        /// sequence, and the menus are refreshed only once the open has been attempted.
        /// </summary>
        private void ActionMethodByGridSelected()
        {
            // ファイルを開く前の検証を行う
            if (!this.ValidatingSelectedRecentDataList()) 
            {
                // メニューを閉じる
                (this.ultraToolbarsManager1.Tools["ファイル"] as PopupMenuTool).ClosePopup();
                return;
            }

            // 選択されたファイル名を取り出す
            string fullPathName = this.UCDataListRecentOpen.SelectDatas[0];
            // Stays false unless OpenProc succeeds, so a failed open clears the data state below.
            bool opened = false;

            // 開かれたデータでもう一度選ばれたので、メニューを閉じるだけの終了にする
            if (fullPathName == _dataManager.FilePath)
            {
                (this.ultraToolbarsManager1.Tools["ファイル"] as PopupMenuTool).ClosePopup();
                // Choosing the file that is already open only closes the menu and shows the basic
                // information table.
                this.ShowKihonJohoTable();
                return;
            }

            // 開いている画面を全て閉じる
            if (!this.CloseMdiChild())
                return;

            // The recent list always loads and saves XML through lambdaStorage.
            this._dataManager.StorageForLoad = this.lambdaStorage;
            this._dataManager.LoadDBType = DBType.dbXML;
            this._dataManager.SaveDBType = DBType.dbXML;

            // 保存の確認
            if (!this.SaveWithConfirm("02", "データを開く"))
                return;

            // 処理に入る
            try
            {
                // The form-menu pane is closed and Operation is tagged before OpenProc runs;
                // finally always resets Operation to なし.
                UtilityDockMan.SchemaCheckPaneForceOpenClose(this.ultraDockManager1, false);
                // When OpenProc returns false the method returns after the finally block, so the
                // menu refresh below is skipped.
                this._dataManager.Operation = FendevioOperationType.最近開いたデータ一覧から開く;

                // 開く処理
                if (!this.OpenProc(fullPathName, false))
                {
                    return;
                }

                // Only a successful open is added to the recent-file log.
                this.configManager.Setting.OpenFileLogAdd(this._dataManager.FilePath);
                this._dataManager.IsSaveSameDirectory = CurrentDirecotryConfirmType.確認なし;
                opened = true;
            }
            catch (LambdaException le)
            {
                // Both exception branches show message M36 with the exception details; other
                // exceptions are wrapped in a LambdaException first.
                this.messageManagerLambda.MessageShow("M36", le.GetExceptionDetailString());

                // 開くの失敗
            }
            catch (Exception e)
            {
                LambdaException le = new LambdaException("", e);
                this.messageManagerLambda.MessageShow("M36", le.GetExceptionDetailString());

                // 開くの失敗
            }
            finally
            {
                // Runs on success, on failure and on an early return alike.
                this._dataManager.Operation = FendevioOperationType.なし;
            }

            
            // 開いたデータを出し（読めなかったデータは使わない）、一覧を閉じる（FileOpenSub と同じ）
            if (!opened)
            {
                // After a failed open, the data is marked as not loaded and the path is cleared,
                // so MenuEnableSet disables the data items.
                this._dataManager.IsDataAlive = false;
                this._dataManager.FilePath = string.Empty;
            }
            // The form list, info bar, recent popup and menu state are refreshed in that order.
            this.MenuListSet();
            this.JohoBarChange(this, EventArgs.Empty);
            (this.ultraToolbarsManager1.Tools["最近開いたデータ"] as PopupControlContainerTool).ClosePopup();
            // メニューの状態を変更
            this.MenuEnableSet();
        }

        /// <summary>
        /// Runs the cost recalculation without prompting, then opens the form for the first
        /// selected node using its key and text, then calls the AfterNodeSelect hook.
        /// </summary>
        private void ultraTreeTyohyoMenu_AfterNodeSelect()
        {
            RecalculationProcGenka(false);

            if (this.ultraTreeTyohyoMenu.SelectedNodes.Count > 0)
            {
                this.ultraTreeTyohyoMenu.ActiveNode = this.ultraTreeTyohyoMenu.SelectedNodes[0];

                // TyouhyouShow receives the node's key and its display text.
                this.TyouhyouShow(this.ultraTreeTyohyoMenu.SelectedNodes[0].Key, this.ultraTreeTyohyoMenu.SelectedNodes[0].Text);

                // ツリー選択後処理
                this.AfterNodeSelect();
            }
        }

        /// <summary>
        /// Empty hook that derived forms can override to act after a form is opened from the tree.
        /// </summary>
        protected virtual void AfterNodeSelect()
        {

        }

        #region 各種モジュールバージョン取得

        /// <summary>
        /// Returns a module's version string, or "0" when it cannot be read.
        /// </summary>
        private string GetVersion(string	moduleName_)
        {
            string	version = "0";
            try
            {
                // The master file gets its version from MasterFileLibrary; any other name is read
                // as a file's ProductVersion.
                if (moduleName_ == FendevioCommonConfigManager.MASTER_FILENAME)
                {
                    version = MasterFileLibrary.GetMasterFileVersion();
                }
                else
                {
                    version = System.Diagnostics.FileVersionInfo.GetVersionInfo(moduleName_).ProductVersion;
                }
            }
            catch (Exception){}
            // Any failure during the lookup is ignored and leaves the result at "0".
            return version;
        }
        #endregion

        /// <summary>
        /// Restores the editor's IME mode from its cell after a toolbar tool loses focus, for
        /// laTextBox and laComboBox editors only; any exception is ignored.
        /// </summary>
        private void ultraToolbarsManager1_AfterToolDeactivate(object sender, ToolEventArgs e)
        {
            try
            {
                if (this.MdiChildren.Length > 0)
                {
                    if (this.ActiveMdiChild is FormMDIBase)
                    {
                        FormMDIBase	formMDIBase = (FormMDIBase)this.ActiveMdiChild;
                        if (formMDIBase.Row.Editor is laTextBox)
                            (formMDIBase.Row.Editor as laTextBox).ImeMode = (formMDIBase.Row.Editor as laTextBox).Cell.ImeMode;
                        else if (formMDIBase.Row.Editor is laComboBox)
                            (formMDIBase.Row.Editor as laComboBox).ImeMode = (formMDIBase.Row.Editor as laComboBox).Cell.ImeMode;
                    }
                }
            }
            catch {}
        }

        /// <summary>
        /// Empty handler for tool value changes.
        /// </summary>
        private void ultraToolbarsManager1_ToolValueChanged(object sender, ToolEventArgs e)
        {
        }
	}
}
