/*
 * Exercises the data-entry screens: opening forms through their selection dialogs, typing into
 * grids and cells, and checking that the calculation fills the dependent fields. Form-level tests
 * build a small hand-made DataSet with NewCase and show a form without the main window; the others
 * start the main window, make a case with NewCaseInMain, GoalCase or DividedCase, and reach its
 * typed DB through MainWindow.Data. Values go in as a user enters them, committed by EndEdit or
 * ExecuteLeaveCell so the change events and the calculation run. Dialogs are answered by handlers
 * queued with MainWindow.OnNextModal before the click that shows them, and tests reading the
 * shipped lists swap ListManager.FileName to a temporary copy.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Hand.Fendevio.Sozok31.FormSelect;
using Xunit;
using Hand.Fendevio.Lambda.Controls;
using System.Reflection;

namespace Sozok31.Tests
{
	/// <summary>
	/// Tests in one xUnit collection never run in parallel, which the shared main window and static
	/// settings need.
	/// </summary>
	[Collection("WinForms")]
	public class FormsTests
	{
		// 小さな案件：相続人2人（と C1=0 の被相続人の行）、第1表の1行
		int calculated;

		/// <summary>
		/// Builds only the columns the tests read. The heirs are added out of C1 order (0, 2, 1),
		/// so a form showing them in C1 order proves it sorts rather than following insertion; the
		/// calculated field counts every run of the calculation callback.
		/// </summary>
		DataManager NewCase()
		{
			var ds = new DataSet("DB");
			var heirs = ds.Tables.Add("KSOZK11");
			heirs.Columns.Add("C1", typeof(int));
			heirs.Columns.Add("C2", typeof(int));
			heirs.Columns.Add("C11", typeof(string));
			heirs.Rows.Add(0, 1, "被相続人");
			heirs.Rows.Add(2, 20, "次郎");
			heirs.Rows.Add(1, 10, "太郎");
			var s01 = ds.Tables.Add("S010001");
			s01.Columns.Add("C11", typeof(string));
			s01.Columns.Add("C12", typeof(decimal));
			// The A_ column holds the field attribute of C12; it starts as 計算, which makes the
			// cell refuse input.
			s01.Columns.Add("A_C12", typeof(byte));
			s01.Rows.Add("", 0m, (byte)FieldAttribute.計算);
			var d = new DataManager { DataSet = ds };
			// Hooks the data change events, after which edits reach calculateAllExecute; here that
			// callback only counts.
			d.DBChangeEventEntry();
			d.calculateAllExecute = (D, e) => calculated++;
			return d;
		}

		internal static T Find<T>(Control parent_) where T : Control
		{
			// Depth first in control order; returns the first match, or null when there is none.
			foreach (Control c in parent_.Controls)
			{
				if (c is T) return (T)c;
				T found = Find<T>(c);
				if (found != null) return found;
			}
			return null;
		}

		// 見えているボタン（文字で探す）
		internal static Button FindButton(Control parent_, string text_)
		{
			foreach (Control c in parent_.Controls)
			{
				// Only visible buttons match, so a hidden button with the same text is passed
				// over.
				if (c is Button && c.Text == text_ && c.Visible) return (Button)c;
				Button found = FindButton(c, text_);
				if (found != null) return found;
			}
			return null;
		}

		internal static bool Type(DataGridView grid_, int row_, string column_, string text_)
		{
			grid_.CurrentCell = grid_.Rows[row_].Cells[column_];
			// BeginEdit returns false for a read-only cell, so nothing is written and the caller
			// can assert that the cell refused input.
			if (!grid_.BeginEdit(true)) return false;
			grid_.EditingControl.Text = text_;
			grid_.EndEdit();
			return true;
		}

		// 親画面で新しいデータを作り、相続人（太郎 C2=10・次郎 C2=20）を入れる
		static DB NewCaseInMain(FormMain main_)
		{
			MainWindow.Click(main_, "新規作成");
			var db = (DB)MainWindow.Data(main_).T;
			// Heir 1 gets key C2 10 and heir 2 key 20; the selection dialogs list them in that
			// order.
			foreach (var c1 in new[] { 1, 2 })
			{
				var h = db.KSOZK11.NewKSOZK11Row(); h.C1 = c1; h.C2 = c1 * 10; h.C11 = c1 == 1 ? "太郎" : "次郎"; h.F12 = true; db.KSOZK11.AddKSOZK11Row(h);
			}
			return db;
		}

		// 選択画面で row_ 行目を選ぶ。一覧の column_ 列目の値を返す
		internal static object[] Choose(Form dialog_, int row_, int column_)
		{
			var grid = Find<DataGridView>(dialog_);
			// The listed values are read first, because accepting closes the dialog.
			var listed = grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column_].Value).ToArray();
			// Setting CurrentCell selects the row, and the dialog's AcceptButton then confirms it.
			grid.CurrentCell = grid.Rows[row_].Cells[0];
			((Button)dialog_.AcceptButton).PerformClick();
			return listed;
		}

		// 名称マスタ（exe の横の ListData.xml）：基本情報の元号のプルダウンに元号が並び、選んだ元号がデータに入る
		[Fact]
		public void TheDropDownsOfTheBasicDataFormOfferTheShippedListsAndStoreTheirValues()
		{
			// GetTempFileName creates an empty file, hence the overwrite flag on Copy.
			string listFile = ListManager.FileName, copy = Path.GetTempFileName();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListData.xml"), copy, true);
			ListManager.FileName = copy;
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var form = Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
					form.Row.MoveFieldNo("X_SOZOKUDAYera");
					var combo = (ComboBox)form.Row.Editor;
					Assert.Equal(new[] { "明治", "大正", "昭和", "平成", "令和" }, combo.Items.Cast<string>());
					// 新しいデータは令和：平成を選ぶと平成が入る
					Assert.Equal("令和", combo.SelectedItem);
					// Selecting an item changes only the editor; ExecuteLeaveCell writes it to the
					// data.
					combo.SelectedItem = "平成";
					form.Row.ExecuteLeaveCell();
					Assert.Equal("平成", MainWindow.Data(main)["X_SOZOKUDAYera"].S);
					// 税理士区分は名称を出し、内部値（個人 0・法人 1）を入れる
					form.Row.MoveFieldNo("X_ZEIRISHIKBN");
					combo = (ComboBox)form.Row.Editor;
					Assert.Equal("個人", combo.SelectedItem);
					combo.SelectedItem = "法人";
					form.Row.ExecuteLeaveCell();
					// The combo shows the name but stores its code, 1 for the second choice.
					Assert.Equal(1, MainWindow.Data(main)["X_ZEIRISHIKBN"].I);
				}
			}
			finally
			{
				ListManager.FileName = listFile;
				File.Delete(copy);
			}
		}

		// 基本情報（設計した画面・Row）：新しいデータで開き、打った元号がデータに入り、計算が元号の番号を出す
		[Fact]
		public void TheBasicDataFormTakesATypedValueAndRecalculates()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var form = Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
				// Refresh and DoEvents let the form finish loading its cells before the editor is
				// used.
				form.Refresh();
				Application.DoEvents();
				var d = MainWindow.Data(main);
				int before = d["KKIHON_T_1_1_8"].I;
				form.Row.MoveFieldNo("X_SOZOKUDAYyy");
				((Control)form.Row.Editor).Text = "3";
				form.Row.ExecuteLeaveCell();
				Assert.Equal("3", d["X_SOZOKUDAYyy"].S);
				// 計算が相続開始日の年号（令和）のコードを入れる
				Assert.Equal(0, before);
				// 0 before any input, 5 after typing year 3 with the default era.
				Assert.Equal(5, d["KKIHON_T_1_1_8"].I);
			}
		}

		// 相続人等：選択画面が相続人を並べ、選んだ相続人の画面（表組の基本の画面）が開く。打った元号から計算が元号の番号を出す
		[Fact]
		public void TheHeirDialogListsTheHeirsAndTheFormOpensOnTheChosenOne()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				object[] listed = null;
				// Row 1 is the second heir, key 20; column 1 of the list holds the names.
				MainWindow.OnNextModal(f => listed = Choose(f, 1, 1));
				MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
				Assert.Equal(new object[] { "太郎", "次郎" }, listed);
				var form = Assert.IsType<Table_KSOZK1>(main.ActiveMdiChild);
				Assert.Equal(20, form.IsKey);
				form.Refresh();
				Application.DoEvents();

				// Typing an era into the heir's row makes the calculation write its code into C7,
				// 3 for the one typed.
				Assert.True(Type(Find<DataGridView>(form), 0, "C12", "昭和"));
				Assert.Equal("昭和", db.KSOZK11.Select("C2=20")[0]["C12"]);
				Assert.Equal(3m, db.KSOZK11.Select("C2=20")[0]["C7"]);
			}
		}

		// 相続人等：表の見出しは列の Caption（氏名・法定相続分）、Caption の無い列は列名のまま
		[Fact]
		public void TheHeirFormHeadsItsColumnsWithTheirCaptions()
		{
			using (var main = MainWindow.Start())
			{
				NewCaseInMain(main);
				MainWindow.OnNextModal(f => Choose(f, 0, 1));
				MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
				var form = Assert.IsType<Table_KSOZK1>(main.ActiveMdiChild);
				form.Refresh();
				Application.DoEvents();

				// Keyed by bound column, so each head can be checked by column name.
				var heads = Find<DataGridView>(form).Columns.Cast<DataGridViewColumn>().ToDictionary(c => c.DataPropertyName, c => c.HeaderText);
				Assert.Equal("氏名", heads["C11"]);
				Assert.Equal("法定相続分（分子）", heads["C30"]);
				Assert.Equal("法定相続分（分母）", heads["C31"]);
				Assert.Equal("C23", heads["C23"]);
			}
		}

		// 評価明細書（サブ画面を作る FormMain.FormLinkage）：選んだ明細書の画面が開き、打った受遺者の番号から計算が受遺者のキーを出す
		[Fact]
		public void AValuationSheetOpensOnTheChosenRecordAndRecalculates()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				// A gift recipient with key C2 7 and number C91 1; the sheet's dropdown text is
				// built from that number and the name.
				var z = db.KZYUZO1.NewKZYUZO1Row(); z.C1 = 1; z.C2 = 7; z.C91 = 1; z.C17 = "甲"; db.KZYUZO1.AddKZYUZO1Row(z);
				foreach (var c1 in new[] { 1, 2 })
				{
					// Two land sheets numbered 1 and 2; row 1 of the dialog opens the second, so
					// IsKey is 2.
					var h = db.HTOTI11.NewHTOTI11Row(); h.C1 = c1; h.VIEWIDX = c1; h.C10000 = 1; db.HTOTI11.AddHTOTI11Row(h);
				}
				object[] listed = null;
				MainWindow.OnNextModal(f => listed = Choose(f, 1, 0));
				MainWindow.Open(main, "HTOTI1_HYOKA", "土地及び土地の上に存する権利の評価明細書");
				Assert.Equal(new object[] { 1, 2 }, listed);
				var form = Assert.IsType<Hand.Fendevio.Sozok31.FormSub.Table_HTOTI1>(main.ActiveMdiChild);
				Assert.Equal(2, form.IsKey);
				form.Refresh();
				Application.DoEvents();

				// 受贈者の選択欄はプルダウン（受贈者の「番号 氏名」）
				Assert.True(Type(Find<DataGridView>(form), 0, "C10100", "  1 甲"));
				// Choosing the recipient by number makes the calculation write its key 7 into the
				// sheet opened, while the other sheet keeps 0.
				Assert.Equal(7, db.HTOTI11.Select("C1=2")[0]["C10002"]);
				Assert.Equal(0, db.HTOTI11.Select("C1=1")[0]["C10002"]);
			}
		}

		// 評価明細書の選択画面の新規：取引相場のない株式は明細書の表ごとに同じ番号の行ができ、計算が通り、設計した画面が開く
		[Fact]
		public void ANewValuationSheetFromTheDialogOpensItsForm()
		{
			// 名称マスタは exe の横にあるもの（評価の計算が相続人のリストを読み書きする）
			string listFile = ListManager.FileName, copy = Path.GetTempFileName();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListData.xml"), copy, true);
			ListManager.FileName = copy;
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				MainWindow.OnNextModal(f =>
				{
					// The first button starting with 新規 adds a company; Choose then opens row 0.
					Find<FlowLayoutPanel>(f).Controls.Cast<Button>().First(b => b.Text.StartsWith("新規")).PerformClick();
					Choose(f, 0, 0);
				});
				MainWindow.Open(main, "HHZ000_HYOKA", "取引相場のない株式（出資）の評価明細書");
				var form = Assert.IsType<Hand.Fendevio.Sozok31.FormSub.Table_HHZ000>(main.ActiveMdiChild);
				form.Refresh();
				Application.DoEvents();
				// A single company row, and one row numbered 1 in HHZ0801, show the new number
				// reached each table of the sheet.
				Assert.Equal(1, db.HHZ0KN1.Rows.Count);
				Assert.Equal(1, db.HHZ0801.Select("C1=1").Length);
				// 新しい会社は清算中・休業中などでない：株式のタブ（（C1）判定）が出る
				Assert.Contains("株式", Find<TabControl>(form).TabPages.Cast<TabPage>().Select(p => p.Text));

				// 定期金の明細書は番号の列が無く、表示順で開く
				MainWindow.OnNextModal(f =>
				{
					Find<FlowLayoutPanel>(f).Controls.Cast<Button>().First(b => b.Text.StartsWith("新規")).PerformClick();
					Choose(f, 0, 0);
				});
				MainWindow.Open(main, "HTEIKI_HYOKA", "定期金に関する権利の評価明細書");
				// The periodic payment sheet has no number column, so its key is the display order
				// 1.
				Assert.Equal(1, Assert.IsType<Hand.Fendevio.Sozok31.FormSub.Table_HTEIKI>(main.ActiveMdiChild).IsKey);
				Assert.Equal(1, db.HTEIKI1.Rows.Count);
			}
			ListManager.FileName = listFile;
			File.Delete(copy);
		}

		// 名称マスタを exe の横にあるものにして run_ をする（評価の計算が相続人のリストを読み書きする）
		static void WithShippedLists(Action run_)
		{
			// The previous path is restored and the copy removed even when run_ throws.
			string listFile = ListManager.FileName, copy = Path.GetTempFileName();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListData.xml"), copy, true);
			ListManager.FileName = copy;
			try { run_(); }
			finally { ListManager.FileName = listFile; File.Delete(copy); }
		}

		// 取引相場のない株式の 土地（2）と類似業種のタブに打った値は計算される（番号 C1 の型が計算の読む int：計算のエラー M79 は出ない）
		[Fact]
		public void TheLandAndComparableCompanyTabsOfASharesSheetTakeInput()
		{
			WithShippedLists(() =>
			{
				// The 200 ms timer closes any modal message and keeps its label text, so a
				// calculation error shows as a non-null value instead of blocking the test.
				using (var main = MainWindow.Start())
				using (var modals = new Timer { Interval = 200 })
				{
					var db = NewCaseInMain(main);
					MainWindow.OnNextModal(f => { Find<FlowLayoutPanel>(f).Controls.Cast<Button>().First(b => b.Text.StartsWith("新規")).PerformClick(); Choose(f, 0, 0); });
					MainWindow.Open(main, "HHZ000_HYOKA", "取引相場のない株式（出資）の評価明細書");
					var form = (Hand.Fendevio.Sozok31.FormSub.Table_HHZ000)main.ActiveMdiChild;
					string shown = null;
					modals.Tick += (s, e) =>
					{
						var m = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
						if (m != null) { shown = string.Join(" ", m.Controls.OfType<Label>().Select(l => l.Text)); m.Close(); }
					};
					modals.Start();
					// Each entry is a tab index, a field and the text typed.
					foreach (var typed in new[] { new[] { "1", "HHZ012_D_1_C101", "1" }, new[] { "5", "HHZ050_D_2_C103", "2500" } })
					{
						form.ultraTabControl1.SelectedTab = form.ultraTabControl1.Tabs[int.Parse(typed[0])];
						// DBReDraw refreshes the selected tab's rows so the field can be found on
						// it.
						form.DBReDraw();
						form.MoveFieldNo(typed[1], 0);
						TypeCell(form, typed[1], typed[2]);
					}
					Assert.Null(shown);
					Assert.Equal(1m, db.HHZ0121.Select("C1=1")[0]["C101"]);
					// 類似業種：配当金額の明細の合計が会社の行に入る
					Assert.Equal(2500m, db.HHZ0501.Select("C1=1")[0]["C102"]);
					// Clearing Modified keeps the main window from asking to save as it closes.
					MainWindow.Data(main).Modified = false;
				}
			});
		}

		// 計算の項目は入力できない。上書計算の項目に入力すると上書入力になる
		[Fact]
		public void ACalculatedColumnTakesInputOnlyWhenOverwritable()
		{
			var d = NewCase();
			using (var form = new Table_S01000(d))
			{
				form.Show();
				var grid = Find<DataGridView>(form);
				// Refused while the attribute is 計算.
				Assert.False(Type(grid, 0, "C12", "5"));
				d.DataSet.Tables["S010001"].Rows[0]["A_C12"] = (byte)FieldAttribute.上書計算;
				Assert.True(Type(grid, 0, "C12", "5"));
				Assert.Equal(5m, d.DataSet.Tables["S010001"].Rows[0]["C12"]);
				// Typing turns the attribute from 上書計算 to 上書入力, marking the value as typed over.
				Assert.Equal((byte)FieldAttribute.上書入力, d.DataSet.Tables["S010001"].Rows[0]["A_C12"]);
			}
		}

		// 遺産分割シートの新しい行に打った財産は表の最後の行として足される（表示順の無い行が並びの先頭に動き、Mono のグリッドが終わることはない）
		[Fact]
		public void AnAssetTypedIntoTheNewRowLineIsAddedLast()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "ISANBU_OTHER", "遺産分割シート");
				var grid = Find<DataGridView>(main.ActiveMdiChild);
				var table = MainWindow.Data(main).DataSet.Tables["ISANBU1"];
				// The sheet may already hold rows, so the new positions are checked relative to
				// this count.
				int count = table.Rows.Count;
				// 続けて2行：2行とも1度ずつ、最後に足される（表にもグリッドにも）
				foreach (var text in new[] { "土地", "現金" }) Assert.True(Type(grid, grid.NewRowIndex, "C1", text));
				Application.DoEvents();
				// VIEWIDX and C1 are the first two columns; sorted by VIEWIDX downward, with a
				// count of 3 this reads 5 with the second asset, then 4 with the first.
				Assert.Equal(new object[] { count + 2, "現金", count + 1, "土地" }, table.Select("", "VIEWIDX DESC").Take(2).SelectMany(r => r.ItemArray.Take(2)).ToArray());
				// After two rows the new-row line sits at count + 2.
				Assert.Equal(count + 2, grid.NewRowIndex);
				MainWindow.Data(main).Modified = false;
			}
		}

		[Fact]
		public void AHeirFormShowsOneHeirAndMovesThroughTheHeirsInOrder()
		{
			var d = NewCase();
			// Opens on key 10, the heir with C1 1; the C1 0 row is neither shown nor counted as a
			// heir before it.
			using (var form = new Table_KSOZK1(d, 10))
			{
				form.Show();
				// The grid is bound to a DataView filtered to one heir, so moving replaces that
				// single row.
				var view = (DataView)Find<DataGridView>(form).DataSource;
				Assert.Equal("太郎", view[0]["C11"]);
				Assert.Single(view);
				Assert.False(form.IsBefore);
				Assert.True(form.IsNext);

				// ButtonNext moves to the next C1 and sets IsKey to that heir's key.
				form.ButtonNext();
				Assert.Equal(20, form.IsKey);
				Assert.Equal("次郎", view[0]["C11"]);
				Assert.False(form.IsNext);
			}
		}

		// 相続人の選択画面の「上へ」は順番（C1）を入れ替える
		[Fact]
		public void TheHeirDialogMovesAnHeirUp()
		{
			var d = NewCase();
			using (var dialog = new FormKSozokSelect(d, "KSOZK1", 1))
			{
				string movedFor = null;
				dialog.Before_UpDown += id => movedFor = id;
				dialog.Show();
				// The up button swaps C1 of the heir keyed 20 with the one above, giving it 1, and
				// raises Before_UpDown with the table id.
				Find<FlowLayoutPanel>(dialog).Controls.Cast<Button>().First(b => b.Text.StartsWith("上へ")).PerformClick();
				Assert.Equal("KSOZK1", movedFor);
				Assert.Equal(1, d.DataSet.Tables["KSOZK11"].Select("C2=20")[0]["C1"]);
			}
		}

		[Fact]
		public void AFormsResourcesGiveTheCellsOfItsRows()
		{
			// 画面の .resx は resgen で埋め込まれ、セルは文字列から読まれる（Table_SZAKIN の行）
			var resources = new System.Resources.ResourceManager("Hand.Fendevio.Sozok31.Table_SZAKIN", typeof(FormMDIBaseTable).Assembly);
			var cell = (Hand.Fendevio.Lambda.Controls.Cell)resources.GetObject("row1.Cells1");
			Assert.Equal("SZAIRI_T_2_1_3", cell.FieldName);
			Assert.Equal(Hand.Fendevio.Lambda.Controls.CellControl.ComboBox, cell.ControlType);
			// Location and size are in grid units: column 13, row 0, 19 wide, one high.
			Assert.Equal(new System.Drawing.Rectangle(13, 0, 19, 1), new System.Drawing.Rectangle(cell.Location, cell.Size));
			Assert.Equal("金融機関", ((Hand.Fendevio.Lambda.Controls.FixedCell)resources.GetObject("row1.FixedCells")).Text);
			Assert.Empty((System.Collections.ArrayList)resources.GetObject("row1.MinusCancelFNoList"));
		}

		[Fact]
		public void EveryFormOpensOnACaseOfTheSchema()
		{
			var d = new DataManager { DataSet = new DB() };
			string failed = "";
			// Finds every screen class in the forms assembly by base type and name prefix.
			foreach (var type in typeof(FormMDIBaseTable).Assembly.GetTypes().Where(t => typeof(FormMDIBase).IsAssignableFrom(t) && t.Name.StartsWith("Table_")))
			{
				var ctor = type.GetConstructors()[0];
				try
				{
					// Each DataManager parameter gets the empty DB manager and any other parameter
					// gets 1, so keyed forms open on key 1.
					using (var form = (Form)ctor.Invoke(ctor.GetParameters().Select(p => p.ParameterType == typeof(DataManager) ? (object)d : 1).ToArray()))
						form.Show();
				}
				catch (System.Exception ex) { failed += type.Name + ": " + (ex.InnerException ?? ex).Message + "\n"; }
			}
			Assert.Equal("", failed);
		}

		[Fact]
		public void ADetailListShowsTheRowsOfItsTableAndAnEditLandsInItsRow()
		{
			var db = new DB();
			// Rows are added with VIEWIDX 2 then 1, so a list showing C2 10 before 20 proves it
			// orders by VIEWIDX.
			foreach (int viewIdx in new[] { 2, 1 })
			{
				var r = db.S088001.NewS088001Row();
				r.VIEWIDX = viewIdx; r.C2 = viewIdx * 10; r.C3 = "相続人" + viewIdx; r.C101 = 100m * viewIdx;
				db.S088001.AddS088001Row(r);
			}
			var d = new DataManager { DataSet = db };
			d.DBChangeEventEntry();
			d.calculateAllExecute = (D, e) => calculated++;
			using (var form = new Table_S08800(d))
			{
				form.Show();
				form.DBReDraw();
				var meisai = Find<Hand.Fendevio.Lambda.Controls.RowList>(form).meisai;
				Assert.Equal(new object[] { 10, 20 }, meisai.DataRows.Select(r => r["C2"]).ToArray());

				// 計算のセルには入れない。入力のセルに打った値はそのレコードに入る
				meisai.MoveFieldNo("S08800_D_1_C101", 1);
				// C101 is calculated, so the move lands on the next input cell, C106 of the same
				// record, index 1, key 20.
				Assert.Equal("S08800_D_1_C106", form.GetActiveFldNo());
				var editor = (Hand.Fendevio.Lambda.Controls.laTextBox)meisai.Editor;
				editor.Text = "500";
				meisai.ExecuteLeaveCell();
				Assert.Equal(500m, db.S088001.Select("C2=20")[0]["C106"]);
				Assert.Equal(0m, db.S088001.Select("C2=10")[0]["C106"]);
				Assert.True(calculated > 0);

				// 右は隣の相続人の同じ欄（横に並べた明細）。行の追加・削除は画面の編集で
				meisai.MoveCell("S08800_D_1_C106", Hand.Fendevio.Lambda.Controls.CellMove.cmLeft, null);
				// Moving left reaches the same column of the neighbouring record, key 10.
				Assert.Same(db.S088001.Select("C2=10")[0], form.GetActiveRow());
				// A new record is inserted, then EditDelete removes the current one, key 10,
				// leaving key 20 and the new row with C2 0, renumbered VIEWIDX 1 and 2.
				form.INSERT_NEW(d, form, "S088001");
				Assert.Equal(3, meisai.RowsCount);
				form.EditDelete(d, form);
				Assert.Equal(new object[] { 20, 0 }, meisai.DataRows.Select(r => r["C2"]).ToArray());
				Assert.Equal(new object[] { 1, 2 }, meisai.DataRows.Select(r => r["VIEWIDX"]).ToArray());
			}
		}
		// 財産リストのボタン（共有一括入力・共有・被相続人の持分・預貯金）はそれぞれの画面をダイアログで開く（MakeSubMdiBase）
		[Fact]
		public void TheAssetListButtonsOpenTheirSubScreens()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				var r = db.SZAIRI1.NewSZAIRI1Row();
				r.VIEWIDX = 1; r.C1 = 1; r.C2 = 1; r.C3 = 1; r.C111 = "土地1";
				db.SZAIRI1.AddSZAIRI1Row(r);
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var form = (FormMDIBase)main.ActiveMdiChild;
				((Hand.Fendevio.Lambda.Controls.Rows)form.Row).MoveFieldNo("SZAIRI_D_1_C111", 0);
				// With the cursor on the asset's name, the buttons act on that asset.
				var opened = "";
				foreach (var text in new[] { "共有一括入力", "共有", "被相続人の持分", "預貯金" })
				{
					// Each dialog's type is recorded and the dialog cancelled; the joined names
					// check which button opens which screen.
					MainWindow.OnNextModal(f => { opened += f.GetType().Name + ","; f.DialogResult = DialogResult.Cancel; });
					FindButton(form, text).PerformClick();
					Application.DoEvents();
				}
				Assert.Equal("Table_SZAIKA,Table_SZAKYO,Table_SZAHIS,Table_SZAKIN,", opened);
			}
		}

		// 保存した案件で共有分割財産に持分を入れて OK：案件が変わったので保存できる
		[Fact]
		public void AShareEnteredInItsDialogCanBeSaved()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					var r = NewCaseInMain(main).SZAIRI1.NewSZAIRI1Row();
					r.VIEWIDX = 1; r.C1 = 1; r.C2 = 1; r.C3 = 1; r.C111 = "土地1";
					((DB)MainWindow.Data(main).T).SZAIRI1.AddSZAIRI1Row(r);
					MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
					var form = (FormMDIBase)main.ActiveMdiChild;
					MainWindow.OnNextModal(f => ProgramTests.SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					// Saving clears the modified state and disables the save tool; the share
					// entered next must enable it again.
					Assert.False(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					// C112 is the share numerator.
					MainWindow.OnNextModal(f => { Assert.True(Type(Find<DataGridView>(f), 0, "C112", "1")); FindButton(f, "OK").PerformClick(); });
					FindButton(form, "共有").PerformClick();
					Application.DoEvents();
					Assert.True(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				File.Delete(file);
			}
		}
		// 納税猶予の付表（第８の２表の付表１）は、選択画面の新規で会社を登録すると開く
		[Fact]
		public void ATaxDeferralFormOpensOnceACompanyIsRegisteredThroughItsDialog()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				var taro = (DB.KSOZK11Row)db.KSOZK11.Select("C2=10")[0];
				taro.C40 = 0; // 太郎は株式等の納税猶予の適用者（登録画面の相続人の一覧は VIEWIDX が 1 でない人）
				taro.VIEWIDX = 2;
				MainWindow.OnNextModal(f =>
				{
					// 新規は登録画面をモーダルで開く：入力はその画面の中から（BeginInvoke）。相続人（項目）を選び、名称（C22）と付表（C57）を打って登録する
					f.BeginInvoke((Action)(() =>
					{
						// This runs from the message loop of the registration dialog that pressing
						// 新規 opens, so the registration is filled in while that press still
						// blocks.
						var registration = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
						var row = Find<Hand.Fendevio.Lambda.Controls.Row>(registration);
						row.MoveFieldNo("S082A0_T_1_1_11");
						((ComboBox)row.Editor).SelectedItem = "太郎";
						row.ExecuteLeaveCell();
						var grid = Find<DataGridView>(registration);
						Assert.True(Type(grid, 0, "C22", "甲株式会社") && Type(grid, 0, "C57", "付表１"));
						FindButton(registration, "登録(&O)").PerformClick();
					}));
					FindButton(f, "新規(&N)").PerformClick();
					// After registering, the selection dialog is cancelled; the form still opens
					// on the registered company.
					f.DialogResult = DialogResult.Cancel;
				});
				MainWindow.Open(main, "S082F1_SHINK", "第８の２表の付表１");
				Assert.IsType<Hand.Fendevio.Sozok31.FormSub.Table_S082F1>(main.ActiveMdiChild);
				// One annex row refers to heir key 10.
				Assert.Equal(1, db.S082F11.Select("C11=10").Length);
			}
		}
		// 第11表の付表１（小規模宅地等）：選択画面の新規で宅地を選んで作成すると、その宅地の付表が開く
		[Fact]
		public void TheSmallLotFormOpensOnALotChosenThroughItsDialog()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				var r = db.SZAIRI1.NewSZAIRI1Row();
				r.VIEWIDX = 1; r.C1 = 1; r.C2 = 1; r.C3 = 1; r.C101 = "宅　　　　地";
				db.SZAIRI1.AddSZAIRI1Row(r);
				MainWindow.OnNextModal(f =>
				{
					// 新規は財産を選ぶ画面をモーダルで開く：その画面の中で宅地に印を付けて作成する（BeginInvoke）
					f.BeginInvoke((Action)(() =>
					{
						// The asset selection form is the last modal one; the first column of its
						// grid is the check mark.
						var grid = Application.OpenForms.Cast<Form>().Last(x => x.Modal).Controls.OfType<DataGridView>().First();
						grid.Rows[0].Cells[0].Value = true;
						FindButton(grid.Parent, "作成(&M)").PerformClick();
					}));
					FindButton(f, "新規(&N)").PerformClick();
				});
				MainWindow.Open(main, "S11F21_SHINK", "小規模宅地等についての課税価格の計算明細書");
				Assert.IsType<Table_S11F21>(main.ActiveMdiChild);
				// Creating the annex writes 1 into the lot's C201.
				Assert.Equal(1, Convert.ToInt32(db.SZAIRI1.Rows[0]["C201"]));
			}
		}
		// 宅地２つ・畑（太郎が取得）・山林・預金の案件（細目は財産リストの名前）
		static DB NewLandCaseInMain(FormMain main_)
		{
			var db = NewCaseInMain(main_);
			((DB.KSOZK11Row)db.KSOZK11.Select("C1=1")[0]).C39 = 0; // 畑を取得する太郎は農業相続人
			int n = 0;
			// Five assets numbered 1 to 5; the one without a kind goes to tab C2 5, the others to
			// tab 1.
			foreach (var kind in new[] { "宅　　　　地", "宅　　　　地", "　　 畑", "山　　　　林", "" })
			{
				var r = db.SZAIRI1.NewSZAIRI1Row();
				r.VIEWIDX = ++n; r.C1 = n; r.C2 = kind == "" ? 5 : 1; r.C3 = n; r.C101 = kind; r.C111 = "財産" + n;
				db.SZAIRI1.AddSZAIRI1Row(r);
			}
			// A co-owner row with C2 3 and C102 10 links asset 3, the field, to heir key 10, which
			// the farmland helper lists.
			var k = db.SZAKYO1.NewSZAKYO1Row(); k.VIEWIDX = 1; k.C2 = 3; k.C5 = 1; k.C101 = 1; k.C102 = 10; db.SZAKYO1.AddSZAKYO1Row(k);
			return db;
		}

		// 財産の選択画面が並べる財産
		static object[] Listed(Form select_, string column_ = "Name")
		{
			// The dialog's first grid, read by column name, Name by default.
			return select_.Controls.OfType<DataGridView>().First().Rows.Cast<DataGridViewRow>().Select(r => r.Cells[column_].Value).ToArray();
		}

		// 一の宅地（選択画面の新規）は宅地を並べ、特例農地選択（第12表のツール）は取得する相続人の畑を並べる
		[Fact]
		public void TheSelectionHelpersListTheLotsAndTheFarmland()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewLandCaseInMain(main);
				object[] lots = null;
				MainWindow.OnNextModal(f =>
				{
					// Queued before 新規 is pressed, this runs while the lot selection is shown; it
					// records the list and closes it.
					f.BeginInvoke((Action)(() =>
					{
						var select = Application.OpenForms.Cast<Form>().Last(x => x.Modal);
						lots = Listed(select);
						select.Close();
					}));
					FindButton(f, "新規(&N)").PerformClick();
					f.DialogResult = DialogResult.Cancel;
				});
				MainWindow.Open(main, "S11F23_SHINK", "小規模宅地等についての課税価格の計算明細書（一の宅地）");
				// Only the two lots are listed, not the field, the forest or the asset without a
				// kind.
				Assert.Equal(new object[] { "宅　　　　地 財産1", "宅　　　　地 財産2" }, lots);

				// 選択画面の価額は財産リストに入れた価額（C124）
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var rows = (Hand.Fendevio.Lambda.Controls.Rows)((FormMDIBase)main.ActiveMdiChild).Row;
				// Finds asset 3's position among the displayed rows and moves to its C124.
				rows.MoveFieldNo("SZAIRI_D_1_C124", Array.IndexOf(rows.DataRows, db.SZAIRI1.Select("C1=3")[0]));
				((Control)rows.Editor).Text = "12345678";
				rows.ExecuteLeaveCell();
				MainWindow.Open(main, "S12000_SHINK", "農地等についての納税猶予の適用を受ける特例農地等の明細書");
				object[] farmland = null;
				// Names first, then the amounts.
				MainWindow.OnNextModal(f => { farmland = Listed(f).Concat(Listed(f, "Kagaku")).ToArray(); f.Close(); });
				MainWindow.Click(main, "Tデータ受入");
				// The amount is shown with thousands separators.
				Assert.Equal(new object[] { "畑 財産3", "12,345,678" }, farmland);
				MainWindow.Data(main).Modified = false;
			}
		}
		// 選択画面の新規で作った評価明細書（土地）を、財産リストのデータ受入が財産リストに受け入れる
		[Fact]
		public void AValuationSheetMadeThroughTheDialogComesIntoTheAssetList()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				MainWindow.OnNextModal(f =>
				{
					FindButton(f, "新規(&N)").PerformClick();
					Choose(f, 0, 0);
				});
				MainWindow.Open(main, "HTOTI1_HYOKA", "土地及び土地の上に存する権利の評価明細書");
				Assert.IsType<Hand.Fendevio.Sozok31.FormSub.Table_HTOTI1>(main.ActiveMdiChild);

				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				MainWindow.OnNextModal(f =>
				{
					// 受入範囲の画面は OK で閉じる（明細書が無ければ出るメッセージも閉じ、受入の画面も閉じる）
					f.BeginInvoke((Action)(() => { var m = Application.OpenForms.Cast<Form>().Last(x => x.Modal); (FindButton(m, "OK") ?? new Button()).PerformClick(); m.Close(); }));
					FindButton(f, "OK").PerformClick();
					f.Close();
				});
				MainWindow.Click(main, "Tデータ受入");
				// The imported sheet is the one asset with C104 1.
				var row = db.SZAIRI1.Select("C104=1").Cast<DB.SZAIRI1Row>().Single();
				Assert.Equal(new object[] { 1, 1, "土地等", "土地等 1" }, new object[] { row.C2, row.C103, row.C101, row.C111 });
				MainWindow.Data(main).Modified = false;
			}
		}
		// 明細（財産リストなど）のカーソルのある行のセルに打つ
		internal static void TypeCell(FormMDIBase form_, string fno_, string text_)
		{
			var rows = (Hand.Fendevio.Lambda.Controls.Rows)form_.Row;
			// Without a row index, MoveFieldNo targets the row with the cursor.
			rows.MoveFieldNo(fno_);
			((Control)rows.Editor).Text = text_;
			rows.ExecuteLeaveCell();
		}

		// 新しいデータに、相続人等（選択画面の新規で2人、法定相続分 1/2 ずつ）と財産リスト（空のタブに行の挿入）をセルから入れる：
		// 基礎控除 3,000 万円＋600 万円×2 人、課税遺産総額 1 億円－4,200 万円、相続税の総額 2,900 万円×15%－50 万円 の 2 人分。
		// 土地を 9,000 万円にすると 4,400 万円×20%－200 万円 の 2 人分
		internal static DataManager GoalCase(FormMain main, params string[][] assets_)
		{
			MainWindow.Click(main, "新規作成");
			var d = MainWindow.Data(main);
			// 新規 twice adds two heirs; Choose opens the first of them.
			MainWindow.OnNextModal(f => { var add = FindButton(f, "新規(&N)"); add.PerformClick(); add.PerformClick(); Choose(f, 0, 1); });
			MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
			foreach (var heir in new[] { new[] { "相続　花子", "妻" }, new[] { "相続　一郎", "長男" } })
			{
				var grid = Find<DataGridView>(main.ActiveMdiChild);
				// 新しい相続人は特例の欄が非該当（1）なので、法定相続分はそのまま入る。相続人の行は表組では足さない
				Assert.True(Type(grid, 0, "C11", heir[0]) && Type(grid, 0, "C26", heir[1]));
				// Shares of 1/2 each, as numerator and denominator.
				Assert.True(Type(grid, 0, "C30", "1") && Type(grid, 0, "C31", "2"));
				Assert.Single(grid.Rows);
				MainWindow.Click(main, "T次へ");
			}
			MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
			var list = (Table_SZAIRI)main.ActiveMdiChild;
			// 財産の無いタブでも行の挿入ができる
			Assert.True(main.Toolbars.Tools["行の挿入"].SharedProps.Enabled);
			// By default land 60,000,000 on tab 0, shares 25,000,000 on tab 3 and deposits
			// 15,000,000 on tab 4, 100,000,000 in all.
			foreach (var asset in assets_.Length > 0 ? assets_ : new[] { new[] { "0", "土地", "60000000" }, new[] { "3", "株式", "25000000" }, new[] { "4", "預貯金", "15000000" } })
			{
				list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[int.Parse(asset[0])];
				MainWindow.Click(main, "行の挿入");
				TypeCell(list, "SZAIRI_D_1_C111", asset[1]);
				TypeCell(list, "SZAIRI_D_1_C124", asset[2]);
			}
			return d;
		}

		[Fact]
		public void HeirsAndAssetsTypedIntoTheirFormsGiveTheTaxOfTheSecondTable()
		{
			using (var main = MainWindow.Start())
			{
				var d = GoalCase(main);
				var list = (Table_SZAIRI)main.ActiveMdiChild;
				// The basic deduction in units of ten thousand yen: 3,000 + 600 × 2 = 4,200.
				Assert.Equal(4200m, d["S02000_T_1_2_4"].C);
				// 100,000,000 − 42,000,000 = 58,000,000 taxable.
				Assert.Equal(58000000m, d["S02000_T_1_3_1"].C);
				// Each half is 29,000,000; 29,000,000 × 15% − 500,000 = 3,850,000, taken twice.
				Assert.Equal(7700000m, d["S02000_T_2_1_1"].C);
				list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[0];
				TypeCell(list, "SZAIRI_D_1_C124", "90000000");
				MainWindow.Click(main, "再計算");
				// Land at 90,000,000 gives 130,000,000, taxable 88,000,000; each half 44,000,000 ×
				// 20% − 2,000,000 = 6,800,000, twice 13,600,000.
				Assert.Equal(13600000m, d["S02000_T_2_1_1"].C);
			}
		}

		// 第5表の付表の項目のタブ：1_1_4 をセルに打つと計算が走り、1_1_6 はその額（上限は第1表の 1_1_4）、
		// 第5表は付表の額（1_1_1 は 1_2_6、1_3_1 は 1_1_10、1_3_3 は 1_1_9）に、第1表の配偶者の税額軽減は第5表の額に替わる。計算の項目（1_1_6）には入れない
		[Fact]
		public void AnItemTypedIntoTheFifthTablesWorksheetIsCalculatedIntoTheFifthTable()
		{
			using (var main = MainWindow.Start())
			{
				DividedCase(main);
				var d = MainWindow.Data(main);
				// 妻は配偶者（C27＝0）：第1表の配偶者の税額軽減は第5表から
				MainWindow.OnNextModal(f => { Choose(f, 0, 0); });
				MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
				Assert.True(Type(Find<DataGridView>(main.ActiveMdiChild), 0, "C27", "0"));
				// Her spouse reduction before the worksheet is used, 4,620,000 by the later
				// assert.
				var before = Heir((DB)d.T, 1).C302;
				MainWindow.Open(main, "S050F0_SHINK", "第5表の付表");
				var row = ((FormMDIBase)main.ActiveMdiChild).Row;
				// 1_1_6 is calculated, so the cursor cannot move onto it.
				Assert.False(row.IsMoveCell("S050F0_T_1_1_6"));
				row.MoveFieldNo("S050F0_T_1_1_4");
				((Control)row.Editor).Text = "10,000,000";
				row.ExecuteLeaveCell();
				Assert.Equal(10000000m, d["S050F0_T_1_1_6"].C);
				Assert.Equal(d["S050F0_T_1_2_6"].C, d["S05000_T_1_1_1"].C);
				Assert.Equal(new[] { d["S050F0_T_1_1_10"].C, d["S050F0_T_1_1_9"].C }, new[] { d["S05000_T_1_3_1"].C, d["S05000_T_1_3_3"].C });
				// 第1表の妻の配偶者の税額軽減は第5表の額に替わる
				Assert.Equal(new[] { 4620000m, d["S05000_T_1_5_1"].C }, new[] { before, Heir((DB)d.T, 1).C302 });
				Assert.NotEqual(before, d["S05000_T_1_5_1"].C);
				Assert.True(main.Toolbars.Tools["保存"].SharedProps.Enabled);
				d.Modified = false;
			}
		}

		// 財産リストの行の挿入：カーソルの財産の前に空の財産がすぐ出てカーソルが移り、財産ごとに続きの番号（C1）が付く
		// （番号 0 の行が2つになって計算が止まることはない）
		[Fact]
		public void AnInsertedAssetShowsAtOnceBeforeTheCursorWithItsOwnNumber()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var list = (FormMDIBase)main.ActiveMdiChild;
				// The first insert makes the row typed as 土地1; the next two insert before the
				// cursor.
				MainWindow.Click(main, "行の挿入");
				TypeCell(list, "SZAIRI_D_1_C111", "土地1");
				MainWindow.Click(main, "行の挿入");
				MainWindow.Click(main, "行の挿入");
				var rows = (Hand.Fendevio.Lambda.Controls.Rows)list.Row;
				Func<string, string> shown = column_ => string.Join(",", rows.DataRows.Select(r => r[column_]));
				Assert.Equal(",,土地1", shown("C111"));
				// Each inserted asset gets the next number, so the display reads 3, 2, 1 from the
				// top.
				Assert.Equal("3,2,1", shown("C1"));
				// 入力のあった財産を計算する（種類の既定は田）
				TypeCell(list, "SZAIRI_D_1_C111", "土地3");
				// Only the asset given a name is calculated, and it gets the default kind.
				Assert.Equal("土地3/\u3000\u3000 田", db.SZAIRI1.Select("C1=3")[0]["C111"] + "/" + db.SZAIRI1.Select("C1=3")[0]["C101"]);
			}
		}

		// 計算のエラー（番号の同じ財産が2つある古いデータの財産に入力）は計算のメッセージ（M79）で出て、親画面には逃げない
		[Fact]
		public void ACalculationErrorIsShownAsTheCalculationsMessage()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				// Events are off while adding, so the two rows go in without a number and share
				// one, which the calculation rejects once input arrives.
				MainWindow.Data(main).InvokeEvent = false;
				foreach (int n in new[] { 1, 2 })
				{
					var r = db.SZAIRI1.NewSZAIRI1Row();
					r.VIEWIDX = n; r.C2 = 1; r.C3 = n;
					db.SZAIRI1.AddSZAIRI1Row(r);
				}
				MainWindow.Data(main).InvokeEvent = true;
				string shown = null;
				MainWindow.OnNextModal(f => { shown = f.Controls.OfType<Label>().First().Text; f.Close(); });
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				TypeCell((FormMDIBase)main.ActiveMdiChild, "SZAIRI_D_1_C111", "土地");
				Assert.StartsWith("計算中にエラーが起きました", shown);
				// The form stays open after the message.
				Assert.NotNull(main.ActiveMdiChild);
			}
		}

		// 財産リストの上へ移動は同じ細目の財産とだけ：田 C・宅地 A・宅地 B の B を上へで C, B, A（画面もデータの順 C3 も）、
		// 田の上へは移れない。再計算の後も、計算が並べ替えた後も、画面はデータの順でカーソルは同じ財産
		[Fact]
		public void AnAssetMovesUpWithinItsKindAndTheScreenFollowsTheOrderOfTheData()
		{
			using (var main = MainWindow.Start())
			{
				var db = NewCaseInMain(main);
				int n = 0;
				foreach (var kind in new[] { "\u3000\u3000 田", "宅\u3000\u3000\u3000\u3000地", "宅\u3000\u3000\u3000\u3000地" })
				{
					var r = db.SZAIRI1.NewSZAIRI1Row();
					// C100 is 1 for the field and 3 for the lots; the names are C, A, B in that
					// order.
					r.VIEWIDX = ++n; r.C1 = n; r.C2 = 1; r.C3 = n; r.C101 = kind; r.C100 = n == 1 ? 1 : 3; r.C111 = "CAB".Substring(n - 1, 1);
					db.SZAIRI1.AddSZAIRI1Row(r);
				}
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var list = (Table_SZAIRI)main.ActiveMdiChild;
				var rows = (Hand.Fendevio.Lambda.Controls.Rows)list.Row;
				Func<string> screen = () => string.Join(",", rows.DataRows.Select(r => r["C111"]));
				Func<string> data = () => string.Join(",", db.SZAIRI1.Select("C2=1", "C3").Select(r => r["C111"]));
				// Row 2 is B.
				rows.MoveFieldNo("SZAIRI_D_1_C111", 2);
				MainWindow.Click(main, "上へ移動");
				Assert.Equal("C,B,A/C,B,A", screen() + "/" + data());
				// B now follows the field C, which is of another kind, so moving up is disabled.
				Assert.False(main.Toolbars.Tools["上へ移動"].SharedProps.Enabled);
				TypeCell(list, "SZAIRI_D_1_C124", "1000");
				MainWindow.Click(main, "再計算");
				Assert.Equal("C,B,A/C,B,A/B", screen() + "/" + data() + "/" + list.GetActiveRow()["C111"]);
				// A の前に挿入して名称を打つと、区分の既定（田）で計算が C の後ろへ並べる
				rows.MoveFieldNo("SZAIRI_D_1_C111", 2);
				// Inserting before A and naming the row gives the default kind, and the
				// calculation places it right after C.
				MainWindow.Click(main, "行の挿入");
				TypeCell(list, "SZAIRI_D_1_C111", "D");
				Assert.Equal("C,D,B,A/C,D,B,A/D", screen() + "/" + data() + "/" + list.GetActiveRow()["C111"]);
			}
		}

		// 新しい相続人は特例のどれにも当たらない（非該当）：第1表に2割加算は無く、選択画面の新規で足した空の3人目・4人目は基礎控除に
		// 数えない（相続税の総額は 7,700,000 のまま）。その2人を選択画面で削除（確認は OK）しても計算のエラー（M79）は出ない
		[Fact]
		public void ANewHeirIsNoneOfTheSpecialCasesAndDeletingHeirsShowsNoError()
		{
			using (var main = MainWindow.Start())
			{
				var d = GoalCase(main);
				var shown = new System.Collections.Generic.List<string>();
				// Heir counts expected after each step: two adds give 3 and 4, two deletes give 3
				// and 2.
				var heirs = new System.Collections.Generic.Queue<int>(new[] { 3, 4, 3, 2 });
				foreach (var button in new[] { "新規(&N)", "新規(&N)", "削除(&D)", "削除(&D)" })
				{
					// Closing the children makes each Open show the selection dialog again.
					foreach (var form in main.MdiChildren) form.Close();
					MainWindow.OnNextModal(f =>
					{
						// Confirms each message on top with its AcceptButton and records its text;
						// the selection dialog itself is excluded.
						var messages = new Timer { Interval = 200 };
						messages.Tick += (s, e) =>
						{
							var m = Application.OpenForms.Cast<Form>().LastOrDefault(x => x.Modal && x.Visible && x != f);
							if (m == null) return;
							shown.Add(m.Controls.OfType<Label>().First().Text);
							((Button)m.AcceptButton).PerformClick();
						};
						messages.Start();
						var grid = Find<DataGridView>(f);
						// The last row is selected, so delete removes the heir added last.
						grid.CurrentCell = grid.Rows[grid.Rows.Count - 1].Cells[0];
						FindButton(f, button).PerformClick();
						// Disposed once the button's click has returned.
						messages.Dispose();
						f.Close();
					});
					MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
					Assert.Equal(heirs.Dequeue(), ((DB)d.T).KSOZK11.Select("C1>0").Length);
					// The empty heirs change nothing: the total stays at 7,700,000.
					Assert.Equal(7700000m, d["S02000_T_2_1_1"].C);
					// No heir has the surcharge in C211.
					Assert.Equal(0m, ((DB)d.T).S010001.Compute("SUM(C211)", null));
				}
				Assert.Equal(new[] { "データを削除します。実行してよろしいですか？", "データを削除します。実行してよろしいですか？" }, shown);
			}
		}

		// 財産リストの分割：氏名をプルダウンから選ぶと、その場で № と氏名が入り財産が分割される（土地 6,000 万円を妻、現金 4,000 万円を長男）。
		// 相続税の総額 770 万円を 0.6／0.4 で妻 462 万円、長男 308 万円
		[Fact]
		public void PickingTheHeirsNameDividesTheAssetAtOnce()
		{
			using (var main = MainWindow.Start())
			{
				var list = DividedCase(main);
				var d = MainWindow.Data(main);
				var db = (DB)d.T;
				Assert.Equal(7700000m, d["S01000_T_1_2_3"].C);
				// 7,700,000 × 0.6 = 4,620,000 for the wife and × 0.4 = 3,080,000 for the son.
				Assert.Equal("60000000/4620000,40000000/3080000", Heir(db, 1).C106 + "/" + Heir(db, 1).C205 + "," + Heir(db, 2).C106 + "/" + Heir(db, 2).C205);
			}
		}

		// 妻・長男に土地 6,000 万円と現金 4,000 万円を入れ、財産リストの分割の氏名をプルダウンから選ぶ：土地（タブ 0）を妻、現金（タブ 4）を長男
		internal static Table_SZAIRI DividedCase(FormMain main_)
		{
			// Assets total 100,000,000, as in GoalCase's default, so the total tax stays
			// 7,700,000.
			GoalCase(main_, new[] { "0", "土地", "60000000" }, new[] { "4", "現金", "40000000" });
			var list_ = (Table_SZAIRI)main_.ActiveMdiChild;
			foreach (var pick in new[] { new[] { "0", "相続　花子" }, new[] { "4", "相続　一郎" } })
			{
				list_.ultraTabControl1.SelectedTab = list_.ultraTabControl1.Tabs[int.Parse(pick[0])];
				var rows = (Hand.Fendevio.Lambda.Controls.Rows)list_.Row;
				// C153 is the heir name combo of the current asset.
				rows.MoveFieldNo("SZAIRI_D_1_C153");
				((ComboBox)rows.Editor).SelectedItem = pick[1];
				rows.ExecuteLeaveCell();
			}
			return list_;
		}

		// 第1表の相続人（C1）の行
		internal static DB.S010001Row Heir(DB db_, int C1_)
		{
			// Single throws if the heir row is missing or repeated.
			return db_.S010001.Cast<DB.S010001Row>().Single(r => r.C1 == C1_);
		}

		// 共有分割財産：土地の取得者の画面（財産リストの「共有」）で妻の持分を 1/2 にし、長男（空の行に № 2）を 1/2 で足して OK。
		// 第11表は妻 3,000 万円、長男 3,000 万円＋現金 4,000 万円（足した取得者も土地の種類で集まる）。キャンセルは何も変えない
		[Fact]
		public void CoOwnersTypedIntoTheSharedAssetScreenReachTheEleventhTable()
		{
			using (var main = MainWindow.Start())
			{
				var list = DividedCase(main);
				var d = MainWindow.Data(main);
				var db = (DB)d.T;
				list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[0];
				// 画面の中で見たもの（閉じた後に確かめる）
				var shown = new System.Collections.Generic.List<object>();
				// First opening: the edit is cancelled, so the amounts checked next stay as
				// before.
				MainWindow.OnNextModal(f => { shown.Add(f); shown.Add(Type(Find<DataGridView>(f), 0, "C112", "1")); FindButton(f, "キャンセル").PerformClick(); });
				FindButton(list, "共有").PerformClick();
				Assert.Equal("60000000,40000000", Heir(db, 1).C101 + "," + Heir(db, 2).C101);
				MainWindow.OnNextModal(f =>
				{
					shown.Add(f);
					var grid = Find<DataGridView>(f);
					shown.Add(grid.Columns["C101"].HeaderText + "/" + grid.Columns["C111"].HeaderText + "/" + grid.Columns["C112"].HeaderText);
					// Wife's share 1/2.
					shown.Add(Type(grid, 0, "C112", "1") && Type(grid, 0, "C113", "2"));
					// 取得者を足す空の行（相続人の数まで）に № を入れると氏名が入る
					shown.Add(Type(grid, 1, "C101", "2") && Type(grid, 1, "C112", "1") && Type(grid, 1, "C113", "2"));
					// Row 1 given № 2 fills in the son's name.
					shown.Add(grid.Rows[1].Cells["C111"].Value);
					FindButton(f, "OK").PerformClick();
				});
				FindButton(list, "共有").PerformClick();
				Assert.Equal(2, shown.OfType<FormMDIBaseSozokSubForm>().Count());
				Assert.Equal(new object[] { true, "№/氏名/持分（分子）", true, true, "相続　一郎" }, shown.Where(o => !(o is Form)));
				// Land 60,000,000 halves to 30,000,000 each; the son also has cash 40,000,000,
				// giving 70,000,000.
				Assert.Equal("30000000,70000000", Heir(db, 1).C101 + "," + Heir(db, 2).C101);
				// 財産リストの分割欄は最初の取得者（妻）のまま
				var land = (DB.SZAIRI1Row)db.SZAIRI1.Select("C2=1")[0];
				Assert.Equal("相続　花子/30000000", land.C153 + "/" + land.C155);
				// The total tax is unchanged because the estate total is the same.
				Assert.Equal(7700000m, d["S01000_T_1_2_3"].C);
			}
		}

		// 第8の8表：相続人等の C52 が 0 の2人の外国税額控除額（C106）に打った値が残り、計（C111）に入り、保存して開き直しても残る
		[Fact]
		public void AForeignTaxCreditTypedForEachHeirStandsAndIsSaved()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					GoalCase(main);
					MainWindow.OnNextModal(f => { Choose(f, 0, 0); });
					MainWindow.Open(main, "KSOZK1_KIHON", "相続人等");
					// C52 0 on each heir puts both on the eighth-table sheet.
					Assert.True(Type(Find<DataGridView>(main.ActiveMdiChild), 0, "C52", "0"));
					MainWindow.Click(main, "T次へ");
					Assert.True(Type(Find<DataGridView>(main.ActiveMdiChild), 0, "C52", "0"));
					MainWindow.Open(main, "S08800_SHINK", "第8の8表");
					var rows = (Rows)((FormMDIBase)main.ActiveMdiChild).Row;
					// 1人目は Enter で2人目へ、2人目（最後のセル）の Enter はそのセルに入り直して書く
					rows.MoveFieldNo("S08800_D_1_C106", 0);
					// Return goes through the protected OnKeyDown: on the first heir it moves to
					// the second, on the second it writes the value.
					foreach (var typed in new[] { "50000", "30000" })
					{
						((Control)rows.Editor).Text = typed;
						typeof(Control).GetMethod("OnKeyDown", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(rows.Editor, new object[] { new KeyEventArgs(Keys.Return) });
					}
					var db = (DB)MainWindow.Data(main).T;
					Assert.Equal("50000/50000,30000/30000", string.Join(",", db.S088001.Select("", "VIEWIDX").Select(r => r["C106"] + "/" + r["C111"])));
					MainWindow.OnNextModal(f => ProgramTests.SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					MainWindow.Click(main, "データを閉じる");
					// The open dialog is answered with the saved path.
					MainWindow.OnNextModal(f => { ((FormOpen)f).IsFilePath = file; f.DialogResult = DialogResult.OK; });
					MainWindow.Click(main, "開く");
					db = (DB)MainWindow.Data(main).T;
					Assert.Equal("50000,30000", string.Join(",", db.S088001.Select("", "VIEWIDX").Select(r => r["C106"])));
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		// 各人の明細（TEZ000）の人の一覧を矢印キーで動かすと、印の付いた人が画面に出て、打った値とチェックはその人に入る
		[Fact]
		public void ThePersonMarkedWithAnArrowKeyIsShownAndTakesWhatIsTyped()
		{
			string first = Path.GetTempFileName();
			try
			{
				using (var main = MainWindow.Start())
				{
					// 修正の案件で一郎の現金を減らすと、各人の明細に2人（花子・一郎）が出る
					var db = (DB)AmendTests.AmendedCase(main, first).T;
					db.SZAIRI1.Select("C1=2")[0]["C124"] = 20000000m;
					MainWindow.Open(main, "TEZ000_OTHER", "各人の明細");
					var tez = Assert.IsType<Table_TEZ000>(main.ActiveMdiChild);
					FormsTests.TypeCell(tez, "TEZ020_D_1_C30", "Hana30");
					var grid = FormsTests.Find<DataGridView>(tez);
					// ProcessDataGridViewKey is not public; a Down key moves the person list to
					// row 1.
					typeof(DataGridView).GetMethod("ProcessDataGridViewKey", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(grid, new object[] { new KeyEventArgs(Keys.Down) });
					Assert.Equal(1, grid.CurrentRow.Index);
					// The editor is cleared for the newly marked person.
					Assert.Equal(string.Empty, ((Control)tez.Row.Editor).Text);
					FormsTests.TypeCell(tez, "TEZ020_D_1_C30", "z");
					// 一郎のタブ C102 の C61 はチェックボックスで、押すとその人に 1
					tez.ultraTabControl1.SelectedTab = tez.ultraTabControl1.Tabs["C102"];
					// OnClick on the checkbox sets it for the marked person only.
					typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(Assert.IsType<laCheckBox>(tez.Row.Editor), new object[] { System.EventArgs.Empty });
					Assert.Equal(new object[] { "Hana30", "z" }, db.TEZ0201.Select("", "C1").Select(r => r["C30"]));
					// Byte values 0 and 1 show only the second person was checked.
					Assert.Equal(new object[] { (byte)0, (byte)1 }, db.TEZ0211.Select("", "C1").Select(r => r["C61"]));
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				File.Delete(first);
			}
		}
	}
}
