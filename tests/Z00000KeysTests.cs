using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class Z00000KeysTests
	{
		// 贈与税の申告書 第一表（一覧にレコードの無い新しい受贈者）：C101 で Enter は値を書いて C111 へ、C111 の次は計算のセルだけなのでそこに留まって値を書く、Shift+Tab で C101 へ
		[Fact]
		public void EnterAndTabLeaveC101AndWriteTheTypedValue()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.OnNextModal(f => { FormsTests.FindButton(f, "新規(&N)").PerformClick(); FormsTests.FindButton(f, "選択(&S)").PerformClick(); });
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				var form = (FormMDIBase)main.ActiveMdiChild;
				var db = (DB)MainWindow.Data(main).T;
				foreach (var step in new[] { new object[] { "5000000", Keys.Enter, "KSA010_D_1_C111" }, new object[] { "3000000", Keys.Enter, "KSA010_D_1_C111" },
					new object[] { "3000000", Keys.Tab | Keys.Shift, "KSA010_D_1_C101" } })
				{
					((Control)form.Row.Editor).Text = (string)step[0];
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(form.Row.Editor, new object[] { new KeyEventArgs((Keys)step[1]) });
					Assert.Equal(step[2], ((IInputCompo)form.Row.Editor).GetFldNo());
				}
				Assert.Equal(new[] { 5000000m, 3000000m }, new[] { db.KSA0101[0].C101, db.KSA0101[0].C111 });
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
