using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class EnterTabTests
	{
		// 基本情報（.resx で並べた画面）：Enter・Tab は次の入れるセルへ（計算の住所は飛ばす、チェックにも入り、チェックからも出る）、Shift は前のセルへ
		[Fact]
		public void EnterAndTabMoveThroughTheBasicDataForm()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var form = Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
				foreach (var step in new[] {
					new object[] { "X_Name", Keys.Enter, "X_SHINKOKUKUBUN" }, new object[] { "X_SHINKOKUKUBUN", Keys.Tab, "X_SOZOKUDAYera" },
					new object[] { "X_ZEIRISHIADR2", Keys.Enter, "X_ZEIRISHITELtel1" }, new object[] { "X_ZEIRISHITELtel1", Keys.Tab | Keys.Shift, "X_ZEIRISHIADR2" },
					new object[] { "X_ZEIRISHISHIBU", Keys.Enter, "KKIHON_T_1_1_3" }, new object[] { "KKIHON_T_1_1_3", Keys.Tab, "KKIHON_T_1_1_4" } })
				{
					form.Row.MoveFieldNo((string)step[0]);
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(form.Row.Editor, new object[] { new KeyEventArgs((Keys)step[1]) });
					Assert.Equal(step[2], ((IInputCompo)form.Row.Editor).GetFldNo());
				}
			}
		}
	}
}
