using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class TEZ000Tests
	{
		// 修正の案件で現金を減らすと、各人の明細（TEZ000）に2人が出る。一覧で選んだ人のタブ（C101）のセルに打った値は
		// 保存して開き直しても人ごとに残る
		[Fact]
		public void TheDetailsOfEachHeirOpenInAnAmendedCaseAndKeepWhatIsTyped()
		{
			string first = Path.GetTempFileName();
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					AmendTests.AmendedCase(main, first);
					MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
					var list = (Table_SZAIRI_1)main.ActiveMdiChild;
					list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[4];
					FormsTests.TypeCell(list, "SZAIRI_D_1_C124", "20000000");
					Func<Table_TEZ000> open = () =>
					{
						MainWindow.Open(main, "TEZ000_OTHER", "各人の明細");
						return Assert.IsType<Table_TEZ000>(main.ActiveMdiChild);
					};
					Func<Table_TEZ000, int, string> pick = (form_, heir_) =>
					{
						var grid = FormsTests.Find<UltraGrid>(form_);
						grid.Rows[heir_].Activate();
						typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
						// 選んだ人のタブ（C101）は一覧の右に出る（一覧の下に隠れない）
						Assert.True(form_.ultraTabControl1.Tabs["C101"].Selected);
						Assert.True(form_.PointToClient(form_.ultraTabControl1.PointToScreen(System.Drawing.Point.Empty)).X >= grid.Right);
						return ((Control)form_.Row.Editor).Text;
					};
					var tez = open();
					Assert.Equal(new[] { "相続　花子", "相続　一郎" }, FormsTests.Find<DataGridView>(tez).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["C11"].Value));
					foreach (var heir in new[] { 0, 1 })
					{
						pick(tez, heir);
						FormsTests.TypeCell(tez, "TEZ020_D_1_C30", "ABC".Substring(heir, 2));
					}
					MainWindow.OnNextModal(f => ProgramTests.SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					MainWindow.Click(main, "データを閉じる");
					MainWindow.OnNextModal(f => { ((FormOpen)f).IsFilePath = file; f.DialogResult = DialogResult.OK; });
					MainWindow.Click(main, "開く");
					tez = open();
					Assert.Equal(new[] { "AB", "BC" }, new[] { 0, 1 }.Select(heir => pick(tez, heir)));
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				File.Delete(first);
				File.Delete(file);
			}
		}
	}
}
