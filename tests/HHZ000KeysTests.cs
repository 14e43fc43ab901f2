using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class HHZ000KeysTests
	{
		// 取引相場のない株式の 土地：Enter・Tab は C68 → 会社名 → 会社名（続き）→ 株主の一覧、Shift は同じ道を戻る。一覧の C16 に打った値は C15 から計算し直されない
		[Fact]
		public void EnterAndTabReachTheCompanyNameAndATypedC16Stands()
		{
			string listFile = ListManager.FileName, copy = Path.GetTempFileName();
			File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ListData.xml"), copy, true);
			ListManager.FileName = copy;
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var db = (DB)MainWindow.Data(main).T;
					MainWindow.OnNextModal(f => { FormsTests.Find<FlowLayoutPanel>(f).Controls.Cast<Button>().First(b => b.Text.StartsWith("新規")).PerformClick(); FormsTests.Choose(f, 0, 0); });
					MainWindow.Open(main, "HHZ000_HYOKA", "取引相場のない株式（出資）の評価明細書");
					var form = (Hand.Fendevio.Sozok31.FormSub.Table_HHZ000)main.ActiveMdiChild;
					foreach (var step in new[] {
						new object[] { "HHZ010_D_1_C68", Keys.Enter, "HHZ010_D_1_C15" }, new object[] { "HHZ010_D_1_C15", Keys.Tab, "HHZ010_D_1_C16" },
						new object[] { "HHZ010_D_1_C16", Keys.Enter, "HHZ010_D_2_C11" }, new object[] { "HHZ010_D_2_C11", Keys.Tab | Keys.Shift, "HHZ010_D_1_C16" },
						new object[] { "HHZ010_D_1_C16", Keys.Enter | Keys.Shift, "HHZ010_D_1_C15" }, new object[] { "HHZ010_D_1_C15", Keys.Tab | Keys.Shift, "HHZ010_D_1_C68" } })
					{
						form.MoveFieldNo((string)step[0], 0);
						typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
							.Invoke(form.Row.Editor, new object[] { new KeyEventArgs((Keys)step[1]) });
						Assert.Equal(step[2], ((IInputCompo)form.Row.Editor).GetFldNo());
					}
					form.MoveFieldNo("HHZ010_D_2_C15", 0);
					FormsTests.TypeCell(form, "HHZ010_D_2_C15", "100");
					FormsTests.TypeCell(form, "HHZ010_D_2_C16", "200");
					Assert.Equal(200m, ((DB.HHZ0102Row)db.HHZ0102.Select("C1=1", "C3")[0]).C16);
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				ListManager.FileName = listFile;
				File.Delete(copy);
			}
		}
	}
}
