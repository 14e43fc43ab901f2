/*
 * Builds, in code, a fixed-size dialog for choosing a data file, either from the recent list or by
 * browsing. The list, the text box and the browse dialog all end up in the text box through
 * IsFilePath. TextChanged enables OK and Properties only while the trimmed path is non-empty. OK
 * closes only for an existing file and forces read-only for a file with the read-only attribute;
 * callers read IsFilePath and IsReadOnly afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 開くデータファイルを選ぶ画面。最近開いたデータから選ぶか、ファイルを参照する。
	/// OK で閉じたとき IsFilePath（あるファイル）と IsReadOnly（読み取り専用で開く）を返す
	/// </summary>
	public class FormOpen : Form, IFilePathDialog {
		private Label labelRecent = new Label();
		private ListBox listBoxRecent = new ListBox();
		private TextBox textBoxFilePath = new TextBox();
		private Button buttonReference = new Button();
		private CheckBox checkBoxReadOnly = new CheckBox();
		private Button buttonProperty = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormOpen() {
			this.Text = "データを開く";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(560, 300);
			labelRecent.Text = "最近開いたデータ";
			labelRecent.SetBounds(12, 12, 300, 18);
			listBoxRecent.SetBounds(12, 32, 536, 160);
			// Selecting a recent entry copies it into the text box; clearing the selection keeps
			// the text.
			listBoxRecent.SelectedIndexChanged += (s, e) => { if (listBoxRecent.SelectedItem != null) IsFilePath = listBoxRecent.SelectedItem.ToString(); };
			// A double-click acts as OK, so the existence check still applies.
			listBoxRecent.DoubleClick += (s, e) => buttonOK.PerformClick();
			textBoxFilePath.SetBounds(12, 202, 450, 22);
			// Because of the trim, text of only spaces counts as empty and keeps both buttons
			// disabled.
			textBoxFilePath.TextChanged += (s, e) => { buttonOK.Enabled = buttonProperty.Enabled = IsFilePath != string.Empty; };
			buttonReference.Text = "参照...";
			buttonReference.SetBounds(470, 201, 78, 24);
			buttonReference.Click += new EventHandler(buttonReference_Click);
			checkBoxReadOnly.Text = "読み取り専用で開く";
			checkBoxReadOnly.SetBounds(12, 232, 200, 22);
			buttonProperty.Text = "プロパティ...";
			buttonProperty.SetBounds(12, 264, 100, 26);
			buttonProperty.Enabled = false;
			buttonProperty.Click += new EventHandler(buttonProperty_Click);
			buttonOK.Text = "開く";
			buttonOK.SetBounds(380, 264, 80, 26);
			buttonOK.Enabled = false;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(468, 264, 80, 26);
			// Cancel closes through its DialogResult; OK has none set and closes only from its
			// click handler after checking the file.
			buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { labelRecent, listBoxRecent, textBoxFilePath, buttonReference, checkBoxReadOnly, buttonProperty, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>選んだデータファイル</summary>
		public string IsFilePath {
			// Trimmed on read, so surrounding spaces never reach File.Exists or the caller.
			get { return textBoxFilePath.Text.Trim(); }
			set { textBoxFilePath.Text = value; }
		}

		/// <summary>読み取り専用で開く</summary>
		public bool IsReadOnly {
			get { return checkBoxReadOnly.Checked; }
			set { checkBoxReadOnly.Checked = value; }
		}

		/// <summary>ファイルのプロパティの画面（プロパティボタンで出す）</summary>
		public DialogPropertyEdit PropertyEdit { get; set; }

		/// <summary>最近開いたデータ（一覧に出す）</summary>
		public List<string> RecentFiles {
			// Write-only. Null just empties the list, and paths whose file no longer exists are
			// left out.
			set {
				listBoxRecent.Items.Clear();
				if (value == null) return;
				foreach (string path in value) {
					if (File.Exists(path)) listBoxRecent.Items.Add(path);
				}
			}
		}

		private void buttonReference_Click(object sender, EventArgs e) {
			using (OpenFileDialog dialog = new OpenFileDialog()) {
				dialog.Title = this.Text;
				dialog.Filter = "データファイル (*.xml)|*.xml|すべてのファイル (*.*)|*.*";
				dialog.CheckFileExists = true;
				// Browsing starts in the typed path's folder when that folder exists.
				if (IsFilePath != string.Empty && Directory.Exists(Path.GetDirectoryName(IsFilePath))) {
					dialog.InitialDirectory = Path.GetDirectoryName(IsFilePath);
				}
				if (dialog.ShowDialog(this) == DialogResult.OK) {
					IsFilePath = dialog.FileName;
				}
			}
		}

		private void buttonProperty_Click(object sender, EventArgs e) {
			// Does nothing when no property dialog was supplied or the path is not an existing
			// file.
			if (PropertyEdit == null || !File.Exists(IsFilePath)) return;
			PropertyEdit.FilePath = IsFilePath;
			PropertyEdit.ShowDialog(this);
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			// 無いファイルでは閉じない
			if (!File.Exists(IsFilePath)) {
				MessageBox.Show(this, "指定したデータファイルがありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				textBoxFilePath.Focus();
				return;
			}
			// 読み取り専用のファイルは読み取り専用で開く
			if (new FileInfo(IsFilePath).IsReadOnly) IsReadOnly = true;
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
