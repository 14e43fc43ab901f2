// Stand-in for the display library of the accounting-data link (DataIntegrationForCloudDisp.dll), which can't
// be had: the sign-in window. It signs in through the link library (DataIntegrationForCloud stand-in), which
// refuses an account that was not registered; 新規登録 registers the account typed in.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.DataIntegrationForCloudDisp.Login
{
    public class FormLogin : Form
    {
        private readonly dynamic dicInstance;
        private readonly TextBox textBoxUserID = new TextBox { Name = "textBoxUserID", Location = new Point(100, 12), Width = 180 };
        private readonly TextBox textBoxPassword = new TextBox { Name = "textBoxPassword", Location = new Point(100, 40), Width = 180, UseSystemPasswordChar = true };
        private readonly Label labelMessage = new Label { Name = "labelMessage", Location = new Point(12, 70), Size = new Size(270, 20) };
        private readonly Button buttonLogin = new Button { Name = "buttonLogin", Text = "ログイン", Location = new Point(12, 96) };
        private readonly Button buttonRegister = new Button { Name = "buttonRegister", Text = "新規登録", Location = new Point(100, 96) };
        private readonly Button buttonCancel = new Button { Name = "buttonCancel", Text = "キャンセル", Location = new Point(188, 96), DialogResult = DialogResult.Cancel };

        public FormLogin(object dicInstance_, Icon icon_, bool isStart2StepAuth_)
        {
            this.dicInstance = dicInstance_;
            this.Text = "会計データ連動 ログイン";
            if (icon_ != null) this.Icon = icon_;
            this.ClientSize = new Size(294, 130);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Controls.Add(new Label { Text = "ユーザーID", Location = new Point(12, 15), AutoSize = true });
            this.Controls.Add(new Label { Text = "パスワード", Location = new Point(12, 43), AutoSize = true });
            this.Controls.AddRange(new Control[] { this.textBoxUserID, this.textBoxPassword, this.labelMessage, this.buttonLogin, this.buttonRegister, this.buttonCancel });
            this.AcceptButton = this.buttonLogin;
            this.CancelButton = this.buttonCancel;
            this.buttonLogin.Click += this.buttonLogin_Click;
            this.buttonRegister.Click += this.buttonRegister_Click;
        }

        private void buttonLogin_Click(object sender, EventArgs e)
        {
            if ((bool)this.dicInstance.SignIn(this.textBoxUserID.Text, this.textBoxPassword.Text))
            {
                this.DialogResult = DialogResult.OK;
                return;
            }
            this.labelMessage.Text = "ユーザーIDかパスワードが違います。";
        }

        private void buttonRegister_Click(object sender, EventArgs e)
        {
            this.labelMessage.Text = (bool)this.dicInstance.RegisterAccount(this.textBoxUserID.Text, this.textBoxPassword.Text)
                ? "登録しました。ログインしてください。"
                : "登録できません（登録済みか、使えないユーザーIDです）。";
        }
    }
}
