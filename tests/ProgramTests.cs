using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class ProgramTests
	{
		static void Click(FormMain main_, string key_)
		{
			typeof(FormMain).GetMethod("ultraToolbarsManager1_ToolClick", BindingFlags.NonPublic | BindingFlags.Instance)
				.Invoke(main_, new object[] { main_, new ToolClickEventArgs(main_.Toolbars.Tools[key_], null) });
			Application.DoEvents();
		}

		static DataManager Data(FormMain main_)
		{
			return (DataManager)typeof(FormMainBase).GetField("_dataManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main_);
		}

		[Fact]
		public void TheMainWindowStartsAndMakesANewCase()
		{
			using (var main = new FormMain())
			{
				// 設定は最初の画面で読む：読んだ後で、開始画面（モーダル）を出さないようにする
				ConfigManager.GetInstance().Setting.IsStartPageShow = false;
				main.Show();
				Application.DoEvents();
				Assert.False(Data(main).IsDataAlive);
				Click(main, "新規作成");
				Assert.True(Data(main).IsDataAlive);
			}
		}
	}
}
