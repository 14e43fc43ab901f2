using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// ヘルプ：パスワード画面の F1
	/// </summary>
	public partial class FormMainBase
	{
		/// <summary>
		/// パスワード画面で F1 を押すと、その画面のヘルプのページ（製品が GetPasswordDialogHelpPage で画面の Name から決める）を開く
		/// </summary>
		protected void SetPasswordDialogHelp(Form dialog_)
		{
			dialog_.KeyPreview = true;
			dialog_.KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode != Keys.F1) return;
				ShowHelp.ShowPDFHelp(this.GetPasswordDialogHelpPage(dialog_.Name));
				e.Handled = true;
			};
		}
	}
}
