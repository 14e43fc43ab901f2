using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class GiftReturnTests
	{
		// 受遺者の選択の新規で受贈者を count_ 人足す（申告書は受贈者ごとに計算が作る）
		internal static void AddDonees(FormMain main_, int count_)
		{
			MainWindow.OnNextModal(f => { var add = FormsTests.FindButton(f, "新規(&N)"); for (int i = 0; i < count_; i++) add.PerformClick(); FormsTests.Choose(f, 0, 0); });
			MainWindow.Open(main_, "KZYUZO_KIHON", "受贈者");
			main_.ActiveMdiChild.Close();
		}

		// 贈与税の申告書の選択に新規は無い：受贈者2人の申告書が並び、選んだ2人目の一覧の金額 500 万円から
		// 基礎控除額 110 万円、課税価格 390 万円、税額 390 万円×15%－10 万円が出る
		[Fact]
		public void TheGiftReturnOfTheChosenDoneeIsComputed()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				AddDonees(main, 2);
				object[] listed = null;
				bool offered = true;
				MainWindow.OnNextModal(f => { offered = FormsTests.FindButton(f, "新規(&N)") != null; listed = FormsTests.Choose(f, 1, 0); });
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				var form = (FormMDIBase)main.ActiveMdiChild;
				form.MoveFieldNo("KSA010_D_2_C122", 0);
				FormsTests.TypeCell(form, "KSA010_D_2_C122", "5000000");
				FormsTests.TypeCell(form, "KSA010_D_2_C123", "1");
				var r = (DB.KSA0101Row)((DB)MainWindow.Data(main).T).KSA0101.Select("C2=2")[0];
				Assert.Equal(new object[] { false, 2, 1100000m, 3900000m, 485000m }, new object[] { offered, listed.Length, r.C105, r.C106, r.C109 });
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
