using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class FocusAfterDialogTests
	{
		// ツールの開いた窓（保存のファイルの選択・バージョン情報）が閉じた後も、キーは前の画面のセルに。
		// 開いた案件の基本情報で、最初のセル（データ名）をツールバーの切り取りで空にすると、出たときに空で書かれる
		[Fact]
		public void TheKeysComeBackAfterADialogAndACutInTheFirstCellIsWritten()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					FormsTests.GoalCase(main)["X_Name"].SC = "相続の案件";
					MainWindow.Open(main, "S01000_SHINK", "第1表");
					var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
					MainWindow.OnNextModal(f => ProgramTests.SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					Application.DoEvents();
					Assert.True(grid.Focused);
					MainWindow.Click(main, "データを閉じる");
					MainWindow.OnNextModal(f => { ((FormOpen)f).IsFilePath = file; f.DialogResult = DialogResult.OK; });
					MainWindow.Click(main, "開く");
					Application.DoEvents();
					var form = (FormMDIBase)main.ActiveMdiChild;
					var name = (TextBox)form.Row.Editor;
					Assert.Equal("相続の案件", name.Text);
					MainWindow.Click(main, "切り取り");
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(name, new object[] { new KeyEventArgs(Keys.Tab) });
					Assert.Equal(string.Empty, MainWindow.Data(main)["X_Name"].S);
					Assert.True(MainWindow.Data(main).Modified);
					MainWindow.OnNextModal(f => f.Close());
					MainWindow.Click(main, "バージョン情報");
					Application.DoEvents();
					Assert.True(((Control)form.Row.Editor).Focused);
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
