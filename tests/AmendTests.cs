using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class AmendTests
	{
		// 妻に土地 6,000 万円、長男に現金 4,000 万円の案件を再計算して file_ に保存し、それを選んで修正申告データ作成
		internal static Hand.Fendevio.Lambda.DataManager AmendedCase(FormMain main_, string file_)
		{
			FormsTests.DividedCase(main_);
			var d = MainWindow.Data(main_);
			MainWindow.Click(main_, "再計算");
			d.Save(file_);
			d.Modified = false;
			MainWindow.OnNextModal(f => { ((FormConvert)f).IsFilePath = file_; ((Button)f.AcceptButton).PerformClick(); });
			MainWindow.Click(main_, "修正申告データ作成");
			return MainWindow.Data(main_);
		}

		// 基本情報を出した案件の修正申告データ作成：申告区分は修正、修正後の欄はすぐに計算される
		[Fact]
		public void AnAmendedReturnMadeFromACaseIsAmendedAndCalculatedAtOnce()
		{
			string file = Path.GetTempFileName();
			try
			{
				using (var main = MainWindow.Start())
				{
					var d = AmendedCase(main, file);
					var db = (DB)d.T;
					Assert.Equal(new[] { "修正", "3" }, new[] { d["X_SHINKOKUKUBUN"].S, d["X_SHINKOKUKBNkubunCD"].S });
					// 修正後の欄（C101）は修正前（C1101）と同じ額：妻 6,000 万円・長男 4,000 万円、合計の行（C1=0）は 1 行で 1 億円
					var rows = db.S010S01.Select("", "C1").Cast<DB.S010S01Row>().Select(r => new[] { r.C1, r.C101, r.C1101 });
					Assert.Equal(new[] { new[] { 0m, 100000000m, 100000000m }, new[] { 1m, 60000000m, 60000000m }, new[] { 2m, 40000000m, 40000000m } }, rows);
					// 修正の案件の基本情報は確定の基本情報と同じ画面（Table_HKIHON のセル）で、申告区分は修正
					MainWindow.Open(main, "KKIHON_KIHON", "基本情報");
					var form = Assert.IsAssignableFrom<Table_HKIHON>(main.ActiveMdiChild);
					Assert.Equal("修正", Row.GetDisplayValue(form.Row.GetCell("X_SHINKOKUKUBUN"), d["X_SHINKOKUKUBUN"]));
					// 申告区分は表示だけ（区分コードと一緒に新規作成と修正申告データ作成が書く）：手で打って見出しの区分と離れない
					Assert.False(form.Row.IsMoveCell("X_SHINKOKUKUBUN"));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
	}
}
