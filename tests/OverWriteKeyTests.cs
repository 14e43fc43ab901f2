using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class OverWriteKeyTests
	{
		// 新しい土地の行の価額（C124、単価 × 数量の上書計算）では上書きが押せて入っていない。F9 を押してから打った値が残る
		[Fact]
		public void AValueTypedAfterF9OnAComputedAssetAmountStands()
		{
			using (var main = MainWindow.Start())
			{
				var overwrite = (StateButtonTool)main.Toolbars.Tools["上書き"];
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				MainWindow.Click(main, "行の挿入");
				var form = (FormMDIBase)main.ActiveMdiChild;
				foreach (var typed in new[] { new[] { "C118", "60000000" }, new[] { "C120", "1" } }) FormsTests.TypeCell(form, "SZAIRI_D_1_" + typed[0], typed[1]);
				form.Row.MoveFieldNo("SZAIRI_D_1_C124");
				Assert.True(overwrite.SharedProps.Enabled && !overwrite.Checked);
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { new KeyEventArgs(Keys.F9) });
				((Control)form.Row.Editor).Text = "41000000";
				form.Row.ExecuteLeaveCell();
				var land = (DB.SZAIRI1Row)((DB)MainWindow.Data(main).T).SZAIRI1.Rows[0];
				Assert.Equal(new object[] { 41000000m, (byte)FieldAttribute.上書入力, true }, new object[] { land.C124, land.A_C124, overwrite.Checked });
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
