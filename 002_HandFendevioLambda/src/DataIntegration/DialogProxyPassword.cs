/*
 * Modal prompt for proxy credentials, built entirely in code. OK and Cancel close it through their
 * DialogResult, and AcceptButton and CancelButton map Enter and Escape to them. UserName and
 * Password read the text boxes directly, so they hold whatever was typed whichever button was
 * pressed, and callers must check the dialog result.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.DataIntegration {
	/// <summary>
	/// プロキシサーバのユーザー名とパスワードを聞く画面。OK なら UserName・Password に入る
	/// </summary>
	public class DialogProxyPassword : Form {
		private TextBox textBoxUserName = new TextBox();
		private TextBox textBoxPassword = new TextBox();

		public DialogProxyPassword() {
			this.Text = "プロキシサーバの認証";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			// Fixed client size matches the hard-coded bounds below; the buttons end at 106 of the
			// 118 pixels.
			this.ClientSize = new Size(320, 118);
			Label labelUserName = new Label();
			labelUserName.Text = "ユーザー名";
			labelUserName.SetBounds(12, 15, 90, 20);
			textBoxUserName.SetBounds(106, 12, 200, 20);
			Label labelPassword = new Label();
			labelPassword.Text = "パスワード";
			labelPassword.SetBounds(12, 45, 90, 20);
			textBoxPassword.SetBounds(106, 42, 200, 20);
			// Masks the password with the system character while typing.
			textBoxPassword.UseSystemPasswordChar = true;
			Button buttonOK = new Button();
			buttonOK.Text = "OK";
			buttonOK.DialogResult = DialogResult.OK;
			buttonOK.SetBounds(130, 80, 84, 26);
			Button buttonCancel = new Button();
			buttonCancel.Text = "キャンセル";
			buttonCancel.DialogResult = DialogResult.Cancel;
			buttonCancel.SetBounds(222, 80, 84, 26);
			this.Controls.AddRange(new Control[] { labelUserName, textBoxUserName, labelPassword, textBoxPassword, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		public string UserName {
			get { return textBoxUserName.Text; }
		}

		public string Password {
			get { return textBoxPassword.Text; }
		}
	}
}
