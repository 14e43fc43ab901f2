using System;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class SelectListTests
	{
		// 第８の４表の付表：認定医療法人の無い空の一覧で新規・登録すると、一覧に出て選択が押せ、選択で付表が開く
		[Fact]
		public void ACorporationRegisteredFromAnEmptyListIsListedAndChosen()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var db = (DB)MainWindow.Data(main).T;
				var h = db.KSOZK11.NewKSOZK11Row(); h.VIEWIDX = 2; h.C1 = 1; h.C2 = 10; h.C11 = "太郎"; h.C49 = 0; db.KSOZK11.AddKSOZK11Row(h);
				object[] listed = null;
				bool chosen = false;
				MainWindow.OnNextModal(f =>
				{
					f.BeginInvoke((Action)(() =>
					{
						var registration = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
						var row = FormsTests.Find<Hand.Fendevio.Lambda.Controls.Row>(registration);
						row.MoveFieldNo("S085A0_T_1_1_12");
						((ComboBox)row.Editor).SelectedItem = "太郎";
						row.ExecuteLeaveCell();
						FormsTests.Type(FormsTests.Find<DataGridView>(registration), 0, "C22", "甲医療法人");
						FormsTests.FindButton(registration, "登録(&O)").PerformClick();
					}));
					FormsTests.FindButton(f, "新規(&N)").PerformClick();
					listed = FormsTests.Find<DataGridView>(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray();
					chosen = FormsTests.FindButton(f, "選択(&S)").Enabled;
					if (chosen) FormsTests.FindButton(f, "選択(&S)").PerformClick();
					else f.DialogResult = DialogResult.Cancel;
				});
				MainWindow.Open(main, "S085F1_SHINK", "第８の４表の付表");
				Assert.Equal(new object[] { "甲医療法人" }, listed);
				Assert.True(chosen);
				Assert.IsType<Table_S085F1>(main.ActiveMdiChild);
			}
		}
	}
}
