/*
 * Screen base for pages with list items. ChangeComboList walks the whole control tree, reloads
 * every laComboBox that is bound to a data item, and then redraws the screen.
 */
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 相続人などの一覧をリストに持つ項目がある画面。一覧が変わったら（選択画面で相続人を足した・消した後）
	/// ChangeComboList でリストを読み直す
	/// </summary>
	public class FormMDIBaseSozok5 : FormMDIBaseSozokBase
	{
		public FormMDIBaseSozok5()
		{
		}

		public FormMDIBaseSozok5(DataManager D_) : base(D_)
		{
		}

		/// <summary>画面のリストの項目（laComboBox）のリストを読み直し、再表示する</summary>
		public void ChangeComboList()
		{
			RefreshComboBoxes(this.Controls);
			ReDraw();
		}

		private static void RefreshComboBoxes(Control.ControlCollection controls_)
		{
			foreach (Control control in controls_)
			{
				// A combo without a DataItem is left alone. A combo's own children are not
				// searched; only other containers recurse.
				if (control is laComboBox && (control as laComboBox).DataItem != null) (control as laComboBox).RefreshCell();
				else if (control.HasChildren) RefreshComboBoxes(control.Controls);
			}
		}
	}
}
