/*
 * Tests selection and import. ConvertUkeire's work tables and imports are called straight on a
 * DataManager over a bare DB, and FormS12000Select1 is shown on its own. The person and company
 * lists open as modal dialogs from the main window. Those tests hand a callback to
 * MainWindow.OnNextModal before the call that opens the dialog; the callback acts inside the
 * dialog and closes it, and the values it captures are checked after the opening call returns.
 */
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Sozok31.FormSelectSub;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;
using System.Collections.Generic;
using static Sozok31.Tests.FormsTests;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class SelectTests
	{
		/// <summary>
		/// Snapshots the WUKETB1 rows as typed rows so LINQ can query them.
		/// </summary>
		static DB.WUKETB1Row[] W(DB db_) { return db_.WUKETB1.Rows.Cast<DB.WUKETB1Row>().ToArray(); }

		// データ受入：評価明細書の記録が作業表に並び、選んだものだけが財産リストに入る。入れた記録は次から既定で選ばれない
		[Fact]
		public void UkeireWritesChosenSheetIntoAssetList()
		{
			var db = new DB();
			var d = new DataManager { DataSet = db };
			var k = db.HTOTIK1.NewHTOTIK1Row(); k.C1 = 5; k.C2 = 1; k.C3 = 5; k.C4 = "甲株式会社"; db.HTOTIK1.AddHTOTIK1Row(k);
			var y = db.HYOKIN1.NewHYOKIN1Row(); y.VIEWIDX = 1; y.C10 = 1; y.C15 = "乙銀行"; db.HYOKIN1.AddHYOKIN1Row(y);

			// The flags cover 11 kinds, and only kinds 6 and 8 have records here, one for each
			// record added.
			bool[] kinds = ConvertUkeire.MakeWorkTable_WUKETB1(d);
			Assert.Equal(new[] { 6, 8 }, Enumerable.Range(0, 11).Where(i => kinds[i]));
			// Every record starts chosen; the one with C104 9 is unchecked so that only the other
			// is imported.
			Assert.All(W(db), w => Assert.True(w.C1));
			W(db).Single(w => w.C104 == 9).C1 = false;

			// Ukeire returns 1 for the one chosen record, which carries the C4 name of the HTOTIK1
			// row into C111.
			Assert.Equal(1, ConvertUkeire.Ukeire(d));
			var row = db.SZAIRI1.Rows.Cast<DB.SZAIRI1Row>().Single();
			Assert.Equal(new object[] { 4, 7, 5, "甲株式会社" }, new object[] { row.C2, row.C104, row.C103, row.C111 });

			// Rebuilding the work table leaves the imported record (C104 7) unchosen and chooses
			// the skipped one again.
			ConvertUkeire.MakeWorkTable_WUKETB1(d);
			Assert.False(W(db).Single(w => w.C104 == 7).C1);
			Assert.True(W(db).Single(w => w.C104 == 9).C1);
		}

		/// <summary>
		/// Searches depth first for the first DataGridView with a Check column; a grid without one
		/// is searched like any other container, and null means none was found.
		/// </summary>
		static DataGridView SelectGrid(Control parent_)
		{
			foreach (Control c in parent_.Controls)
			{
				var grid = (c as DataGridView) != null && ((DataGridView)c).Columns.Contains("Check") ? (DataGridView)c : SelectGrid(c);
				if (grid != null) return grid;
			}
			return null;
		}

		// 選択画面：作業表の財産を財産リストの名前で並べ、チェックした財産を選んだ（C2＝1）として返す
		[Fact]
		public void SelectDialogListsTheWorkTableAndReturnsTheChosenAsset()
		{
			var db = new DB();
			var d = new DataManager { DataSet = db };
			foreach (var n in new[] { 1, 2 })
			{
				var z = db.SZAIRI1.NewSZAIRI1Row(); z.C1 = n; z.C101 = n == 1 ? "田" : "畑"; z.C118 = (n * 100).ToString(); db.SZAIRI1.AddSZAIRI1Row(z);
				var w = db.WSELTB1.NewWSELTB1Row(); w.VIEWIDX = n; w.C1 = n; db.WSELTB1.AddWSELTB1Row(w);
			}
			using (var form = new FormS12000Select1(d))
			{
				form.Show();
				var grid = SelectGrid(form);
				// Rows come in WSELTB1 order and show the C101 of the SZAIRI1 row whose C1 they
				// match.
				Assert.Equal(new[] { "田", "畑" }, grid.Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["Name"].Value));
				grid.Rows[1].Cells["Check"].Value = true;
				((Button)form.AcceptButton).PerformClick();
				Assert.Equal(DialogResult.OK, form.DialogResult);
				Assert.True(form.IsChange);
				// Only the checked second row gets C2 1; the first is left at 0.
				Assert.Equal(new[] { 0m, 1m }, db.WSELTB1.Rows.Cast<DB.WSELTB1Row>().Select(r => r.C2));
			}
		}

		// 二次相続の受入：相続人の表の合計の行がシミュレーションの行に、相続人が順に明細に入り、前の明細は消える
		[Fact]
		public void NijisouzokuUkeireCopiesTheHeirsIntoTheSimulation()
		{
			var db = new DB();
			var d = new DataManager { DataSet = db };
			// Heirs are added with C1 0, 2, 1; the row with C1 0 holds C1011 100, which reaches
			// the MUL0101 row whose C2 matches the 7 passed in.
			foreach (var c1 in new[] { 0, 2, 1 })
			{
				var h = db.KSOZK11.NewKSOZK11Row(); h.C1 = c1; h.C2 = 10 + c1; h.C1011 = 100 + c1; db.KSOZK11.AddKSOZK11Row(h);
			}
			var m = db.MUL0101.NewMUL0101Row(); m.C1 = 1; m.C2 = 7; db.MUL0101.AddMUL0101Row(m);
			var old = db.MUL0102.NewMUL0102Row(); old.C2 = 7; old.C5 = 9; db.MUL0102.AddMUL0102Row(old);

			ConvertUkeire.Nijisouzoku_Ukeire(d, 7);
			Assert.Equal(new object[] { 1, 7, 100m }, new object[] { m.C1, m.C2, m.C1011 });
			// The old detail with C5 9 is gone, and the new details are numbered 1 and 2 though
			// the heirs were added as 2 then 1.
			Assert.Equal(new[] { 1m, 2m }, db.MUL0102.Rows.Cast<DB.MUL0102Row>().Select(r => r.C5));
		}

		// 受遺者の選択・贈与税の申告書の選択は氏名（C17。C11 は提出先税務署）を並べ、選んだ人の画面を開く
		[Fact]
		public void TheDoneeAndGiftTaxListsShowTheNamesAndOpenTheChosenOne()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.OnNextModal(f => { var add = FormsTests.FindButton(f, "新規(&N)"); add.PerformClick(); add.PerformClick(); FormsTests.Choose(f, 0, 0); });
				MainWindow.Open(main, "KZYUZO_KIHON", "受贈者");
				// Each pass fills row 0 of the grid for the current donee, C11 with a tax office
				// and C17 with the name, then T次へ moves to the next donee.
				foreach (var name in new[] { "佐藤　次郎", "佐藤　三郎" })
				{
					var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
					Assert.True(FormsTests.Type(grid, 0, "C11", "麹町") && FormsTests.Type(grid, 0, "C17", name));
					MainWindow.Click(main, "T次へ");
				}
				main.ActiveMdiChild.Close();
				object[] listed = null;
				// Choose with 1, 1 picks the second entry and returns what the list showed, which
				// must be the C17 names in order.
				MainWindow.OnNextModal(f => listed = FormsTests.Choose(f, 1, 1));
				MainWindow.Open(main, "KZYUZO_KIHON", "受贈者");
				Assert.Equal(new object[] { "佐藤　次郎", "佐藤　三郎" }, listed);
				Assert.Equal("佐藤　三郎", FormsTests.Find<DataGridView>(main.ActiveMdiChild).Rows[0].Cells["C17"].Value);
				MainWindow.OnNextModal(f => listed = FormsTests.Choose(f, 1, 1));
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				Assert.Equal(new object[] { "佐藤　次郎", "佐藤　三郎" }, listed);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 受遺者の選択の新規で受贈者を count_ 人足す（申告書は受贈者ごとに計算が作る）
		internal static void AddDonees(FormMain main_, int count_)
		{
			// Clicks 新規 count_ times before choosing, then closes the donee form that the choice
			// opened.
			MainWindow.OnNextModal(f => { var add = FormsTests.FindButton(f, "新規(&N)"); for (int i = 0; i < count_; i++) add.PerformClick(); FormsTests.Choose(f, 0, 0); });
			MainWindow.Open(main_, "KZYUZO_KIHON", "受贈者");
			main_.ActiveMdiChild.Close();
		}

		// 贈与税の申告書の選択に新規は無い：受贈者2人の申告書が並び、選んだ2人目の一覧の金額 500 万円から
		// 基礎控除額 110 万円、課税価格 390 万円、税額 390 万円×15%－10 万円が出る
		[Fact]
		public void TheGiftReturnOfTheChosenDoneeIsComputed()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				AddDonees(main, 2);
				object[] listed = null;
				bool offered = true;
				// offered records whether any 新規 button exists, listed keeps the entries, and
				// index 1 opens the second donee's return.
				MainWindow.OnNextModal(f => { offered = FormsTests.FindButton(f, "新規(&N)") != null; listed = FormsTests.Choose(f, 1, 0); });
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				var form = (FormMDIBase)main.ActiveMdiChild;
				form.MoveFieldNo("KSA010_D_2_C122", 0);
				FormsTests.TypeCell(form, "KSA010_D_2_C122", "5000000");
				FormsTests.TypeCell(form, "KSA010_D_2_C123", "1");
				var r = (DB.KSA0101Row)((DB)MainWindow.Data(main).T).KSA0101.Select("C2=2")[0];
				// From 5,000,000 the deduction of 1,100,000 leaves 3,900,000; 3,900,000 × 15% =
				// 585,000, less 100,000, gives 485,000.
				Assert.Equal(new object[] { false, 2, 1100000m, 3900000m, 485000m }, new object[] { offered, listed.Length, r.C105, r.C106, r.C109 });
				MainWindow.Data(main).Modified = false;
			}
		}

		// 贈与税の申告書の選択は選ぶだけ：申告書は受贈者（受遺者の選択）と消え・動くので、削除・上へ・下へは無い
		[Fact]
		public void TheGiftReturnListOffersNoDeleteNorMove()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				SelectTests.AddDonees(main, 2);
				string[] offered = null;
				// Each of the three buttons that exists ends up in offered, and the dialog is then
				// closed without a choice.
				MainWindow.OnNextModal(f => { offered = new[] { "削除(&D)", "上へ(&U)", "下へ(&W)" }.Where(b => FindButton(f, b) != null).ToArray(); f.Close(); });
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				Assert.Empty(offered);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 相続人の選択で相続人（一郎）を削除すると、保存したデータでも選択画面を閉じる前から保存が押せる
		[Fact]
		public void AnHeirDeletedInTheHeirListLightsSaveAtOnce()
		{
			string file = System.IO.Path.GetTempFileName();
			try
			{
				using (var main = MainWindow.Start())
				{
					var d = GoalCase(main);
					d.FilePath = file;
					MainWindow.Click(main, "保存");
					bool saveOn = false;
					MainWindow.OnNextModal(select =>
					{
						var grid = Find<DataGridView>(select);
						grid.CurrentCell = grid.Rows[1].Cells[0];
						RegistrationTests.Delete(select, m => FindButton(m, "&OK").PerformClick());
						// The toolbar state is read inside the dialog, before it closes.
						saveOn = main.Toolbars.Tools["保存"].SharedProps.Enabled;
						select.Close();
					});
					MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
					Assert.True(saveOn);
					Assert.Empty(((DB)d.T).KSOZK11.Select("C11='相続　一郎'"));
					d.Modified = false;
				}
			}
			finally
			{
				System.IO.File.Delete(file);
			}
		}

		// 相続人の選択の上へ・下へは計算のメッセージを出さずに動かす：一郎・次郎・三郎の次郎を上へで 次郎・一郎・三郎、下へで元に戻る
		[Fact]
		public void UpAndDownInTheHeirListMoveTheHeirWithNoMessage()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.OnNextModal(f => { var add = FindButton(f, "新規(&N)"); for (int i = 0; i < 3; i++) add.PerformClick(); Choose(f, 0, 0); });
				MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
				foreach (var name in new[] { "相続　一郎", "相続　次郎", "相続　三郎" })
				{
					Assert.True(Type(Find<DataGridView>(main.ActiveMdiChild), 0, "C11", name));
					MainWindow.Click(main, "T次へ");
				}
				main.ActiveMdiChild.Close();
				var seen = new List<string>();
				MainWindow.OnNextModal(select =>
				{
					var grid = Find<DataGridView>(select);
					// A UI timer checks every 200 ms for another visible modal form, records its
					// first label and closes it; seen must then hold exactly the two row orders,
					// so any message a move shows fails the test.
					var message = new Timer { Interval = 200 };
					message.Tick += (s, e) =>
					{
						var m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x != select);
						if (m == null) return;
						seen.Add(m.Controls.OfType<Label>().First().Text);
						m.Close();
					};
					message.Start();
					// The second row is made current before the moves.
					grid.CurrentCell = grid.Rows[1].Cells[0];
					foreach (var move in new[] { "上へ(&U)", "下へ(&W)" })
					{
						FindButton(select, move).PerformClick();
						seen.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value)));
					}
					message.Dispose();
					select.Close();
				});
				MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
				Assert.Equal(new[] { "相続　次郎,相続　一郎,相続　三郎", "相続　一郎,相続　次郎,相続　三郎" }, seen);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 納税猶予を受ける（C40=0）後継者の認定承継会社 names_ を順に入れ、第8の2表を開く（一覧はサブツールで出る）
		static void OpenCompanies(FormMain main_, params string[] names_)
		{
			var db = RegistrationTests.NewCaseWithHeir(main_, "C40");
			int key = 0;
			foreach (var name in names_)
			{
				var c = db.S082A01.NewS082A01Row();
				// VIEWIDX, C20 and C21 all take the same running key, 1 for the first company.
				c.VIEWIDX = c.C20 = c.C21 = ++key;
				c.C11 = 10;
				c.C22 = name;
				db.S082A01.AddS082A01Row(c);
			}
			MainWindow.Open(main_, "S08200_SHINK", "第8の2表");
		}

		// 認定承継会社の一覧の№は一覧の順（C20）：Alpha を下へで 1 Beta・2 Alpha・3 Gamma、もう一度下へで 1 Beta・2 Gamma・3 Alpha、上へで元に戻る
		[Fact]
		public void TheCompanyListNumbersTheCompaniesInTheirOrder()
		{
			using (var main = MainWindow.Start())
			{
				OpenCompanies(main, "Alpha", "Beta", "Gamma");
				var seen = new List<string>();
				MainWindow.OnNextModal(select =>
				{
					var grid = Find<DataGridView>(select);
					// No row is picked first, so the first move acts on the first row, Alpha, and
					// the current row follows it to each new place.
					foreach (var move in new[] { "下へ(&W)", "下へ(&W)", "上へ(&U)" })
					{
						FindButton(select, move).PerformClick();
						seen.Add(string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value)));
					}
					select.Close();
				});
				MainWindow.Click(main, "Tテキスト出力");
				Assert.Equal(new[] { "1 Beta,2 Alpha,3 Gamma", "1 Beta,2 Gamma,3 Alpha", "1 Beta,2 Alpha,3 Gamma" }, seen);
			}
		}

		// 一覧の見出しのクリックでは並べ替えない：Beta・Gamma・Alpha の一覧で名称の見出しをクリックし、Alpha を上へで 1 Beta・2 Alpha・3 Gamma
		[Fact]
		public void AHeaderClickLeavesTheListInItsOrderAndUpMovesThePickedCompany()
		{
			using (var main = MainWindow.Start())
			{
				OpenCompanies(main, "Beta", "Gamma", "Alpha");
				string seen = null;
				MainWindow.OnNextModal(select =>
				{
					var grid = Find<DataGridView>(select);
					// Row index -1 gives the column header's rectangle, and the mouse events are
					// raised at its centre in the order a real click produces.
					var header = grid.GetCellDisplayRectangle(1, -1, false);
					var at = new MouseEventArgs(MouseButtons.Left, 1, header.X + header.Width / 2, header.Y + header.Height / 2, 0);
					foreach (var step in new[] { "OnMouseDown", "OnMouseUp", "OnMouseClick" })
						typeof(Control).GetMethod(step, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(grid, new object[] { at });
					// Alpha is found by its name wherever the header click left it.
					grid.CurrentCell = grid.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[1].Value == "Alpha").Cells[0];
					FindButton(select, "上へ(&U)").PerformClick();
					seen = string.Join(",", grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[0].Value + " " + r.Cells[1].Value));
					select.Close();
				});
				MainWindow.Click(main, "Tテキスト出力");
				Assert.Equal("1 Beta,2 Alpha,3 Gamma", seen);
			}
		}
	}
}
