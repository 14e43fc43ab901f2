/*
 * Exercises Row, which lays out cells for data items, moves one shared editor among them and
 * writes edited text back into a DataManager. The first tests build a bare form of three cells and
 * call Row directly. The later ones start the whole main window, open real forms and drive them by
 * invoking the protected Control.OnKeyDown through reflection, which raises the editor's KeyDown
 * without a real keystroke. Those tests clear DataManager.Modified before the window is disposed,
 * and one swaps ListManager.FileName for a temporary copy and restores it in finally.
 */
using System.Reflection;
using System.Windows.Forms;
using System.Drawing;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;
using System.IO;
using System.Linq;

namespace Sozok31.Tests
{
	/// <summary>
	/// xUnit runs the tests of one collection one at a time, so these window-driving tests never
	/// overlap with the others in the WinForms collection.
	/// </summary>
	[Collection("WinForms")]
	public class RowTests
	{
		// 記入画面：名前（文字列・最大8バイト）と金額（数値）の2セルの行
		static FormMDIBase NewForm(DataManager d, out Row row, out laTextBox editor)
		{
			var form = new FormMDIBase();
			row = new Row();
			editor = new laTextBox { Name = "laTextBox1" };
			row.Controls.Add(editor);
			// All three cells name the same control, so one laTextBox serves every cell. They sit
			// on one line at x 0, 10 and 20, and left and right moves go by these positions.
			// X_NAME's MoveNext sends the next move straight to X_KINGAKU, and X_KEISAN's 計算
			// attribute keeps the cursor out unless the item's own attribute allows it.
			row.Cells.Add(new Cell { FieldName = "X_NAME", Control = "laTextBox1", Location = new Point(0, 0), Size = new Size(10, 1), MaxInt = 8, MoveNext = "X_KINGAKU" });
			row.Cells.Add(new Cell { FieldName = "X_KEISAN", Control = "laTextBox1", Location = new Point(10, 0), Size = new Size(10, 1), Attribute = FieldAttribute.計算 });
			row.Cells.Add(new Cell { FieldName = "X_KINGAKU", Control = "laTextBox1", Location = new Point(20, 0), Size = new Size(10, 1), ValueType = ValueType.数値 });
			form.Controls.Add(row);
			form.D = d;
			return form;
		}

		[Fact]
		public void ACellShowsItsItemAndWritesTheInputBack()
		{
			var d = new DataManager();
			// The stored 1234567 must come out as 1,234,567 in the editor once the cursor lands on
			// the numeric cell.
			d["X_KINGAKU"].SS = "1234567";
			string calculated = null;
			using (var form = NewForm(d, out Row row, out laTextBox editor))
			{
				row.CalculatedCell += fno => calculated = fno;
				row.MoveFieldNo("X_KINGAKU");
				Assert.Equal("1,234,567", editor.Text);
				Assert.Equal("X_KINGAKU", form.GetActiveFldNo());

				// 数値以外は捨て、小数部の桁数（0）に合わせて持つ
				editor.Text = "-12,5.5";
				// Leaving the cell writes back: from -12,5.5 the comma goes and the .5 goes, so
				// -125 is stored, the data is marked modified and CalculatedCell reports
				// X_KINGAKU.
				row.ExecuteLeaveCell();
				Assert.Equal("-125", d["X_KINGAKU"].S);
				Assert.True(d.Modified);
				Assert.Equal("X_KINGAKU", calculated);

				// 計算前イベントで止めると書かない
				row.BeforeCalculate += e => e.Handled = true;
				row.MoveFieldNo("X_NAME");
				editor.Text = "abc";
				row.ExecuteLeaveCell();
				Assert.Equal("", d["X_NAME"].S ?? "");
			}
		}

		[Fact]
		public void TheCursorSkipsCellsThatCannotBeEntered()
		{
			var d = new DataManager();
			using (var form = NewForm(d, out Row row, out laTextBox editor))
			{
				Assert.True(row.IsMoveCell("X_NAME"));
				Assert.False(row.IsMoveCell("X_KEISAN"));
				// 項目の属性が決まっていればセルの属性より優先する
				d["X_KEISAN"].A = FieldAttribute.上書入力;
				Assert.True(row.IsMoveCell("X_KEISAN"));
				// Putting 計算 back makes the moves below skip X_KEISAN again.
				d["X_KEISAN"].A = FieldAttribute.計算;

				// 次は移動先の名前、左右は位置で隣のセル（入れないセルは飛ばす）
				row.MoveFieldNo("X_NAME");
				row.MoveCell("X_NAME", CellMove.cmNext, null);
				Assert.Equal("X_KINGAKU", form.GetActiveFldNo());
				// From X_KINGAKU at x 20 the left move passes X_KEISAN at x 10 and lands on X_NAME
				// at x 0; the right move goes back the same way.
				row.MoveCell("X_KINGAKU", CellMove.cmLeft, null);
				Assert.Equal("X_NAME", form.GetActiveFldNo());
				row.MoveCell("X_NAME", CellMove.cmRight, null);
				Assert.Equal("X_KINGAKU", form.GetActiveFldNo());
			}
		}

		[Fact]
		public void NumbersAreShownByTheRulesOfTheirCell()
		{
			Assert.Equal("1,234", Row.GetDisplayValue(new Cell { ValueType = ValueType.数値 }, "1234"));
			// Non-digits are dropped, CommaOff leaves out the separator and MaxDec 2 pads the
			// fraction: 12a34.5 becomes 1234.50.
			Assert.Equal("1234.50", Row.GetDisplayValue(new Cell { ValueType = ValueType.数値, MaxDec = 2, CommaOff = true }, "12a34.5"));
			// A zero integer part keeps its sign: -0.5 shows as -0.50.
			Assert.Equal("-0.50", Row.GetDisplayValue(new Cell { ValueType = ValueType.数値, MaxDec = 2 }, "-0.5"));
			// MaxInt 3 keeps only the first three integer digits, so 12345.67 shows as 123.67.
			Assert.Equal("123.67", Row.GetDisplayValue(new Cell { ValueType = ValueType.数値, MaxInt = 3, MaxDec = 2 }, "12345.67"));
			// With HalfNum and MaxInt 4, the minus inside the text and the fraction are dropped
			// and the leading zero is kept: 0-12.34 shows as 0123.
			Assert.Equal("0123", Row.GetDisplayValue(new Cell { ValueType = ValueType.数値, HalfNum = true, MaxInt = 4 }, "0-12.34"));
			Assert.Equal("12-ab", Row.GetDisplayValue(new Cell(), "12-ab"));
		}

		[Fact]
		public void TextIsCutAndWrappedByHalfWidthBytes()
		{
			var row = new Row();
			Assert.True(Row.IsHalfWidth("ｱ"));
			Assert.False(Row.IsHalfWidth("漢"));
			// With MaxInt 4, a, b and 漢 fill 1 + 1 + 2 = 4 bytes, so c is cut; with no limit only
			// the trailing spaces go.
			Assert.Equal("ab漢", row.LimitInputCheckStr(new Cell { MaxInt = 4 }, "ab漢c"));
			Assert.Equal("ab", row.LimitInputCheckStr(new Cell(), "ab  "));
			// With MaxLine 2 the text wraps at 4 bytes a line, ab漢 then 字cd, and the e that would
			// need a third line is dropped.
			Assert.Equal("ab漢" + System.Environment.NewLine + "字cd", row.MultiInputCheckStr(new Cell { MaxInt = 4, MaxLine = 2 }, "ab漢字cde"));
		}

		// 基本情報（.resx で並べた画面）：開くとキーは最初のセルに。Enter・Tab は次の入れるセルへ（表示だけの申告区分・計算の住所は飛ばす、チェックにも入り、チェックからも出る）、Shift は前のセルへ
		[Fact]
		public void EnterAndTabMoveThroughTheBasicDataForm()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var form = Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
				// 開いた画面のキーは最初のセル（データ名）に
				Application.DoEvents();
				Assert.True(((Control)form.Row.Editor).Focused);
				foreach (var step in new[] {
					new object[] { "X_Name", Keys.Enter, "X_SOZOKUDAYera" }, new object[] { "X_SOZOKUDAYera", Keys.Tab, "X_SOZOKUDAYyy" },
					new object[] { "X_ZEIRISHIADR2", Keys.Enter, "X_ZEIRISHITELtel1" }, new object[] { "X_ZEIRISHITELtel1", Keys.Tab | Keys.Shift, "X_ZEIRISHIADR2" },
					new object[] { "X_ZEIRISHISHIBU", Keys.Enter, "KKIHON_T_1_1_3" }, new object[] { "KKIHON_T_1_1_3", Keys.Tab, "KKIHON_T_1_1_4" } })
				{
					// Each step puts the cursor on the first field, presses the key on the current
					// editor and reads which field the editor then holds; the editor is read again
					// every time because it can be a different control after a move.
					form.Row.MoveFieldNo((string)step[0]);
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(form.Row.Editor, new object[] { new KeyEventArgs((Keys)step[1]) });
					Assert.Equal(step[2], ((IInputCompo)form.Row.Editor).GetFldNo());
				}
			}
		}

		// 第8の3表の項目のタブ：相続人のリスト（先頭は空の選択肢）で選んだ相続人は、Enter で次のセルに移っても残る
		[Fact]
		public void AnHeirPickedInAListCellStaysWhenEnterMovesOn()
		{
			using (var main = MainWindow.Start())
			{
				RegistrationTests.NewCaseWithHeir(main, "C47");
				MainWindow.Open(main, "S08400_SHINK", "第8の3表");
				var form = (FormMDIBaseTable)main.ActiveMdiChild;
				form.IsSelectTab = form.TableNames.Count;
				form.MoveFieldNo("S08400_T_1_1_11");
				var list = (ComboBox)form.Row.Editor;
				list.SelectedItem = "太郎";
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(list, new object[] { new KeyEventArgs(Keys.Enter) });
				Application.DoEvents();
				// After Enter the editor is another control, and the item holds 10 for the picked
				// heir rather than the text shown in the list.
				Assert.NotSame(list, form.Row.Editor);
				Assert.Equal("10", MainWindow.Data(main)["S08400_T_1_1_11"].S);
				MainWindow.Data(main).Modified = false;
			}
		}

		// 取引相場のない株式の 土地：Enter・Tab は C68 → 会社名 → 会社名（続き）→ 株主の一覧、Shift は同じ道を戻る。一覧の C16 に打った値は C15 から計算し直されない
		[Fact]
		public void EnterAndTabReachTheCompanyNameAndATypedC16Stands()
		{
			// ListManager is pointed at a temp copy of ListData.xml, so whatever the 新規 click in
			// the dialog writes lands in the copy; finally restores the path and deletes the copy.
			string listFile = ListManager.FileName, copy = Path.GetTempFileName();
			File.Copy(Path.Combine(System.AppDomain.CurrentDomain.BaseDirectory, "ListData.xml"), copy, true);
			ListManager.FileName = copy;
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var db = (DB)MainWindow.Data(main).T;
					MainWindow.OnNextModal(f => { FormsTests.Find<FlowLayoutPanel>(f).Controls.Cast<Button>().First(b => b.Text.StartsWith("新規")).PerformClick(); FormsTests.Choose(f, 0, 0); });
					MainWindow.Open(main, "HHZ000_HYOKA", "取引相場のない株式（出資）の評価明細書");
					var form = (Hand.Fendevio.Sozok31.FormSub.Table_HHZ000)main.ActiveMdiChild;
					foreach (var step in new[] {
						new object[] { "HHZ010_D_1_C68", Keys.Enter, "HHZ010_D_1_C15" }, new object[] { "HHZ010_D_1_C15", Keys.Tab, "HHZ010_D_1_C16" },
						new object[] { "HHZ010_D_1_C16", Keys.Enter, "HHZ010_D_2_C11" }, new object[] { "HHZ010_D_2_C11", Keys.Tab | Keys.Shift, "HHZ010_D_1_C16" },
						new object[] { "HHZ010_D_1_C16", Keys.Enter | Keys.Shift, "HHZ010_D_1_C15" }, new object[] { "HHZ010_D_1_C15", Keys.Tab | Keys.Shift, "HHZ010_D_1_C68" } })
					{
						form.MoveFieldNo((string)step[0], 0);
						typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
							.Invoke(form.Row.Editor, new object[] { new KeyEventArgs((Keys)step[1]) });
						Assert.Equal(step[2], ((IInputCompo)form.Row.Editor).GetFldNo());
					}
					form.MoveFieldNo("HHZ010_D_2_C15", 0);
					// C15 is typed before C16, so any recalculation from C15 has already run; the
					// first row with C1 1, ordered by C3, must still hold the typed 200.
					FormsTests.TypeCell(form, "HHZ010_D_2_C15", "100");
					FormsTests.TypeCell(form, "HHZ010_D_2_C16", "200");
					Assert.Equal(200m, ((DB.HHZ0102Row)db.HHZ0102.Select("C1=1", "C3")[0]).C16);
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				ListManager.FileName = listFile;
				File.Delete(copy);
			}
		}

		// 開いた画面のキー：表組の第1表はグリッドのセルに（再計算の後も）、贈与税の申告書（選択の後）は最初の入れるセルに。メモは文を残してカーソルをその後ろに
		[Fact]
		public void AFormOpenedOnItsGridOrOnComputedCellsTakesTheKeysAndTheMemoKeepsItsText()
		{
			using (var main = MainWindow.Start())
			{
				FormsTests.GoalCase(main);
				MainWindow.Open(main, "S01000_SHINK", "第1表");
				Application.DoEvents();
				var grid = FormsTests.Find<DataGridView>(main.ActiveMdiChild);
				// キーはグリッドの打てるセルに（№ などの入力できない列ではなく）
				Assert.True(grid.Focused && !grid.CurrentCell.ReadOnly);
				// ツールバーのツールの後もキーはグリッドに（窓のタブに移らない）
				MainWindow.Click(main, "再計算");
				Assert.True(grid.Focused);
				SelectTests.AddDonees(main, 1);
				MainWindow.OnNextModal(f => FormsTests.Choose(f, 0, 0));
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				Application.DoEvents();
				Assert.True(((Control)((FormMDIBase)main.ActiveMdiChild).Row.Editor).Focused);
				MainWindow.Data(main)["X_MEMO"].SC = "ab\r\ncd";
				MainWindow.Click(main, "メモ");
				Application.DoEvents();
				var memo = (laTextBox)((FormMDIBase)main.ActiveMdiChild).Row.Editor;
				// Nothing is selected and the caret sits after the last character: SelectionLength
				// 0, SelectionStart equal to TextLength.
				Assert.Equal(new[] { 0, memo.TextLength }, new[] { memo.SelectionLength, memo.SelectionStart });
				Assert.True(memo.Focused);
			}
		}

		// 贈与税の申告書 第一表（新しい受贈者の申告書。C101・C111 は上書計算で、打った値は上書入力で残る）：C101 で Enter は値を書いて C111 へ
		// （一般の一覧に C101 が無い）、C111 の次は計算のセルだけなのでそこに留まって値を書く、Shift+Tab は一般の一覧の最後の C128 へ
		[Fact]
		public void EnterAndTabLeaveC101AndWriteTheTypedValue()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				SelectTests.AddDonees(main, 1);
				MainWindow.OnNextModal(f => FormsTests.Choose(f, 0, 0));
				MainWindow.Open(main, "Z00000_ZOUYO", "贈与税の申告書");
				var form = (FormMDIBase)main.ActiveMdiChild;
				var db = (DB)MainWindow.Data(main).T;
				// Each step types into whichever cell holds the editor and presses the key:
				// 5000000 into C101 and Enter goes to C111, 3000000 into C111 and Enter stays
				// there, then Shift+Tab goes to C128.
				foreach (var step in new[] { new object[] { "5000000", Keys.Enter, "KSA010_D_1_C111" }, new object[] { "3000000", Keys.Enter, "KSA010_D_1_C111" },
					new object[] { "3000000", Keys.Tab | Keys.Shift, "KSA010_D_3_C128" } })
				{
					((Control)form.Row.Editor).Text = (string)step[0];
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(form.Row.Editor, new object[] { new KeyEventArgs((Keys)step[1]) });
					Assert.Equal(step[2], ((IInputCompo)form.Row.Editor).GetFldNo());
				}
				Assert.Equal(new[] { 5000000m, 3000000m }, new[] { db.KSA0101[0].C101, db.KSA0101[0].C111 });
				MainWindow.Data(main).Modified = false;
			}
		}

		// ツールの開いた窓（保存のファイルの選択・バージョン情報）が閉じた後も、キーは前の画面のセルに。
		// 開いた案件の基本情報で、最初のセル（データ名）をツールバーの切り取りで空にすると、出たときに空で書かれる
		[Fact]
		public void TheKeysComeBackAfterADialogAndACutInTheFirstCellIsWritten()
		{
			string file = Path.Combine(Path.GetTempPath(), System.Guid.NewGuid().ToString("N") + ".xml");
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
					// Cut empties the name through the toolbar; Tab then leaves the cell, which
					// writes the empty string and marks the data modified.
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
