/*
 * Drives the main window end to end through its toolbar, menus, tree and modal dialogs, one xUnit
 * fact per user scenario. Each test starts a window with MainWindow.Start, clicks tools by their
 * key, and checks the case through MainWindow.Data or the tables it exposes. Dialogs are answered
 * by handlers given to MainWindow.OnNextModal before the click that raises them, because that
 * click returns only once the modal dialog has closed. SaveFileDialogAnswer and Answer build such
 * handlers. Tests that touch temp files or the shared configuration put them back in finally
 * blocks.
 */
using System;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>
	/// Tests in one xUnit collection never run in parallel. That matters here because
	/// Application.OpenForms and the configuration from ConfigManager.GetInstance are shared by the
	/// whole process.
	/// </summary>
	[Collection("WinForms")]
	public class ProgramTests
	{
		/// <summary>保存先を選ぶ画面（SaveFileDialog）でファイル名を打って保存を押す</summary>
		internal static void SaveFileDialogAnswer(Form dialog_, string path_)
		{
			// Walks the whole control tree depth first, because the file name box can sit nested
			// inside other controls. Every editable DropDown-style combo box gets the path, and
			// DropDownList boxes are left alone.
			void Type(Control parent_)
			{
				foreach (Control c in parent_.Controls)
				{
					if (c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown) c.Text = path_;
					Type(c);
				}
			}
			// The path is written into the boxes before the accept button is clicked. If the
			// dialog has no AcceptButton, the cast yields null and PerformClick throws a
			// NullReferenceException.
			Type(dialog_);
			((Button)dialog_.AcceptButton).PerformClick();
		}

		/// <summary>
		/// IsDataAlive is checked on both sides of the new-case click, so the test fails if Start
		/// already loads data and also if the tool loads none.
		/// </summary>
		[Fact]
		public void TheMainWindowStartsAndMakesANewCase()
		{
			using (var main = MainWindow.Start())
			{
				Assert.False(MainWindow.Data(main).IsDataAlive);
				MainWindow.Click(main, "新規作成");
				Assert.True(MainWindow.Data(main).IsDataAlive);
				// 新しいデータは基本情報の画面を開く
				Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
			}
		}

		[Fact]
		public void ANewCaseIsTypedInSavedClosedAndOpenedAgain()
		{
			// A GUID name in the temp folder keeps runs apart. The finally block deletes the file
			// even when an assertion fails, and File.Delete does nothing when the file was never
			// written.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					// Save stays disabled for an untouched new case and must turn on only after a
					// field changes.
					Assert.False(main.Toolbars.Tools["保存"].SharedProps.Enabled);
					// 基本情報の所轄税務署の欄に打って、セルを出る
					Row row = ((FormMDIBase)main.ActiveMdiChild).Row;
					// MoveFieldNo puts the row's editor on the named field. The data is checked
					// only after ExecuteLeaveCell, as after a user leaves the cell.
					row.MoveFieldNo("X_ZEIMUSHOzeimushoNM");
					((TextBox)row.Editor).Text = "麹町";
					row.ExecuteLeaveCell();
					Assert.Equal("麹町", MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].S);
					Assert.True(main.Toolbars.Tools["保存"].SharedProps.Enabled);

					// 名前の無いデータは保存先を選んで保存する
					MainWindow.OnNextModal(f => SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					Assert.True(File.Exists(file));
					Assert.False(MainWindow.Data(main).Modified);

					MainWindow.Click(main, "データを閉じる");
					Assert.False(MainWindow.Data(main).IsDataAlive);
					// After the data is closed, the field may read null or empty; the ?? "" makes
					// both pass.
					Assert.Equal("", MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].S ?? "");

					// The handler sets IsFilePath to the saved file and closes FormOpen with OK,
					// as a user choosing that file would.
					MainWindow.OnNextModal(f => { ((FormOpen)f).IsFilePath = file; f.DialogResult = DialogResult.OK; });
					MainWindow.Click(main, "開く");
					// Reopening must bring back the typed value and the basic sheet, which shows
					// the saved file round-trips.
					Assert.Equal("麹町", MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].S);
					Assert.IsType<Table_HKIHON>(main.ActiveMdiChild);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		/// <summary>次に出るメッセージで text_ のボタンを押す（then_ はその次の画面への用意）</summary>
		static void Answer(string text_, Action then_ = null)
		{
			// Only the form's direct child controls are searched, so a button nested in a panel is
			// never clicked. then_ runs after the click inside the same handler, so a second
			// OnNextModal registered there targets the dialog that follows the message, not the
			// message itself.
			MainWindow.OnNextModal(f =>
			{
				foreach (Control c in f.Controls)
					if (c is Button && c.Text == text_) ((Button)c).PerformClick();
				then_?.Invoke();
			});
		}

		[Fact]
		public void ClosingAChangedCaseAsksToSaveIt()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].SC = "麹町";

				// キャンセル：データも親画面も開いたまま
				Answer("キャンセル");
				// Cancel on both the close-data prompt and the close-window prompt must leave
				// everything as it was: data still live and window still visible.
				MainWindow.Click(main, "データを閉じる");
				Assert.True(MainWindow.Data(main).IsDataAlive);
				Answer("キャンセル");
				MainWindow.Click(main, "閉じる");
				Assert.True(main.Visible);

				// はい：名前の無いデータは保存先を選んで保存してから閉じる
				string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
				// Yes on a case without a name leads to a save-file dialog. Its handler is chained
				// through then_ so it catches that second dialog.
				Answer("はい", () => MainWindow.OnNextModal(f => SaveFileDialogAnswer(f, file)));
				MainWindow.Click(main, "データを閉じる");
				Assert.False(MainWindow.Data(main).IsDataAlive);
				Assert.Contains("麹町", File.ReadAllText(file));
				File.Delete(file);

				// いいえ：保存しないで閉じる
				MainWindow.Click(main, "新規作成");
				MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].SC = "麹町";
				// No closes without saving, and closing the main window disposes it, which the
				// final check relies on.
				Answer("いいえ");
				MainWindow.Click(main, "閉じる");
				Assert.True(main.IsDisposed);
			}
		}

		[Fact]
		public void AFormOpensFromTheTreeAndTheRecordToolsMoveBetweenHeirs()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				MainWindow.Open(main, "S01000_SHINK", "第1表");
				Assert.IsType<Table_S01000>(main.ActiveMdiChild);
				// The opened sheet must be an MDI child of this main window.
				Assert.Same(main, main.ActiveMdiChild.MdiParent);

				// 相続人の画面は選択画面で選んだ人を出し、次へ・前へ・データ一覧で人を替える
				var heirs = MainWindow.Data(main).DataSet.Tables["KSOZK11"];
				heirs.Rows.Add(0, 1, 1, 0m, null, "相続 花子");
				heirs.Rows.Add(1, 2, 2, 0m, null, "相続 一郎");
				// The heir-selection dialog is accepted as it stands, so the form opens on key 1.
				MainWindow.OnNextModal(f => ((Button)f.AcceptButton).PerformClick());
				MainWindow.Open(main, "KSOZK1_KIHON", "相続人");
				Assert.Equal(1, ((Table_KSOZK1)main.ActiveMdiChild).IsKey);
				MainWindow.Click(main, "T次へ");
				Assert.Equal(2, ((Table_KSOZK1)main.ActiveMdiChild).IsKey);
				// On the last heir the next tool is disabled.
				Assert.False(main.Toolbars.Tools["T次へ"].SharedProps.Enabled);
				MainWindow.Click(main, "T前へ");
				Assert.Equal(1, ((Table_KSOZK1)main.ActiveMdiChild).IsKey);

				// The data-list dialog's grid is moved to its second row and accepted, which
				// switches the form to key 2. The Single check proves the existing form was reused
				// and no second copy was opened.
				MainWindow.OnNextModal(f =>
				{
					var list = f.Controls.OfType<DataGridView>().First();
					list.CurrentCell = list.Rows[1].Cells[0];
					((Button)f.AcceptButton).PerformClick();
				});
				MainWindow.Click(main, "Tデータ一覧");
				Assert.Equal(2, ((Table_KSOZK1)main.ActiveMdiChild).IsKey);
				Assert.Single(main.MdiChildren.OfType<Table_KSOZK1>());
			}
		}

		[Fact]
		public void CutAndPasteMoveTextBetweenCells()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				Row row = ((FormMDIBase)main.ActiveMdiChild).Row;
				row.MoveFieldNo("X_ZEIMUSHOzeimushoNM");
				((TextBox)row.Editor).Text = "麹町";
				((TextBox)row.Editor).SelectAll();
				// All text is selected first so the cut takes the whole value. Leaving the cell
				// records the now empty field before the cursor moves to the second field, where
				// the paste goes in and is recorded by leaving again.
				MainWindow.Click(main, "切り取り");
				row.ExecuteLeaveCell();
				row.MoveFieldNo("X_ZEIRISHINM");
				MainWindow.Click(main, "貼り付け");
				row.ExecuteLeaveCell();
				Assert.Equal("", MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].S ?? "");
				Assert.Equal("麹町", MainWindow.Data(main)["X_ZEIRISHINM"].S);
			}
		}

		[Fact]
		public void TheRowToolsMoveInsertAndDeleteRowsOfTheAssetList()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				// Two asset rows are seeded with VIEWIDX, C1 and C3 all set to n, and labels 土地1
				// and 土地2.
				var assets = ((DB)MainWindow.Data(main).T).SZAIRI1;
				foreach (int n in new[] { 1, 2 })
				{
					var r = assets.NewSZAIRI1Row();
					r.VIEWIDX = n; r.C1 = n; r.C2 = 1; r.C3 = n; r.C111 = "土地" + n;
					assets.AddSZAIRI1Row(r);
				}
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				var meisai = (Rows)((FormMDIBase)main.ActiveMdiChild).Row;
				// list joins C111 of every row, sorted by the column given, using DataTable.Select
				// with an empty filter. For example, list("C3") on the two seeded rows reads
				// "土地1,土地2".
				Func<string, string> list = sort_ => string.Join(",", assets.Select("", sort_).Select(r => r["C111"]));

				// 1行目を下へ移して戻し、その前に空の行を入れて、その行を消す
				// （再計算が並べ直すと空の行は最後になるので、行は場所でなく中身で探す）
				// 移動のツールはカーソルの行が動けるほうだけ使える
				Func<string, bool> enabled = key_ => main.Toolbars.Tools[key_].SharedProps.Enabled;
				// With a row index, MoveFieldNo puts the cursor on that row's label cell. On the
				// first row only the move-down tool is usable.
				meisai.MoveFieldNo("SZAIRI_D_1_C111", 0);
				Assert.False(enabled("上へ移動"));
				Assert.True(enabled("下へ移動"));
				MainWindow.Click(main, "下へ移動");
				Assert.Equal("土地2,土地1", list("C3"));
				// The cursor follows the moved row, now in second place, so the tools flip: up on,
				// down off.
				Assert.Equal("土地1", meisai.DataRows[meisai.CurrentRowNum]["C111"]);
				Assert.True(enabled("上へ移動"));
				Assert.False(enabled("下へ移動"));
				MainWindow.Click(main, "上へ移動");
				Assert.Equal("土地1,土地2", list("C3"));
				MainWindow.Click(main, "行の挿入");
				// The inserted row has an empty label. Sorting by C111 puts the empty string
				// first, which proves the row exists wherever it landed.
				Assert.Equal(",土地1,土地2", list("C111"));
				meisai.MoveFieldNo("SZAIRI_D_1_C111", Array.FindIndex(meisai.DataRows, r => r["C111"].ToString() == ""));
				MainWindow.Click(main, "行の削除");
				// After the empty row is deleted, the two original rows are back in their first
				// order.
				Assert.Equal("土地1,土地2", list("C3"));
			}
		}

		[Fact]
		public void TheAssetListIsRenumberedByItsCalculationGroupAfterARowIsDeleted()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var assets = ((DB)MainWindow.Data(main).T).SZAIRI1;
				foreach (int n in new[] { 1, 2, 3 })
				{
					var r = assets.NewSZAIRI1Row();
					r.VIEWIDX = n; r.C1 = n; r.C2 = 1; r.C3 = n; r.C111 = "土地" + n;
					assets.AddSZAIRI1Row(r);
				}
				MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
				((Rows)((FormMDIBase)main.ActiveMdiChild).Row).MoveFieldNo("SZAIRI_D_1_C111", 0);
				// Three rows carry C3 values 1, 2 and 3. After the first is deleted, the
				// recalculation renumbers the other two, giving "1土地2,2土地3".
				MainWindow.Click(main, "行の削除");
				// 行の変更で計算群3（財産リストから）が計算し、財産の順番を振り直す
				Assert.Equal("1土地2,2土地3", string.Join(",", assets.Select("", "C3").Select(r => r["C3"] + r["C111"].ToString())));
			}
		}

		[Fact]
		public void TheRowToolsDeleteARowOfATableForm()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var rows = MainWindow.Data(main).DataSet.Tables["S090001"];
				foreach (int n in new[] { 1, 2 })
				{
					DataRow r = rows.NewRow();
					r["VIEWIDX"] = n;
					rows.Rows.Add(r);
				}
				MainWindow.Open(main, "S09000_SHINK", "第9表");
				// 表組の画面（第9表）の明細の行も、メニューの行の削除で消える
				int count = rows.Select().Length;
				MainWindow.Click(main, "行の削除");
				Assert.Equal(count - 1, rows.Select().Length);
			}
		}
		// 開始画面（起動時）と ファイル ＞ 最近開いたデータ：最近のデータを選ぶと開く
		[Fact]
		public void ARecentCaseOpensFromTheOpeningPageAndFromTheFileMenu()
		{
			// The configuration object is shared by every test. Its recent-file log is copied here
			// and restored in finally, so this test leaves the log as it found it.
			var setting = ConfigManager.GetInstance().Setting;
			var log = new System.Collections.Generic.List<string>(setting.OpenFileLog);
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// The case is written to disk through DataManager without any window. The log then
				// holds only that file, so it is the first entry of every recent list.
				var d = new DataManager { StorageForSave = new LambdaStorage(), DataSet = new DB() };
				d["X_ZEIMUSHOzeimushoNM"].S = "麹町";
				d.Save(file);
				setting.OpenFileLog.Clear();
				setting.OpenFileLog.Add(file);
				using (var main = new FormMain())
				{
					// IsStartPageShow is on only across Show and one DoEvents, while the start
					// page comes up and is answered by choosing the first list entry. It is turned
					// off again before anything else runs.
					setting.IsStartPageShow = true;
					MainWindow.OnNextModal(f =>
					{
						var list = f.Controls.OfType<ListBox>().First();
						list.SelectedIndex = 0;
						f.Controls.OfType<Button>().First(b => b.Text == "選んだデータを開く").PerformClick();
					});
					main.Show();
					Application.DoEvents();
					setting.IsStartPageShow = false;
					Assert.Equal(file, MainWindow.Data(main).FilePath);
					Assert.Equal("麹町", MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].S);

					MainWindow.Click(main, "データを閉じる");
					// The File menu and its recent-data submenu are dropped down before the list
					// is used, as they would be for a user.
					var fileMenu = (ToolStripMenuItem)main.MainMenuStrip.Items.Cast<ToolStripItem>().First(i => i.Text == "ファイル");
					fileMenu.ShowDropDown();
					fileMenu.DropDownItems.Cast<ToolStripItem>().OfType<ToolStripMenuItem>().First(i => i.Text == "最近開いたデータ").ShowDropDown();
					// 一覧の選ばれている行で Enter
					var recent = (UserControlDataList)typeof(FormMainBase).GetField("UCDataListRecentOpen", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
					typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
						.Invoke(recent.ultraGridDataList, new object[] { new KeyEventArgs(Keys.Return) });
					fileMenu.HideDropDown();
					Assert.Equal("麹町", MainWindow.Data(main)["X_ZEIMUSHOzeimushoNM"].S);
					// With the case open again, the close-data tool is enabled.
					Assert.True(main.Toolbars.Tools["データを閉じる"].SharedProps.Enabled);
				}
			}
			finally
			{
				// Runs whatever point the test reached: the start page is turned off, the old log
				// is restored and the temp file is removed.
				setting.IsStartPageShow = false;
				setting.OpenFileLog.Clear();
				setting.OpenFileLog.AddRange(log);
				File.Delete(file);
			}
		}

		// メモ（編集 ＞ メモ）に打ったメモは案件に入り、別名で保存したファイルに残る
		[Fact]
		public void AMemoIsKeptInTheCaseSavedUnderAnotherName()
		{
			var setting = ConfigManager.GetInstance().Setting;
			var log = new System.Collections.Generic.List<string>(setting.OpenFileLog);
			// other is the same temp name with "b" added before the extension, used as the target
			// of save-as.
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml"), other = file.Replace(".xml", "b.xml");
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					MainWindow.Click(main, "メモ");
					// 開いたメモの欄に（クリックせずに）打つ（保存がセルを出る）
					var memo = (TextBox)Assert.IsType<Table_MEMO>(main.ActiveMdiChild).Row.Editor;
					Application.DoEvents();
					// OnKeyPress is protected, so it is invoked by reflection to send one key as a
					// first keystroke would, before the full text is set.
					typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(memo, new object[] { new KeyPressEventArgs('遺') });
					memo.Text = "遺言書あり";
					MainWindow.OnNextModal(f => SaveFileDialogAnswer(f, file));
					MainWindow.Click(main, "保存");
					MainWindow.OnNextModal(f => SaveFileDialogAnswer(f, other));
					MainWindow.Click(main, "別名で保存する");
					// Save-as must move the case's FilePath to the new name and write the memo
					// into that file.
					Assert.Equal(other, MainWindow.Data(main).FilePath);
					Assert.Contains("遺言書あり", File.ReadAllText(other));
				}
			}
			finally
			{
				// Restores the recent-file log copied at the start, then removes both saved files.
				setting.OpenFileLog.Clear();
				setting.OpenFileLog.AddRange(log);
				File.Delete(file);
				File.Delete(other);
			}
		}

		// タブ表示は画面が開いていると切り替えない（SOZOKI055）。断った後も次のツールは動く
		[Fact]
		public void TheTabbedModeDoesNotChangeWhileFormsAreOpen()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				var tab = (Infragistics.Win.UltraWinToolbars.StateButtonTool)main.Toolbars.Tools["タブ表示"];
				bool refused = false;
				// The refusal message is recorded and dismissed through its AcceptButton, or
				// through its first button when there is none.
				MainWindow.OnNextModal(f => { refused = true; ((Button)f.AcceptButton ?? f.Controls.OfType<Button>().First()).PerformClick(); });
				tab.Checked = false;
				Application.DoEvents();
				Assert.True(refused);
				// The tab tool must still be checked after the refusal, and the memo click
				// afterwards shows the toolbar still works.
				Assert.True(tab.Checked);
				MainWindow.Click(main, "メモ");
				Assert.IsType<Table_MEMO>(main.ActiveMdiChild);
			}
		}

		// 財産リストは F5 でも、右クリックのメニューからでも開く
		[Fact]
		public void F5AndTheContextMenuOpenTheAssetList()
		{
			using (var main = MainWindow.Start())
			{
				MainWindow.Click(main, "新規作成");
				// The main window's protected OnKeyDown is invoked by reflection with F5. DoEvents
				// lets the asset list open before it is checked and closed.
				typeof(Control).GetMethod("OnKeyDown", BindingFlags.NonPublic | BindingFlags.Instance)
					.Invoke(main, new object[] { new KeyEventArgs(Keys.F5) });
				Application.DoEvents();
				Assert.IsType<Table_SZAIRI>(main.ActiveMdiChild).Close();
				// The context menu is a private field of FormMainBase, so it is read by
				// reflection. Its asset-list item must open the same form again.
				var menu = (ContextMenuStrip)typeof(FormMainBase).GetField("contextMenuStrip1", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
				menu.Items["財産リスト"].PerformClick();
				Application.DoEvents();
				Assert.IsType<Table_SZAIRI>(main.ActiveMdiChild);
			}
		}

		// デバッグのメニューは、設定ファイル（Config.setting）に IsDebugMode を書いて起動したときに出る
		[Fact]
		public void TheDebugMenuShowsWhenConfigSettingSaysDebugMode()
		{
			ConfigManager config = ConfigManager.GetInstance();
			ConfigSerializeClass kept = config.Setting;
			// The real configuration file is edited here. Its text, or null when it does not
			// exist, is kept and put back in finally, together with the in-memory Setting object.
			string file = kept.FileName, text = File.Exists(file) ? File.ReadAllText(file) : null;
			try
			{
				// The current settings are written first so the file exists before its text is
				// read and edited.
				kept.Save<ConfigSerializeClass>();
				File.WriteAllText(file, File.ReadAllText(file).Replace("<IsDebugMode>false</IsDebugMode>", "<IsDebugMode>true</IsDebugMode>"));
				// 設定はプログラムの起動で一度読む：新しい起動にする
				typeof(FormMainBase).GetField("isConfigLoaded", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
				MainWindow.OnNextModal(f => f.Close());  // 連動の DLL はテストホストの横には無い（起動時の読込）
				using (var main = MainWindow.Start())
				{
					var debug = (Infragistics.Win.UltraWinToolbars.PopupMenuTool)main.Toolbars.Tools["デバッグ"];
					// The debug popup must be visible and must contain the accounting-link tool.
					Assert.True(debug.SharedProps.Visible);
					Assert.True(debug.Tools.Exists("会計データ連動"));
				}
			}
			finally
			{
				config.Setting = kept;
				// A null text means there was no file before the test, so the file is deleted
				// instead of rewritten.
				if (text == null) File.Delete(file); else File.WriteAllText(file, text);
			}
		}
	}
}
