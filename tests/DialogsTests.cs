/*
 * Drives the main window's menu dialogs from start to finish against cases saved in a temporary
 * folder made for each test. A test saves a case with NewCase, starts the main window with Start,
 * queues a handler for the dialog it expects with On, then clicks the menu tool. The click blocks
 * while the dialog is modal, so the handler runs from a timer tick inside that modal loop. Results
 * are checked by reloading the case with Open or by reading the log and setting files written.
 * Dispose stops leftover timers, resets the shared setting singleton and removes the folder, so no
 * state passes to the next test.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinLog;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>メインメニューのダイアログを、親画面のツールから動かす</summary>
	[Collection("WinForms")]
	public class DialogsTests : IDisposable
	{
		/// <summary>
		/// xUnit builds a new instance for each test, so each test gets its own random folder; all
		/// case, backup, log and setting files of the test live under it.
		/// </summary>
		readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
		/// <summary>
		/// The process-wide setting object; tests change it directly, and Dispose resets it through
		/// the same singleton.
		/// </summary>
		readonly ConfigSerializeClass setting = ConfigManager.GetInstance().Setting;
		/// <summary>
		/// Every timer made by On, kept so Dispose can stop those whose dialog never appeared and
		/// would otherwise keep ticking into later tests.
		/// </summary>
		readonly List<Timer> timers = new List<Timer>();

		public DialogsTests()
		{
			// Redirects where settings are saved, so an option saved during a test is written to,
			// and read back from, the temporary folder.
			setting.FileName = Path.Combine(dir, "Config.setting");
		}

		public void Dispose()
		{
			// 出なかった画面を待つタイマーは止める。設定は初めの状態に戻す（設定ファイルは書かない）
			timers.ForEach(t => t.Dispose());
			ConfigManager.GetInstance().SettingReset();
			// Recursive, so the data, backup and log subfolders made by the tests are removed too.
			Directory.Delete(dir, true);
		}

		/// <summary>
		/// Saves a minimal case holding only a number and the data-input status, and returns its
		/// path under dir/data. CreateDirectory does nothing when the folder exists, so all cases
		/// of one test share that folder. A caller that needs typed tables passes its own DataSet,
		/// which is saved with the rest.
		/// </summary>
		string NewCase(string name, string number, DataSet data = null)
		{
			// The same storage type is used for loading in Open, so a file written here reads back
			// there.
			var d = new DataManager { StorageForSave = new LambdaStorage(), DataSet = data ?? new DataSet("DB") };
			d["X_Number"].S = number;
			d["X_STATUS"].S = DataStatusType.データ入力中.ToString();
			string file = Path.Combine(Directory.CreateDirectory(Path.Combine(dir, "data")).FullName, name);
			d.Save(file);
			return file;
		}

		/// <summary>
		/// Reads a saved case into a fresh manager; passing a typed DB lets the caller cast T and
		/// read its typed tables, as the tax accountant test does.
		/// </summary>
		static DataManager Open(string file, DataSet data = null)
		{
			var d = new DataManager { StorageForLoad = new LambdaStorage(), DataSet = data ?? new DataSet() };
			d.Load(file, null);
			return d;
		}

		/// <summary>親画面を出す。データのフォルダは最近開いたデータのフォルダ（file_ のフォルダ）</summary>
		FormMain Start(string file_)
		{
			setting.OpenFileLogAdd(file_);
			return MainWindow.Start();
		}

		/// <summary>次に出る T の画面（いちばん上のもの）に act_ をする</summary>
		void On<T>(Action<T> act_) where T : Form
		{
			// A Windows Forms timer ticks on the UI thread, and a dialog's modal loop keeps
			// dispatching its ticks, so polling every 100 ms reaches a dialog that a blocking
			// click has shown.
			var timer = new Timer { Interval = 100 };
			timers.Add(timer);
			timer.Tick += (s, e) =>
			{
				// Takes the last visible modal form of type T in OpenForms, so with On<Form> a
				// message box opened over a dialog is chosen rather than the dialog under it;
				// until one appears the tick just returns.
				T top = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && f.Modal);
				if (top == null) return;
				// The timer is disposed before act_ runs, because act_ often opens another modal
				// dialog whose loop would keep ticking and run act_ a second time.
				timer.Dispose();
				act_(top);
			};
			timer.Start();
		}

		static void Press(Form form_, string text_)
		{
			// Searches the whole control tree; First throws when no button has exactly that text.
			GetAll(form_).OfType<Button>().First(b => b.Text == text_).PerformClick();
		}

		static IEnumerable<Control> GetAll(Control c_)
		{
			// Depth first, each control before its children, so buttons inside panels and group
			// boxes are found too.
			foreach (Control c in c_.Controls) { yield return c; foreach (Control d in GetAll(c)) yield return d; }
		}

		/// <summary>バックアップ・リストアの画面で、元のフォルダのデータを全て選んで実行する</summary>
		void CopyAll(FormBackup form_)
		{
			// Each handler is queued before the press that shows its dialog, since Press does not
			// return until that dialog closes: the search dialog picks every case of the source
			// folder, and the log window shown after running is closed.
			On<FormSearch>(s => { s.DataList.CheckAll(true); Press(s, "OK"); });
			Press(form_, "データ選択...");
			On<FormBackupLog>(log => log.Close());
			Press(form_, "実行");
		}

		[Fact]
		public void ACaseIsBackedUpThenRestoredAndBothAreLogged()
		{
			string file = NewCase("case1.xml", "0001"), backup = Directory.CreateDirectory(Path.Combine(dir, "backup")).FullName;
			// The backup log file is shared, so it is removed first; entries 0 and 1 read later
			// are then the backup and restore of this test.
			File.Delete(FormBackupLog.LogFileName);
			setting.ReplaceType = BackupType.上書きしない;
			string myLog = Directory.CreateDirectory(Path.Combine(dir, "mylog")).FullName;
			// Sends the personal-number log to the mylog folder; it is set back to null before the
			// asserts, so a failing assert cannot leave it installed.
			MahoujinLogControl.IsMahoujinLogControl = new MahoujinLogControl(false, SozokMyNumberLog.ZEIHO_SOZOK, "31") { IsMyNumberFolderPath = myLog };
			using (var main = Start(file))
			{
				On<FormBackup>(f => { f.DestFolder = backup; CopyAll(f); });
				MainWindow.Click(main, "バックアップ");
				// With the original case removed, the number read at the end can only come from
				// the restored copy.
				File.Delete(file);
				// リストアは、データのフォルダへ戻す
				On<FormBackup>(f => { f.SrcFolder = backup; CopyAll(f); });
				MainWindow.Click(main, "リストア");
			}
			Assert.Equal("0001", Open(file)["X_Number"].S);
			BackupDB log = FormBackupLog.ReadLogFile();
			File.Delete(FormBackupLog.LogFileName);
			Assert.Equal(new[] { "バックアップしました", "リストアしました" }, new[] { log.LOGLST[0].RESULT, log.LOGLST[1].RESULT });
			// マイナンバーのログにも、バックアップとリストアがそのデータの行を持って残る
			string mine = string.Concat(Directory.GetFiles(myLog, "*.csv", SearchOption.AllDirectories).Select(File.ReadAllText));
			MahoujinLogControl.IsMahoujinLogControl = null;
			Assert.Contains(",301,初期設定＿バックアップ実施,", mine);
			Assert.Contains(",302,初期設定＿リストア実施,", mine);
			// The restore row carries the result text, the tax kind, the case number and the file
			// name of the restored case.
			Assert.Contains("リストアしました,相続税,0001,,case1.xml", mine);
		}

		[Fact]
		public void ACaseIsDeleted()
		{
			string file = NewCase("a.xml", "1");
			using (var main = Start(file))
			{
				// The confirmation box appears only when 削除 is pressed, so its handler is queued
				// inside the FormDelete handler just before that press; setting DialogResult to
				// Yes closes it as if Yes were clicked.
				On<FormDelete>(f => { f.DataList.CheckAll(true); On<Form>(msg => msg.DialogResult = DialogResult.Yes); Press(f, "削除"); });
				MainWindow.Click(main, "削除");
			}
			Assert.False(File.Exists(file));
		}

		[Fact]
		public void AStatusChangeIsSavedInTheCase()
		{
			string file = NewCase("a.xml", "1");
			using (var main = Start(file))
			{
				On<FormStatusEdit>(f => { f.DataList.CheckAll(true); f.Status = DataStatusType.確認中; Press(f, "変更"); });
				MainWindow.Click(main, "ステータス変更");
			}
			Assert.Equal("確認中", Open(file)["X_STATUS"].S);
		}

		[Fact]
		public void TheTaxAccountantOfTheChosenCasesIsChanged()
		{
			// 相続人が一人の案件：その代理権限証書と33条の2の書面には、計算が税理士名を写す
			var db = new DB();
			var heir = db.KSOZK11.NewKSOZK11Row(); heir.C1 = 1; heir.C2 = 10; db.KSOZK11.AddKSOZK11Row(heir);
			// The tax accountant master file lies outside the temporary folder, so its content is
			// kept here and put back, or the file removed, in the finally block.
			string file = NewCase("a.xml", "1", db), master = FormZeirishiMaster.MasterFileName;
			string saved = File.Exists(master) ? File.ReadAllText(master) : null;
			try
			{
				using (var main = Start(file))
				{
					// The bulk change shows the case search first and then the master dialog; both
					// handlers are queued up front, and each timer waits for its own form type.
					On<FormSearch>(s => { s.DataList.CheckAll(true); Press(s, "OK"); });
					On<FormZeirishiMaster>(m =>
					{
						Press(m, "新規");
						// The name box is the second TextBox among the master form's direct
						// children, so this depends on the order of its controls.
						m.Controls.OfType<TextBox>().ElementAt(1).Text = "税理 花子";
						Press(m, "登録");
						// Pressing OK opens a further modal message, which this handler closes.
						On<Form>(msg => msg.Close());
						Press(m, "OK");
					});
					MainWindow.Click(main, "税理士基本情報一括変更");
				}
				Assert.Equal("税理 花子", Open(file)["X_ZEIRISHINM"].S);
				// Loaded into a typed DB so the heir-related tables can be read; each has a row
				// from the calculation because of the single heir set up above.
				var changed = (DB)Open(file, new DB()).T;
				Assert.Equal("税理 花子", changed.KZDIRS1[0].C15);
				Assert.Equal("税理 花子", changed.KZTPS11[0].C28);
			}
			finally
			{
				if (saved == null) File.Delete(master); else File.WriteAllText(master, saved);
			}
		}

		[Fact]
		public void AnOptionSavedIsReadAtTheNextStart()
		{
			using (var main = MainWindow.Start())
			{
				// 321 differs from the default, so reading it back proves the option was saved.
				On<FormOptionSetting>(f => { f.BackupLogMaxCount = 321; Press(f, "OK"); });
				MainWindow.Click(main, "設定");
				MainWindow.Click(main, "新規作成");
				On<DialogInjiSettei>(f => { f.InjiSettei.ckS01000_Page.Checked = true; Press(f, "OK"); });
				MainWindow.Click(main, "印字設定");
			}
			// A new instance loaded from the same file reads what the next start would read,
			// independent of the singleton held in memory.
			var next = new ConfigSerializeClass { FileName = setting.FileName };
			next.Load(ref next);
			Assert.Equal(321, next.BackupLogMaxCount);
			Assert.True(next.SozokSetting.IsS01000_T_P_2_1);
		}

		// 財産リストの細目（種類ごとのリスト）は項目の編集で直せ、足した細目がプルダウンに出る
		[Fact]
		public void AnEditedListItemShowsInTheDropDown()
		{
			string listFile = ListManager.FileName;
			// Points the lists at a copy in the temporary folder so the added item never changes
			// the shipped ListData.xml; the old path is restored in finally.
			ListManager.FileName = Path.Combine(dir, "ListData.xml");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListData.xml"), ListManager.FileName);
			try
			{
				using (var main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					var assets = ((DB)MainWindow.Data(main).T).SZAIRI1;
					// One asset on the first tab gives the list a row whose kind column can hold
					// the cursor.
					var r = assets.NewSZAIRI1Row(); r.VIEWIDX = 1; r.C1 = 1; r.C2 = 1; r.C3 = 1; assets.AddSZAIRI1Row(r);
					MainWindow.Open(main, "SZAIRI_SHINK", "財産リスト");
					var form = (FormMDIBase)main.ActiveMdiChild;
					((Hand.Fendevio.Lambda.Controls.Rows)form.Row).MoveFieldNo("SZAIRI_D_1_C101", 0);
					Assert.Equal(new[] { "　　 田", "　　 畑", "宅　　　　地", "山　　　　林", "その他の土地" }, ((ComboBox)form.Row.Editor).Items.Cast<string>());
					Assert.True(main.Toolbars.Tools["項目の編集"].SharedProps.Enabled);
					On<FormListEdit>(f => { f.AddItem("原　　　　野"); Press(f, "OK"); });
					MainWindow.Click(main, "項目の編集");
					((Hand.Fendevio.Lambda.Controls.Rows)form.Row).MoveFieldNo("SZAIRI_D_1_C101", 0);
					// Moving to the field again reloads the combo, and the added item comes last.
					Assert.Equal("原　　　　野", ((ComboBox)form.Row.Editor).Items.Cast<string>().Last());
				}
			}
			finally
			{
				ListManager.FileName = listFile;
			}
		}

		[Fact]
		public void TheListEditorKeepsItemsInUseAndFixedItems()
		{
			var d = new DataManager { DataSet = new DataSet("DB") };
			// The callback returns false for 使用中, which the editor treats as an item in use and
			// refuses to delete.
			d.listDeleteClickAfter = (D, field, item) => item != "使用中";
			using (var form = new FormListEdit(d, "TEST_EDIT_F", "L") { ListData = new[,] { { "土地", "1" }, { "使用中", "使用中" }, { "固定", "固定" } } })
			{
				form.NotDeleteItems = new List<string> { "固定" };
				// Index 1 is refused through the callback, index 2 because it is in
				// NotDeleteItems, which also blocks renaming it.
				Assert.False(form.DeleteItem(1));
				Assert.False(form.DeleteItem(2));
				Assert.False(form.ChangeItem(2, "x"));
				// Moving the fixed item up is allowed, giving 土地, 固定, 使用中, so the index 0 deleted
				// next is 土地.
				Assert.True(form.MoveItem(2, -1));
				Assert.True(form.DeleteItem(0));
				// Cast flattens the two-dimensional array row by row, text then value, so the two
				// remaining rows read as four strings.
				Assert.Equal(new[] { "固定", "固定", "使用中", "使用中" }, form.ListData.Cast<string>());
			}
		}

		[Fact]
		public void TheVersionAndSystemInfoShowAndGrantNoLicence()
		{
			string text = null, sysinfo = null;
			using (var main = MainWindow.Start())
			{
				On<FormVersionInfo>(f => { text = string.Join("", GetAll(f).OfType<TextBox>().Select(t => t.Text)); f.Close(); });
				MainWindow.Click(main, "バージョン情報");
				// システム情報：版と環境をメッセージに出す（WMI の無い環境でも）
				On<Form>(f => { sysinfo = string.Join("", GetAll(f).Select(c => c.Text)); f.Close(); });
				MainWindow.Click(main, "SystemInfo");
			}
			Assert.Contains("Sozoku31.exe", text);
			Assert.Contains(new LicenseDataManager().StatusText, text);
			Assert.Contains("Lambda.dll," + FormVersionInfo.LambdaDLLVersion, sysinfo);
		}

		[Fact]
		public void TheWindowSettingsAreReset()
		{
			// A backup log setting file is written first so the reset can be seen to delete it.
			File.WriteAllText(FormBackupLog.SettingFileName, "<FormBackupLog />");
			using (var main = Start(NewCase("a.xml", "1")))
			{
				setting.ColorIndex = Hand.Fendevio.Lambda.Controls.LaColorIndex.Aqua;
				MainWindow.Click(main, "画面設定の初期化");
			}
			// 設定は初めの値になり（最近開いたデータは残す）、設定ファイルはプログラムのフォルダに書く
			ConfigSerializeClass reset = ConfigManager.GetInstance().Setting;
			// The reset setting is read again from the singleton; its file is written in the
			// program folder and removed here at once.
			File.Delete(reset.FileName);
			Assert.Equal(Hand.Fendevio.Lambda.Controls.LaColorIndex.LightGray, reset.ColorIndex);
			// The recent list keeps the one case that Start recorded.
			Assert.Single(reset.OpenFileLog);
			Assert.False(File.Exists(FormBackupLog.SettingFileName));
		}
	}
}
