using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class RegistrationCancelTests
	{
		// 認定承継会社の登録（第８の２表の選択画面の新規）：キャンセルした登録画面は案件に何も書かず、次の新規も空の会社1件から。
		// 登録すると、登録画面の相続人（長男、納税猶予 C40=0）の会社になる
		[Fact]
		public void ACancelledRegistrationWritesNothingAndTheNextNewOneStartsEmpty()
		{
			using (var main = MainWindow.Start())
			{
				var d = FormsTests.GoalCase(main);
				var db = (DB)d.T;
				var heir = (DB.KSOZK11Row)db.KSOZK11.Select("C11='相続　一郎'")[0];
				heir.C40 = 0;
				d["S082A0_T_1_1_11"].SS = heir.C2.ToString();
				var shown = new List<string>();
				MainWindow.Open(main, "S08200_SHINK", "第8の2表");
				foreach (var button in new[] { "キャンセル", "登録(&O)" })
				{
					MainWindow.OnNextModal(select =>
					{
						select.BeginInvoke((Action)(() =>
						{
							var dialog = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
							var grid = FormsTests.Find<DataGridView>(dialog);
							shown.Add(grid.Rows.Count + grid.Rows[0].Cells["C22"].Value.ToString());
							FormsTests.Type(grid, 0, "C22", "甲株式会社");
							FormsTests.FindButton(dialog, button).PerformClick();
						}));
						FormsTests.FindButton(select, "新規(&N)").PerformClick();
						select.Close();
					});
					MainWindow.Click(main, "Tテキスト出力");
					Assert.Equal(button == "キャンセル" ? 0 : 1, db.S082A01.Count);
				}
				Assert.Equal(new[] { "1", "1" }, shown);
				var company = db.S082A01.Cast<DB.S082A01Row>().Single();
				Assert.Equal(new object[] { heir.C2, "甲株式会社" }, new object[] { company.C11, company.C22 });
			}
		}
	}
}
