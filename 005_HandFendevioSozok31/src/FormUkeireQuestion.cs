/*
 * Asks the user to confirm an import that overwrites the current form. It carries no data, and its
 * only output is the DialogResult of the button pressed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// データ受入の確認ダイアログ。受け入れると表示中の帳票の既存の内容は置き換わるので、
	/// OK（受け入れる）のときだけ DialogResult.OK で閉じる
	/// </summary>
	public class FormUkeireQuestion : Form
	{
		private Label labelMessage = new Label();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormUkeireQuestion()
		{
			this.Name = "FormUkeireQuestion";
			this.Text = "データ受入";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(360, 110);

			labelMessage.Text = "他の帳票の内容をこの帳票に受け入れます。\r\n実行した場合、既存の内容は消去されます。\r\nよろしいですか?";
			labelMessage.SetBounds(16, 12, 328, 54);

			buttonOK.Text = "OK";
			buttonOK.SetBounds(180, 74, 80, 26);
			// OK needs no click handler: the button's DialogResult closes the modal dialog with
			// OK.
			buttonOK.DialogResult = DialogResult.OK;

			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(268, 74, 80, 26);
			buttonCancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { labelMessage, buttonOK, buttonCancel });
			// 誤って受け入れないよう、既定のボタンはキャンセル
			this.AcceptButton = buttonCancel;
			this.CancelButton = buttonCancel;
			// Initial focus is also on キャンセル, so pressing Space or Enter right after the dialog
			// opens does not confirm.
			this.ActiveControl = buttonCancel;
		}
	}
}
