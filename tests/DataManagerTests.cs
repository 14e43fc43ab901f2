/*
 * Tests DataManager on a one-table DataSet. NewCase hooks change events and swaps the full
 * calculation for a recorder that logs each EventArgs and writes CALC, so tests can count
 * calculation runs. The tests cover item conversions and write rules, which changes start a
 * calculation, the save/load round trip, and dropdown lists kept by ListManager in the file named
 * by its static FileName.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Sozok31.Tests
{
	public class DataManagerTests
	{
		static DataManager NewCase(List<EventArgs> calls)
		{
			var ds = new DataSet("DB");
			var t = ds.Tables.Add("S010001");
			t.Columns.Add("C1", typeof(int));
			t.Columns.Add("C2", typeof(string));
			var d = new DataManager { Version = "3.0", Ban = "31", StorageForLoad = new LambdaStorage(), StorageForSave = new LambdaStorage() };
			d.DataSet = ds;
			// Hooking the events lets table edits and item writes reach calculateAllExecute.
			d.DBChangeEventEntry();
			// The recorder writes CALC through its D argument, so a test can see that the
			// calculation actually ran on the case.
			d.calculateAllExecute = (D, e) => { calls.Add(e); D["CALC"].S = "done"; };
			return d;
		}

		[Fact]
		public void ItemsConvertTheirTextAndKeepTheirRules()
		{
			var d = NewCase(new List<EventArgs>());
			// The grouping comma is ignored when the text is read as a number: "1,234" reads as
			// 1234.
			d["A"].S = "1,234";
			Assert.Equal(1234, d["A"].I);
			// A decimal 0.00 is written back as the text "0".
			d["A"].C = 0.00m;
			Assert.Equal("0", d["A"].S);
			// An item never written reads as false and DateTime.MinValue.
			Assert.False(d["EMPTY"].B);
			Assert.Equal(DateTime.MinValue, d["EMPTY"].DT);

			// 入力・上書入力の項目は型付きの書込みを受け付けず、SS は受け付ける
			d["A"].A = FieldAttribute.入力;
			// Because the item's attribute is now 入力, this typed write is ignored and the value
			// stays "0"; SS then writes regardless.
			d["A"].I = 5;
			Assert.Equal("0", d["A"].S);
			d["A"].SS = "7";
			Assert.Equal(7, d["A"].I);

			// 明細の項目：数の列に数でない値は書かれず前の値のまま、空は列の既定値（型付きの行が読める値）
			var t = new DataTable("T1");
			t.Columns.Add("C1", typeof(decimal)).DefaultValue = 0m;
			DataRow r = t.Rows.Add(5m);
			// The item is bound to column C1 of row r. "abc" cannot go into a decimal column, so 5
			// stays; an empty string writes the column default 0.
			var item = new DataItem(d, "T_D_1_C1", r, "C1");
			item.SS = "abc";
			Assert.Equal(5m, r["C1"]);
			item.SS = "";
			Assert.Equal(0m, r["C1"]);

			// When read-only, both SS and SC are ignored: the value stays "7" and Modified stays
			// false.
			d.IsReadOnly = true;
			d["A"].SS = "8";
			d["A"].SC = "9";
			Assert.Equal("7", d["A"].S);
			Assert.False(d.Modified);
		}

		[Fact]
		public void ChangesRunTheCalculationUnlessEventsAreOff()
		{
			var calls = new List<EventArgs>();
			var d = NewCase(calls);
			var recalcButton = new List<bool>();
			d.ChangeRecalcState = v => recalcButton.Add(v);

			d["X_SHINKOKUKUBUN"].SC = "修正";
			// One SC write gives exactly one calculation call, carrying the field name and empty
			// data.
			var e = Assert.IsType<DataItemEventArgs>(Assert.Single(calls));
			Assert.Equal("X_SHINKOKUKUBUN", e.fieldName);
			Assert.Equal("", e.data);
			Assert.True(d.Modified);
			Assert.Equal("done", d["CALC"].S);

			d.T.Tables["S010001"].Rows.Add(1, "a");
			((DataTable)d.T.Tables["S010001"]).Rows[0]["C2"] = "b";
			// Adding the row and changing C2 each add one call, so the count is 1 + 1 + 1 = 3, and
			// the last call carries column-change arguments.
			Assert.IsType<DataColumnChangeEventArgs>(calls[calls.Count - 1]);
			Assert.Equal(3, calls.Count);

			d.InvokeEvent = false;
			d["X_SHINKOKUKUBUN"].SC = "確定";
			((DataTable)d.T.Tables["S010001"]).Rows[0]["C2"] = "c";
			// With InvokeEvent off, neither an item write nor a cell change calls the calculation,
			// so the count stays at 3.
			Assert.Equal(3, calls.Count);

			// ForcedInvokeCalculate runs once even with events off, giving 4. It reports false
			// once to ChangeRecalcState and leaves InvokeEvent off.
			d.ForcedInvokeCalculate();
			Assert.Equal(4, calls.Count);
			Assert.Equal(new[] { false }, recalcButton);
			Assert.False(d.InvokeEvent);
		}

		[Fact]
		public void ACaseFileReadsBackAsItWasSaved()
		{
			var d = NewCase(new List<EventArgs>());
			d["X_Number"].S = "123";
			// The angle brackets and ampersand check that XML escaping survives the round trip.
			d["X_Name"].S = "<相続 & 太郎>";
			d["X_Name"].A = FieldAttribute.上書入力;
			d.T.Tables["S010001"].Rows.Add(1, "土地");
			d.T.Tables["S010001"].Rows.Add(2, null);
			string file = Path.GetTempFileName();
			try
			{
				d.Save(file);
				Assert.False(d.Modified);

				var calls = new List<EventArgs>();
				var loaded = NewCase(calls);
				int afterLoad = 0;
				loaded.afterLoadProc = D => afterLoad++;
				// STALE is set before loading and must be cleared, since it is not in the file.
				loaded["STALE"].S = "x";
				loaded.Load(file, null);

				Assert.Equal("123", loaded["X_Number"].S);
				Assert.Equal("<相続 & 太郎>", loaded["X_Name"].S);
				Assert.Equal(FieldAttribute.上書入力, loaded["X_Name"].A);
				Assert.Equal("", loaded["STALE"].S);
				DataTable t = loaded.T.Tables["S010001"];
				Assert.Equal(2, t.Rows.Count);
				Assert.Equal("土地", t.Rows[0]["C2"]);
				// The null saved in row 2 reads back as DBNull.
				Assert.Equal(DBNull.Value, t.Rows[1]["C2"]);
				Assert.Equal(1, afterLoad);
				// Loading a file of the same version runs afterLoadProc once and no calculation.
				Assert.Empty(calls);
				Assert.False(loaded.Modified);
				Assert.Equal(file, loaded.FilePath);

				// 版の違うデータは変換の前処理の後、全計算される
				loaded.Version = "4.0";
				// Now the manager's 4.0 differs from the file's 3.0, so Load calls
				// BeforeConvertProc and then exactly one full calculation, named DifferentVersion.
				bool before = false;
				loaded.BeforeConvertProc = (D, dlg, msg) => before = true;
				loaded.Load(file, null);
				Assert.True(before);
				Assert.Equal("DifferentVersion", Assert.IsType<DataItemEventArgs>(Assert.Single(calls)).fieldName);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void DropDownListsAreKeptByFieldAndListName()
		{
			// A random name in the temp folder is not created here and is deleted at the end.
			ListManager.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			var d = NewCase(new List<EventArgs>());
			// An unknown field gives an empty list and an empty display value.
			Assert.Empty(d["TEST_LIST_F"].L[null]);
			Assert.Equal("", d["TEST_LIST_F"].LV[null]);

			// The list name depends only on whether a row is given, so a list set with L[null] is
			// stored under L1 while L2 stays empty.
			d.getListNameProc = (DataManager D, string field, DataRow row, ref bool isDenshi) => row == null ? "L1" : "L2";
			// Each pair is display text and code, so setting the code "2" makes LV show "建物".
			d["TEST_LIST_F"].L[null] = new[,] { { "", "" }, { "土地", "1" }, { "建物", "2" } };
			d["TEST_LIST_F"].S = "2";
			Assert.Equal("建物", d["TEST_LIST_F"].LV[null]);
			Assert.Equal("土地", ListManager.GetList(d, "TEST_LIST_F", "L1")[1, 0]);
			Assert.Empty(ListManager.GetList(d, "TEST_LIST_F", "L2"));

			// 読み取り専用では書き換えない
			d.IsReadOnly = true;
			d["TEST_LIST_F"].L[null] = new[,] { { "x", "x" } };
			// A length of 6 is 3 pairs × 2, the earlier list, so the read-only write was ignored.
			Assert.Equal(6, d["TEST_LIST_F"].L[null].Length);
			File.Delete(ListManager.FileName);
		}

		[Fact]
		public void ListUpdateRemovesAddsAndRenamesChoices()
		{
			ListManager.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			var d = NewCase(new List<EventArgs>());
			ListManager.SetList(d, "TEST_UPD_F", "L", new[,] { { "", "" }, { "自用地", "1" }, { "農 産 物", "2" } });
			// The update removes 自用地, adds 家庭用財産 with an empty code, and renames 農 産 物 to 農 産 物 等.
			// The result keeps the blank first row, keeps code 2 on the renamed entry, and adds
			// the new one at the end with its text as its code.
			ListManager.UpdateListInfo(new[] { "TEST_UPD_F" }, new[] { new[] { "自用地" } }, new[] { "TEST_UPD_F" }, new[] { new[] { "家庭用財産", "" } },
				new[] { "TEST_UPD_F" }, new[] { new[] { "農 産 物" } }, new[] { new[] { "農 産 物 等" } });
			Assert.Equal(new[,] { { "", "" }, { "農 産 物 等", "2" }, { "家庭用財産", "家庭用財産" } }, ListManager.GetList(d, "TEST_UPD_F", "L"));
			// The stored list row is found by field and list name and carries the field name.
			Assert.Equal("TEST_UPD_F", ListManager.SelectDataRow("TEST_UPD_F", "L").FIELDNAME);
			File.Delete(ListManager.FileName);
		}
	}
}
