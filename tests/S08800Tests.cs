using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class S08800Tests
	{
		// 第8の8表：相続人等の C52 が 0 の2人の外国税額控除額（C106）に打った値が残り、計（C111）に入り、保存して開き直しても残る
		[Fact]
		public void AForeignTaxCreditTypedForEachHeirStandsAndIsSaved()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					GoalCase(main);
					MainWindow.OnNextModal(f => { Choose(f, 0, 0); });
					MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
					Assert.True(Type(Find<DataGridView>(main.ActiveMdiChild), 0, "C52", "0"));
					MainWindow.Click(main, "T次へ");
					Assert.True(Type(Find<DataGridView>(main.ActiveMdiChild), 0, "C52", "0"));
					MainWindow.Open(main, "S08800_SHINK", "第8の8表");
					var rows = (Rows)((FormMDIBase)main.ActiveMdiChild).Row;
					foreach (var typed in new[] { new[] { "0", "50000" }, new[] { "1", "30000" } })
					{
						rows.MoveFieldNo("S08800_D_1_C106", int.Parse(typed[0]));
						((Control)rows.Editor).Text = typed[1];
						rows.ExecuteLeaveCell();
					}
					var db = (DB)MainWindow.Data(main).T;
					Assert.Equal("50000/50000,30000/30000", string.Join(",", db.S088001.Select("", "VIEWIDX").Select(r => r["C106"] + "/" + r["C111"])));
					MainWindow.OnNextModal(f => ProgramTests.SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					MainWindow.Click(main, "データを閉じる");
					MainWindow.OnNextModal(f => { ((FormOpen)f).IsFilePath = file; f.DialogResult = DialogResult.OK; });
					MainWindow.Click(main, "開く");
					db = (DB)MainWindow.Data(main).T;
					Assert.Equal("50000,30000", string.Join(",", db.S088001.Select("", "VIEWIDX").Select(r => r["C106"])));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
