using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class FormMainBaseTests
	{
		class Main : FormMainBase
		{
			public DataManager Data { get { return _dataManager; } }
			public UserControlDataList Recent { get { return UCDataListRecentOpen; } }
		}

		static ToolStripMenuItem Item(ToolStripItemCollection items_, string text_)
		{
			foreach (ToolStripItem item in items_) if (item.Text == text_) return (ToolStripMenuItem)item;
			return null;
		}

		[Fact]
		public void ADataFileOpensFromTheRecentDataList()
		{
			ConfigSerializeClass setting = ConfigManager.GetInstance().Setting;
			var log = new List<string>(setting.OpenFileLog);
			string file = Path.GetTempFileName();
			try
			{
				var d = new DataManager { StorageForSave = new LambdaStorage(), DataSet = new DataSet("DB") };
				d["X_Name"].S = "相続 太郎";
				d.Save(file);
				setting.OpenFileLog.Clear();
				setting.OpenFileLog.Add(file);
				using (var main = new Main())
				{
					main.Data.DataSet = new DataSet("DB");
					main.Show();
					Assert.False(main.Toolbars.Tools["データを閉じる"].SharedProps.Enabled);

					// ファイル ＞ 最近開いたデータ の一覧で、選ばれている行で Enter
					ToolStripMenuItem fileMenu = Item(main.MainMenuStrip.Items, "ファイル");
					fileMenu.ShowDropDown();
					Item(fileMenu.DropDownItems, "最近開いたデータ").ShowDropDown();
					Control grid = main.Recent.ultraGridDataList;
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(grid, new object[] { new KeyEventArgs(Keys.Return) });

					Assert.Equal(file, main.Data.FilePath);
					Assert.Equal("相続 太郎", main.Data["X_Name"].S);
					Assert.True(main.Toolbars.Tools["データを閉じる"].SharedProps.Enabled);
					Assert.Equal(file, setting.OpenFileLog[0]);
					// 開いたメニューは閉じておく（親画面を捨てても残り、次のモーダルの画面を閉じてしまう）
					fileMenu.HideDropDown();
				}
			}
			finally
			{
				setting.OpenFileLog.Clear();
				setting.OpenFileLog.AddRange(log);
				File.Delete(file);
			}
		}
	}
}
