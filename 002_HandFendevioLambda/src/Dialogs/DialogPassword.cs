/*
 * Builds a password dialog whose rows depend on three flags. The user-ID flag adds a user-ID row
 * and a register checkbox; the password flag adds a current-password row; the new-password flag
 * adds a new-password row and its confirmation. Rows are appended to a two-column TableLayoutPanel
 * by bumping RowCount, and the form sizes itself to the table. OK runs CheckInput and closes with
 * OK only when it returns an empty string. The properties then return what was typed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// パスワードの画面。マイナンバーのデータのパスワードを決める・入れる・変える、クラウドにサインインする（利用者IDと、新規登録）に使う。
	/// 画面の名前（Name）はヘルプの頁を引く名前（DialogPasswordSetting・DialogPasswordInputSozok・DialogPasswordChange など）
	/// </summary>
	public class DialogPassword : Form {
		private readonly TableLayoutPanel table = new TableLayoutPanel();
		private readonly TextBox textUserID = new TextBox();
		private readonly TextBox textPassword = new TextBox();
		private readonly TextBox textNewPassword = new TextBox();
		private readonly TextBox textConfirm = new TextBox();
		private readonly CheckBox checkRegister = new CheckBox();
		/// <summary>
		/// These flags record which rows were built, so CheckInput only requires fields that are
		/// actually on screen.
		/// </summary>
		private readonly bool isUserID;
		private readonly bool isPassword;
		private readonly bool isNewPassword;

		/// <param name="userID_">利用者IDを入れる（サインイン）。新規登録の指定も出す</param>
		/// <param name="password_">今のパスワードを入れる</param>
		/// <param name="newPassword_">新しいパスワードを確認と2回入れる</param>
		public DialogPassword(string name_, string title_, bool userID_, bool password_, bool newPassword_) {
			this.Name = name_;
			this.Text = title_;
			this.isUserID = userID_;
			this.isPassword = password_;
			this.isNewPassword = newPassword_;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AutoSize = true;
			this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
			this.table.AutoSize = true;
			this.table.ColumnCount = 2;
			this.table.Padding = new Padding(8);
			if (userID_) {
				this.AddRow("利用者ID", this.textUserID);
			}
			if (password_) {
				// When newPassword_ is also set, the same textPassword box is labelled as the
				// current password; otherwise it is labelled as the plain password.
				this.AddRow(newPassword_ ? "今のパスワード" : "パスワード", this.textPassword);
			}
			if (newPassword_) {
				this.AddRow("新しいパスワード", this.textNewPassword);
				this.AddRow("新しいパスワード（確認）", this.textConfirm);
			}
			if (userID_) {
				this.checkRegister.Text = "この利用者IDで新規登録する";
				this.checkRegister.AutoSize = true;
				// RowCount++ uses the current count as the new row's index and then grows the
				// table, so the checkbox goes on its own row in the text-box column.
				this.table.Controls.Add(this.checkRegister, 1, this.table.RowCount++);
			}
			Button ok = new Button();
			ok.Text = "OK";
			ok.Click += this.buttonOK_Click;
			Button cancel = new Button();
			cancel.Text = "キャンセル";
			cancel.DialogResult = DialogResult.Cancel;
			FlowLayoutPanel buttons = new FlowLayoutPanel();
			buttons.AutoSize = true;
			buttons.Controls.AddRange(new Control[] { ok, cancel });
			// The OK and Cancel buttons always take the last row, under the inputs in column 1.
			this.table.Controls.Add(buttons, 1, this.table.RowCount++);
			this.Controls.Add(this.table);
			this.AcceptButton = ok;
			this.CancelButton = cancel;
		}

		private void AddRow(string caption_, TextBox text_) {
			Label label = new Label();
			label.Text = caption_;
			label.AutoSize = true;
			label.Anchor = AnchorStyles.Left;
			text_.Width = 200;
			// Every box except the user ID hides its input with the system password character.
			if (text_ != this.textUserID) text_.UseSystemPasswordChar = true;
			this.table.Controls.Add(label, 0, this.table.RowCount);
			this.table.Controls.Add(text_, 1, this.table.RowCount++);
		}

		public string UserID {
			get { return this.textUserID.Text; }
			set { this.textUserID.Text = value; }
		}

		public string Password {
			get { return this.textPassword.Text; }
			set { this.textPassword.Text = value; }
		}

		public string NewPassword {
			get { return this.textNewPassword.Text; }
			// Setting NewPassword fills the confirmation box too, so a preset value passes the
			// match check in CheckInput.
			set { this.textNewPassword.Text = value; this.textConfirm.Text = value; }
		}

		/// <summary>新規登録する（サインインの画面）</summary>
		public bool IsRegister {
			get { return this.checkRegister.Checked; }
			set { this.checkRegister.Checked = value; }
		}

		/// <summary>
		/// 入れた値の確認。空の欄があるか、新しいパスワードが確認と違えばその理由、良ければ空
		/// </summary>
		public string CheckInput() {
			// Empty fields are checked only for rows that were built. For example, a dialog built
			// with only password_ ignores an empty user ID.
			if ((this.isUserID && this.UserID == string.Empty) || (this.isPassword && this.Password == string.Empty)
				|| (this.isNewPassword && this.NewPassword == string.Empty)) {
				return "入力されていない欄があります。";
			}
			// This is an exact, case-sensitive comparison with no trimming, so "abc" and "abc "
			// count as different.
			if (this.isNewPassword && this.textNewPassword.Text != this.textConfirm.Text) {
				return "新しいパスワードと確認が違います。";
			}
			return string.Empty;
		}

		private void buttonOK_Click(object sender, EventArgs e) {
			string error = this.CheckInput();
			if (error != string.Empty) {
				// The reason is shown and the method returns without setting DialogResult, so the
				// dialog stays open for correction.
				MahoujinCommon2.MessageManager.SimpleMessageShow(this.Text, error);
				return;
			}
			this.DialogResult = DialogResult.OK;
		}
	}
}
