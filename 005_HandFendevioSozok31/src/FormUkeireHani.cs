/*
 * Shows a dialog with eleven tabs, each holding a grid filled from the rows of the WUKETB1 table
 * whose C104 value equals the tab's index plus one. The constructor runs TabSetting, DataSetting
 * and ControlSetting in that order. The caller's flags decide which tabs are visible, only visible
 * tabs are loaded, and the loaded row counts and CheckFlg values then configure each tab's
 * UserControlHaniSelect. When the form is shown, the first visible tab is selected and every
 * select button is aligned to the right. OK passes each visible tab's data source back to
 * ConvertUkeire.HaniChange under the same tab code, while Close just cancels.
 */
using Hand.Fendevio.Sozok31.FormSelect;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinDataSource;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Sozok31
{
	public partial class FormUkeireHani : Hand.Fendevio.Lambda.FormDialogBase
	{
		/// <summary>
		/// Set by the constructor. DataSetting reads WUKETB1 through its T member cast to DB, and
		/// btnOk_Click passes it unchanged to ConvertUkeire.HaniChange.
		/// </summary>
		DataManager D;

		/// <summary>
		/// Visibility wanted for each of the eleven tabs, indexed like ultraTabControl1.Tabs. It is
		/// kept as the caller's array and applied only when its length is exactly 11.
		/// </summary>
		private bool[] SelectTab;

		/// <summary>
		/// Designer-created container for non-visual components. Dispose releases it before calling
		/// the base class.
		/// </summary>
		private IContainer components;
		private UltraTabControl ultraTabControl1;
		private UltraTabSharedControlsPage ultraTabSharedControlsPage1;
		private UltraTabPageControl ultraTabPageControl1;
		private UltraTabPageControl ultraTabPageControl2;
		private UltraTabPageControl ultraTabPageControl3;
		private UltraTabPageControl ultraTabPageControl4;
		private UltraTabPageControl ultraTabPageControl5;
		private UltraTabPageControl ultraTabPageControl6;
		private UltraTabPageControl ultraTabPageControl7;
		private UltraTabPageControl ultraTabPageControl8;
		private UltraTabPageControl ultraTabPageControl9;
		private UltraTabPageControl ultraTabPageControl10;
		private UltraTabPageControl ultraTabPageControl11;
		public UltraGrid ultraGrid_Toti;
		private UltraDataSource ultraDataSource1;
		public UltraGrid ultraGrid_TeikiSyaku;
		private UltraDataSource ultraDataSource2;
		private UltraDataSource ultraDataSource3;
		private UltraDataSource ultraDataSource4;
		private UltraDataSource ultraDataSource5;
		private UltraDataSource ultraDataSource6;
		private UltraDataSource ultraDataSource7;
		private UltraDataSource ultraDataSource8;
		private UltraDataSource ultraDataSource9;
		private UltraDataSource ultraDataSource10;
		private UltraDataSource ultraDataSource11;
		public UltraGrid ultraGrid_Shigaiti;
		public UltraGrid ultraGrid_Eigyoken;
		public UltraGrid ultraGrid_Jyojyo;
		public UltraGrid ultraGrid_Tento;
		public UltraGrid ultraGrid_Torihiki;
		public UltraGrid ultraGrid_Teiki;
		public UltraGrid ultraGrid_Yokin;
		public UltraGrid ultraGrid_Rinti;
		public UltraGrid ultraGrid_Tatiki;
		private UltraButton btnClose;
		private UltraButton btnOk;
		private Panel panel1;
		private Panel panel2;
		private UserControlHaniSelect userControlHaniSelect1;
		private Panel panel4;
		private Panel panel3;
		private Panel panel6;
		private Panel panel5;
		private UserControlHaniSelect userControlHaniSelect2;
		private Panel panel8;
		private Panel panel7;
		private UserControlHaniSelect userControlHaniSelect3;
		private Panel panel10;
		private Panel panel9;
		private UserControlHaniSelect userControlHaniSelect4;
		private Panel panel12;
		private Panel panel11;
		private UserControlHaniSelect userControlHaniSelect5;
		private Panel panel14;
		private Panel panel13;
		private UserControlHaniSelect userControlHaniSelect6;
		private Panel panel16;
		private Panel panel15;
		private UserControlHaniSelect userControlHaniSelect7;
		private Panel panel18;
		private Panel panel17;
		private UserControlHaniSelect userControlHaniSelect8;
		private Panel panel20;
		private Panel panel19;
		private UserControlHaniSelect userControlHaniSelect9;
		private Panel panel22;
		private Panel panel21;
		private UserControlHaniSelect userControlHaniSelect10;
		private Panel panel24;
		private Panel panel23;
		private UserControlHaniSelect userControlHaniSelect11;

		/// <summary>
		/// One entry per tab, in tab order. An entry becomes true as soon as any row loaded into
		/// that tab has C1 true, and it is then handed to the matching selector's IsButton.
		/// </summary>
		private bool[] CheckFlg = new bool[11];

		/// <summary>
		/// A null SelectTab_ makes TabSetting throw on Length, and its catch swallows that, so the
		/// tabs keep whatever visibility they already had and loading follows that state.
		/// </summary>
		public FormUkeireHani(DataManager D, bool[] SelectTab_)
		{
			InitializeComponent();
			this.D = D;
			this.SelectTab = SelectTab_;
			TabSetting();
			DataSetting();
			ControlSetting();			
		}

		/// <summary>
		/// ControlSetting must run after DataSetting, because it reads the row counts of the filled
		/// grids and the CheckFlg values DataSetting computed.
		/// </summary>
		void ControlSetting()
		{
			try
			{
				// Each of the eleven blocks binds one selector to the grid on the same tab, calls
				// EventSetting, and passes that grid's row count and CheckFlg entry. For a tab
				// DataSetting skipped, DataSetting added no rows and the flag is still false.
				userControlHaniSelect1.IsUltraGrid = ultraGrid_Toti;
				userControlHaniSelect1.EventSetting();
				userControlHaniSelect1.IsButton(ultraGrid_Toti.Rows.Count, CheckFlg[0]);

				userControlHaniSelect2.IsUltraGrid = ultraGrid_TeikiSyaku;
				userControlHaniSelect2.EventSetting();
				userControlHaniSelect2.IsButton(ultraGrid_TeikiSyaku.Rows.Count, CheckFlg[1]);

				userControlHaniSelect3.IsUltraGrid = ultraGrid_Shigaiti;
				userControlHaniSelect3.EventSetting();
				userControlHaniSelect3.IsButton(ultraGrid_Shigaiti.Rows.Count, CheckFlg[2]);

				userControlHaniSelect4.IsUltraGrid = ultraGrid_Eigyoken;
				userControlHaniSelect4.EventSetting();
				userControlHaniSelect4.IsButton(ultraGrid_Eigyoken.Rows.Count, CheckFlg[3]);

				userControlHaniSelect5.IsUltraGrid = ultraGrid_Jyojyo;
				userControlHaniSelect5.EventSetting();
				userControlHaniSelect5.IsButton(ultraGrid_Jyojyo.Rows.Count, CheckFlg[4]);

				userControlHaniSelect6.IsUltraGrid = ultraGrid_Tento;
				userControlHaniSelect6.EventSetting();
				userControlHaniSelect6.IsButton(ultraGrid_Tento.Rows.Count, CheckFlg[5]);

				userControlHaniSelect7.IsUltraGrid = ultraGrid_Torihiki;
				userControlHaniSelect7.EventSetting();
				userControlHaniSelect7.IsButton(ultraGrid_Torihiki.Rows.Count, CheckFlg[6]);

				userControlHaniSelect8.IsUltraGrid = ultraGrid_Teiki;
				userControlHaniSelect8.EventSetting();
				userControlHaniSelect8.IsButton(ultraGrid_Teiki.Rows.Count, CheckFlg[7]);

				userControlHaniSelect9.IsUltraGrid = ultraGrid_Yokin;
				userControlHaniSelect9.EventSetting();
				userControlHaniSelect9.IsButton(ultraGrid_Yokin.Rows.Count, CheckFlg[8]);

				userControlHaniSelect10.IsUltraGrid = ultraGrid_Rinti;
				userControlHaniSelect10.EventSetting();
				userControlHaniSelect10.IsButton(ultraGrid_Rinti.Rows.Count, CheckFlg[9]);

				userControlHaniSelect11.IsUltraGrid = ultraGrid_Tatiki;
				userControlHaniSelect11.EventSetting();
				userControlHaniSelect11.IsButton(ultraGrid_Tatiki.Rows.Count, CheckFlg[10]);
			}
			catch { }
		}

		void TabSetting()
		{
			// Ren turns the position in SelectTab into a tab index. For example, SelectTab[3] set
			// to false hides Tabs[3], which is the tab that loads C104=4 rows.
			int Ren = 0;
			try
			{
				// An array of any other length changes no visibility at all. Tabs are not partly
				// applied.
				if (SelectTab.Length == 11)
				{
					foreach (var iSelectTab in SelectTab)
					{
						ultraTabControl1.Tabs[Ren].Visible = iSelectTab;
						Ren++;
					}
				}
			}
			catch { }
			
		}

		/// <summary>
		/// Relies on TabSetting having run first, because each block checks Visible to decide
		/// whether to query and fill its data source.
		/// </summary>
		void DataSetting()
		{
			DataRow[] tDataRow = null;
			try
			{
				// The eleven blocks share one pattern: select the rows whose C104 equals the tab
				// index plus one, sorted by C102 ascending, and copy columns into a new row of
				// that tab's data source. Rows with C102 values 3, 1, 2 are added to the grid in
				// the order 1, 2, 3.
				if (ultraTabControl1.Tabs[0].Visible)
				{
					// tDataRow is reused by every block. Each block assigns a fresh array before
					// reading it, so nothing leaks from the previous tab.
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=1", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow1 = ultraDataSource1.Rows.Add();
						tDataGridRow1.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow1.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow1.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow1.SetCellValue("C3", tDataRow[Ren]["C3"]);
						// Once the flag is true, the guard skips later casts. With C1 values
						// false, true, false the flag turns true on the second row and stays true.
						if (!CheckFlg[0])
						{
							// The cast needs C1 to hold a bool. A DBNull here throws
							// InvalidCastException, which ends DataSetting through the outer
							// catch, so this tab keeps the rows added so far and the tabs after it
							// stay empty.
							CheckFlg[0] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[1].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=2", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow2 = ultraDataSource2.Rows.Add();
						tDataGridRow2.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow2.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow2.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow2.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[1])
						{
							CheckFlg[1] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[2].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=3", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow3 = ultraDataSource3.Rows.Add();
						tDataGridRow3.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow3.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow3.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow3.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[2])
						{
							CheckFlg[2] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[3].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=4", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow4 = ultraDataSource4.Rows.Add();
						tDataGridRow4.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow4.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow4.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow4.SetCellValue("C3", tDataRow[Ren]["C3"]);
						// This tab's rows (C104=4) also copy C4, which the other tabs except
						// C104=7 and C104=9 do not.
						tDataGridRow4.SetCellValue("C4", tDataRow[Ren]["C4"]);
						if (!CheckFlg[3])
						{
							CheckFlg[3] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[4].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=5", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow5 = ultraDataSource5.Rows.Add();
						tDataGridRow5.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow5.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow5.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow5.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[4])
						{
							CheckFlg[4] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[5].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=6", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow6 = ultraDataSource6.Rows.Add();
						tDataGridRow6.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow6.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow6.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow6.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[5])
						{
							CheckFlg[5] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[6].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=7", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow7 = ultraDataSource7.Rows.Add();
						tDataGridRow7.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow7.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow7.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow7.SetCellValue("C3", tDataRow[Ren]["C3"]);
						// The C104=7 tab also carries column C4.
						tDataGridRow7.SetCellValue("C4", tDataRow[Ren]["C4"]);
						if (!CheckFlg[6])
						{
							CheckFlg[6] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[7].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=8", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow8 = ultraDataSource8.Rows.Add();
						tDataGridRow8.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow8.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow8.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow8.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[7])
						{
							CheckFlg[7] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[8].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=9", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow9 = ultraDataSource9.Rows.Add();
						tDataGridRow9.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow9.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow9.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow9.SetCellValue("C3", tDataRow[Ren]["C3"]);
						// The C104=9 tab is the only one that copies both C4 and C5.
						tDataGridRow9.SetCellValue("C4", tDataRow[Ren]["C4"]);
						tDataGridRow9.SetCellValue("C5", tDataRow[Ren]["C5"]);
						if (!CheckFlg[8])
						{
							CheckFlg[8] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[9].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=10", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow10 = ultraDataSource10.Rows.Add();
						tDataGridRow10.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow10.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow10.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow10.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[9])
						{
							CheckFlg[9] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}

				if (ultraTabControl1.Tabs[10].Visible)
				{
					tDataRow = ((DB)D.T).WUKETB1.Select("C104=11", "C102");
					for (int Ren = 0; Ren < tDataRow.Length; Ren++)
					{
						UltraDataRow tDataGridRow11 = ultraDataSource11.Rows.Add();
						tDataGridRow11.SetCellValue("C1", tDataRow[Ren]["C1"]);
						tDataGridRow11.SetCellValue("C103", tDataRow[Ren]["C103"]);
						tDataGridRow11.SetCellValue("C102", tDataRow[Ren]["C102"]);
						tDataGridRow11.SetCellValue("C3", tDataRow[Ren]["C3"]);
						if (!CheckFlg[10])
						{
							CheckFlg[10] = (bool)tDataRow[Ren]["C1"];
						}
					}
				}
			}
			catch { }
		}

		#region イベント

		private void ultraTabControl1_SelectedTabChanged(object sender, Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventArgs e)
		{

		}

		#endregion

		#region フォーム

		protected override void BeforeLoadFormSetting()
		{
            // Sets the minimum size to 630 by 469 through Utility before the starting size of 735
            // by 480.
            Utility.FormMinimumSizeChange(this , new Size(630, 469));
			Utility.FormSizeChange(this, new Size(735, 480));
		}

		private void FormUkeireHani_Shown(object sender, EventArgs e)
		{
			bool tind = false;
			try
			{
				// Selects only the first visible tab. If Tabs 0 and 1 are hidden and Tabs 2 is
				// visible, tind becomes true at Ren 2 and the loop breaks. If no tab is visible,
				// nothing is selected.
				for (int Ren = 0; Ren < ultraTabControl1.Tabs.Count; Ren++)
				{
					if (ultraTabControl1.Tabs[Ren].Visible)
					{
						ultraTabControl1.Tabs[Ren].Selected = true;
						tind = true;
					}
					if (tind) break;
				}
				
				// Each select button is placed 12 pixels from the right edge of its user control,
				// keeping its vertical position. A control 600 wide with an 80-wide button gives X
				// = 600 − (80 + 12) = 508.
				userControlHaniSelect1.btnSelect.Location = new Point(userControlHaniSelect1.Width - (userControlHaniSelect1.btnSelect.Width + 12), userControlHaniSelect1.btnSelect.Location.Y);
				userControlHaniSelect2.btnSelect.Location = new Point(userControlHaniSelect2.Width - (userControlHaniSelect2.btnSelect.Width + 12), userControlHaniSelect2.btnSelect.Location.Y);
				userControlHaniSelect3.btnSelect.Location = new Point(userControlHaniSelect3.Width - (userControlHaniSelect3.btnSelect.Width + 12), userControlHaniSelect3.btnSelect.Location.Y);
				userControlHaniSelect4.btnSelect.Location = new Point(userControlHaniSelect4.Width - (userControlHaniSelect4.btnSelect.Width + 12), userControlHaniSelect4.btnSelect.Location.Y);
				userControlHaniSelect5.btnSelect.Location = new Point(userControlHaniSelect5.Width - (userControlHaniSelect5.btnSelect.Width + 12), userControlHaniSelect5.btnSelect.Location.Y);
				userControlHaniSelect6.btnSelect.Location = new Point(userControlHaniSelect6.Width - (userControlHaniSelect6.btnSelect.Width + 12), userControlHaniSelect6.btnSelect.Location.Y);
				userControlHaniSelect7.btnSelect.Location = new Point(userControlHaniSelect7.Width - (userControlHaniSelect7.btnSelect.Width + 12), userControlHaniSelect7.btnSelect.Location.Y);
				userControlHaniSelect8.btnSelect.Location = new Point(userControlHaniSelect8.Width - (userControlHaniSelect8.btnSelect.Width + 12), userControlHaniSelect8.btnSelect.Location.Y);
				userControlHaniSelect9.btnSelect.Location = new Point(userControlHaniSelect9.Width - (userControlHaniSelect9.btnSelect.Width + 12), userControlHaniSelect9.btnSelect.Location.Y);
				userControlHaniSelect10.btnSelect.Location = new Point(userControlHaniSelect10.Width - (userControlHaniSelect10.btnSelect.Width + 12), userControlHaniSelect10.btnSelect.Location.Y);
				userControlHaniSelect11.btnSelect.Location = new Point(userControlHaniSelect11.Width - (userControlHaniSelect11.btnSelect.Width + 12), userControlHaniSelect11.btnSelect.Location.Y);
			}
			catch { }
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// The result is set to OK only after every HaniChange call succeeds. The finally block
			// always closes the form.
			try
			{
				// The tab code passed to HaniChange is always the tab index plus one, the same
				// number used in the C104 filter when the tab was loaded. Hidden tabs are never
				// loaded and are skipped here too.
				if (ultraTabControl1.Tabs[0].Visible)
				{
					ConvertUkeire.HaniChange(D, 1 , ultraDataSource1);
				}
				if (ultraTabControl1.Tabs[1].Visible)
				{
					ConvertUkeire.HaniChange(D, 2, ultraDataSource2);
				}
				if (ultraTabControl1.Tabs[2].Visible)
				{
					ConvertUkeire.HaniChange(D, 3, ultraDataSource3);
				}
				if (ultraTabControl1.Tabs[3].Visible)
				{
					ConvertUkeire.HaniChange(D, 4, ultraDataSource4);
				}
				if (ultraTabControl1.Tabs[4].Visible)
				{
					ConvertUkeire.HaniChange(D, 5, ultraDataSource5);
				}
				if (ultraTabControl1.Tabs[5].Visible)
				{
					ConvertUkeire.HaniChange(D, 6, ultraDataSource6);
				}
				if (ultraTabControl1.Tabs[6].Visible)
				{
					ConvertUkeire.HaniChange(D, 7, ultraDataSource7);
				}
				if (ultraTabControl1.Tabs[7].Visible)
				{
					ConvertUkeire.HaniChange(D, 8, ultraDataSource8);
				}
				if (ultraTabControl1.Tabs[8].Visible)
				{
					ConvertUkeire.HaniChange(D, 9, ultraDataSource9);
				}
				if (ultraTabControl1.Tabs[9].Visible)
				{
					ConvertUkeire.HaniChange(D, 10, ultraDataSource10);
				}
				if (ultraTabControl1.Tabs[10].Visible)
				{
					ConvertUkeire.HaniChange(D, 11, ultraDataSource11);
				}
				this.DialogResult = DialogResult.OK;
			}
			catch (Exception ex)
			{
				// The first HaniChange that throws stops the sequence, so tabs after it are not
				// processed. Its message is shown after the result is set to Cancel.
				this.DialogResult = DialogResult.Cancel;
				MessageBox.Show(ex.Message);
			}
			finally
			{
				// Runs on both the success and the failure path. The caller reads DialogResult to
				// tell them apart.
				this.Close();
			}
		}

		private void btnClose_Click(object sender, EventArgs e)
		{
			// Leaves the grids' edits unapplied, because HaniChange is reached only through
			// btnOk_Click.
			this.DialogResult = DialogResult.Cancel;
			this.Close();
		}

		private void Form_KeyDown(object sender, KeyEventArgs e)
		{
		}

		/// <summary>
		/// Standard designer dispose pattern: managed components are released only when disposing
		/// is true, and the base form is always disposed afterwards.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion
	}
}
