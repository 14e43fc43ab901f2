/*
 * Lays out two tab pages of check boxes in code. Each box maps one to one to a boolean in
 * ConfigManager's SozokSetting. LoadSetting copies the setting into the boxes and then sets
 * LoadFlg. SaveSetting copies in the other direction only after that, so a control that was never
 * loaded cannot overwrite the stored choices with unchecked boxes. AddGroup stacks group boxes
 * down a page by advancing a y position passed by reference.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinTabControl;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 印字設定。帳票の印字の選択（ConfigManager の Setting.SozokSetting）を、相続税・贈与税のタブに分けて出す。
	/// LoadSetting で設定を読み、SaveSetting で設定に戻す（ファイルへの保存は呼んだ画面が行う）。
	/// </summary>
	public class UCInjiSettei : UserControl
	{
		public UltraTabControl ultraTabControl1 = new UltraTabControl();
		private TabPage tabSozok = new TabPage("相続税");
		private TabPage tabZouyo = new TabPage("贈与税");

		public CheckBox ckTP1_1_1 = new CheckBox();
		public CheckBox ckTP1_1_2 = new CheckBox();
		public CheckBox ckTP3_1_1 = new CheckBox();
		public CheckBox ckTP15_1_1 = new CheckBox();
		public CheckBox ckS01000_Page = new CheckBox();
		public CheckBox ckS010S0_Page = new CheckBox();
		public CheckBox ckS010F1_Page = new CheckBox();
		public CheckBox ckTEZ020_Page = new CheckBox();
		public CheckBox ckKSA010_Page = new CheckBox();
		public CheckBox ckTPZ1_1_2 = new CheckBox();
		public CheckBox ckTP1_2_5 = new CheckBox();
		public CheckBox ckTP11_1_1 = new CheckBox();
		public CheckBox ckTP11_1_2 = new CheckBox();
		public CheckBox ckTP11_1_3 = new CheckBox();

		public UCInjiSettei()
		{
			this.Size = new Size(642, 470);
			// TabSelect compares DefaultTab with the page text, so it must equal a page title
			// exactly.
			this.DefaultTab = "相続税";
			this.ultraTabControl1.Dock = DockStyle.Fill;
			this.ultraTabControl1.TabPages.Add(this.tabSozok);
			this.ultraTabControl1.TabPages.Add(this.tabZouyo);
			this.Controls.Add(this.ultraTabControl1);

			// y is the top of the next group on the current page. AddGroup moves it down, and it
			// is reset to 8 before the second page is filled.
			int y = 8;
			AddGroup(this.tabSozok, "財産を取得しない人", ref y,
				Check(this.ckTP1_1_1, "第1表：財産を取得しない相続人も印字する"),
				Check(this.ckTP3_1_1, "第3表：財産を取得しない相続人も印字する"),
				Check(this.ckTP15_1_1, "第15表：財産を取得しない相続人も印字する"));
			AddGroup(this.tabSozok, "第1表の機密の項目", ref y,
				Check(this.ckTP1_1_2, "第1表：機密の項目（生年月日・電話番号など）を印字する"),
				Check(this.ckTP1_2_5, "TEZ020：税理士の電話番号を印字する"));
			AddGroup(this.tabSozok, "伏せた個人番号の印刷", ref y,
				Check(this.ckS01000_Page, "第1表（続）：伏せた個人番号を印刷する"),
				Check(this.ckS010S0_Page, "第1表（代償分割の対象としない人）：伏せた個人番号を印刷する"),
				Check(this.ckS010F1_Page, "第1表（配偶者）：伏せた個人番号を印刷する"),
				Check(this.ckTEZ020_Page, "TEZ020・TEZ000：伏せた個人番号を印刷する"),
				Check(this.ckKSA010_Page, "KSA010：伏せた個人番号を印刷する"));
			AddGroup(this.tabSozok, "第11表", ref y,
				Check(this.ckTP11_1_1, "第11表：持分割合を数量の欄に印字する"),
				Check(this.ckTP11_1_2, "第11表：持分（持分1/2）を印字する"),
				Check(this.ckTP11_1_3, "第11表：明細を別に付けた財産に「～のとおり」を印字する"));
			y = 8;
			AddGroup(this.tabZouyo, "贈与税", ref y,
				Check(this.ckTPZ1_1_2, "KSB010：C16・C17 の項目を印字する"));
		}

		private static CheckBox Check(CheckBox check_, string text_)
		{
			check_.Text = text_;
			return check_;
		}

		private static void AddGroup(TabPage tab_, string text_, ref int y_, params CheckBox[] checks_)
		{
			GroupBox group = new GroupBox();
			group.Text = text_;
			// Group height is 26 plus 24 per box. Three boxes give 98, so the next group starts
			// 106 pixels lower once the 8-pixel gap is added.
			group.SetBounds(8, y_, 600, 26 + checks_.Length * 24);
			for (int i = 0; i < checks_.Length; i++)
			{
				// Boxes start 20 pixels below the group's top edge, which keeps them clear of the
				// caption, and each following box is 24 pixels lower.
				checks_[i].SetBounds(12, 20 + i * 24, 576, 22);
				group.Controls.Add(checks_[i]);
			}
			tab_.Controls.Add(group);
			y_ += group.Height + 8;
		}

		/// <summary>印字するデータ</summary>
		public DataManager D { get; set; }

		/// <summary>最初に出すタブ（相続税 / 贈与税）</summary>
		public string DefaultTab { get; set; }

		/// <summary>設定を読んだか（読んでいなければ SaveSetting は何もしない）</summary>
		public bool LoadFlg { get; set; }

		/// <summary>設定を画面に出し、最初のタブを選ぶ</summary>
		public void LoadSetting()
		{
			ConfigSettingSozok setting = ConfigManager.GetInstance().Setting.SozokSetting;
			this.ckTP1_1_1.Checked = setting.IsTP1_1_1;
			this.ckTP1_1_2.Checked = setting.IsTP1_1_2;
			this.ckTP3_1_1.Checked = setting.IsTP3_1_1;
			this.ckTP15_1_1.Checked = setting.IsTP15_1_1;
			// For the masked-number boxes the setting names do not match the box names, so the
			// pairs here and in SaveSetting have to be kept matching by hand.
			this.ckS01000_Page.Checked = setting.IsS01000_T_P_2_1;
			this.ckS010S0_Page.Checked = setting.IsS010S0_T_P_2_1;
			this.ckS010F1_Page.Checked = setting.IsS010F1_T_P_2_1;
			this.ckTEZ020_Page.Checked = setting.IsTEZ020_T_P_1_1;
			this.ckKSA010_Page.Checked = setting.IsKSA010_T_P_3_1;
			this.ckTPZ1_1_2.Checked = setting.IsTPZ1_1_2;
			this.ckTP1_2_5.Checked = setting.IsTP1_2_5;
			this.ckTP11_1_1.Checked = setting.IsTP11_1_1;
			this.ckTP11_1_2.Checked = setting.IsTP11_1_2;
			this.ckTP11_1_3.Checked = setting.IsTP11_1_3;
			// The tab is chosen after the boxes are filled. A DefaultTab that matches no page
			// leaves the current selection unchanged.
			this.TabSelect(this.DefaultTab);
			this.LoadFlg = true;
		}

		/// <summary>画面の選択を設定に戻す</summary>
		public void SaveSetting()
		{
			if (!this.LoadFlg) return;
			ConfigSettingSozok setting = ConfigManager.GetInstance().Setting.SozokSetting;
			setting.IsTP1_1_1 = this.ckTP1_1_1.Checked;
			setting.IsTP1_1_2 = this.ckTP1_1_2.Checked;
			setting.IsTP3_1_1 = this.ckTP3_1_1.Checked;
			setting.IsTP15_1_1 = this.ckTP15_1_1.Checked;
			setting.IsS01000_T_P_2_1 = this.ckS01000_Page.Checked;
			setting.IsS010S0_T_P_2_1 = this.ckS010S0_Page.Checked;
			setting.IsS010F1_T_P_2_1 = this.ckS010F1_Page.Checked;
			setting.IsTEZ020_T_P_1_1 = this.ckTEZ020_Page.Checked;
			setting.IsKSA010_T_P_3_1 = this.ckKSA010_Page.Checked;
			setting.IsTPZ1_1_2 = this.ckTPZ1_1_2.Checked;
			setting.IsTP1_2_5 = this.ckTP1_2_5.Checked;
			setting.IsTP11_1_1 = this.ckTP11_1_1.Checked;
			setting.IsTP11_1_2 = this.ckTP11_1_2.Checked;
			setting.IsTP11_1_3 = this.ckTP11_1_3.Checked;
		}

		/// <summary>名前（相続税 / 贈与税）のタブを選ぶ</summary>
		public void TabSelect(string tabName_)
		{
			foreach (TabPage tab in this.ultraTabControl1.TabPages)
			{
				// Every page is checked, so if two pages shared the same text the last one would
				// be selected.
				if (tab.Text == tabName_) this.ultraTabControl1.SelectedTab = tab;
			}
		}

		/// <summary>番号のタブの最初の選択にカーソルを置く</summary>
		public void FocusSetting(int tabIndex_)
		{
			// Out-of-range indexes are ignored. Because there are only two pages, index 0 focuses
			// the inheritance-tax page and any other valid index focuses the first gift-tax box.
			if (tabIndex_ < 0 || tabIndex_ >= this.ultraTabControl1.TabPages.Count) return;
			CheckBox first = (tabIndex_ == 0) ? this.ckTP1_1_1 : this.ckTPZ1_1_2;
			first.Focus();
		}
	}
}
