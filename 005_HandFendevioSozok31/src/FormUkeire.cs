/*
 * Runs the data import as a three-step chain when OK is pressed.
 * ConvertUkeire.MakeWorkTable_WUKETB1 fills the work table and reports which categories have
 * records, FormUkeireHani lets the user narrow them, and ConvertUkeire.Ukeire writes the chosen
 * records. The work table lasts only for one click and is emptied whichever way the click ends.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リストのデータ受入。評価明細書の記録を財産リスト SZAIRI1 に受け入れる。
	/// OK で、明細書の記録を作業表 WUKETB1 に作り（ConvertUkeire.MakeWorkTable_WUKETB1）、受入範囲の指定（FormUkeireHani）で
	/// 選ばせ、選んだ記録を財産リストに書く（ConvertUkeire.Ukeire）。書いたときだけ DialogResult.OK で閉じる
	/// （呼び出し元 FormMain.SozokDataSelectEdit は OK で再表示と再計算をする）。
	/// 列の対応（WUKETB1 → SZAIRI1）：C104 区分 → C104 と種類 C2、C103 明細書のキー → C103、C3 名称 → C111。詳しくは ConvertUkeire.Ukeire。
	/// </summary>
	public class FormUkeire : FormDialogBase
	{
		private DataManager D;
		private Label labelMessage = new Label();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormUkeire(DataManager D_)
		{
			this.D = D_;
			this.Name = "FormUkeire";
			this.Text = "データ受入";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.ClientSize = new Size(360, 110);

			labelMessage.Text = "評価明細書の内容を財産リストに受け入れます。\r\n受け入れる範囲を指定してください。";
			labelMessage.SetBounds(16, 12, 328, 54);

			buttonOK.Text = "OK";
			buttonOK.SetBounds(180, 74, 80, 26);
			buttonOK.Click += new EventHandler(buttonOK_Click);

			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(268, 74, 80, 26);
			buttonCancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { labelMessage, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The finally clears WUKETB1 on every exit, including the early returns and any
			// exception, so work rows never carry over into the next import.
			try
			{
				bool[] kubun = ConvertUkeire.MakeWorkTable_WUKETB1(D);
				// When Array.IndexOf finds no true, no category has a record; an empty array also
				// stops here.
				if (Array.IndexOf(kubun, true) < 0)
				{
					MessageBox.Show(this, "受け入れる評価明細書がありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
				// The range dialog is disposed on leaving the using block; any result other than
				// OK leaves this dialog open with nothing written.
				using (FormUkeireHani form = new FormUkeireHani(D, kubun))
				{
					if (form.ShowDialog(this) != DialogResult.OK) return;
				}
				// Setting DialogResult closes this modal form; a count of zero closes it as Cancel
				// even though the user confirmed.
				this.DialogResult = (ConvertUkeire.Ukeire(D) > 0) ? DialogResult.OK : DialogResult.Cancel;
			}
			finally
			{
				((DB)D.T).WUKETB1.Clear();
			}
		}
	}
}
