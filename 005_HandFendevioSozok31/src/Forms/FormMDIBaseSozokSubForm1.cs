/*
 * Small dialog base that adds a bottom status strip with one label. ChangePageState writes the
 * current and last page into that label.
 */
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// ページのある明細を持つ、記入画面の上に開く小さな画面の基本クラス。ダイアログで開いている間はメイン画面の
	/// ページの表示が使えないので、ページの状態（ChangePageState）を画面の下の欄に自分で出す。
	/// </summary>
	public class FormMDIBaseSozokSubForm1 : FormMDIBaseSozokSubForm
	{
		private StatusStrip statusPage = new StatusStrip();
		private ToolStripStatusLabel labelPage = new ToolStripStatusLabel();

		public FormMDIBaseSozokSubForm1()
		{
			InitPage();
		}

		public FormMDIBaseSozokSubForm1(DataManager D_) : base(D_)
		{
			InitPage();
		}

		private void InitPage()
		{
			statusPage.Items.Add(labelPage);
			statusPage.SizingGrip = false;
			this.Controls.Add(statusPage);
		}

		/// <summary>ページの状態を画面の下の欄に出す（ページの無い明細なら空）</summary>
		public void ChangePageState(PageState pageState_)
		{
			// A null state or a MaxPage of 0 or less clears the label. Page 2 of 5 shows "2 / 5
			// ページ".
			labelPage.Text = (pageState_ == null || pageState_.MaxPage <= 0) ? string.Empty
				: string.Format("{0} / {1} ページ", pageState_.CurrentPage, pageState_.MaxPage);
		}
	}
}
