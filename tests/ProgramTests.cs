using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class ProgramTests
	{
		[Fact]
		public void TheMainWindowStartsAndMakesANewCase()
		{
			using (var main = MainWindow.Start())
			{
				Assert.False(MainWindow.Data(main).IsDataAlive);
				MainWindow.Click(main, "新規作成");
				Assert.True(MainWindow.Data(main).IsDataAlive);
				// 新しいデータは基本情報の画面を開く
				Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
			}
		}
	}
}
