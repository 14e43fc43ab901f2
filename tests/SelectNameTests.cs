using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class SelectNameTests
	{
		// 受遺者の選択・贈与税の申告書の選択は氏名（C17。C11 は提出先税務署）を並べ、選んだ人の画面を開く
		[Fact]
		public void TheDoneeAndGiftTaxListsShowTheNamesAndOpenTheChosenOne()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.OnNextModal(f => { var add = FormsTests.FindButton(f, "新規(&N)"); add.PerformClick(); add.PerformClick(); FormsTests.Choose(f, 0, 0); });
				MainWindow.Open(main, "KZYUZO_KIHON", "受贈者");
				foreach (var name in new[] { "佐藤　次郎", "佐藤　三郎" })
				{
					var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
					Assert.True(FormsTests.Type(grid, 0, "C11", "麹町") && FormsTests.Type(grid, 0, "C17", name));
					MainWindow.Click(main, "T次へ");
				}
				main.ActiveMdiChild.Close();
				object[] listed = null;
				MainWindow.OnNextModal(f => listed = FormsTests.Choose(f, 1, 1));
				MainWindow.Open(main, "KZYUZO_KIHON", "受贈者");
				Assert.Equal(new object[] { "佐藤　次郎", "佐藤　三郎" }, listed);
				Assert.Equal("佐藤　三郎", FormsTests.Find<DataGridView>(main.ActiveMdiChild).Rows[0].Cells["C17"].Value);
				MainWindow.OnNextModal(f => listed = FormsTests.Choose(f, 1, 1));
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				Assert.Equal(new object[] { "佐藤　次郎", "佐藤　三郎" }, listed);
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
