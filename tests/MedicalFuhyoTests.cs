using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class MedicalFuhyoTests
	{
		// 第８の４表の付表：選択画面の新規で登録した認定医療法人（太郎、C49=0）の行が付表にあり、打った金額を第８の４表が受ける。
		// 付表は新しい行の入力を出さず、計算が書く相続人欄・法人欄は打てない
		[Fact]
		public void ARegisteredCorporationHasItsFuhyoRowAndTheSheetFollows()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var db = (DB)MainWindow.Data(main).T;
				var h = db.KSOZK11.NewKSOZK11Row(); h.VIEWIDX = 2; h.C1 = 1; h.C2 = 10; h.C11 = "太郎"; h.C49 = 0; db.KSOZK11.AddKSOZK11Row(h);
				MainWindow.OnNextModal(f =>
				{
					RegistrationTests.RegisterCorporation(f, "太郎", "甲医療法人");
					FormsTests.FindButton(f, "選択(&S)").PerformClick();
				});
				MainWindow.Open(main, "S085F1_SHINK", "第８の４表の付表");
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				Assert.Equal(new object[] { "太郎", "甲医療法人" }, new[] { grid.Rows[0].Cells["C12"].Value, grid.Rows[0].Cells["C22"].Value });
				Assert.False(grid.AllowUserToAddRows);
				Assert.All(new[] { "C11", "C12", "C21", "C22" }, c => Assert.True(grid.Columns[c].ReadOnly));
				Assert.True(FormsTests.Type(grid, 0, "C201", "3000000"));
				MainWindow.Click(main, "再計算");
				Assert.Equal(3000000m, db.S085001.Cast<DB.S085001Row>().Single(r => r.C11 == 10).C101);
			}
		}
	}
}
