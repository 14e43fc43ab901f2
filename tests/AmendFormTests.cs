using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class AmendFormTests
	{
		// 修正申告データ作成で作った案件の基本情報：確定の基本情報と同じセルを持ち、申告区分は修正
		[Fact]
		public void TheBasicDataOfAnAmendedCaseHasTheBasicDataCells()
		{
			string file = Path.GetTempFileName();
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var d = MainWindow.Data(main);
					d.Save(file);
					d.Modified = false;
					MainWindow.OnNextModal(f => { ((FormConvert)f).IsFilePath = file; ((Button)f.AcceptButton).PerformClick(); });
					MainWindow.Click(main, "修正申告データ作成");
					MainWindow.Open(main, "KKIHON_KIHON", "基本情報");
					var form = Assert.IsAssignableFrom<Table_HKIHON>(main.ActiveMdiChild);
					Assert.Equal("修正", Row.GetDisplayValue(form.Row.GetCell("X_SHINKOKUKUBUN"), MainWindow.Data(main)["X_SHINKOKUKUBUN"]));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
