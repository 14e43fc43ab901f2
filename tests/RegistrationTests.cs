/*
 * Exercises registering, changing, moving and deleting companies and medical corporations through
 * the selection and registration dialogs of sheets 8-2 and 8-4. It then checks the case tables
 * that the text-output tool and the recalculation fill. NewCaseWithHeir seeds a new case with one
 * qualifying heir, RegisterCorporation and PickHeir drive a registration dialog, and Delete
 * answers the confirmation raised by the delete button. A registration dialog opens from inside
 * the selection dialog, so its steps are posted with BeginInvoke before the new button is clicked
 * and run inside that dialog's modal message loop.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31;
using Xunit;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	/// <summary>
	/// Being in the same collection as ProgramTests, these tests never run alongside it.
	/// </summary>
	[Collection("WinForms")]
	public class RegistrationTests
	{
		// 第８の２表の認定承継会社の登録：登録画面の相続人（長男、納税猶予 C40=0）の会社になり、登録で保存が押せる。長男が納税猶予を受けなくなると
		// 会社は計算で消え、計算のエラーは出ずに保存できる（閉じた登録画面が表を追わない）
		[Fact]
		public void ACompanyWhoseHeirNoLongerClaimsGoesWithoutErrorAndTheCaseSaves()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			string shown = null;
			// A WinForms timer polls every 200 ms for a visible modal form that has a label,
			// records the label's text and closes the form. It is started only before the steps
			// that must raise no message, so shown stays null unless one appears after that point.
			var messages = new Timer { Interval = 200 };
			messages.Tick += (s, e) =>
			{
				// メッセージ（文のある画面）を覚えて閉じる
				var m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x.Controls.OfType<Label>().Any());
				if (m == null) return;
				shown = m.Controls.OfType<Label>().First().Text;
				m.Close();
			};
			try
			{
				using (var main = MainWindow.Start())
				{
					var d = FormsTests.GoalCase(main);
					var db = (DB)d.T;
					// claims closes any open heir form so only one copy exists, reopens it through
					// the choice dialog, and types c40_ into C40 of the first grid row. Type must
					// report success.
					Action<string> claims = c40_ =>
					{
						foreach (var form in main.MdiChildren.Where(f => f.Text == "相続人等")) form.Close();
						MainWindow.OnNextModal(f => FormsTests.Choose(f, 1, 0));
						MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
						Assert.True(FormsTests.Type(FormsTests.Find<DataGridView>(main.ActiveMdiChild), 0, "C40", c40_));
					};
					claims("0");
					// 保存してから、登録画面で相続人（長男）を選び、会社の名称と付表を打って登録すると、選択画面を閉じたときには保存が押せる
					var heir = db.KSOZK11.Select("C11='相続　一郎'")[0]["C2"];
					// With FilePath set, the save tool writes without asking for a name. Save is
					// then disabled because nothing has changed since.
					d.FilePath = file;
					MainWindow.Click(main, "保存");
					Assert.False(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					MainWindow.Open(main, "S08200_SHINK", "第8の2表");
					// The posted steps run while the registration dialog is up. They pick the
					// heir, type the name and schedule, and press register; the selection dialog
					// is closed once the new click returns.
					MainWindow.OnNextModal(select =>
					{
						select.BeginInvoke((Action)(() =>
						{
							var dialog = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
							var grid = FormsTests.Find<DataGridView>(dialog);
							PickHeir(dialog, "S082A0_T_1_1_11", "相続　一郎");
							FormsTests.Type(grid, 0, "C22", "甲株式会社");
							FormsTests.Type(grid, 0, "C57", "付表１");
							FormsTests.FindButton(dialog, "登録(&O)").PerformClick();
						}));
						FormsTests.FindButton(select, "新規(&N)").PerformClick();
						select.Close();
					});
					MainWindow.Click(main, "Tテキスト出力");
					// saveOn is read right after the dialogs close, before anything else can
					// change the toolbar.
					bool saveOn = main.Toolbars.Tools["保存"].SharedProps.Enabled;
					// Single throws unless exactly one company row exists.
					var company = db.S082A01.Cast<DB.S082A01Row>().Single();
					Assert.Equal(new object[] { heir, "甲株式会社" }, new object[] { company.C11, company.C22 });
					Assert.True(saveOn);

					// From here on any message is captured. Setting C40 to 1 and recalculating
					// must remove the company without a message. Saving must write the file again,
					// which is why it is deleted just before.
					messages.Start();
					claims("1");
					MainWindow.Click(main, "再計算");
					Assert.Null(shown);
					Assert.Empty(db.S082A01);
					File.Delete(file);
					MainWindow.Click(main, "保存");
					Assert.Null(shown);
					Assert.True(File.Exists(file));
				}
			}
			finally
			{
				messages.Dispose();
				File.Delete(file);
			}
		}

		// 第８の４表の付表：認定医療法人の無い空の一覧で新規・登録すると、一覧に出て選択が押せ、選択で付表が開く
		[Fact]
		public void ACorporationRegisteredFromAnEmptyListIsListedAndChosen()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseWithHeir(main, "C49");
				object[] listed = null;
				bool chosen = false;
				// Registers one corporation in the empty list, then records column 1 of every grid
				// row and whether select is enabled. When select is disabled, the dialog is closed
				// with Cancel, so Open still returns and the assertions report the failure.
				MainWindow.OnNextModal(f =>
				{
					RegisterCorporation(f, "太郎", "甲医療法人");
					listed = FormsTests.Find<DataGridView>(f).Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value).ToArray();
					chosen = FormsTests.FindButton(f, "選択(&S)").Enabled;
					if (chosen) FormsTests.FindButton(f, "選択(&S)").PerformClick();
					else f.DialogResult = DialogResult.Cancel;
				});
				MainWindow.Open(main, "S085F1_SHINK", "第８の４表の付表");
				Assert.Equal(new object[] { "甲医療法人" }, listed);
				Assert.True(chosen);
				Assert.IsType<Table_S085F1>(main.ActiveMdiChild);
			}
		}

		// 新しいデータに相続人 太郎（コード 10）を、特例の欄 column_（認定医療法人 C49・納税猶予 C40）を 0（該当）にして足す
		internal static DB NewCaseWithHeir(FormMain main_, string column_)
		{
			MainWindow.Click(main_, "新規作成");
			var db = (DB)MainWindow.Data(main_).T;
			// The heir row gets VIEWIDX 2, C1 1 and C2 10, and the chosen column is set to
			// (byte)0. The typed tables are returned so callers can seed and inspect more rows.
			var h = db.KSOZK11.NewKSOZK11Row(); h.VIEWIDX = 2; h.C1 = 1; h.C2 = 10; h.C11 = "太郎"; h[column_] = (byte)0; db.KSOZK11.AddKSOZK11Row(h);
			return db;
		}

		// 認定医療法人の選択画面 select_ の新規で、相続人 heir_ の医療法人 name_ を登録する
		internal static void RegisterCorporation(Form select_, string heir_, string name_)
		{
			// The click on new returns only after the registration dialog closes. So the steps for
			// that dialog are posted first, and when they run, the last modal form open is the
			// registration dialog.
			select_.BeginInvoke((Action)(() =>
			{
				var registration = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
				PickHeir(registration, "S085A0_T_1_1_12", heir_);
				FormsTests.Type(FormsTests.Find<DataGridView>(registration), 0, "C22", name_);
				FormsTests.FindButton(registration, "登録(&O)").PerformClick();
			}));
			FormsTests.FindButton(select_, "新規(&N)").PerformClick();
		}

		// 登録画面 registration_ の相続人の項目 field_ に出ている人を返し、heir_ を選ぶ
		static string PickHeir(Form registration_, string field_, string heir_)
		{
			var row = FormsTests.Find<Hand.Fendevio.Lambda.Controls.Row>(registration_);
			row.MoveFieldNo(field_);
			// The combo's text is read before it changes, so callers can check which heir the
			// dialog showed first. Leaving the cell then completes the choice as a user's would.
			string shown = ((ComboBox)row.Editor).Text;
			((ComboBox)row.Editor).SelectedItem = heir_;
			row.ExecuteLeaveCell();
			return shown;
		}

		// 選択画面 select_ の削除を押し、出た確認 answer_ に答える（閉じる）
		internal static void Delete(Form select_, Action<Form> answer_)
		{
			// The confirmation is modal and blocks the delete click. A 200 ms timer therefore
			// looks for a visible modal form other than select_, stops itself and hands that form
			// to answer_. answer_ must close the form or the click never returns; the timer is
			// disposed once it does.
			var question = new Timer { Interval = 200 };
			question.Tick += (s, e) =>
			{
				var m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x != select_);
				if (m == null) return;
				question.Stop();
				answer_(m);
			};
			question.Start();
			FindButton(select_, "削除(&D)").PerformClick();
			question.Dispose();
		}

		// 認定承継会社の登録（第８の２表の選択画面の新規）：キャンセルした登録画面は案件に何も書かず、次の新規も空の会社1件・相続人なしから。
		// 登録すると、登録画面で選んだ相続人（長男、納税猶予 C40=0）の会社になる
		[Fact]
		public void ACancelledRegistrationWritesNothingAndTheNextNewOneStartsEmpty()
		{
			using (var main = MainWindow.Start())
			{
				var d = FormsTests.GoalCase(main);
				var db = (DB)d.T;
				var heir = (DB.KSOZK11Row)db.KSOZK11.Select("C11='相続　一郎'")[0];
				heir.C40 = 0;
				var shown = new List<string>();
				MainWindow.Open(main, "S08200_SHINK", "第8の2表");
				// Cancel runs first, then register. Each pass records the row count, C22 and the
				// heir shown as one string. Two entries of "1" mean both passes started from one
				// empty company with no heir, so the cancelled typing was not carried over.
				foreach (var button in new[] { "キャンセル", "登録(&O)" })
				{
					MainWindow.OnNextModal(select =>
					{
						select.BeginInvoke((Action)(() =>
						{
							var dialog = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
							var grid = FormsTests.Find<DataGridView>(dialog);
							shown.Add(grid.Rows.Count + grid.Rows[0].Cells["C22"].Value.ToString() + PickHeir(dialog, "S082A0_T_1_1_11", "相続　一郎"));
							FormsTests.Type(grid, 0, "C22", "甲株式会社");
							FormsTests.FindButton(dialog, button).PerformClick();
						}));
						FormsTests.FindButton(select, "新規(&N)").PerformClick();
						select.Close();
					});
					MainWindow.Click(main, "Tテキスト出力");
					// The company table stays empty after cancel and holds one row after register.
					Assert.Equal(button == "キャンセル" ? 0 : 1, db.S082A01.Count);
				}
				Assert.Equal(new[] { "1", "1" }, shown);
				var company = db.S082A01.Cast<DB.S082A01Row>().Single();
				Assert.Equal(new object[] { heir.C2, "甲株式会社" }, new object[] { company.C11, company.C22 });
			}
		}

		// 認定承継会社の一覧（第８の２表の一覧）・認定医療法人の一覧（第８の４表の一覧）：First の下へで一覧はその場で Two・First、カーソルは First の上。
		// 削除は確認（SOZOKI001）を出し、キャンセルでは会社が残る。一覧を閉じた後の計算で付表の行も Two・First。次に First の上へで一覧も付表の行も First・Two に戻る
		[Theory]
		[InlineData("C40", "S082A01", "S08200_SHINK", "第8の2表", "S082F11")]
		[InlineData("C49", "S085A01", "S08500_SHINK", "第8の4表", "S085F11")]
		public void UpAndDownMoveTheCompanyAtOnceAndDeleteAsksFirst(string claims_, string companies_, string sheet_, string text_, string fuhyo_)
		{
			using (var main = MainWindow.Start())
			{
				var db = (DB)GoalCase(main).T;
				var heir = (DB.KSOZK11Row)db.KSOZK11.Select("C11='相続　一郎'")[0];
				heir[claims_] = (byte)0;
				// Two companies are seeded, First with order 1 and Two with order 2, both owned by
				// the heir. C57 is set only when the table has that column.
				foreach (var n in new[] { 1, 2 })
				{
					var c = db.Tables[companies_].NewRow(); c["VIEWIDX"] = n; c["C20"] = n; c["C21"] = n; c["C11"] = heir.C2; c["C22"] = n == 1 ? "First" : "Two";
					if (c.Table.Columns.Contains("C57")) c["C57"] = "付表１";
					db.Tables[companies_].Rows.Add(c);
				}
				MainWindow.Open(main, sheet_, text_);
				var seen = new List<string>();
				string asked = null;
				foreach (var move in new[] { "下へ(&W)", "上へ(&U)" })
				{
					MainWindow.OnNextModal(select =>
					{
						var grid = Find<DataGridView>(select);
						System.Func<string> names = () => string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value));
						// The cursor goes to row 0 on the first pass and row 1 on the second, so
						// the move always targets First. Pass one moves it down, giving
						// "Two,First/1"; pass two moves it back up, giving "First,Two/0".
						grid.CurrentCell = grid.Rows[seen.Count == 0 ? 0 : 1].Cells[0];
						FindButton(select, move).PerformClick();
						seen.Add(names() + "/" + grid.CurrentRow.Index);
						// The message is closed without OK, which leaves both companies in place,
						// as the unchanged list recorded next shows.
						Delete(select, m => { asked = m.Controls.OfType<Label>().First().Text; m.Close(); });
						seen.Add(names());
						select.Close();
					});
					MainWindow.Click(main, "Tテキスト出力");
					// After the text output, the schedule rows sorted by VIEWIDX must follow the
					// list's new order.
					seen.Add(string.Join(",", db.Tables[fuhyo_].Select(string.Empty, "VIEWIDX").Select(r => r["C22"])));
				}
				Assert.Equal(new[] { "Two,First/1", "Two,First", "Two,First", "First,Two/0", "First,Two", "First,Two" }, seen);
				Assert.Equal("データを削除します。実行してよろしいですか？", asked);
			}
		}

		// 第８の４表の付表：選択画面の新規で登録した認定医療法人（太郎、C49=0）の行が付表にあり、打った金額を第８の４表が受ける。
		// 付表は新しい行の入力を出さず、計算が書く相続人欄・法人欄は打てない。選択画面で医療法人を削除すると、付表の行も第８の４表の金額も無くなる
		[Fact]
		public void ARegisteredCorporationHasItsFuhyoRowAndTheSheetFollows()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseWithHeir(main, "C49");
				MainWindow.OnNextModal(f =>
				{
					RegistrationTests.RegisterCorporation(f, "太郎", "甲医療法人");
					FormsTests.FindButton(f, "選択(&S)").PerformClick();
				});
				MainWindow.Open(main, "S085F1_SHINK", "第８の４表の付表");
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				Assert.Equal(new object[] { "太郎", "甲医療法人" }, new[] { grid.Rows[0].Cells["C12"].Value, grid.Rows[0].Cells["C22"].Value });
				// Schedule rows come only from registration: the grid allows no new rows, and the
				// heir and corporation columns are read-only.
				Assert.False(grid.AllowUserToAddRows);
				Assert.All(new[] { "C11", "C12", "C21", "C22" }, c => Assert.True(grid.Columns[c].ReadOnly));
				Assert.True(FormsTests.Type(grid, 0, "C201", "3000000"));
				MainWindow.Click(main, "再計算");
				// The amount typed in C201 reaches C101 of the S085001 row whose C11 is 10, the
				// heir code seeded by NewCaseWithHeir.
				Assert.Equal(3000000m, db.S085001.Cast<DB.S085001Row>().Single(r => r.C11 == 10).C101);
				MainWindow.OnNextModal(select =>
				{
					// Deleting with OK removes the corporation. After text output and
					// recalculation, its schedule row is gone and the amount falls back to 0.
					Delete(select, m => FormsTests.FindButton(m, "&OK").PerformClick());
					select.Close();
				});
				MainWindow.Click(main, "Tテキスト出力");
				MainWindow.Click(main, "再計算");
				Assert.Empty(db.S085A01);
				Assert.Empty(db.S085F11);
				Assert.Equal(0m, db.S085001.Cast<DB.S085001Row>().Single(r => r.C11 == 10).C101);
				// Modified is cleared before the window is disposed, because closing a changed
				// case asks to save and no handler is registered for that question.
				MainWindow.Data(main).Modified = false;
			}
		}

		// 認定医療法人の変更：登録画面の相続人はその法人の相続人（太郎、後から登録した乙の次郎ではない）。次郎を選んで登録すると法人は次郎のものになり、
		// 付表の行も打った金額ごと次郎に移って、第８の４表の金額も次郎に付く
		[Fact]
		public void AChangedCorporationShowsItsOwnHeirAndFollowsTheHeirPickedThere()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseWithHeir(main, "C49");
				// A second qualifying heir with code 20 is added, and the handler then registers
				// one corporation for each heir.
				var h = db.KSOZK11.NewKSOZK11Row(); h.VIEWIDX = 3; h.C1 = 2; h.C2 = 20; h.C11 = "次郎"; h.C49 = 0; db.KSOZK11.AddKSOZK11Row(h);
				MainWindow.OnNextModal(f =>
				{
					RegisterCorporation(f, "太郎", "甲医療法人");
					RegisterCorporation(f, "次郎", "乙医療法人");
					FindButton(f, "選択(&S)").PerformClick();
				});
				MainWindow.Open(main, "S085F1_SHINK", "第８の４表の付表");
				var grid = Find<DataGridView>(main.ActiveMdiChild);
				// The amount goes into the first corporation's row, found by its name and not by
				// its position.
				Assert.True(FormsTests.Type(grid, grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells["C22"].Value == "甲医療法人").Index, "C201", "3000000"));
				string shown = null;
				// Change is pressed on list row 0. PickHeir returns the heir that the registration
				// dialog showed first and then switches the choice to the heir with code 20.
				MainWindow.OnNextModal(select =>
				{
					select.BeginInvoke((Action)(() =>
					{
						var registration = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
						shown = PickHeir(registration, "S085A0_T_1_1_12", "次郎");
						FindButton(registration, "登録(&O)").PerformClick();
					}));
					Find<DataGridView>(select).CurrentCell = Find<DataGridView>(select).Rows[0].Cells[0];
					FindButton(select, "変更(&E)").PerformClick();
					select.Close();
				});
				MainWindow.Click(main, "Tテキスト出力");
				MainWindow.Click(main, "再計算");
				Assert.Equal("太郎", shown);
				Assert.Equal(20, db.S085A01.Cast<DB.S085A01Row>().Single(r => r.C22 == "甲医療法人").C11);
				// Both schedule rows now carry code 20, and the typed 3000000 moved with its
				// corporation. The strings are sorted so the row order does not matter.
				Assert.Equal(new[] { "20/乙医療法人/0", "20/甲医療法人/3000000" }, db.S085F11.Cast<DB.S085F11Row>().Select(r => r.C11 + "/" + r.C22 + "/" + r.C201.ToString("0")).OrderBy(x => x));
				// Ordered by C11, heir 10's total drops to 0 and heir 20's total receives 3000000.
				Assert.Equal(new[] { 0m, 3000000m }, db.S085001.Cast<DB.S085001Row>().OrderBy(r => r.C11).Select(r => r.C101));
				MainWindow.Data(main).Modified = false;
			}
		}
	}
}
