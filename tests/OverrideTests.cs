/*
 * Tests how calculated cells switch between a computed value and a typed value. A field's
 * attribute is 上書計算 while it follows the calculation and 上書入力 while a typed value stands. The
 * tests switch the state with the toolbar's state button, with F9 sent through the main form's
 * protected OnKeyDown by reflection, and by typing. They then check the data row's value and
 * attribute. Each test clears Modified at the end, so no unsaved change remains when the form is
 * disposed.
 */
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class OverrideTests
	{
		// 財産リストの土地の価額（C124）に打った値は上書入力：そのセルで上書きは押せて入っている。外すと計算に戻り、単価（C118）× 数量（C120）に従う
		[Fact]
		public void AnOverriddenAssetAmountGivenBackByOverwriteFollowsPriceTimesQuantity()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var list = (Table_SZAIRI)main.ActiveMdiChild;
				MainWindow.Click(main, "行の挿入");
				// Price 60,000,000, quantity 1, and an amount of 50,000,000 typed over the
				// calculation.
				FormsTests.TypeCell(list, "SZAIRI_D_1_C118", "60000000");
				FormsTests.TypeCell(list, "SZAIRI_D_1_C120", "1");
				FormsTests.TypeCell(list, "SZAIRI_D_1_C124", "50000000");
				var land = (DB.SZAIRI1Row)((DB)MainWindow.Data(main).T).SZAIRI1.Rows[0];
				((Rows)list.Row).MoveFieldNo("SZAIRI_D_1_C124");
				var overwrite = (StateButtonTool)main.Toolbars.Tools["上書き"];
				// On a typed cell, the state button is both enabled and pressed.
				Assert.True(overwrite.SharedProps.Enabled && overwrite.Checked);
				overwrite.Checked = false;
				// Worked example: releasing the button gives the calculation back, 60,000,000 × 1
				// = 60,000,000, and the attribute returns to 上書計算.
				Assert.Equal(new object[] { 60000000m, (byte)FieldAttribute.上書計算 }, new object[] { land.C124, land.A_C124 });
				FormsTests.TypeCell(list, "SZAIRI_D_1_C118", "70000000");
				// With the price now 70,000,000 × 1, the amount follows the calculation again.
				Assert.Equal(70000000m, land.C124);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 新しい土地の行の価額（C124、単価 × 数量の上書計算）では上書きが押せて入っていない。F9 を押してから打った値が残る
		[Fact]
		public void AValueTypedAfterF9OnAComputedAssetAmountStands()
		{
			using (var main = MainWindow.Start())
			{
				var overwrite = (StateButtonTool)main.Toolbars.Tools["上書き"];
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				MainWindow.Click(main, "行の挿入");
				var form = (FormMDIBase)main.ActiveMdiChild;
				foreach (var typed in new[] { new[] { "C118", "60000000" }, new[] { "C120", "1" } }) FormsTests.TypeCell(form, "SZAIRI_D_1_" + typed[0], typed[1]);
				form.Row.MoveFieldNo("SZAIRI_D_1_C124");
				// On a computed cell, the button can be pressed but is not pressed yet.
				Assert.True(overwrite.SharedProps.Enabled && !overwrite.Checked);
				// OnKeyDown is protected on Control, so F9 is delivered by reflection on the main
				// form.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main, new object[] { new KeyEventArgs(Keys.F9) });
				((Control)form.Row.Editor).Text = "41000000";
				// Leaving the cell commits the editor text to the row.
				form.Row.ExecuteLeaveCell();
				var land = (DB.SZAIRI1Row)((DB)MainWindow.Data(main).T).SZAIRI1.Rows[0];
				// The typed value stands with 上書入力, and the button now shows the pressed state.
				Assert.Equal(new object[] { 41000000m, (byte)FieldAttribute.上書入力, true }, new object[] { land.C124, land.A_C124, overwrite.Checked });
				MainWindow.Data(main).Modified = false;
			}
		}

		// 財産リストの土地の価額（C124）に打った 4,100 万円を上書きのツールで外すと、単価 × 数量の 6,000 万円が全部選ばれて出る：打った 4,500 万円で置き換わる（F9 と同じ）
		[Fact]
		public void DigitsTypedAfterTheOverwriteToolReplaceTheShownAmount()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				MainWindow.Click(main, "行の挿入");
				var form = (FormMDIBase)main.ActiveMdiChild;
				foreach (var typed in new[] { new[] { "C118", "60000000" }, new[] { "C120", "1" }, new[] { "C124", "41000000" } }) FormsTests.TypeCell(form, "SZAIRI_D_1_" + typed[0], typed[1]);
				form.Row.MoveFieldNo("SZAIRI_D_1_C124");
				var editor = (TextBox)form.Row.Editor;
				editor.Focus();
				// ツールを押す（押すと Checked が替わり、ToolClick が来る）
				((StateButtonTool)main.Toolbars.Tools["上書き"]).Checked = false;
				// SelectedText replaces only the selection. The expected 45,000,000 therefore
				// proves the whole computed amount was selected; if it were not, the digits would
				// have been inserted among the old ones.
				editor.SelectedText = "45000000";
				form.Row.ExecuteLeaveCell();
				var land = (DB.SZAIRI1Row)((DB)MainWindow.Data(main).T).SZAIRI1.Rows[0];
				Assert.Equal(new object[] { 45000000m, (byte)FieldAttribute.上書入力 }, new object[] { land.C124, land.A_C124 });
				MainWindow.Data(main).Modified = false;
			}
		}

		// 上書計算のセルに打つ：値は上書入力で残り、計算はそれに従う。F9 で上書計算に戻ると計算の値が戻る
		static void TypeOverAndGiveBack(FormMain main_, string fno_, string text_, System.Func<object[]> typed_, object[] expectedTyped_, object[] expectedBack_)
		{
			var form = (FormMDIBase)main_.ActiveMdiChild;
			FormsTests.TypeCell(form, fno_, text_);
			Assert.Equal(expectedTyped_, typed_());
			form.Row.MoveFieldNo(fno_);
			typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(main_, new object[] { new KeyEventArgs(Keys.F9) });
			Assert.Equal(expectedBack_, typed_());
			MainWindow.Data(main_).Modified = false;
		}

		// 贈与税の申告書（受遺者の選択で作った受贈者の申告）：第一表の C101 に打った 4,000,000 が残り、課税価格 C106 は 290 万円。F9 で一覧の合計 0 に戻る
		[Fact]
		public void AGiftTaxTotalTypedOverStandsUntilF9()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				// The first dialog creates a new donee and chooses its first cell.
				MainWindow.OnNextModal(f => { FormsTests.FindButton(f, "新規(&N)").PerformClick(); FormsTests.Choose(f, 0, 0); });
				MainWindow.Open(main, "KZYUZO_KIHON", "受贈者");
				// The donee form is closed before the gift tax return is opened.
				main.ActiveMdiChild.Close();
				// The next selection dialog picks the first donee for the return.
				MainWindow.OnNextModal(f => FormsTests.Choose(f, 0, 0));
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				var r = ((DB)MainWindow.Data(main).T).KSA0101[0];
				// Worked example: with 4,000,000 typed, the expected C106 of 2,900,000 is
				// 1,100,000 less; after F9 both fall back to the list total of 0.
				TypeOverAndGiveBack(main, "KSA010_D_1_C101", "4000000", () => new object[] { r.C101, r.A_C101, r.C106 },
					new object[] { 4000000m, (byte)FieldAttribute.上書入力, 2900000m }, new object[] { 0m, (byte)FieldAttribute.上書計算, 0m });
			}
		}

		// 第8の2の2表（修正。修正の案件で長男を特例の適用者に）：C101 に打った 5,000,000 が残り、C111 が従う。F9 で計算の値に戻る
		[Fact]
		public void AnAmendedDeferralAmountTypedOverStandsUntilF9()
		{
			string file = System.IO.Path.GetTempFileName();
			try
			{
				using (var main = MainWindow.Start())
				{
					// The helper builds an amended case saved to the temp file and returns the
					// main form's data.
					var db = (DB)AmendTests.AmendedCase(main, file).T;
					// This change to the second heir, followed by a recalculation, makes the form
					// show that person.
					db.KSOZK11.Select("C1=2")[0]["C51"] = (byte)0;
					MainWindow.Click(main, "再計算");
					MainWindow.Open(main, "S0822S_SHINK", "第8の2の2表（修正）");
					var r = db.S0822S1[0];
					TypeOverAndGiveBack(main, "S0822S_D_1_C101", "5000000", () => new object[] { r.C101, r.A_C101, r.C111 },
						new object[] { 5000000m, (byte)FieldAttribute.上書入力, 5000000m }, new object[] { 0m, (byte)FieldAttribute.上書計算, 0m });
				}
			}
			finally
			{
				// The temp file is deleted even when the test fails.
				System.IO.File.Delete(file);
			}
		}
	}
}
