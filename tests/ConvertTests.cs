/*
 * Drives import, export and sub-forms from the main window, and loads older files directly. The
 * division-sheet test types rows, writes them out as CSV through the text-output dialog,
 * overwrites the grid, and reads the file back with data import. A Theory checks that each sheet's
 * own tool opens the expected sub-form. Other tests check schema defaults for absent columns and
 * the import-range dialog writing choices back into WUKETB1. TypeRow and FindControl are the
 * helpers that edit grid cells and search control trees.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class ConvertTests
	{
		[Fact]
		public void TheDivisionSheetIsWrittenOutAndTakenBackInFromItsMenu()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					MainWindow.Open(main, "ISANBU_OTHER", "遺産分割シート");
					// 一覧（財産・価額・取得者）に2行、手数料一覧に1行を入力する
					var sheet = (FormMDIBaseTable)main.ActiveMdiChild;
					DataGridView list = FindControl<DataGridView>(sheet);
					TypeRow(list, 0, "土地", "30000000", "太郎");
					// The comma and the quotes in this value check that CSV quoting survives the
					// round trip.
					TypeRow(list, 1, "預金, \"普通\"", "1500000", "次郎");
					sheet.IsSelectTab = 1;
					Application.DoEvents();
					// After switching to tab 1, the fee grid is the first control of the second
					// page of the tab control two parents above the list.
					DataGridView fees = (DataGridView)((TabControl)list.Parent.Parent).TabPages[1].Controls[0];
					TypeRow(fees, 0, "登記手数料", "50000");
					Assert.True(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					DataSet ds = MainWindow.Data(main).DataSet;

					// テキスト出力：出力先とファイル名を入れて OK、出力した旨のメッセージを閉じる
					MainWindow.OnNextModal(f =>
					{
						// The first text box found takes the folder. The name box is found by its
						// default text "遺産分割シート.csv".
						FindControl<TextBox>(f).Text = dir;
						FindControl<TextBox>(f, "遺産分割シート.csv").Text = "bunkatsu.csv";
						// The timer polls every 200 ms for another visible modal form, which is
						// the completion message. It presses that form's first button and disposes
						// itself on the first hit.
						var message = new Timer { Interval = 200 };
						message.Tick += (s, e) =>
						{
							foreach (Form m in Application.OpenForms)
								if (m.Modal && m.Visible && m != f) { message.Dispose(); FindControl<Button>(m).PerformClick(); return; }
						};
						message.Start();
						// The accept press is posted with BeginInvoke, so it runs from the message
						// loop after this handler returns instead of inside it.
						f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
					});
					MainWindow.Click(main, "Tテキスト出力");
					string file = Path.Combine(dir, "bunkatsu.csv");

					// 入力を消してから、データ受入でそのファイルを選ぶと、入力した行（空の行は書かれない）が表の先頭に戻る
					TypeRow(fees, 0, "", "0");
					// The fee row and list row 0 are blanked, and row 1 gets other text, so the
					// values checked after import can only come from the file.
					sheet.IsSelectTab = 0;
					TypeRow(list, 0, "", "0", "");
					TypeRow(list, 1, "消える", "1", "");
					MainWindow.OnNextModal(f =>
					{
						FindControl<TextBox>(f).Text = file;
						((Button)f.AcceptButton).PerformClick();
					});
					MainWindow.Click(main, "Tデータ受入");
					Assert.Equal(new object[] { "土地", 30000000m, "太郎", "預金, \"普通\"", 1500000m, "次郎" },
						list.Rows.Cast<DataGridViewRow>().Take(2).SelectMany(r => new[] { r.Cells["C1"].Value, r.Cells["C2"].Value, r.Cells["C3"].Value }).ToArray());
					// The filter C1 <> '' skips blank rows, leaving just the imported fee.
					Assert.Equal(new object[] { "登記手数料", 50000m }, ds.Tables["ISANBU2"].Select("C1 <> ''").SelectMany(r => new[] { r["C1"], r["C2"] }).ToArray());

					// 知らない表のファイルは受け入れず、表は変わらない
					File.WriteAllText(file, "ZZZ\r\nC1\r\n1\r\n", FormTextOut.TextEncoding);
					// The file's first line names a table the case does not have. It is written in
					// the same encoding text output uses, so only the table name differs.
					Assert.Throws<LambdaException>(() => FormTextIN.InputText(MainWindow.Data(main), file));
					// Still two non-blank rows: the failed import left ISANBU1 as it was.
					Assert.Equal(2, ds.Tables["ISANBU1"].Select("C1 <> ''").Length);

					// 行の削除（メイン画面の行の編集）：カーソルの行が消え、後ろの行が上がる
					list.CurrentCell = list.Rows[0].Cells["C1"];
					MainWindow.Click(main, "行の削除");
					// Deleting row 0 (土地) moves the deposit row up into position 0.
					Assert.Equal("預金, \"普通\"", list.Rows[0].Cells["C1"].Value);
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		// グリッドの行 row_ の入力欄（C1, C2, …）に順に入力する
		static void TypeRow(DataGridView grid_, int row_, params string[] texts_)
		{
			for (int i = 0; i < texts_.Length; i++)
			{
				// Columns are named C1, C2 and so on, so text i goes to column "C" + (i + 1).
				// BeginEdit(true) must return true, meaning the cell really entered edit mode
				// before its text is set and committed.
				grid_.CurrentCell = grid_.Rows[row_].Cells["C" + (i + 1)];
				Assert.True(grid_.BeginEdit(true));
				grid_.EditingControl.Text = texts_[i];
				grid_.EndEdit();
			}
		}

		[Theory]
		[InlineData("S050F0_SHINK", "Tテキスト出力", typeof(Hand.Fendevio.Sozok31.FormSub.Table_S05FHO))]
		[InlineData("S12000_SHINK", "Tデータ受入", typeof(Hand.Fendevio.Sozok31.FormSelectSub.FormS12000Select1))]
		[InlineData("S084F1_SHINK", "Tデータ受入", typeof(Hand.Fendevio.Sozok31.FormSelectSub.FormS084F0Select1))]
		[InlineData("S08500_SHINK", "Tテキスト出力", typeof(Hand.Fendevio.Sozok31.FormSelect.FormNinteiIryoHojinSelect))]
		[InlineData("SZAIRI_SHINK", "Tデータ受入", typeof(FormUkeire))]
		[InlineData("CRZ310_OTHER", "Tデータ受入", typeof(FormUkeireQuestion))]
		public void ASheetsOwnToolOpensItsSubForm(string form_, string tool_, Type sub_)
		{
			// 相続税の総額・特例農地選択・特例施業対象山林の転記・認定医療法人・データ受入は、その帳票のツールで画面を出す
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				// The form name serves as both the key and the caption when opening.
				MainWindow.Open(main, form_, form_);
				Type shown = null;
				// The handler records the sub-form's type and closes it with Cancel, so the case
				// is left unchanged and the sheet should stay active.
				MainWindow.OnNextModal(f => { shown = f.GetType(); f.DialogResult = DialogResult.Cancel; f.Close(); });
				MainWindow.Click(main, tool_);
				Assert.Equal(sub_, shown);
				Assert.Equal(form_, main.ActiveMdiChild.Name);
				MainWindow.Data(main).Modified = false;
			}
		}

		[Fact]
		public void ColumnsMissingFromAnOlderCaseFileReadAsTheSchemaDefaults()
		{
			var ds = new DataSet("DB");
			var t = ds.Tables.Add("SZAIRI1");
			t.Columns.Add("C1", typeof(int));
			// The file holds only C1 = 4, so every other column must come from the schema.
			t.Rows.Add(4);
			var old = new DataManager { Version = "2.0", StorageForSave = new LambdaStorage() };
			old.DataSet = ds;
			string file = Path.GetTempFileName();
			try
			{
				old.Save(file);
				var d = new DataManager { Version = "3.0", StorageForLoad = new LambdaStorage() };
				d.DataSet = new DB();
				// Columns absent from the file read back as the schema defaults: an empty string
				// for C101 and 0 for C121.
				d.Load(file, null);

				DB.SZAIRI1Row row = ((DB)d.T).SZAIRI1[0];
				Assert.Equal(4, row.C1);
				Assert.Equal("", row.C101);
				Assert.Equal(0m, row.C121);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void TheImportRangeDialogShowsTheChosenKindsAndWritesBackOnOK()
		{
			var d = new DataManager();
			d.DataSet = new DB();
			DB.WUKETB1DataTable work = ((DB)d.T).WUKETB1;
			// Each array is C104, C102, C103, C1. Kind 1 has two rows, neither chosen; kind 9 has
			// two rows, the first of them chosen.
			foreach (var r in new[] { new object[] { 1, 10, 101, false }, new object[] { 1, 20, 102, false }, new object[] { 9, 5, 201, true }, new object[] { 9, 6, 202, false } })
			{
				DB.WUKETB1Row row = work.NewWUKETB1Row();
				row.C104 = (int)r[0]; row.C102 = (int)r[1]; row.C103 = (int)r[2]; row.C1 = (bool)r[3]; row.C3 = "所在";
				work.AddWUKETB1Row(row);
			}
			var kinds = new bool[11];
			kinds[0] = true;
			kinds[8] = true;
			using (var form = new FormUkeireHani(d, kinds))
			{
				form.Show();
				// 選んだ種類（土地等・預金）のタブだけ
				var tabs = FindControl<Infragistics.Win.UltraWinTabControl.UltraTabControl>(form);
				Assert.Equal(new[] { "土地等", "預金" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
				Assert.Equal(2, form.ultraGrid_Toti.Rows.Count);
				// After OK, rows sorted by C104 then C102 read true, true, true, false. Both kind
				// 1 rows are now chosen, and the kind 9 rows keep their original true and false.
				FindControl<Button>(form, "OK").PerformClick();
			}
			// 土地等は受け入れる行が無かったので全て、預金は選んであった行だけ
			Assert.Equal(new[] { true, true, true, false }, work.Select("", "C104,C102").Cast<DB.WUKETB1Row>().Select(r => r.C1).ToArray());
		}

		/// <summary>
		/// Searches depth-first in Controls order and returns the first control of type T whose
		/// text matches (any text when text_ is null), or null if none does.
		/// </summary>
		static T FindControl<T>(Control parent_, string text_ = null) where T : Control
		{
			foreach (Control c in parent_.Controls)
			{
				if (c is T && (text_ == null || c.Text == text_)) return (T)c;
				T found = FindControl<T>(c, text_);
				if (found != null) return found;
			}
			return null;
		}
	}
}
