/*
 * Base dialog that all selection dialogs build on. The constructor gives it a dialog window style
 * and turns on KeyPreview so Esc reaches the form first. OnLoad runs the BeforeLoadFormSetting
 * hook before the Load event fires.
 */
using System;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// ダイアログの基本クラス。呼出し元の中央に出し、Esc でキャンセルして閉じる。
	/// </summary>
	public class FormDialogBase : Form
	{
		public FormDialogBase()
		{
			this.ShowInTaskbar = false;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.KeyPreview = true;
		}

		protected override void OnLoad(EventArgs e)
		{
			BeforeLoadFormSetting();
			base.OnLoad(e);
		}

		/// <summary>表示の前の画面の設定（大きさなど）</summary>
		protected virtual void BeforeLoadFormSetting()
		{
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// Esc closes the form with Cancel only when no CancelButton is assigned; when one is
			// set, Esc is left to that button.
			if (e.KeyCode == Keys.Escape && this.CancelButton == null)
			{
				this.DialogResult = DialogResult.Cancel;
				this.Close();
				e.Handled = true;
				return;
			}
			base.OnKeyDown(e);
		}
	}
}
