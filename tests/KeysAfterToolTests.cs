using System.Windows.Forms;
using Xunit;

namespace Sozok31.Tests
{
	public class KeysAfterToolTests
	{
		// ツールバーのツールの後も、キーは前の画面のセルに（窓のタブに移らない）：第1表で再計算を押した後、グリッドにキー
		[Fact]
		public void AfterAToolTheActiveFormsCellKeepsTheKeys()
		{
			using (var main = MainWindow.Start())
			{
				FormsTests.GoalCase(main);
				MainWindow.Open(main, "S01000_SHINK", "第1表");
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				Assert.True(grid.Focused);
				MainWindow.Click(main, "再計算");
				Assert.True(grid.Focused);
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
