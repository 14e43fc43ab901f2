/*
 * Shows a form that lists records in a grid on the left and edits the selected one through four
 * RowList areas laid out in a scrolling panel. FooterSettingReDraw turns the current IsCode into
 * IsKey, and DBReDraw then binds each RowList to rows selected with C1 equal to that key. So the
 * footer step must run before the rows are selected. FormMDIBase_MovingCell replaces the default
 * keyboard movement for some fields, so that Tab, Return and the arrow keys jump between RowLists.
 * Most handlers catch and discard every exception.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Sozok31
{
	// ------------------------------------------------------------------------
	// 遺　産　分　割　協　議　書
	public class Table_S085S0 : FormMDIBaseSozokBase
	{
		private System.ComponentModel.IContainer components = null;

		private laTextBox laTextBox4;
		private laTextBox laTextBox3;
		private laTextBox laTextBox2;
		private RowList rowList2;
		private laTextBox laTextBox1;
		private RowList rowList3;
		/// <summary>
		/// Top area, bound to S085S01 rows; IsActiveRowList returns it only while it has data.
		/// </summary>
		private RowList rowList1;
		/// <summary>
		/// Bound to the same S085S01 rows as rowList1. Navigation moves into it from rowList1 and
		/// back out to rowList3.
		/// </summary>
		private RowList rowList4;

		// *********************************************************************
		// 構築子
		#region ==================================================== 構築子

		public Table_S085S0()
		{
			// Builds the controls only. No data manager is stored and no Load handler is attached,
			// so the initial focus move in Table_S08200_Load does not happen.
			InitializeComponent();
		}

		// ---------------------------------------------------------------------
		public Table_S085S0(DataManager D)
			: base(D)
		{
			InitializeComponent();
			this.D = D;
			// Puts the cursor on the first field of rowList1 once the form has loaded.
			this.Load += new EventHandler(Table_S08200_Load);
		}
		// ---------------------------------------------------------------------

		#endregion

		// *********************************************************************
		// デザイナ用処理
		#region === Windows フォーム デザイナで生成されたコード ===


		//================================================================
		// スクロールコントロール
		//================================================================
		protected override void MDIScrollControl()
		{
			this.panel1.AutoScroll = false;

			// Places DummyScrollControl past the bottom-right corner of rowList4. With the design
			// sizes, X = 160 (grid width) + 8 + 817 + the scrollbar width = 985 + scrollbar width,
			// and Y = 448 + 365 = 813.
			DummyScrollControl.Location = new Point(
				ultraGrid1.Width+
				rowList4.Location.X+
				rowList4.Width+
				SystemInformation.VerticalScrollBarWidth, 
				rowList4.Location.Y+
				rowList4.Height);
			// Keeps the placeholder behind the visible controls.
			DummyScrollControl.SendToBack();
		}

		//================================================================
		// ＤＰＩサイズ変更時処理
		//================================================================
		public override void DPISizeChange()
		{
			base.DPISizeChange();

			int a = 0;
			int b = 0;

			try
			{
				// DPI bands: exactly 120 gives a=7, b=0; above 120 up to 144 gives 14, 3; above
				// 144 and below 192 gives 10, 3. Everything else, including 96 and 192 or more,
				// gives 8, 3.
				if(SozokCommonCls.GetDPI == 120.0f)
				{
					a = 7;
				}
				else if(SozokCommonCls.GetDPI > 120.0f && SozokCommonCls.GetDPI <= 144.0f)
				{
					a = 14;
					b = 3;
				}
				else if(SozokCommonCls.GetDPI > 144.0f && SozokCommonCls.GetDPI < 192.0f)
				{
					a = 10;
					b = 3;
				}
				else
				{
					a = 8;
					b = 3;
				}

				// Aligns rowList3's right edge 30·BaseDPISize left of rowList4's right edge and
				// lifts it by a·BaseDPISize. For example, with BaseDPISize 1.5 in the 144 band,
				// the margin is 45 and the lift is 21.
				this.rowList3.Location = new Point(
					this.rowList4.Location.X+
					this.rowList4.Width-(this.rowList3.Width+(int)(30*SozokCommonCls.BaseDPISize)),
					this.rowList3.Location.Y-(int)(a*SozokCommonCls.BaseDPISize));

				// Position and height are both changed from their current values, not from the
				// designer values.
				this.rowList3.Height -= b;
			}
			catch
			{
			}
		}

		//=================================================================
		// タブ間の移動を実現
		//=================================================================
		public override RowList IsActiveRowList
		{
			get
			{
				// Null means nothing is bound yet, so there is no row list to move into.
				if(rowList1.DataRows != null)
				{
					return rowList1;
				}
				return null;
			}
		}

		//=================================================================
		// フォーカス元移動後処理
		//=================================================================
		public override void FormMDIBase_EnterCell(object sender)
		{
			base.FormMDIBase_EnterCell(sender);

			try
			{
				// Repaints after the base has handled the cell entry; any failure in the repaint
				// is ignored.
				ReDrawReflesh();
			}
			catch
			{
			}
		}

		//=================================================================
		// 最初の枠に移動する
		//=================================================================
		public override void MoveFirst()
		{
			// Ends any open edit and hides the floating text box before focus returns to the first
			// field.
			this.rowList1.meisai.Editor = null;

			this.laTextBox1.Visible = false;

			this.rowList1.meisai.MoveFieldNo("S085S0_D_1_C1101");

			try
			{
				// IsIndex picks the grid row that matches the current record; an index out of
				// range is swallowed by the catch.
				this.ultraGrid1.Rows[IsIndex].Selected = true;
				this.ultraGrid1.Rows[IsIndex].Activate();
			}
			catch
			{
			}
		}

		//=================================================================
		// 情報を再描画
		//=================================================================
		public override void DBReDraw()
		{
			try
			{
				// IsCode 0 means no record is chosen, and nothing is rebound. FooterSettingReDraw
				// runs first because it sets IsKey, and every Select below filters on C1 = IsKey.
				// The S085S02 rows are sorted by C20 and the S085002 rows by C5.
				if(IsCode != 0)
				{
					// 常設情報
					this.FooterSettingReDraw();

					// 上部画面
					this.rowList1.DataRows = 
						(this.D.T as DB).S085S01.Select("C1="+IsKey.ToString(), "");

					// 遺産画面
					this.rowList3.DataRows =
						(this.D.T as DB).S085S02.Select("C1="+IsKey.ToString(), "C20");

					// 持分の指定あり
					this.rowList2.DataRows =
						(this.D.T as DB).S085002.Select("C1="+IsKey.ToString(), "C5");

					// 記入欄
					this.rowList4.DataRows = 
						(this.D.T as DB).S085S01.Select("C1="+IsKey.ToString(), "");

					// Repaints all four lists so the new DataRows are shown.
					this.rowList1.Refresh();
					this.rowList2.Refresh();
					this.rowList3.Refresh();
					this.rowList4.Refresh();
				}
			}
			catch
			{
			}
		}

		//=================================================================
		// フッター情報再表示
		//=================================================================
		protected override void FooterSettingReDraw()
		{
			// Saves the flag so the D[...] writes below can run with events switched off; the
			// finally block restores it even if an exception is swallowed.
			bool invokeEvent = D.InvokeEvent;
			try
			{
				D.InvokeEvent = false;

				// 常設情報
				this.D["S08500_T_1_1_1"].ESS =
					this.IsCode.ToString();

				// When there is no row for IsCode, IsKey becomes 0 and the second footer field
				// shows "0". Otherwise it takes the row's C1 and C201.
				DB.S085S01Row row = CalculateCommon.IsS085S01Row(D, this.IsCode);
				if(row == null)
				{
					this.IsKey = 0;
					this.D["S08500_T_1_2_1"].ESS = decimal.Zero.ToString();
				}
				else
				{
					this.IsKey = row.C1;
					this.D["S08500_T_1_2_1"].ESS = row.C201.ToString();
				}

				// rowList2 is repainted here as well as in DBReDraw, so the footer change shows
				// even when only this method runs.
				this.rowList2.Refresh();
			}
			catch
			{
			}
			finally
			{
				D.InvokeEvent = invokeEvent;
			}
		}

		//=================================================================
		// SozokUltraGridの設定を読み込む
		//=================================================================
		protected override void Load_SozokUltraGridSetting()
		{
			// Grid source: table KSOZK11, filtered to C49=0 and sorted by C1, with three column
			// definitions.
			SozokCommonCls.SozokUltraGridSetting _SozokUltraGridSetting =
				new SozokCommonCls.SozokUltraGridSetting();

			try
			{
				// ----------------------------------
				// SozokUltraGrid
				// ----------------------------------
				_SozokUltraGridSetting.TableName = "KSOZK11";
				_SozokUltraGridSetting.Where = "C49=0";
				_SozokUltraGridSetting.Sort = "C1";

				_SozokUltraGridSetting._ColumnFields =
					new SozokCommonCls.ColumnFields[3];

				_SozokUltraGridSetting._ColumnFields[0] =
					new SozokCommonCls.ColumnFields();

				_SozokUltraGridSetting._ColumnFields[0].FieldName = "C1";
				_SozokUltraGridSetting._ColumnFields[0].HeaderName = "№";
				_SozokUltraGridSetting._ColumnFields[0].Visible = false;
				_SozokUltraGridSetting._ColumnFields[0].Width = 35;

				_SozokUltraGridSetting._ColumnFields[1] =
					new SozokCommonCls.ColumnFields();

				_SozokUltraGridSetting._ColumnFields[1].FieldName = "C2";
				_SozokUltraGridSetting._ColumnFields[1].HeaderName = "Code";
				_SozokUltraGridSetting._ColumnFields[1].Visible = false;
				_SozokUltraGridSetting._ColumnFields[1].Width = 10;

				_SozokUltraGridSetting._ColumnFields[2] =
					new SozokCommonCls.ColumnFields();

				_SozokUltraGridSetting._ColumnFields[2].FieldName = "C11";
				_SozokUltraGridSetting._ColumnFields[2].HeaderName = "医療法人持分相続人";
				_SozokUltraGridSetting._ColumnFields[2].Visible = true;
				// 100*2-30 = 170 pixels. C11 is the only visible column; C1 and C2 are hidden.
				_SozokUltraGridSetting._ColumnFields[2].Width = 100*2-30;

				// Builds the grid from the settings filled in above.
				UltraDataGridInit(_SozokUltraGridSetting);
			}
			catch
			{
			}
		}

		//=================================================================
		// 罫線を追加
		//=================================================================
		public override void RowAdd(int index_, string tableId_, string fieldNo_)
		{
		}

		#endregion

		private void Table_S08200_Load(object sender, EventArgs e)
		{
			this.rowList1.meisai.MoveFieldNo("S085S0_D_1_C1101");
		}

		//=================================================================
		// Moving処理
		//=================================================================
		public override void FormMDIBase_MovingCell(MoveEventArgs e_)
		{
			// Each case handles only certain keys and sets Handled. Any key left unhandled falls
			// through to the base navigation at the end.
			switch(e_.FNo)
			{
				// -------------------
				// 相続人の住所欄
				// -------------------
				case "S085S0_D_1_C1131":
					// && binds tighter than ||, so the test is Tab without Shift, Return without
					// Shift, or Down with or without Shift.
					if(!e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Tab ||
					   (!e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Return) ||
					   e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C1301");
						e_.Handled = true;
					}
					break;

				// -------------------
				// 相続人の氏名欄
				// -------------------
				case "S085S0_D_1_C101":
					if(e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						rowList4.meisai.MoveFieldNo("S085S0_D_1_C341");
						e_.Handled = true;
					}

					break;

				// -------------------
				// その旨確認し署名欄
				// -------------------
				case "S085S0_D_1_C1301":
					if(e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Tab ||
					   (e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Return) ||
					   e_.KeyEventArgs.KeyCode == Keys.Up)
					{
						this.rowList1.meisai.MoveFieldNo("S085S0_D_1_C1131");
						e_.Handled = true;
					}
					break;

				// -------------------
				// その旨確認し署名欄
				// -------------------
				case "S085S0_D_1_C1341":
					if(e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						// The jump into rowList3 happens only if it has rows. Otherwise Down is
						// left to the base handler.
						if(this.rowList3.DataRows.Length >= 1)
						{
							// The second argument is the row index; 0 is the first row of
							// rowList3.
							this.rowList3.meisai.MoveFieldNo("S085S0_D_2_C1101", 0);
							e_.Handled = true;
						}
					}
					break;

				// -------------------
				// 証明者の住所
				// -------------------
				case "S085S0_D_1_C341":
					if(e_.KeyEventArgs.KeyCode == Keys.Up)
					{
						this.rowList1.meisai.MoveFieldNo("S085S0_D_1_C101");
						e_.Handled = true;
					}
					else if(e_.KeyEventArgs.KeyCode == Keys.Down)
					{
						if(this.rowList3.DataRows.Length >= 1)
						{
							this.rowList3.meisai.MoveFieldNo("S085S0_D_2_C101", 0);
							e_.Handled = true;
						}
					}
					else if(!e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Tab ||
					   (!e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Return))
					{
						if(this.rowList3.DataRows.Length >= 1)
						{
							this.rowList3.meisai.MoveFieldNo("S085S0_D_2_C1101", 0);
							e_.Handled = true;
						}
						else
						{
							// With an empty rowList3, forward movement skips over it to C1350 in
							// rowList4.
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C1350");
							e_.Handled = true;
						}
					}
					break;

				// -------------------
				// 印鑑(相続人)
				// -------------------
				case "S085S0_D_1_C1350":
					if(e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Tab ||
					   (e_.KeyEventArgs.Shift &&
					   e_.KeyEventArgs.KeyCode == Keys.Return))
					{
						if(this.rowList3.DataRows.Length >= 1)
						{
							// Length-1 targets the last row; with 3 rows that is index 2.
							this.rowList3.meisai.MoveFieldNo(
								"S085S0_D_2_C101", this.rowList3.DataRows.Length-1);
							e_.Handled = true;
						}
						else
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C341");
							e_.Handled = true;
						}
					}
					else if(e_.KeyEventArgs.KeyCode == Keys.Up)
					{
						if(this.rowList3.DataRows.Length >= 1)
						{
							this.rowList3.meisai.MoveFieldNo(
								"S085S0_D_2_C1101", this.rowList3.DataRows.Length-1);
							e_.Handled = true;
						}
						else
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C1341");
							e_.Handled = true;
						}
					}
					break;

				// -------------------
				// 相続人の氏名
				// -------------------
				case "S085S0_D_1_C350":
					if(e_.KeyEventArgs.KeyCode == Keys.Up)
					{
						if(this.rowList3.DataRows.Length >= 1)
						{
							this.rowList3.meisai.MoveFieldNo(
								"S085S0_D_2_C101", this.rowList3.DataRows.Length-1);
							e_.Handled = true;
						}
						else
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C341");
							e_.Handled = true;
						}
					}
					break;

				// -------------------
				// 遺産欄の相続氏名
				// -------------------
				case "S085S0_D_2_C1101":
					// Because of the else, the final-row Down check is skipped whenever
					// GetIsFirstRow is true.
					if(this.GetIsFirstRow())
					{
						if(e_.KeyEventArgs.Shift &&
						   e_.KeyEventArgs.KeyCode == Keys.Tab ||
						   (e_.KeyEventArgs.Shift &&
						   e_.KeyEventArgs.KeyCode == Keys.Return))
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C341");
							e_.Handled = true;
						}
						else if(e_.KeyEventArgs.KeyCode == Keys.Up)
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C1341");
							e_.Handled = true;
						}
					}
					else
					{
						if(this.GetIsFinalRow())
						{
							if(e_.KeyEventArgs.KeyCode == Keys.Down)
							{
								this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C1350");
								e_.Handled = true;
							}
						}
					}
					break;

				// -------------------
				// 遺産欄の相続氏名
				// -------------------
				case "S085S0_D_2_C101":
					// Unlike the C1101 case, the first-row and final-row checks here are
					// independent, and both can apply to the same row.
					if(this.GetIsFirstRow())
					{
						if(e_.KeyEventArgs.KeyCode == Keys.Up)
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C341");
							e_.Handled = true;
						}
					}
					if(this.GetIsFinalRow())
					{
						if(!e_.KeyEventArgs.Shift &&
						   e_.KeyEventArgs.KeyCode == Keys.Tab ||
						   (!e_.KeyEventArgs.Shift &&
						   e_.KeyEventArgs.KeyCode == Keys.Return))
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C1350");
							e_.Handled = true;
						}
						else if(e_.KeyEventArgs.KeyCode == Keys.Down)
						{
							this.rowList4.meisai.MoveFieldNo("S085S0_D_1_C350");
							e_.Handled = true;
						}
					}
					break;
			}
			
			// The base navigation runs only when no case above has taken the key.
			if(!e_.Handled)
			{
				base.FormMDIBase_MovingCell(e_);
			}
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the container only on an explicit dispose; the base still runs in both
			// cases.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// Creates the four RowLists and text boxes inside panel1 and styles the inherited
		/// ultraGrid1. Cell definitions are read from the form's resources through
		/// ComponentResourceManager.
		/// </summary>
		private void InitializeComponent()
		{
			Infragistics.Win.Appearance appearance1 = new Infragistics.Win.Appearance();
			Infragistics.Win.UltraWinGrid.UltraGridBand ultraGridBand1 = new Infragistics.Win.UltraWinGrid.UltraGridBand("バンド 0", -1);
			Infragistics.Win.Appearance appearance2 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance3 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance4 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance5 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance7 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance8 = new Infragistics.Win.Appearance();
			Infragistics.Win.Appearance appearance6 = new Infragistics.Win.Appearance();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Table_S085S0));
			this.laTextBox4 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.laTextBox3 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.laTextBox2 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.rowList2 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.laTextBox1 = new Hand.Fendevio.Lambda.Controls.laTextBox();
			this.rowList3 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.rowList1 = new Hand.Fendevio.Lambda.Controls.RowList();
			this.rowList4 = new Hand.Fendevio.Lambda.Controls.RowList();
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).BeginInit();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// ultraDataSource1
			// 
			this.ultraDataSource1.Band.Key = "バンド 0";
			// 
			// ultraGrid1
			// 
			appearance1.BackColor = System.Drawing.Color.White;
			this.ultraGrid1.DisplayLayout.Appearance = appearance1;
			ultraGridBand1.Header.ToolTipText = "ヘッダー";
			this.ultraGrid1.DisplayLayout.BandsSerializer.Add(ultraGridBand1);
			this.ultraGrid1.DisplayLayout.MaxColScrollRegions = 1;
			this.ultraGrid1.DisplayLayout.MaxRowScrollRegions = 1;
			this.ultraGrid1.DisplayLayout.Override.AllowAddNew = Infragistics.Win.UltraWinGrid.AllowAddNew.No;
			this.ultraGrid1.DisplayLayout.Override.AllowColSizing = Infragistics.Win.UltraWinGrid.AllowColSizing.None;
			this.ultraGrid1.DisplayLayout.Override.AllowDelete = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.AllowRowFiltering = Infragistics.Win.DefaultableBoolean.False;
			appearance2.BackColor = System.Drawing.Color.Transparent;
			this.ultraGrid1.DisplayLayout.Override.CardAreaAppearance = appearance2;
			this.ultraGrid1.DisplayLayout.Override.CellClickAction = Infragistics.Win.UltraWinGrid.CellClickAction.RowSelect;
			this.ultraGrid1.DisplayLayout.Override.ColumnAutoSizeMode = Infragistics.Win.UltraWinGrid.ColumnAutoSizeMode.AllRowsInBand;
			this.ultraGrid1.DisplayLayout.Override.FilterClearButtonLocation = Infragistics.Win.UltraWinGrid.FilterClearButtonLocation.Row;
			appearance3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(192)))), ((int)(((byte)(130)))));
			appearance3.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(122)))), ((int)(((byte)(68)))));
			appearance3.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
			appearance3.FontData.BoldAsString = "True";
			appearance3.FontData.Name = "メイリオ";
			appearance3.FontData.SizeInPoints = 10F;
			appearance3.ForeColor = System.Drawing.Color.White;
			appearance3.ThemedElementAlpha = Infragistics.Win.Alpha.Opaque;
			this.ultraGrid1.DisplayLayout.Override.HeaderAppearance = appearance3;
			this.ultraGrid1.DisplayLayout.Override.HeaderClickAction = Infragistics.Win.UltraWinGrid.HeaderClickAction.SortMulti;
			appearance4.BackColor = System.Drawing.Color.DarkOrange;
			appearance4.BackColor2 = System.Drawing.Color.Moccasin;
			appearance4.BackGradientStyle = Infragistics.Win.GradientStyle.ForwardDiagonal;
			appearance4.ForeColor = System.Drawing.Color.MidnightBlue;
			this.ultraGrid1.DisplayLayout.Override.HotTrackRowAppearance = appearance4;
			appearance5.BackColor = System.Drawing.Color.Azure;
			this.ultraGrid1.DisplayLayout.Override.RowAlternateAppearance = appearance5;
			appearance7.BorderColor = System.Drawing.Color.White;
			this.ultraGrid1.DisplayLayout.Override.RowAppearance = appearance7;
			this.ultraGrid1.DisplayLayout.Override.RowFilterAction = Infragistics.Win.UltraWinGrid.RowFilterAction.HideFilteredOutRows;
			appearance8.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(192)))), ((int)(((byte)(130)))));
			appearance8.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(99)))), ((int)(((byte)(122)))), ((int)(((byte)(68)))));
			appearance8.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
			this.ultraGrid1.DisplayLayout.Override.RowSelectorAppearance = appearance8;
			this.ultraGrid1.DisplayLayout.Override.RowSelectors = Infragistics.Win.DefaultableBoolean.False;
			this.ultraGrid1.DisplayLayout.Override.RowSizing = Infragistics.Win.UltraWinGrid.RowSizing.Fixed;
			appearance6.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(251)))), ((int)(((byte)(230)))), ((int)(((byte)(148)))));
			appearance6.BackColor2 = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(149)))), ((int)(((byte)(21)))));
			appearance6.BackGradientStyle = Infragistics.Win.GradientStyle.GlassTop50;
			appearance6.ForeColor = System.Drawing.Color.Navy;
			this.ultraGrid1.DisplayLayout.Override.SelectedRowAppearance = appearance6;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCell = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeCol = Infragistics.Win.UltraWinGrid.SelectType.None;
			this.ultraGrid1.DisplayLayout.Override.SelectTypeRow = Infragistics.Win.UltraWinGrid.SelectType.Single;
			this.ultraGrid1.DisplayLayout.Override.SupportDataErrorInfo = Infragistics.Win.UltraWinGrid.SupportDataErrorInfo.None;
			this.ultraGrid1.DisplayLayout.ScrollBounds = Infragistics.Win.UltraWinGrid.ScrollBounds.ScrollToFill;
			this.ultraGrid1.DisplayLayout.ScrollStyle = Infragistics.Win.UltraWinGrid.ScrollStyle.Immediate;
			this.ultraGrid1.DisplayLayout.TabNavigation = Infragistics.Win.UltraWinGrid.TabNavigation.NextControl;
			this.ultraGrid1.DisplayLayout.ViewStyle = Infragistics.Win.UltraWinGrid.ViewStyle.SingleBand;
			this.ultraGrid1.Size = new System.Drawing.Size(160, 820);
			this.ultraGrid1.TabIndex = 0;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.laTextBox4);
			this.panel1.Controls.Add(this.laTextBox3);
			this.panel1.Controls.Add(this.laTextBox2);
			this.panel1.Controls.Add(this.rowList2);
			this.panel1.Controls.Add(this.laTextBox1);
			this.panel1.Controls.Add(this.rowList3);
			this.panel1.Controls.Add(this.rowList1);
			this.panel1.Controls.Add(this.rowList4);
			this.panel1.Location = new System.Drawing.Point(160, 0);
			this.panel1.Size = new System.Drawing.Size(878, 820);
			// 
			// laTextBox4
			// 
			this.laTextBox4.Cell = null;
			this.laTextBox4.CurrentRecordNum = 0;
			this.laTextBox4.DataItem = null;
			this.laTextBox4.IsInput = false;
			this.laTextBox4.Location = new System.Drawing.Point(402, 570);
			this.laTextBox4.Name = "laTextBox4";
			this.laTextBox4.Size = new System.Drawing.Size(125, 20);
			this.laTextBox4.TabIndex = 33;
			// 
			// laTextBox3
			// 
			this.laTextBox3.Cell = null;
			this.laTextBox3.CurrentRecordNum = 0;
			this.laTextBox3.DataItem = null;
			this.laTextBox3.IsInput = false;
			this.laTextBox3.Location = new System.Drawing.Point(477, 787);
			this.laTextBox3.Name = "laTextBox3";
			this.laTextBox3.Size = new System.Drawing.Size(125, 20);
			this.laTextBox3.TabIndex = 31;
			// 
			// laTextBox2
			// 
			this.laTextBox2.Cell = null;
			this.laTextBox2.CurrentRecordNum = 0;
			this.laTextBox2.DataItem = null;
			this.laTextBox2.IsInput = false;
			this.laTextBox2.Location = new System.Drawing.Point(439, 350);
			this.laTextBox2.Name = "laTextBox2";
			this.laTextBox2.Size = new System.Drawing.Size(125, 20);
			this.laTextBox2.TabIndex = 30;
			// 
			// rowList2
			// 
			this.rowList2.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left)));
			this.rowList2.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList2.ColumnCursorHeight = 0;
			this.rowList2.CurrentRowNum = 0;
			this.rowList2.DataRows = null;
			this.rowList2.DesignRowCount = 15;
			this.rowList2.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rowList2.FooterCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList2.FooterCells"))));
			this.rowList2.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.FooterFixedCells"))));
			this.rowList2.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.FooterFixedCells1"))));
			this.rowList2.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.FooterFixedCells2"))));
			this.rowList2.FooterFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.FooterFixedCells3"))));
			this.rowList2.FooterHeight = 21;
			this.rowList2.FooterWidth = 515;
			this.rowList2.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.PullDown;
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells1"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells2"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells3"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells4"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells5"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells6"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells7"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells8"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells9"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells10"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells11"))));
			this.rowList2.HeaderFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.HeaderFixedCells12"))));
			this.rowList2.HeaderHeight = 81;
			this.rowList2.HeaderWidth = 515;
			this.rowList2.Location = new System.Drawing.Point(5, 243);
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList2.MeisaiCells"))));
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList2.MeisaiCells1"))));
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList2.MeisaiCells2"))));
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList2.MeisaiCells3"))));
			this.rowList2.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList2.MeisaiCells4"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells1"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells2"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells3"))));
			this.rowList2.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList2.MeisaiFixedCells4"))));
			this.rowList2.Name = "rowList2";
			this.rowList2.RowCursorWidth = 0;
			this.rowList2.ShowColumnCursor = false;
			this.rowList2.ShowRowCursor = false;
			this.rowList2.Size = new System.Drawing.Size(515, 182);
			this.rowList2.TabIndex = 27;
			this.rowList2.Text = "rowList2";
			// 
			// laTextBox1
			// 
			this.laTextBox1.Cell = null;
			this.laTextBox1.CurrentRecordNum = 0;
			this.laTextBox1.DataItem = null;
			this.laTextBox1.IsInput = false;
			this.laTextBox1.Location = new System.Drawing.Point(510, 83);
			this.laTextBox1.Name = "laTextBox1";
			this.laTextBox1.Size = new System.Drawing.Size(125, 20);
			this.laTextBox1.TabIndex = 29;
			// 
			// rowList3
			// 
			this.rowList3.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList3.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rowList3.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList3.ColumnCursorHeight = 0;
			this.rowList3.CurrentRowNum = 0;
			this.rowList3.DataRows = null;
			this.rowList3.DesignRowCount = 10;
			this.rowList3.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rowList3.FooterHeight = 1;
			this.rowList3.FooterWidth = 675;
			this.rowList3.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.PullDown;
			this.rowList3.HeaderHeight = 1;
			this.rowList3.HeaderWidth = 675;
			this.rowList3.Location = new System.Drawing.Point(125, 666);
			this.rowList3.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList3.MeisaiCells"))));
			this.rowList3.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList3.MeisaiCells1"))));
			this.rowList3.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList3.MeisaiCells2"))));
			this.rowList3.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList3.MeisaiCells3"))));
			this.rowList3.Name = "rowList3";
			this.rowList3.RowCursorWidth = 0;
			this.rowList3.ShowColumnCursor = false;
			this.rowList3.ShowRowCursor = false;
			this.rowList3.Size = new System.Drawing.Size(675, 62);
			this.rowList3.TabIndex = 28;
			this.rowList3.Text = "rowList3";
			// 
			// rowList1
			// 
			this.rowList1.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList1.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList1.ColumnCursorHeight = 0;
			this.rowList1.CurrentRowNum = 0;
			this.rowList1.DataRows = null;
			this.rowList1.DesignRowCount = 1;
			this.rowList1.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rowList1.FooterHeight = 1;
			this.rowList1.FooterWidth = 805;
			this.rowList1.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.PullDown;
			this.rowList1.HeaderHeight = 1;
			this.rowList1.HeaderWidth = 805;
			this.rowList1.Location = new System.Drawing.Point(5, 5);
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells1"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells2"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells3"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells4"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells5"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells6"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells7"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells8"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells9"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells10"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells11"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells12"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells13"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells14"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells15"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells16"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells17"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells18"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells19"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells20"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells21"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells22"))));
			this.rowList1.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList1.MeisaiCells23"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells1"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells2"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells3"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells4"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells5"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells6"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells7"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells8"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells9"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells10"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells11"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells12"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells13"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells14"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells15"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells16"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells17"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells18"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells19"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells20"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells21"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells22"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells23"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells24"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells25"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells26"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells27"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells28"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells29"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells30"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells31"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells32"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells33"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells34"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells35"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells36"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells37"))));
			this.rowList1.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList1.MeisaiFixedCells38"))));
			this.rowList1.Name = "rowList1";
			this.rowList1.RowCursorWidth = 0;
			this.rowList1.ShowColumnCursor = false;
			this.rowList1.ShowRowCursor = false;
			this.rowList1.Size = new System.Drawing.Size(805, 230);
			this.rowList1.TabIndex = 26;
			this.rowList1.Text = "rowList1";
			// 
			// rowList4
			// 
			this.rowList4.AlternatingRowColor = System.Drawing.Color.White;
			this.rowList4.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.rowList4.BackColor = System.Drawing.SystemColors.HotTrack;
			this.rowList4.ColumnCursorHeight = 0;
			this.rowList4.CurrentRowNum = 0;
			this.rowList4.DataRows = null;
			this.rowList4.DesignRowCount = 1;
			this.rowList4.Font = new System.Drawing.Font("ＭＳ ゴシック", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.rowList4.FooterHeight = 0;
			this.rowList4.FooterWidth = 817;
			this.rowList4.GridType = Hand.Fendevio.Lambda.Controls.MeisaiType.PullDown;
			this.rowList4.HeaderHeight = 0;
			this.rowList4.HeaderWidth = 817;
			this.rowList4.Location = new System.Drawing.Point(8, 448);
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells1"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells2"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells3"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells4"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells5"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells6"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells7"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells8"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells9"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells10"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells11"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells12"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells13"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells14"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells15"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells16"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells17"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells18"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells19"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells20"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells21"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells22"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells23"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells24"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells25"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells26"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells27"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells28"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells29"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells30"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells31"))));
			this.rowList4.MeisaiCells.Add(((Hand.Fendevio.Lambda.Controls.Cell)(resources.GetObject("rowList4.MeisaiCells32"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells1"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells2"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells3"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells4"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells5"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells6"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells7"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells8"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells9"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells10"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells11"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells12"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells13"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells14"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells15"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells16"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells17"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells18"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells19"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells20"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells21"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells22"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells23"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells24"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells25"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells26"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells27"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells28"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells29"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells30"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells31"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells32"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells33"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells34"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells35"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells36"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells37"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells38"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells39"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells40"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells41"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells42"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells43"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells44"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells45"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells46"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells47"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells48"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells49"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells50"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells51"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells52"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells53"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells54"))));
			this.rowList4.MeisaiFixedCells.Add(((Hand.Fendevio.Lambda.Controls.FixedCell)(resources.GetObject("rowList4.MeisaiFixedCells55"))));
			this.rowList4.Name = "rowList4";
			this.rowList4.RowCursorWidth = 0;
			this.rowList4.ShowColumnCursor = false;
			this.rowList4.ShowRowCursor = false;
			this.rowList4.Size = new System.Drawing.Size(817, 365);
			this.rowList4.TabIndex = 32;
			this.rowList4.Text = "rowList4";
			// 
			// Table_S085S0
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1038, 820);
			this.Name = "Table_S085S0";
			this.Text = "Table_S085S0_";
			((System.ComponentModel.ISupportInitialize)(this.ultraDataSource1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.ultraGrid1)).EndInit();
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
