using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class FocusTests
	{
		// 開いた画面のキー：表組の第1表はグリッドのセルに、贈与税の申告書（選択の後）は最初の入れるセルに。メモは文を残してカーソルをその後ろに
		[Fact]
		public void AFormOpenedOnItsGridOrOnComputedCellsTakesTheKeysAndTheMemoKeepsItsText()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "S01000_SHINK", "第1表");
				Application.DoEvents();
				Assert.True(FormsTests.Find<DataGridView>(main.ActiveMdiChild).Focused);
				MainWindow.OnNextModal(f => { FormsTests.FindButton(f, "新規(&N)").PerformClick(); FormsTests.FindButton(f, "選択(&S)").PerformClick(); });
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				Application.DoEvents();
				Assert.True(((Control)((FormMDIBase)main.ActiveMdiChild).Row.Editor).Focused);
				MainWindow.Data(main)["X_MEMO"].SC = "ab\r\ncd";
				MainWindow.Click(main, "メモ");
				Application.DoEvents();
				var memo = (laTextBox)((FormMDIBase)main.ActiveMdiChild).Row.Editor;
				Assert.Equal(new[] { 0, memo.TextLength }, new[] { memo.SelectionLength, memo.SelectionStart });
				Assert.True(memo.Focused);
			}
		}
	}
}
