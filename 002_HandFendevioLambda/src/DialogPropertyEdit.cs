/*
 * A modal dialog that shows a data file's name, folder, size and last write time, with a checkbox
 * for its read-only attribute. Setting FilePath fills every field from one FileInfo snapshot taken
 * at that moment. OK writes the checkbox state back to the file's attribute, and the dialog closes
 * only if that write succeeds.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// データファイルのプロパティ（場所・大きさ・更新日時）を見て、読み取り専用の属性を変える画面。
	/// FilePath を入れて ShowDialog し、OK なら属性を書き換える
	/// </summary>
	public class DialogPropertyEdit : Form {
		private Label labelInfo = new Label();
		private CheckBox checkBoxReadOnly = new CheckBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();
		private string filePath = string.Empty;

		public DialogPropertyEdit() {
			this.Text = "データのプロパティ";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(440, 170);
			labelInfo.SetBounds(12, 12, 416, 84);
			checkBoxReadOnly.Text = "読み取り専用";
			checkBoxReadOnly.SetBounds(12, 100, 200, 22);
			buttonOK.Text = "OK";
			buttonOK.SetBounds(260, 134, 80, 26);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(348, 134, 80, 26);
			buttonCancel.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { labelInfo, checkBoxReadOnly, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>プロパティを見るデータファイル</summary>
		public string FilePath {
			get { return filePath; }
			set {
				// Null becomes the empty string, so the getter never returns null.
				filePath = value ?? string.Empty;
				FileInfo info = new FileInfo(filePath);
				labelInfo.Text = "ファイル名：" + info.Name + Environment.NewLine
					+ "場所：" + info.DirectoryName + Environment.NewLine
					+ "大きさ：" + (info.Exists ? info.Length.ToString("#,0") + " バイト" : "") + Environment.NewLine
					+ "更新日時：" + (info.Exists ? info.LastWriteTime.ToString("yyyy/MM/dd HH:mm:ss") : "");
				checkBoxReadOnly.Checked = info.Exists && info.IsReadOnly;
				// OK stays disabled for a missing file, so buttonOK_Click only runs for a file
				// that existed when FilePath was set.
				buttonOK.Enabled = info.Exists;
			}
		}

		/// <summary>読み取り専用にする</summary>
		public bool IsReadOnly {
			get { return checkBoxReadOnly.Checked; }
			set { checkBoxReadOnly.Checked = value; }
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			try {
				// The attribute is written at once. If the file has gone or access is denied, the
				// message is shown and the dialog stays open with DialogResult unchanged.
				new FileInfo(filePath).IsReadOnly = checkBoxReadOnly.Checked;
			} catch (Exception ex) {
				MessageBox.Show(this, ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
