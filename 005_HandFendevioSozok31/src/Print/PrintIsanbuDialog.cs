/*
 * Extends the individual print dialog with a checkbox for placing the title on the left page. Load
 * fills the checkbox from the stored setting. OK saves it back, builds the ISANBU print class with
 * that side, fills a new SozokDocument with its draw classes, and lets the base OK print it. The
 * document is therefore built fresh on every OK and replaces any Document the caller set.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// 遺産分割協議書の印刷：プリンタ、表題を左頁・右頁のどちらに置くか（設定に保存）、範囲、部数を選んで
	/// OK で遺産分割協議書を印刷する。IsKobetsu（プレビューから）なら表示中の頁だけも選べる。
	/// </summary>
	public class PrintIsanbuDialog : PrintKobetsuDialog
	{
		private CheckBox checkBoxTitleLeft = new CheckBox();

		public PrintIsanbuDialog()
		{
			Text = "遺産分割協議書印刷";
			checkBoxTitleLeft.Text = "表題を左頁に印刷する";
			checkBoxTitleLeft.SetBounds(180, 82, 170, 22);
			Controls.Add(checkBoxTitleLeft);
			Load += new EventHandler(PrintIsanbuDialog_Load);
		}

		/// <summary>
		/// プレビューからの印刷か
		/// </summary>
		public bool IsKobetsu { get; set; }

		/// <summary>
		/// プレビューの総頁数
		/// </summary>
		public int MaxPageNo { get; set; }

		private void PrintIsanbuDialog_Load(object sender, EventArgs e)
		{
			Text = "遺産分割協議書印刷";
			// Printing only the current page is offered only from preview and only when the
			// preview has more than one page.
			radioCurrent.Enabled = IsKobetsu && MaxPageNo > 1;
			checkBoxTitleLeft.Checked = ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft;
		}

		protected override void buttonOK_Click(object sender, EventArgs e)
		{
			// The setting is saved before the print class is loaded, so Load, which reads this
			// setting, already sees the new side.
			ConfigManager.GetInstance().Setting.SozokSetting.IsPrintIsanbuTitleLeft = checkBoxTitleLeft.Checked;
			PrintISANBU spc = (PrintISANBU)PrintSozoku.Load("ISANBU", DataManager);
			spc.IsTitleLeft = checkBoxTitleLeft.Checked;
			spc.SetSelectedItems();
			SozokDocument doc = new SozokDocument();
			doc.DocumentName = "遺産分割協議書";
			// The pages follow the order of the print class's draw classes.
			doc.DrawClassList.AddRange(spc.DrawClasses);
			Document = doc;
			// The base method prints Document with the chosen printer, range and copies, then sets
			// DialogResult to OK.
			base.buttonOK_Click(sender, e);
		}
	}
}
