/*
 * Types into the 第1表, 第8の4表, 第13表 and 第11表 grids and reads the bound DataRows back. The tests
 * check when a typed value becomes an override that later recalculation keeps, and when a cell
 * that is merely entered still follows the calculation. They also check which grids let the user
 * add rows and that typing into a padded blank row neither removes nor adds rows. Each test finds
 * a grid row by matching its DataRowView to a heir row or to a C2 value, so the check does not
 * depend on display order.
 */
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class TableGridTests
	{
		// 第1表の妻の算出税額（上書計算）に 1 を打つと、その値が残って上書入力になり、土地を 7,000 万円にしても 1 のまま
		// （相続税の総額は 960 万円になり、長男の算出税額はその 0.36）
		[Fact]
		public void AValueTypedOverTheFirstTablesComputedTaxStandsThroughALaterChange()
		{
			using (var main = MainWindow.Start())
			{
				var list = FormsTests.DividedCase(main);
				var d = MainWindow.Data(main);
				var db = (DB)d.T;
				MainWindow.Open(main, "S01000_SHINK", "第1表");
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				// Finds the grid index whose bound row is heir 1, the wife in this case.
				int wife = grid.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem is System.Data.DataRowView v && v.Row == FormsTests.Heir(db, 1)).Index;
				Assert.True(FormsTests.Type(grid, wife, "C205", "1"));
				// The value and its attribute byte are compared together, so the test fails if
				// either one is missing.
				Assert.Equal(new object[] { 1m, (byte)FieldAttribute.上書入力 }, new object[] { FormsTests.Heir(db, 1).C205, FormsTests.Heir(db, 1).A_C205 });
				list.Activate();
				list.ultraTabControl1.SelectedTab = list.ultraTabControl1.Tabs[0];
				// Changes the land after the override to show that recalculation leaves C205
				// alone.
				FormsTests.TypeCell(list, "SZAIRI_D_1_C124", "70000000");
				Assert.Equal(1m, FormsTests.Heir(db, 1).C205);
				// Heir 2's share is 9,600,000 × 0.36 = 3,456,000.
				Assert.Equal(new[] { 9600000m, 3456000m }, new[] { d["S01000_T_1_2_3"].C, FormsTests.Heir(db, 2).C205 });
				d.Modified = false;
			}
		}

		// 計算が相続人ごとに行を作る表（第8の4表）は新しい行の入力を出さない。利用者が行を作る表（第13表の債務・葬式費用）は出し、計算が作る第13表の S130003 は出さない
		[Fact]
		public void OnlyTheTablesWhoseRowsTheUserMakesOfferANewRowLine()
		{
			using (var main = MainWindow.Start())
			{
				RegistrationTests.NewCaseWithHeir(main, "C49");
				var lines = new System.Collections.Generic.List<bool>();
				foreach (var form in new[] { new[] { "S08500_SHINK", "第8の4表" }, new[] { "S13000_SHINK", "第13表" } })
				{
					MainWindow.Open(main, form[0], form[1]);
					// Reads AllowUserToAddRows only for tab pages whose first control is a
					// DataGridView. The flags are collected in tab order, with 第8の4表 first and
					// 第13表 after it.
					lines.AddRange(FormsTests.Find<TabControl>(main.ActiveMdiChild).TabPages.Cast<TabPage>().Select(p => p.Controls[0]).OfType<DataGridView>().Select(g => g.AllowUserToAddRows));
				}
				Assert.Equal(new[] { false, false, false, true, true, false, true }, lines);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 第11表の人の無い空の行（新しいデータで 15 行に足した行）に打って確定しても、計算はその行を消さず（プログラムは落ちない）、打った値も空の行も残る
		[Fact]
		public void AValueTypedIntoABlankRowOfTheEleventhTableStays()
		{
			using (var main = MainWindow.Start())
			{
				var db = (DB)FormsTests.GoalCase(main).T;
				MainWindow.Open(main, "S11000_SHINK", "第11表");
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				int rows = db.S110001.Count;
				// Takes the first grid row bound to a record whose C2 is 0, which is a row with no
				// person.
				int blank = grid.Rows.Cast<DataGridViewRow>().First(r => r.DataBoundItem is System.Data.DataRowView v && (int)v["C2"] == 0).Index;
				Assert.True(FormsTests.Type(grid, blank, "C12", "42"));
				// The row count must be unchanged, so calculation neither removed the typed row
				// nor added one.
				Assert.Equal(rows, db.S110001.Count);
				// Single requires exactly one blank row to hold a nonzero C12.
				Assert.Equal(42m, db.S110001.Cast<DB.S110001Row>().Single(r => r.C2 == 0 && r.C12 != 0).C12);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 長男の算出税額に入って何も打たずに出ても上書入力にならず、あん分割合を 0.4 にすると相続税の総額 770 万円の 0.4 に計算し直す
		[Fact]
		public void AComputedCellOnlyEnteredAndLeftStillFollowsTheCalculation()
		{
			using (var main = MainWindow.Start())
			{
				var d = FormsTests.GoalCase(main);
				var db = (DB)d.T;
				MainWindow.Open(main, "S01000_SHINK", "第1表");
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				int son = grid.Rows.Cast<DataGridViewRow>().Single(r => r.DataBoundItem is System.Data.DataRowView v && v.Row == FormsTests.Heir(db, 2)).Index;
				grid.CurrentCell = grid.Rows[son].Cells["C205"];
				// Begins and ends an edit without typing, which is the case that must not become
				// an override.
				Assert.True(grid.BeginEdit(true) && grid.EndEdit());
				Assert.True(FormsTests.Type(grid, son, "C204", "0.4"));
				// 7,700,000 × 0.4 = 3,080,000, and the attribute stays 上書計算.
				Assert.Equal(new object[] { 3080000m, (byte)FieldAttribute.上書計算 }, new object[] { FormsTests.Heir(db, 2).C205, FormsTests.Heir(db, 2).A_C205 });
				d.Modified = false;
			}
		}
	}
}
