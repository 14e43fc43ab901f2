/*
 * Shows the start-up choices and records one result in FileName before closing. The result is NEW
 * for new data, a path from the open dialog or the recent list, or an empty string. Finish maps
 * the empty string to DialogResult.Cancel and everything else to OK, so callers can test either
 * one. The recent list is read once, in the constructor, from ConfigManager's OpenFileLog.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31 {
	/// <summary>
	/// 起動したときの開始画面。新規作成・ファイルを開く・最近開いたデータから選ぶ。
	/// 閉じたとき FileName が "New"（新規作成）、開くファイルのパス、または ""（何もしない）
	/// </summary>
	public class FormOpening : Form {
		/// <summary>新規作成を選んだときの FileName</summary>
		public const string NEW = "New";

		private Button buttonNew = new Button();
		private Button buttonOpen = new Button();
		private Label labelRecent = new Label();
		private ListBox listBoxRecent = new ListBox();
		private Button buttonRecent = new Button();
		private Button buttonClose = new Button();

		public FormOpening() {
			this.Text = "開始";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterScreen;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(560, 300);
			// FileName starts empty, so closing through the window's own close box counts as
			// choosing nothing.
			this.FileName = string.Empty;
			buttonNew.Text = "新規作成(&N)";
			buttonNew.SetBounds(12, 12, 160, 36);
			buttonNew.Click += (s, e) => Finish(NEW);
			buttonOpen.Text = "開く(&O)...";
			buttonOpen.SetBounds(184, 12, 160, 36);
			buttonOpen.Click += new EventHandler(buttonOpen_Click);
			labelRecent.Text = "最近開いたデータ";
			labelRecent.SetBounds(12, 60, 300, 18);
			listBoxRecent.SetBounds(12, 80, 536, 170);
			listBoxRecent.DoubleClick += (s, e) => buttonRecent.PerformClick();
			// The open-selected button follows the selection, so a double-click with nothing
			// selected does nothing; the click handler also checks the selection again.
			listBoxRecent.SelectedIndexChanged += (s, e) => buttonRecent.Enabled = listBoxRecent.SelectedItem != null;
			buttonRecent.Text = "選んだデータを開く";
			buttonRecent.SetBounds(320, 262, 140, 26);
			buttonRecent.Enabled = false;
			buttonRecent.Click += (s, e) => { if (listBoxRecent.SelectedItem != null) Finish(listBoxRecent.SelectedItem.ToString()); };
			buttonClose.Text = "閉じる";
			buttonClose.SetBounds(468, 262, 80, 26);
			buttonClose.Click += (s, e) => Finish(string.Empty);
			this.Controls.AddRange(new Control[] { buttonNew, buttonOpen, labelRecent, listBoxRecent, buttonRecent, buttonClose });
			this.CancelButton = buttonClose;
			foreach (string path in ConfigManager.GetInstance().Setting.OpenFileLog) {
				// Only paths that exist when the form is built are listed.
				if (File.Exists(path)) listBoxRecent.Items.Add(path);
			}
		}

		/// <summary>開くデータ（この画面はデータの状態を見るだけ）</summary>
		public DataManager DataManager { get; set; }

		/// <summary>選んだもの："New"、開くファイルのパス、""</summary>
		public string FileName { get; private set; }

		private void buttonOpen_Click(object sender, EventArgs e) {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Title = "データを開く";
				dialog.Filter = "データファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
				dialog.CheckFileExists = true;
				if (dialog.ShowDialog(this) == DialogResult.OK) Finish(dialog.FileName);
			}
		}

		private void Finish(string fileName_) {
			FileName = fileName_;
			// An empty name means nothing was chosen, so it maps to Cancel; NEW and any path map
			// to OK.
			this.DialogResult = fileName_ == string.Empty ? DialogResult.Cancel : DialogResult.OK;
			this.Close();
		}
	}
}
