using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class OverwriteToolTests
	{
		// 財産リストの土地の価額（C124）に打った 4,100 万円を上書きのツールで外すと、単価 × 数量の 6,000 万円が全部選ばれて出る：打った 4,500 万円で置き換わる（F9 と同じ）
		[Fact]
		public void DigitsTypedAfterTheOverwriteToolReplaceTheShownAmount()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				MainWindow.Click(main, "行の挿入");
				var form = (FormMDIBase)main.ActiveMdiChild;
				foreach (var typed in new[] { new[] { "C118", "60000000" }, new[] { "C120", "1" }, new[] { "C124", "41000000" } }) FormsTests.TypeCell(form, "SZAIRI_D_1_" + typed[0], typed[1]);
				form.Row.MoveFieldNo("SZAIRI_D_1_C124");
				var editor = (TextBox)form.Row.Editor;
				editor.Focus();
				// ツールを押す（押すと Checked が替わり、ToolClick が来る）
				((StateButtonTool)main.Toolbars.Tools["上書き"]).Checked = false;
				editor.SelectedText = "45000000";
				form.Row.ExecuteLeaveCell();
				var land = (DB.SZAIRI1Row)((DB)MainWindow.Data(main).T).SZAIRI1.Rows[0];
				Assert.Equal(new object[] { 45000000m, (byte)FieldAttribute.上書入力 }, new object[] { land.C124, land.A_C124 });
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
