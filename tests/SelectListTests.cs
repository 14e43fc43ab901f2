using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class SelectListTests
	{
		// 贈与税の申告書の選択は選ぶだけ：申告書は受贈者（受遺者の選択）と消え・動くので、削除・上へ・下へは無い
		[Fact]
		public void TheGiftReturnListOffersNoDeleteNorMove()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				SelectTests.AddDonees(main, 2);
				string[] offered = null;
				MainWindow.OnNextModal(f => { offered = new[] { "削除(&D)", "上へ(&U)", "下へ(&W)" }.Where(b => FindButton(f, b) != null).ToArray(); f.Close(); });
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				Assert.Empty(offered);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 認定承継会社の一覧の№は一覧の順（C20）：Alpha を下へで 1 Beta・2 Alpha・3 Gamma、もう一度下へで 1 Beta・2 Gamma・3 Alpha、上へで元に戻る
		[Fact]
		public void TheCompanyListNumbersTheCompaniesInTheirOrder()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var db = (DB)MainWindow.Data(main).T;
				// 納税猶予を受ける（C40=0）後継者の会社
				var heir = db.KSOZK11.NewKSOZK11Row(); heir.VIEWIDX = 2; heir.C1 = 1; heir.C2 = 10; heir.C11 = "太郎"; heir.C40 = 0; db.KSOZK11.AddKSOZK11Row(heir);
				int key = 0;
				foreach (var name in new[] { "Alpha", "Beta", "Gamma" })
				{
					var c = db.S082A01.NewS082A01Row();
					c.VIEWIDX = c.C20 = c.C21 = ++key;
					c.C11 = heir.C2;
					c.C22 = name;
					db.S082A01.AddS082A01Row(c);
				}
				MainWindow.Open(main, "S08200_SHINK", "第8の2表");
				var seen = new List<string>();
				MainWindow.OnNextModal(select =>
				{
					var grid = Find<DataGridView>(select);
					foreach (var move in new[] { "下へ(&W)", "下へ(&W)", "上へ(&U)" })
					{
						FindButton(select, move).PerformClick();
						seen.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value)));
					}
					select.Close();
				});
				MainWindow.Click(main, "Tテキスト出力");
				Assert.Equal(new[] { "1 Beta,2 Alpha,3 Gamma", "1 Beta,2 Gamma,3 Alpha", "1 Beta,2 Alpha,3 Gamma" }, seen);
			}
		}
	}
}
