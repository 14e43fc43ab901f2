/*
 * Runs a list screen of eight tabs, where tab index i shows the SZAIRI1 rows with C2 = i+1,
 * ordered by C3. Button handlers open a modal sub form through the hosting FormMain and keep it in
 * the static SozokCommonCls.camelFormMDIBaseSozokSubForm while it is shown. They then post the
 * edited work tables back into D, rerun ExecuteSZAIRI and ExecuteSZASUM, redraw, and restore focus
 * through AfterReDrawActive. A check-all mode, held in camelAllChaeckFlg and driven by the eight
 * checkboxes, appends "AND C213<>0" to every row query and disables the row editing actions. The
 * row delete, up, down and insert overrides switch D.InvokeEvent off, renumber C3 within one C2
 * group, and restore the event flag and the cursor in finally.
 */
namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// Table_SZAIRI の概要の説明です。
	/// </summary>
	public partial class Table_SZAIRI_1: FormMDIBaseSozokNeedCheck1 {
		// 最終改正
		// 2011/3/16 - 108
		// 2013/5/1 ３年改正対応にて修正
		// 2014/4/10
		private void buttonList21_onKyoIkkatuClick(System.Object sender, System.EventArgs e)
		{
			//メッセージ) 2003/8/12 SJKT20030806001
			string workFNo = string.Empty;			//メッセージ) 2003/8/12 SJKT20030806001
			// Together with workFNo, this captures the focused field and row before the dialog
			// opens so focus can be put back afterwards; both stay empty or 0 when the active list
			// has no rows.
			int workcurrentRNum = 0;			//メッセージ) 2003/8/12 SJKT20030806001
			// Receives the sub form's IsCheck after posting and decides both the check-all state
			// and where focus lands.
			bool workallChecked = false;
			try
			{
				LeaveCell();							//MODIFY MANBETSU001 2003/1/9
				//メッセージ) 2003/8/12 SJKT20030806001
				if ( IsActiveRowList.DataRows.Length != 0 ) {
					workFNo = this.GetActiveFldNo();
					workcurrentRNum = this.IsActiveCurrentRowNum;
				}
				// The form must sit two parents deep inside a FormMain. Otherwise the handler
				// returns, but the outer finally still runs, so the shared sub form reference is
				// reset and both work tables are cleared even on this early exit.
				if ( (this.Parent.Parent as FormMain) == null ) {
					return;
				}
				// The form type and active form name are switched before the work table is built,
				// so the calculation code sees the bulk co-ownership context while the dialog is
				// open.
				camelFormType = CalculateSZAIRI.FormType.共有一括入力;				//MODIFY CALCULATE002 2003/3/4
				this.D[ "X_ACTIVEFORMNAME" ].S = "WKYOIK_SHINK";
				// Clearing WKYOIK1 and WZAKYO1 before MakeWorkTable_WKYOIK1 means the dialog
				// always starts from freshly built rows. The same two clears in finally discard
				// whatever the dialog left behind.
				CalculateDefault.Clear_WKYOIK1( this.D );
				CalculateDefault.Clear_WZAKYO1( this.D );

				( this.MdiParent as FormMain ).IsShowSubForm = true;
				// The sub form is kept in a static field, so other code can reach the open dialog;
				// it is nulled again in the outer finally.
				SozokCommonCls.camelFormMDIBaseSozokSubForm = ( this.Parent.Parent as FormMain ).MakeSubMdiBase( "SZAIKA", "SHINK", "財産リスト-共有一括入力" );
				
				//ワークテーブル作成
				CalculateDefault.MakeWorkTable_WKYOIK1( this.D );
				

				//★ 2003/3/25 明細表　ｽﾞｰﾑ表示対応
				( SozokCommonCls.camelFormMDIBaseSozokSubForm as System.Windows.Forms.Form ).ShowDialog();
				// Any result other than OK, such as closing or cancelling, skips posting entirely.
				// The finally then clears the work tables, so the dialog input is thrown away.
				if ( (SozokCommonCls.camelFormMDIBaseSozokSubForm as System.Windows.Forms.Form).DialogResult != System.Windows.Forms.DialogResult.OK ) 
				{
					return;
				}


				//ワークテーブルの値を財産明細及び業務情報に登録
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
				// This inner try/finally puts back the default cursor and sets camelCalculateGroup
				// even when posting or recalculation throws. After that, the outer catch swallows
				// the exception.
				try {
					// Posting comes first because onKyoIkkatu_AfterCalculate reads the WKYOIK1
					// rows flagged C4=1, so the work table must still be filled at this point.
					CalculateDefaultToTable.WKYOIK_POST( this.D );
					
					this.onKyoIkkatu_AfterCalculate();				//MODIFY CALCULATE003 2003/3/7

					//画面の再表示
					//メッセージ) 2003/8/12 SJKT20030806001
					workallChecked = ( (SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAIKA).IsCheck);
					// The dialog's check state is applied to all eight tabs before the redraw.
					// That way the C213 filter matches what the dialog chose.
					AllCheckOnOff(workallChecked);
					IsActiveRowList.ReDraw();
					// Uses the field and row captured before the dialog. When workallChecked is
					// true, these are overridden by the tab's first column on row 0.
					AfterReDrawActive( workFNo, workcurrentRNum, workallChecked );
				}
				finally {
					this.Cursor = System.Windows.Forms.Cursors.Default;
					camelCalculateGroup = 3;
				}
			}
			catch {
				// Exceptions from any step are swallowed here; the finally below still resets the
				// sub form state and clears the work tables.
				return;
			}
			finally
			{
				( this.MdiParent as FormMain ).IsShowSubForm = false;
				SozokCommonCls.camelFormMDIBaseSozokSubForm = null;
				//ワークテーブル行削除
				CalculateDefault.Clear_WKYOIK1( this.D );
				CalculateDefault.Clear_WZAKYO1( this.D );
			}
		}
		/// <summary>
		/// Reruns SZAIRI for every WKYOIK1 row flagged C4=1, then totals once. For example, flagged
		/// rows with C1 5 and 9 give ExecuteSZAIRI(D,5), then ExecuteSZAIRI(D,9), then one
		/// ExecuteSZASUM. If any call throws, the empty catch skips the remaining rows and the
		/// total.
		/// </summary>
		private void onKyoIkkatu_AfterCalculate() {
			//MODIFY CALCULATE003 2003/3/7
			System.Data.DataRow[] dr;
			DB.WKYOIK1Row kyo1;

			try {
				dr = (D.T as DB).WKYOIK1.Select( "C4=1" );
				foreach ( System.Data.DataRow r in dr ) {
					kyo1 = r as DB.WKYOIK1Row;

					CalculateMain.ExecuteSZAIRI( D, kyo1.C1 );
				}

				CalculateMain.ExecuteSZASUM( D );
			}
			catch {
			}
		}

		/// <summary>
		/// Chooses where focus goes after a redraw. With IsCheck_ true it jumps to row 0 of a fixed
		/// column for the current tab. Otherwise it returns to the given field and row, but C151,
		/// C153 and C155 are sent to C120 on the same row. It does nothing when the active list is
		/// empty, or when the field is empty and IsCheck_ is false.
		/// </summary>
		private void AfterReDrawActive( string ActiveField_, int idx_, bool IsCheck_ ) {
			//メッセージ) 2003/8/12 SJKT20030806001
			string workFieldNo = ActiveField_;	                  //メッセージ) 2003/8/12 SJKT20030806001
			int workcurrentRNum = idx_;							  //メッセージ) 2003/8/12 SJKT20030806001

			try {
				if ( IsActiveRowList.DataRows.Length != 0 ) {
					//メッセージ) 2003/8/12 SJKT20030806001
					//【一括チェックはずしに対応する対応仕様】
					if ( IsCheck_ ) {
						// Tabs 0–3 and 6 use C101 and tabs 4, 5 and 7 use C111. A tab index
						// outside 0–7 keeps the caller's field and row.
						switch ( this.ultraTabControl1.SelectedTab.Index ) {
							case 0:	
							case 1:	
							case 2:	
							case 3:
							case 6:
								workFieldNo = "SZAIRI_D_1_C101";
								workcurrentRNum = 0;
								break;
							case 4:	
							case 5:	
							case 7:
								workFieldNo = "SZAIRI_D_1_C111";
								workcurrentRNum = 0;
								break;
						}

						// The list is refreshed and the editor dropped before moving, so
						// MoveFieldNo places a new editor on the redrawn rows.
						IsActiveRowList.Refresh();
						//パフォーマンス対策
						Row.Editor = null;

						IsActiveRowList.meisai.MoveFieldNo( workFieldNo, workcurrentRNum );

					}
					else if ( workFieldNo != string.Empty ) {
						//★ 2003/2/15 分割の表列は隠してるので、
						//エラーまたはチェックを移動する時、その列にフォーカスを当てらない。
						//対策：分割の表列にミスがあった場合、表示列にフォーカスを当てる。
						if ( workFieldNo == "SZAIRI_D_1_C151" || workFieldNo == "SZAIRI_D_1_C153" || workFieldNo == "SZAIRI_D_1_C155" ) {
							IsActiveRowList.meisai.MoveFieldNo( "SZAIRI_D_1_C120", workcurrentRNum );
						}
						else {
							IsActiveRowList.meisai.MoveFieldNo( workFieldNo, workcurrentRNum );
						} 
					}
				}
				//メッセージ) 2003/8/12 SJKT20030806001
					 
			}
			catch 
			{
			}
		}

		/// <summary>
		/// Edits the shared split of the current row: it builds WZAKYO1 for IsC1 with the condition
		/// from HanteiJyoken and hands both values to the sub form. Unlike the bulk handler, it
		/// posts after any dialog result and only skips posting when D is read-only. It also leaves
		/// the work tables in place in its finally.
		/// </summary>
		private void buttonList21_onKyoyuClick(System.Object sender, System.EventArgs e)
		{

			string ActiveField = string.Empty;
			int idx = 0;
			try{
				// The whole action, including the early return for a missing FormMain, only runs
				// when the active list has rows; otherwise the handler just resets the sub form
				// state in finally.
				if (IsActiveRowList.DataRows.Length != 0 ) {
					if (IsActiveRowList.DataRows.Length != 0 ) {
						ActiveField =  this.GetActiveFldNo();
						idx  = this.IsActiveCurrentRowNum;
					}
					if ( (this.Parent.Parent as FormMain) == null ) {
						return;
					}
					camelFormType = CalculateSZAIRI.FormType.共有分割財産;				//MODIFY CALCULATE002 2003/3/4
					this.D[ "X_ACTIVEFORMNAME" ].S = "WZAKYO_SHINK";

					//MODIFY MANBETSU015 2003/7/9
					string j = CalculateCommon.HanteiJyoken( this.D, this.IsC1 );

					//MODIFY CALCULATE002 2003/3/4
					CalculateDefault.MakeWorkTable_WZAKYO1(this.D, this.IsC1, j);

					( this.MdiParent as FormMain ).IsShowSubForm = true;
					SozokCommonCls.camelFormMDIBaseSozokSubForm = ( this.Parent.Parent as FormMain ).MakeSubMdiBase("SZAKYO","SHINK", "財産リスト-共有分割財産");
					// The type checks guard the property assignments, so IsC1 and IsJyoken are set
					// only when the created sub form is a Table_SZAKYO.
					if ( SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_SZAKYO ) {
						( SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAKYO ).IsC1 = this.IsC1;
					}

					//MODIFY MANBETSU015 2003/7/9
					if (SozokCommonCls.camelFormMDIBaseSozokSubForm is Sozok31.Table_SZAKYO )
					{
						(SozokCommonCls.camelFormMDIBaseSozokSubForm as Sozok31.Table_SZAKYO).IsJyoken = j;
					}

					(SozokCommonCls.camelFormMDIBaseSozokSubForm as System.Windows.Forms.Form).ShowDialog();
					//計算処理
					if ( ! ( this.D.IsReadOnly ) ) {
						// IsC1 and IsJyoken are read back from the sub form rather than from the
						// locals, so any values the dialog holds when it closes are the ones
						// posted.
						CalculateDefaultToTable.WZAKYO1_TO_SZAKYO1_POST( this.D, ( SozokCommonCls.camelFormMDIBaseSozokSubForm as Sozok31.Table_SZAKYO ).IsC1, (SozokCommonCls.camelFormMDIBaseSozokSubForm as Sozok31.Table_SZAKYO).IsJyoken );	// MODIFY MANBETSU015 2003/7/9 //MODIFY CALCULATE002 2003/3/4
						CalculateMain.ExecuteSZAIRI( this.D, this.IsC1 );
						CalculateMain.ExecuteSZASUM( this.D );
					}
					
					//画面の再表示
					this.ReDraw();
					// Focus restore follows checkBox1, which AllCheckOnOff keeps in step with the
					// other seven checkboxes.
					AfterReDrawActive(ActiveField, idx, this.checkBox1.Checked);

				}
				return;
			}
			catch 
			{
				return;
			}
			finally
			{
				(this.MdiParent as FormMain).IsShowSubForm = false;
				SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

			}
		}
		//--------------------------------- UPD 2002/10/26
		private void buttonList21_onButtonClickBefore( System.Object sender, System.EventArgs e ) 
		{
			// Saves the current calculation group and DB name so onButtonClickAfter can put them
			// back if the button action reset them to 0 or empty.
			camelCalculateGroup = CalculateMain.IsCalculateGroup;
			camelCalculateDBName = CalculateMain.IsCalculateDBName;
			//MODIFY 2009/06/11
			//ファイル作成確認Ver 2013/4/23
			LeaveCell();
			IsDataSet();
		}
		/// <summary>
		/// Runs after any buttonList21 action. It resets the form type and active form name to the
		/// list, restores a calculation group or DB name that the action cleared, updates the state
		/// menu, and shows the recalculate button when a group is pending. Exceptions are
		/// swallowed.
		/// </summary>
		private void buttonList21_onButtonClickAfter( System.Object sender, System.EventArgs e ) 
		{
			//日数Ver 2010/12/28
			//	計算処理	
			try {
				camelFormType = CalculateSZAIRI.FormType.財産リスト;
				this.D[ "X_ACTIVEFORMNAME" ].S = "SZAIRI_SHINK";
                //★★ シート数の変更2014.12.10
				(this.Parent.Parent as FormMain ).ChangeMenuList(true);
				// Only a cleared value is restored. For example, a saved group of 2 that the
				// action set to 0 becomes 2 again, while a group the action set to 5 stays 5.
				if ( CalculateMain.IsCalculateGroup == 0 ) {
					CalculateMain.IsCalculateGroup = camelCalculateGroup;
				}
				if ( CalculateMain.IsCalculateDBName == string.Empty ) {
					CalculateMain.IsCalculateDBName = camelCalculateDBName;
				}

				//状態メニュー更新
				this.StateChange();
				//	再計算ボタン表示	
				if ( CalculateMain.IsCalculateGroup != 0 ) {
					// The recalculate button is only switched on, never off, so a visible button
					// stays visible.
					if ( ! (this.Parent.Parent as FormMain).Is再計算ボタンVisible ) {
						
						(this.Parent.Parent as FormMain).Is再計算ボタンVisible = true;
					}
				}
			}catch{
			}
		}
		//--------------------------------------
		private void buttonList21_onHisozokClick(System.Object sender, System.EventArgs e)
		{
			// Opens the sub form for the deceased's share of the current row. It posts with
			// HISOZOK_POST after any dialog result unless D is read-only, recalculates IsC1 and
			// the totals, and only refreshes the active list instead of reloading every list.
			string ActiveField = string.Empty;
			int idx = 0;
			try{
				if (IsActiveRowList.DataRows.Length != 0) {
					if (IsActiveRowList.DataRows.Length != 0) {
						ActiveField =  this.GetActiveFldNo();
						idx = this.IsActiveCurrentRowNum;
					}

					if ( (this.Parent.Parent as FormMain) == null ) {
						return;
					}
					camelFormType = CalculateSZAIRI.FormType.被相続人;		//MODIFY CALCULATE002 2003/3/4
					this.D[ "X_ACTIVEFORMNAME" ].SS = "HISOZK_SHINK";
										
					
					( this.MdiParent as FormMain ).IsShowSubForm = true;
					SozokCommonCls.camelFormMDIBaseSozokSubForm = ( this.Parent.Parent as FormMain ).MakeSubMdiBase("SZAHIS","SHINK", "財産リスト-被相続人の持分");
					if ( SozokCommonCls.camelFormMDIBaseSozokSubForm is Table_SZAHIS ) {
						( SozokCommonCls.camelFormMDIBaseSozokSubForm as Table_SZAHIS ).IsC1 = this.IsC1;
					}
				
					//★ 2003/3/25 明細表　ｽﾞｰﾑ表示対応
					(SozokCommonCls.camelFormMDIBaseSozokSubForm as System.Windows.Forms.Form).ShowDialog();

					//計算処理
					if ( ! ( this.D.IsReadOnly ) ) {
						//ワークテーブルの値を財産明細及び業務情報に登録
						CalculateDefaultToTable.HISOZOK_POST( this.D );

						CalculateMain.ExecuteSZAIRI( this.D, this.IsC1 );
						CalculateMain.ExecuteSZASUM( this.D );
					}
					//画面の再表示
					IsActiveRowList.Refresh();
					AfterReDrawActive(ActiveField, idx, this.checkBox1.Checked);

				}
				return;
			}
			catch 
			{
				return;
			}
			finally
			{
				(this.MdiParent as FormMain).IsShowSubForm = false;
				SozokCommonCls.camelFormMDIBaseSozokSubForm = null;

			}
		}

		/// <summary>
		/// The check-all flag is cleared before AllDBReDraw, so the first load of all eight lists
		/// is unfiltered. Each tab's button list is then given the same DataManager D.
		/// </summary>
		private void Table_SZAIRI_Load(System.Object sender, System.EventArgs e)
		{
			try{
				this.camelAllChaeckFlg = false;
				EventSetting(); //キー制御初期化
				AllDBReDraw();

				buttonList21.IsDataManager = this.D;
				buttonList22.IsDataManager = this.D;
				buttonList23.IsDataManager = this.D;
				buttonList24.IsDataManager = this.D;
				buttonList25.IsDataManager = this.D;
				buttonList26.IsDataManager = this.D;
				buttonList27.IsDataManager = this.D;
				buttonList28.IsDataManager = this.D;
			}
			catch{
			}
		}
		/// <summary>
		/// Reloads only the selected tab's list. For example, with check-all on and tab 2 selected,
		/// it selects "C2=3 AND C213&lt;&gt;0" sorted by C3 into rowList3. Exceptions are
		/// swallowed.
		/// </summary>
		public void RowReDraw(){
			string filter = this.camelAllChaeckFlg ? " AND C213<>0" : string.Empty;
			try{
				switch ( this.ultraTabControl1.SelectedTab.Index ) {
					case 0:	
						//Primary Key Duplicate ADD 2005/07/01
						//#51415(ver8対応) 2005/12/8
						this.rowList1.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=1{filter}", "C3" );
						this.rowList1.ReDraw();
						break;
					case 1:	
						//#51415(ver8対応) 2005/12/8
						this.rowList2.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=2{filter}", "C3" );
						this.rowList2.ReDraw();
						
						break;
					case 2:	
						//#51415(ver8対応) 2005/12/8
						this.rowList3.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=3{filter}", "C3" );
						this.rowList3.ReDraw();
						break;
					case 3:	
						//#51415(ver8対応) 2005/12/8
						this.rowList4.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=4{filter}", "C3" );
						this.rowList4.ReDraw();
						break;
					case 4:	
						//#51415(ver8対応) 2005/12/8
						this.rowList5.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=5{filter}", "C3" );
						this.rowList5.ReDraw();
						break;
					case 5:	
						//#51415(ver8対応) 2005/12/8
						this.rowList6.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=6{filter}", "C3" );
						this.rowList6.ReDraw();
						break;
					case 6:	
						//#51415(ver8対応) 2005/12/8
						this.rowList7.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=7{filter}", "C3" );
						this.rowList7.ReDraw();
						break;
					case 7:	
						//#51415(ver8対応) 2005/12/8
						this.rowList8.DataRows = ( this.D.T as DB ).SZAIRI1.Select( $"C2=8{filter}", "C3" );
						this.rowList8.ReDraw();
						break;
				}

			}
			catch {
			}
		}

        /// <summary>
        /// All eight lists are reloaded first, and only then is CalculateSZAIRI.IsAllCalc reset.
        /// </summary>
        public override void DBReDraw() {
			AllDBReDraw();
			CalculateSZAIRI.IsAllCalc = false;
		}
		/// <summary>
		/// Reassigns all eight lists from fresh Select calls, keeping the check-all filter. The row
		/// index and field are captured before the reassignment, because the new row arrays replace
		/// the ones they refer to. The finally then hides the editors if the active list is empty,
		/// or re-places focus through IsNoChangeHantei after a full recalculation.
		/// </summary>
		private void AllDBReDraw() {
			//メッセージ) 2003/8/12 SJKT20030806001
			int curIdx = this.GetActiveRowIndex();
			string ActiveField = this.GetActiveFldNo();
			//メッセージ) 2003/8/12 SJKT20030806001
			string filter = camelAllChaeckFlg ? " AND C213<>0": string.Empty;
			try {
				
				// After a full recalculation, the editor is dropped and the text and combo editors
				// are hidden before the rows are swapped, so no editor stays bound to the old
				// rows.
				if(IsAllCalculateAfterReDraw)
				{
					Row.Editor = null;
					if ( IsActiveComboBox.Visible ) {
						IsActiveComboBox.Visible = false;
					}
					if ( IsActiveTextBox.Visible ) {
						IsActiveTextBox.Visible = false;
					}
				}
				//Primary Key Duplicate ADD 2005/07/01
				this.rowList1.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=1" + filter, "C3" );
				this.rowList2.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=2" + filter, "C3" );
				this.rowList3.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=3" + filter, "C3" );
				this.rowList4.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=4" + filter, "C3" );
				this.rowList5.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=5" + filter, "C3" );
				this.rowList6.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=6" + filter, "C3" );
				this.rowList7.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=7" + filter, "C3" );
				this.rowList8.DataRows = ( this.D.T as DB ).SZAIRI1.Select( "C2=8" + filter, "C3" );

			}
			finally {
				//パフォーマンス対策
				if(IsActiveRowList.DataRows.Length == 0)
				{
					if ( IsActiveComboBox.Visible ) {
						IsActiveComboBox.Visible = false;
					}
					if ( IsActiveTextBox.Visible ) {
						IsActiveTextBox.Visible = false;
					}
				}
				else if ( IsAllCalculateAfterReDraw) {
					try {
						//メッセージ) 2003/8/12 SJKT20030806001
						DB.SZAIRI1Row rws = IsActiveRowList.meisai.DataRows[curIdx] as DB.SZAIRI1Row;
						
						// MOD - 2003/08/29 - >>>
						ActiveField = IsNoChangeHantei(rws, ActiveField);
						IsActiveRowList.meisai.MoveFieldNo(ActiveField, curIdx);
						// MOD - 2003/08/29 - <<<
						//メッセージ) 2003/8/12 SJKT20030806001
					}
					catch {
					}
				}
			}
		}
	
		// ADD - 2003/08/29 - >>>
		//
		//財産編集時点（IsNoChangeHantei）で移動先を見極め対応によるもの。
		//
		private string IsNoChangeHantei( DB.SZAIRI1Row SZAIRI1Row_, string ActiveCellName_ ) {
			if ( SZAIRI1Row_.F2 ) {
				//チェック済みのは先に移動する。
				if ( ( byte ) SZAIRI1Row_[ "A_" + Hand.Fendevio.Lambda.Utility.GetColumnName( ActiveCellName_ ) ] == 1 ) {
					return "SZAIRI_D_1_C111";
				}
			}
			else if ( SZAIRI1Row_.F1 || SZAIRI1Row_.C201 == 1 || SZAIRI1Row_.C401 == 1 || SZAIRI1Row_.C154 == "共有財産" && ( ( byte ) SZAIRI1Row_[ "A_" + Hand.Fendevio.Lambda.Utility.GetColumnName( ActiveCellName_ ) ] ) == 1 ) 
			{
				//非表示対象なので、再計算されているわけで、初めての項目にフォーカスを当てる。
				return IsFirstFieldNo;
			}
			// チェック済みの項目または表示項目を移動
			return ActiveCellName_;
		}
		// ADD - 2003/08/29 - <<<

		private void checkBox1_CheckedChanged(System.Object sender, System.EventArgs e)
		{
			// While AllCheckOnOff sets the eight checkboxes, isAllCheck is true, so the
			// CheckedChanged events that setting raises return here instead of starting another
			// AllCheckOnOff.
			if ( isAllCheck ) {
				return;
			}

			LeaveCell();

			AllCheckOnOff((sender as System.Windows.Forms.CheckBox).Checked);
		}
		//★ 2003/1/21
		//全件チェック处理→財産リストを全件全件表示＋画面から追加しない
		protected override Hand.Fendevio.Lambda.RowEditState ChangeRowEditStateEx() {
			// Starts from the base state. An empty active list or check-all mode turns off every
			// move and edit action. Otherwise paste, delete and copy follow the IsEnable
			// properties, and the move flags keep the base values.
			Hand.Fendevio.Lambda.RowEditState result = base.ChangeRowEditStateEx();
			try {
				IsDataSet();
				if ( ( this.IsActiveRowList.DataRows.Length == 0 ) || this.camelAllChaeckFlg ) {
					result.IsLength = false;
					result.IsSide = false;
					result.IsTop = false;
					result.IsBottom = false;

					result.IsDelete = false;
					result.IsInsert = false;
					result.IsCopy = false;
					result.IsPaste = false;

					return result;
				}
				result.IsPaste = this.IsEnablePasteButton;

				result.IsDelete = this.IsEnableDeleteButton;
				result.IsCopy = this.IsEnableCopyButton;

			}
			catch {
			}
			return result;
		}
		/// <summary>
		/// Switches check-all mode for every tab, reloads all lists with the new filter and
		/// restores focus on row 0. If the list was empty before the reload, the editor is dropped
		/// and focus goes to IsFirstFieldNo. Otherwise focus returns to the saved field, and a
		/// combo editor not on record 0 is reset first when turning check-all on. If the list is
		/// empty after the reload, the editor is dropped.
		/// </summary>
		private void AllCheckOnOff( bool Check_ ) {
			//メッセージ) 2003/8/12 SJKT20030806001
			bool rowCountNoZero = false;					//履歴No.1736
			//メッセージ) 2003/8/12 SJKT20030806001
			isAllCheck = true;
			//メッセージ) 2003/8/12 SJKT20030806001
			string ffldno = this.GetActiveFldNo();
			int rnum = this.GetActiveRowIndex();
			//メッセージ) 2003/8/12 SJKT20030806001
			try {
				// The flag must be set before DBReDraw, because AllDBReDraw builds its C213 filter
				// from it.
				camelAllChaeckFlg = Check_;
				this.checkBox1.Checked = Check_;
				this.checkBox2.Checked = Check_;
				this.checkBox3.Checked = Check_;
				this.checkBox4.Checked = Check_;
				this.checkBox5.Checked = Check_;
				this.checkBox6.Checked = Check_;
				this.checkBox7.Checked = Check_;
				this.checkBox7.Checked = Check_;
				this.checkBox8.Checked = Check_;
				//メッセージ) 2003/8/12 SJKT20030806001
				if (this.IsActiveRowList.meisai.RowsCount == 0) {					//履歴No.1736
					rowCountNoZero = false;										//履歴No.1736
				} else {														//履歴No.1736
					//Editor定義 
					rowCountNoZero = true;										//履歴No.1736
				}																//履歴No.1736
				//メッセージ) 2003/8/12 SJKT20030806001
				DBReDraw();
				IsDataSet();
			}
			catch {
			}
			finally
			{
				try {
					//状態メニュー更新
					StateChange();

					ReDrawReflesh();
                    //★★ シート数の変更2014.12.10
                    Hand.Fendevio.Lambda.Controls.Rows activeRows = this.IsActiveRowList.meisai;
					//メッセージ) 2003/8/12 SJKT20030806001
					if (rowCountNoZero == false) {							//履歴No.1736
						//メッセージ) 2003/8/12 SJKT20030806001
						activeRows.Editor = null;
					}														//履歴No.1736
					// Counts the rows after the reload, which may differ from the earlier count
					// once the C213 filter is applied.
					if (activeRows.RowsCount != 0) {
						if(activeRows.Editor == null)
						{
							// ADD - 2003/08/30 - >>>
							activeRows.MoveFieldNo(IsFirstFieldNo, 0);
							// ADD - 2003/08/30 - <<<
						}
						else
						{
							//2003/9/12 ALL_CHECK_AND_MOVED_DUPLICATE
							if ( ( activeRows.Editor is Hand.Fendevio.Lambda.Controls.laComboBox ) && ( Check_ == true ) ) {
								if ( ( activeRows.Editor as Hand.Fendevio.Lambda.Controls.laComboBox ).CurrentRecordNum != 0 ) {
									( activeRows.Editor as Hand.Fendevio.Lambda.Controls.laComboBox ).CurrentRecordNum = 0;
									ReDrawReflesh();
								}
							}
							//2003/9/12 ALL_CHECK_AND_MOVED_DUPLICATE
							//メッセージ) 2003/8/12 SJKT20030806001
							activeRows.MoveFieldNo(ffldno, 0);
						}
					} else {
						activeRows.Editor = null;
					}
				}
				catch {
				}
				//メッセージ) 2003/8/12 SJKT20030806001
				isAllCheck = false;
			}
		}
		/// <summary>
		/// On a tab change, the lists are redrawn and the button list is synced first. An empty
		/// list then hides both editors and stops. Otherwise Row is pointed at the new tab's rows
		/// and focus goes to its first field on row 0.
		/// </summary>
		private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{
			ReDrawReflesh();
            //★★ シート数の変更2014.6.25
            IsDataSet();

            try {
                //MODIFY LISTSELECT002 2003/1/31
                Hand.Fendevio.Lambda.Controls.RowList rlist = IsActiveRowList;
                if ( rlist == null ) {
                    return;
                }
                Hand.Fendevio.Lambda.Controls.Rows rws = rlist.meisai;
                //メッセージ) 2003/6/11
                //パフォーマンス対策
                if ( rws.RowsCount == 0 ) {
                    rws.Editor = null;
                    IsActiveTextBox.Visible = false;
                    IsActiveComboBox.Visible = false;
                    return;
                }
                this.Row = rws;
                //パフォーマンス対策
                IsActiveTextBox.Visible = false;
                IsActiveComboBox.Visible = false;

				IsActiveRowList.meisai.MoveFieldNo(IsFirstFieldNo, 0);

			}
			catch {
			}
		}
        //★★ シート数の変更2014.6.25
        public override void FormMDIBase_BeforeCalculate( Hand.Fendevio.Lambda.Controls.CalcEventArgs e)
		//メッセージ) 2003/8/12 SJKT20030806001
		{
			// The base handler runs first, then a change to certain fields of a SZAIRI1 row
			// updates related data. C101 goes to Set15Hyokubun. C151 and C153 go to
			// SetSozokuJyoho, with the new value in their own slot and the other slot left empty,
			// followed by SetSZAKYO1Row for the same row. Other fields and other row types only
			// get the base handling.
			DB.SZAIRI1Row row = null;
			base.FormMDIBase_BeforeCalculate( e );	//再表示処理
			//メッセージ) 2003/8/12 SJKT20030806001

			//EditDate 2006/09/13 
			if ( this.GetActiveRow() is DB.SZAIRI1Row  ) {
				row = this.GetActiveRow() as DB.SZAIRI1Row;
				//メッセージ) 2003/8/12 SJKT20030806001
				string StrActiveFNo = e.FNo;	//レビュー応急対応 2006/09/13
				switch (StrActiveFNo) {			//レビュー応急対応 2006/09/13

					case "SZAIRI_D_1_C101":
					{
						CalculateCommon.Set15Hyokubun( this.D, e.Value,  row);	//仕様変更 2006/08/28
						break;
					}
					case "SZAIRI_D_1_C151":
					{
						CalculateCommon.SetSozokuJyoho( this.D, 
							e.Value, 
							string.Empty, 
							"C151", 
							"C152", 
							"C153", 
							row);
						CalculateCommon.SetSZAKYO1Row( this.D, row);
						break;
					}
					case "SZAIRI_D_1_C153":
					{
						CalculateCommon.SetSozokuJyoho( this.D, 
							string.Empty, 
							e.Value, 
							"C151", 
							"C152", 
							"C153", 
							row);
						CalculateCommon.SetSZAKYO1Row( this.D, row);

						break;
					}
				}
			}

		}
		public override void FormMDIBase_CalculatedCell(string fno_) {
			base.FormMDIBase_CalculatedCell( fno_ );
		}
		/// <summary>
		/// Adding is blocked when D is read-only or check-all is on, since the filtered view hides
		/// rows. After the insert, only the current tab is redrawn.
		/// </summary>
		public override void RowAdd(
			int index_,
			string tableId_,
			string fieldNo_) {
			if (D.IsReadOnly || checkBox1.Checked) {			//MODIFY 2009/06/03
				return;
			}
			EditInsertNew( D, IsActiveRow );		//★ 2003/1/21
			RowReDraw();
		}
		//======================================================
		//コンボからのイベント受取り
		//======================================================
		//MODIFY COMBO001 2003/5/8
		public void IsDataSet() {
			try {
				switch ( this.ultraTabControl1.SelectedTab.Index ) {
					case 0:	
						if ( this.rowList1.meisai.DataRows.Length == 0 ) {
							this.buttonList21.IsC1 = -1;
							this.buttonList21.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList21.IsC1 = (int)this.rowList1.meisai.DataRows[this.rowList1.meisai.CurrentRowNum]["C1"];
							this.buttonList21.IsDataRow = this.rowList1.meisai.DataRows[this.rowList1.meisai.CurrentRowNum];
						}
						break;
					case 1:	
						if ( this.rowList2.meisai.DataRows.Length == 0 ) {
							this.buttonList22.IsC1 = -1;
							this.buttonList22.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList22.IsC1 = (int)this.rowList2.meisai.DataRows[this.rowList2.meisai.CurrentRowNum]["C1"];
							this.buttonList22.IsDataRow = this.rowList2.meisai.DataRows[this.rowList2.meisai.CurrentRowNum];
						}
						break;
					case 2:	
						if ( this.rowList3.meisai.DataRows.Length == 0 ) {
							this.buttonList23.IsC1 = -1;
							this.buttonList23.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList23.IsC1 = (int)this.rowList3.meisai.DataRows[this.rowList3.meisai.CurrentRowNum]["C1"];
							this.buttonList23.IsDataRow = this.rowList3.meisai.DataRows[this.rowList3.meisai.CurrentRowNum];
						}
						break;
					case 3:	

						if ( this.rowList4.meisai.DataRows.Length == 0 ) {
							this.buttonList24.IsC1 = -1;
							this.buttonList24.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList24.IsC1 = (int)this.rowList4.meisai.DataRows[this.rowList4.meisai.CurrentRowNum]["C1"];
							this.buttonList24.IsDataRow = this.rowList4.meisai.DataRows[this.rowList4.meisai.CurrentRowNum];
						}
						break;
					case 4:	
						if ( this.rowList5.meisai.DataRows.Length == 0 ) {
							this.buttonList25.IsC1 = -1;
							this.buttonList25.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList25.IsC1 = (int)this.rowList5.meisai.DataRows[this.rowList5.meisai.CurrentRowNum]["C1"];
							this.buttonList25.IsDataRow = this.rowList5.meisai.DataRows[this.rowList5.meisai.CurrentRowNum];
						}
						break;
					case 5:	
						if ( this.rowList6.meisai.DataRows.Length == 0 ) {
							this.buttonList26.IsC1 = -1;
							this.buttonList26.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList26.IsC1 = (int)this.rowList6.meisai.DataRows[rowList6.meisai.CurrentRowNum]["C1"];
							this.buttonList26.IsDataRow = this.rowList6.meisai.DataRows[this.rowList6.meisai.CurrentRowNum];
						}
						break;
					case 6:	
						if ( this.rowList7.meisai.DataRows.Length == 0 ) {
							this.buttonList27.IsC1 = -1;
							this.buttonList27.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList27.IsC1 = (int)this.rowList7.meisai.DataRows[this.rowList7.meisai.CurrentRowNum]["C1"];
							this.buttonList27.IsDataRow = this.rowList7.meisai.DataRows[this.rowList7.meisai.CurrentRowNum];
						}
						break;
					case 7:	
						if ( this.rowList8.meisai.DataRows.Length == 0 ) {
							this.buttonList28.IsC1 = -1;
							this.buttonList28.IsDataRow = null;	//パフォーマンス対策
						} else {
							this.buttonList28.IsC1 = (int)this.rowList8.meisai.DataRows[this.rowList8.meisai.CurrentRowNum]["C1"];
							this.buttonList28.IsDataRow = this.rowList8.meisai.DataRows[this.rowList8.meisai.CurrentRowNum];
						}
						break;
				}
			}
			catch {
			}
		}
		/// <summary>
		/// The editor is dropped before another form activates when there is no active list, or
		/// when the active list is empty but still holds an editor.
		/// </summary>
		protected override void OnDeactivate(System.EventArgs e) {
			/* ここで、他のフォームがアクティベートされる前に表示位置等を保存する */
			if(IsActiveRowList == null) {//パフォーマンス対策
				Row.Editor = null;
			} else if(IsActiveRowList.DataRows.Length == 0 && Row.Editor != null) {
				Row.Editor = null;
			}
			base.OnDeactivate (e);
		}
		/// <summary>
		/// Re-places focus on row 0 of the current field and keeps the scroll height at 372 scaled
		/// by the DPI factor. For example, a factor of 1.25 gives 465. The size is only assigned
		/// when it differs.
		/// </summary>
		protected override void Table_Active(System.Object sender, System.EventArgs e)
		{
			string ActiveField = string.Empty;
			try{
				ActiveField = this.GetActiveFldNo();

				AfterReDrawActive(ActiveField, 0, this.checkBox1.Checked);
				if (AutoScrollMinSize.Height != (int)(372.0F * SozokCommonCls.BaseDPISize))	//MODIFY 2008/9/9 CAPTION MES007
				{
					AutoScrollMinSize = new System.Drawing.Size(0, (int)(372.0F * SozokCommonCls.BaseDPISize));
				}

			}
			catch
			{
			}
		}
		/// <summary>
		/// IsShown is set before moving to the stored field, tab and key on row 0.
		/// </summary>
		private void Table_SZAIRI_Shown( object sender, System.EventArgs e ) {
			//メッセージ) 2003/8/12 SJKT20030806001
			IsShown = true;
			//メッセージ) 2003/8/12 SJKT20030806001
			Schama_MoveField( IsMoveFieldName, 0, IsMoveTab, IsKey2, 0, false );
		}
		
		//======================================================
		//行の削除のイベント受取り
		//======================================================
		
		public override void EditDelete(
			Hand.Fendevio.Lambda.DataManager D, 
			Hand.Fendevio.Lambda.FormMDIBase mdi_) 
		{
			// Deletes the active SZAIRI1 row after confirmation, renumbers its C2 group,
			// recalculates, and redraws. Field, row index and event flag are captured up front,
			// because the finally needs them after the row is gone.
			DB.SZAIRI1Row row = null;
			//操作SEで一時的に発生イベントを済止する
			bool rowdone = false;		//ADD 2006/09/07
			bool svInvokeEvent = D.InvokeEvent;
			string fname = mdi_.GetActiveFldNo();
			int c2_no = 0;
			int rnum = mdi_.GetActiveRowIndex();
			
			try 
			{
				if(this.IsActiveRow != null && this.IsActiveRow is DB.SZAIRI1Row ) 
				{
					row = this.IsActiveRow as DB.SZAIRI1Row;

					// C2 is saved before the delete for the renumbering. Flagged rows (C201, C231,
					// C401 or F1) confirm with SOZOKI004. Other rows confirm with SOZOKI001 only
					// when IsEnableInputData is true, and otherwise are deleted without a prompt.
					c2_no = row.C2;
					//★ 2003/1/21
					if ( row.C201 == 1 || row.C231 == 1 || row.C401 == 1 || row.F1 ) 
					{	//コメント 2007/1/10
						if ( D.MessageManKobetu.MessageShow( "SOZOKI004" ) != "OK" ) 
						{
							return;
						}
					}
					//★ 2003/1/21
					else if ((IsEnableInputData( D, IsActiveRow )) && ( D.MessageManKobetu.MessageShow( "SOZOKI001" ) != "OK" ) 
					){	//コメント 2007/1/12
						return;
					}
					//イベントOFF
					D.InvokeEvent = false;
					//MODIFY 2008/02/20
					this.Cursor = System.Windows.Forms.Cursors.WaitCursor;
					// rowdone is set before the delete starts, so the finally redraws and resets
					// the menu even if a later step throws.
					rowdone = true;		//UPD 2006/09/07

					// The related data is removed before the row itself. IsEditHantei is true only
					// around DBRowEdit.
					CalculateCommon.Delete_SZAIRI(D, this.IsActiveRow as DB.SZAIRI1Row );	//データベース更新処理(財産明細、財産リスト処理対応)
					//★ 2003/1/21
					//データベース更新処理
					CalculateMain.IsEditHantei = true;		//Sozok2版Ver 2005/08/08
					D.DBRowEdit(IsActiveRow, Hand.Fendevio.Lambda.DBEditType.Delete);
					CalculateMain.IsEditHantei = false;		//Sozok2版Ver 2005/08/08
					//メッセージ) 2003/8/12 SJKT20030806001
					CalculateCommon.SZAIRI1_RENO(D, c2_no);
					//メッセージ) 2003/8/12 SJKT20030806001
					//集計処理
					CalculateMain.ExecuteSZAIRI(D, row );
					CalculateMain.ExecuteSZASUM(D);



				}
				return;
			}
			catch 
			{
				return;
			}
			finally 
			{
				//画面再表示
				if(rowdone ) 
				{
					// Uses the row index and field captured before the delete to place focus on
					// the redrawn list.
					AfterDeleteRow(D, mdi_, IsActiveRowList, rnum, fname, "SZAIRI");
					//状態メニュー更新
					(this.MdiParent as FormMain).SetMenuList("SHINK", "相続税申告書");
					//スキーマチェック画面を閉じる（再チェック）
					(this.MdiParent as FormMain).SchemaCheckPaneForceOpenClose(this.Name, false, false);					//MODIFY MODE006 2003/5/16
				}
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.Default;
				//イベントONを戻す
				D.InvokeEvent = svInvokeEvent;
			}
		}
		
		//======================================================
		//行の上移動のイベント受取り
		//======================================================
		
		public override void EditUp(
			Hand.Fendevio.Lambda.DataManager D, 
			Hand.Fendevio.Lambda.FormMDIBase mdi_) 
		{
			// Swaps the active row's C3 with the row one position above in the same C2 group. For
			// example, active C3=4 and neighbour C3=3 give 3 and 4. Nothing changes and nothing is
			// redrawn when exactly one such neighbour is not found, as on the top row.
			System.Data.DataRow[] dr = null;
			//操作SEで一時的に発生イベントを済止する
			bool rowdone = false;		//UPD 2006/09/07
			bool svInvokeEvent = D.InvokeEvent;
			string fname = mdi_.GetActiveFldNo();
			int rnum = mdi_.GetActiveRowIndex();
			int c2_no = 0;
			int row_c3 = 0;
			
			try 
			{
				//イベントOFF
				D.InvokeEvent = false;
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;


				if(this.IsActiveRow != null) 
				{
					c2_no = (int)IsActiveRow["C2"];
					row_c3 = (int)IsActiveRow["C3"];
					
					dr = (D.T as DB).SZAIRI1.Select("C2=" + c2_no.ToString() + " AND C3=" + ( row_c3 - 1).ToString() );
					if (dr.Length == 1) 
					{
						rowdone = true;			//UPD 2006/09/07

						// ADD - 2003/08/11 - >>>
						IsActiveRow["C3"] = dr[0]["C3"];
						dr[0]["C3"] = row_c3;
						// ADD - 2003/08/11 - >>>

					}
				}
				return;
			}
			catch 
			{
				return;
				
			}
			finally 
			{
				//画面再表示
				if(rowdone)
				{
					AfterUpRow(D, mdi_, IsActiveRowList, rnum, fname, "SZAIRI");
					//スキーマチェック画面を閉じる（再チェック）
					(this.MdiParent as FormMain).SchemaCheckPaneForceOpenClose(this.Name, false, false);					//MODIFY MODE006 2003/5/16
				}
				//イベントONを戻す
				D.InvokeEvent = svInvokeEvent;
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		//======================================================
		//行の下移動のイベント受取り
		//======================================================
		
		public override void EditDown(
			Hand.Fendevio.Lambda.DataManager D, 
			Hand.Fendevio.Lambda.FormMDIBase mdi_) 
		{
			//操作SEで一時的に発生イベントを済止する
			bool rowdone = false;		//UPD 2006/09/07
			// Mirrors EditUp with C3+1: the active row swaps C3 with the row just below it in the
			// same C2 group. Only when exactly one such row exists is the swap made and the list
			// redrawn.
			bool svInvokeEvent = D.InvokeEvent;
			System.Data.DataRow[] dr = null;
			string fname = mdi_.GetActiveFldNo();
			int rnum = mdi_.GetActiveRowIndex();
			int c2_no = 0;
			int row_c3 = 0;
			
			try 
			{
				//イベントOFF
				D.InvokeEvent = false;
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				if(this.IsActiveRow != null) 
				{
					c2_no = (int)IsActiveRow["C2"];
					row_c3 = (int)IsActiveRow["C3"];
					dr = (D.T as DB).SZAIRI1.Select("C2=" + c2_no.ToString() + " AND C3=" + (row_c3 + 1).ToString());
					if (dr.Length == 1) 
					{
						rowdone = true;			//UPD 2006/09/07
						// ADD - 2003/08/11 - >>>
						IsActiveRow["C3"] = dr[0]["C3"];
						dr[0]["C3"] = row_c3;
						// ADD - 2003/08/11 - >>>

					}
				}
				return;
			}
			catch 
			{
				return;
				
			}
			finally 
			{
				//画面再表示
				if(rowdone)
				{
					AfterDownRow(D, mdi_, IsActiveRowList, rnum, fname, "SZAIRI");
					//スキーマチェック画面を閉じる（再チェック）
					(this.MdiParent as FormMain).SchemaCheckPaneForceOpenClose(this.Name, false, false);					//MODIFY MODE006 2003/5/16
				}
				//イベントONを戻す
				D.InvokeEvent = svInvokeEvent;
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
		//======================================================
		//行の挿入のイベント受取り
		//======================================================
		public override void EditInsert(
			Hand.Fendevio.Lambda.DataManager D, 
			Hand.Fendevio.Lambda.FormMDIBase mdi_) {
			// ADD - 2003/08/11 - <<<
			//操作SEで一時的に発生イベントを済止する
			bool rowdone = false;		// UPD 2006/09/07
			// Shifts every row in the C2 group from the active C3 onward to consecutive numbers
			// starting at C3+1, then inserts a new row at the freed C3. For example, C3 values 3,
			// 5 and 6 with active 3 become 4, 5 and 6, and the new row takes 3.
			bool svInvokeEvent = D.InvokeEvent;
			System.Data.DataRow[] dr = null;
			string fname = mdi_.GetActiveFldNo();
			int rnum = mdi_.GetActiveRowIndex();
			int c2_no = 0;
			int row_c3 = 0;
			
			try 
			{
				//イベントOFF
				D.InvokeEvent = false;
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.WaitCursor;

				if(this.IsActiveRow != null) 
				{
					c2_no = (int)IsActiveRow["C2"];
					row_c3 = (int)IsActiveRow["C3"];
					// Sorting by C3 keeps the shifted rows in their old order while they are
					// renumbered consecutively.
					dr = (D.T as DB).SZAIRI1.Select("C2=" + c2_no.ToString() + " AND C3>=" + row_c3.ToString(), "C3");
					for(int i=0; i<dr.Length; i++)
					{
						dr[i]["C3"] = row_c3 + (i+1);
					}
					//新規行挿入
					CalculateDefault.SZAIRI1Row_EditInsertNew( D, c2_no, row_c3 );

					rowdone = true;
				}
				return;
			}
			catch 
			{
				return;
			}
			finally 
			{
				//画面再表示
				// ADD - 2003/08/11 - >>>
				if(rowdone)
				{
					AfterInsertRow(D, mdi_, IsActiveRowList, rnum, fname, "SZAIRI");
					//スキーマチェック画面を閉じる（再チェック）
					(this.MdiParent as FormMain).SchemaCheckPaneForceOpenClose(this.Name, false, false);					//MODIFY MODE006 2003/5/16
				}
				// ADD - 2003/08/11 - <<<
				//イベントONを戻す
				D.InvokeEvent = svInvokeEvent;
				//MODIFY 2008/02/20
				this.Cursor = System.Windows.Forms.Cursors.Default;
			}
		}
    }
}
