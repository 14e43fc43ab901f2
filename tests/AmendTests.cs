/*
 * Drives the main window end to end to check amended-return data. AmendedCase builds the divided
 * case, recalculates it, saves it to a file and passes that file to the amended-return dialog;
 * both tests start from the DataManager it returns. The first test reads the amended and
 * pre-amendment columns straight from the typed DB, then checks the basic-information screen. The
 * second types into the asset list and the per-heir details, saves, closes and reopens to see that
 * each heir keeps its own value.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinGrid;

namespace Sozok31.Tests
{
	/// <summary>
	/// Tests in the same xUnit collection never run in parallel, so only one main window is driven
	/// at a time.
	/// </summary>
	[Collection("WinForms")]
	public class AmendTests
	{
		// 妻に土地 6,000 万円、長男に現金 4,000 万円の案件を再計算して file_ に保存し、それを選んで修正申告データ作成
		internal static Hand.Fendevio.Lambda.DataManager AmendedCase(FormMain main_, string file_)
		{
			FormsTests.DividedCase(main_);
			var d = MainWindow.Data(main_);
			MainWindow.Click(main_, "再計算");
			// The file must exist on disk before the command runs, because the dialog is handed
			// this path rather than the in-memory case.
			d.Save(file_);
			d.Modified = false;
			// The handler is registered before the click that shows the dialog. It fills in the
			// saved path and presses the dialog's accept button.
			MainWindow.OnNextModal(f => { ((FormConvert)f).IsFilePath = file_; ((Button)f.AcceptButton).PerformClick(); });
			MainWindow.Click(main_, "修正申告データ作成");
			// Data is read again rather than reusing d, so the caller gets whatever case the
			// window holds after the command.
			return MainWindow.Data(main_);
		}

		// 基本情報を出した案件の修正申告データ作成：申告区分は修正、修正後の欄はすぐに計算される
		[Fact]
		public void AnAmendedReturnMadeFromACaseIsAmendedAndCalculatedAtOnce()
		{
			// GetTempFileName creates an empty file, and the finally block deletes it whether or
			// not the test passes.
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
					// The rows are read sorted by C1, so the total row (C1=0) comes first, then
					// heirs 1 and 2. Each triple is C1, C101, C1101, and 60,000,000 + 40,000,000 =
					// 100,000,000 in the total row.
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

		// 修正の案件で現金を減らすと、各人の明細（TEZ000）に2人が出る。一覧で選んだ人のタブ（C101）のセルに打った値は
		// 保存して開き直しても人ごとに残る
		[Fact]
		public void TheDetailsOfEachHeirOpenInAnAmendedCaseAndKeepWhatIsTyped()
		{
			string first = Path.GetTempFileName();
			// This name is only made up, not created, so the save dialog writes a new file. Guid
			// format "N" gives 32 hex digits with no hyphens.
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
						// OnMouseClick is protected on Control, so it is fetched by reflection and
						// invoked on the grid after Activate, acting as a left click at (5,5) with
						// no real input.
						typeof(Control).GetMethod("OnMouseClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0) });
						// 選んだ人のタブ（C101）は一覧の右に出る（一覧の下に隠れない）
						Assert.True(form_.ultraTabControl1.Tabs["C101"].Selected);
						// The tab control's origin is mapped to screen coordinates and back into
						// the form's. Its X must not lie left of the grid's right edge.
						Assert.True(form_.PointToClient(form_.ultraTabControl1.PointToScreen(System.Drawing.Point.Empty)).X >= grid.Right);
						// Returns the current editor's text, which is what the reopened case is
						// later compared against.
						return ((Control)form_.Row.Editor).Text;
					};
					var tez = open();
					Assert.Equal(new[] { "相続　花子", "相続　一郎" }, FormsTests.Find<DataGridView>(tez).Rows.Cast<DataGridViewRow>().Select(r => r.Cells["C11"].Value));
					foreach (var heir in new[] { 0, 1 })
					{
						pick(tez, heir);
						// "ABC".Substring(heir, 2) gives "AB" for heir 0 and "BC" for heir 1, so
						// each heir holds a distinct value and a mix-up between heirs would show.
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
				// File.Delete does not throw when the file is absent, so cleanup also works if the
				// test stopped before saving.
				File.Delete(first);
				File.Delete(file);
			}
		}
	}
}
