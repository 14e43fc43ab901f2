using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class PersonListTests
	{
		// 各人の明細（TEZ000）の人の一覧を矢印キーで動かすと、印の付いた人が画面に出て、打った値とチェックはその人に入る
		[Fact]
		public void ThePersonMarkedWithAnArrowKeyIsShownAndTakesWhatIsTyped()
		{
			string first = Path.GetTempFileName();
			try
			{
				using (var main = MainWindow.Start())
				{
					// 修正の案件で一郎の現金を減らすと、各人の明細に2人（花子・一郎）が出る
					var db = (DB)AmendTests.AmendedCase(main, first).T;
					db.SZAIRI1.Select("C1=2")[0]["C124"] = 20000000m;
					MainWindow.Open(main, "TEZ000_OTHER", "各人の明細");
					var tez = Assert.IsType<Table_TEZ000>(main.ActiveMdiChild);
					FormsTests.TypeCell(tez, "TEZ020_D_1_C30", "Hana30");
					var grid = FormsTests.Find<DataGridView>(tez);
					typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
					Assert.Equal(1, grid.CurrentRow.Index);
					Assert.Equal(string.Empty, ((Control)tez.Row.Editor).Text);
					FormsTests.TypeCell(tez, "TEZ020_D_1_C30", "z");
					// 一郎のタブ C102 の C61 はチェックボックスで、押すとその人に 1
					tez.ultraTabControl1.SelectedTab = tez.ultraTabControl1.Tabs["C102"];
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Assert.IsType<laCheckBox>(tez.Row.Editor), new object[] { System.EventArgs.Empty });
					Assert.Equal(new object[] { "Hana30", "z" }, db.TEZ0201.Select("", "C1").Select(r => r["C30"]));
					Assert.Equal(new object[] { (byte)0, (byte)1 }, db.TEZ0211.Select("", "C1").Select(r => r["C61"]));
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				File.Delete(first);
			}
		}
	}
}
