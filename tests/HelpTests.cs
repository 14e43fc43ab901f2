/*
 * Tests that drive the main window through its menu and toolbar clicks while WhileModal's timer
 * answers any modal dialog that opens, so a test never blocks on a dialog. The help test registers
 * a PDF reader stub in the registry and reads back the file the stub writes to check which manual
 * page was asked for. The accounting-link and debug-tool tests run inside InDebugMode, which sets
 * and then clears a shared configuration flag around the whole run. Each test clears the data's
 * Modified flag before the main window is disposed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCommon2;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Controls;
using Hand.Fendevio.Lambda.DataIntegration;
using Hand.Fendevio.Sozok31;
using Microsoft.Win32;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>ヘルプ（PDF マニュアル）、会計データ連動、デバッグ用のデータ作成</summary>
	[Collection("WinForms")]
	public class HelpTests
	{
		/// <summary>run_ の間、開いたモーダルの画面を act_ に渡す</summary>
		static void WhileModal(Action<Form> act_, Action run_)
		{
			var timer = new System.Windows.Forms.Timer { Interval = 200 };
			// The timer ticks on the UI thread inside the modal loop, so act_ runs there. Reverse
			// handles the most recently opened modal first, and ToArray copies the list because
			// closing a form changes OpenForms while it is being walked.
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToArray()) act_(f); };
			timer.Start();
			// Disposing the timer stops it, so later tests get no more ticks.
			try { run_(); } finally { timer.Dispose(); }
		}

		static T Find<T>(Control c_, string name_) where T : Control
		{
			// Searches all descendants and takes the first match; if nothing matches, indexing the
			// empty array throws.
			return (T)c_.Controls.Find(name_, true)[0];
		}

		static string Texts(Control c_)
		{
			// Recursive: the control's own text, then every descendant's text, joined by newlines,
			// so a dialog's message can be found wherever it sits.
			return c_.Text + "\n" + string.Join("\n", c_.Controls.Cast<Control>().Select(Texts));
		}

		[Fact]
		public void HelpFromTheMenuAndF1OpensTheManualAtTheFormsPage()
		{
			// この実行のレジストリと DDE のフォルダ（どちらも機械に一つ）を、他の実行と分ける
			string temp = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")), tmpdir = Environment.GetEnvironmentVariable("TMPDIR");
			Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", Path.Combine(temp, "registry"));
			Environment.SetEnvironmentVariable("TMPDIR", temp);
			// PDF の読み手の代わり（stubs/pdfreader）は、ShowHelp が探すところに登録して見つかる
			string reader = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pdfreader"), view = reader + ".view";
			const string appPath = @"SOFTWARE\Microsoft\Windows\CurrentVersion\App Paths\AcroRd32.exe", version = @"SOFTWARE\Adobe\Acrobat Reader\11.0";
			// Collects the text of every dialog. It is reset to null after each expected dialog,
			// so the final Assert.Null proves that no other dialog appeared.
			string shown = null;
			try
			{
				WhileModal(f => { shown += Texts(f); f.Close(); }, () =>
				{
					using (FormMain main = MainWindow.Start())
					{
						// マニュアル（白紙の代わり）は exe の横。ここの起動パスはテストホストなのでフルパスで渡す
						string manual = ShowHelp.pdfName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, ShowHelp.pdfName);
						// 読み手が見つからなければ、そう告げる
						MainWindow.Click(main, "目次");
						// This first click happens before any reader is registered.
						Assert.Contains("Adobe Readerが見つかりません", shown);
						shown = null;

						using (RegistryKey key = Registry.LocalMachine.CreateSubKey(appPath)) key.SetValue("", reader);
						Registry.LocalMachine.CreateSubKey(version + "\\InstallPath").Close();
						// The view file is deleted so the next assertion reads what this click
						// wrote, not an older result.
						File.Delete(view);
						MainWindow.Click(main, "目次");
						// The stub writes the manual path and the page, separated by a tab. The
						// table of contents asks for page 1.
						Assert.Equal(manual + "\t1", File.ReadAllText(view).TrimEnd());

						// 入力画面の欄で押した F1 は、その画面のページ（SozokHelp が決める）
						MainWindow.Click(main, "新規作成");
						Form form = main.ActiveMdiChild;
						Row row = ((FormMDIBase)form).Row;
						row.MoveFieldNo("X_ZEIMUSHOzeimushoNM");
						// 欄にキーを押したときのメッセージ（WM_KEYDOWN）を、メッセージループと同じに渡す
						Message f1 = Message.Create(((Control)row.Editor).Handle, 0x100, (IntPtr)Keys.F1, IntPtr.Zero);
						// PreProcessMessage returns true when it handles the key itself. Otherwise
						// the message goes to the protected WndProc, called through reflection as
						// the message loop would.
						if (!((Control)row.Editor).PreProcessMessage(ref f1))
							typeof(Control).GetMethod("WndProc", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(row.Editor, new object[] { f1 });
						// Lets queued messages run so the help request reaches the stub before the
						// view file is read.
						Application.DoEvents();
						// The form name holds two ids separated by '_'. They are passed with 0 to
						// GetHelpPage to get the page the F1 press should have asked for.
						string[] id = form.Name.Split('_');
						object page = typeof(FormMain).Assembly.GetType("Hand.Fendevio.Sozok31.SozokHelp").GetMethod("GetHelpPage", BindingFlags.NonPublic | BindingFlags.Static).Invoke(null, new object[] { id[0], id[1], 0 });
						Assert.Equal(manual + "\t" + page, File.ReadAllText(view).TrimEnd());
						MainWindow.Data(main).Modified = false;
					}
				});
			}
			finally
			{
				// With false, a key that does not exist causes no exception.
				Registry.LocalMachine.DeleteSubKeyTree(appPath, false);
				Registry.LocalMachine.DeleteSubKeyTree(version, false);
				Environment.SetEnvironmentVariable("TMPDIR", tmpdir);
				// 読み手（別のプロセス）はまだ DDE のフォルダに書いていることがある
				try { Directory.Delete(temp, true); } catch (IOException) { }
			}
			Assert.Null(shown);
		}

		/// <summary>会計データ連動・デバッグのツールはデバッグモードのときだけ：run_ の間デバッグモードにする</summary>
		static void InDebugMode(Action run_)
		{
			ConfigManager.GetInstance().Setting.IsDebugMode = true;
			// finally clears the flag even when run_ throws, so a failed test does not leave debug
			// mode on for the next.
			try { run_(); } finally { ConfigManager.GetInstance().Setting.IsDebugMode = false; }
		}

		[Fact]
		public void AccountingLinkFromTheMenuStoresTheCaseAndReadsItBack()
		{
			// A fresh user name each run keeps this run's stored case separate; its folder is
			// deleted after the run.
			string user = "u" + Guid.NewGuid().ToString("N"), refused = null;
			DataTable sort = null;
			bool logoutShown = false;
			InDebugMode(() => WhileModal(f =>
			{
				if (f.GetType().Name == "FormLogin")
				{
					Find<TextBox>(f, "textBoxUserID").Text = user;
					Find<TextBox>(f, "textBoxPassword").Text = "pw";
					Find<Button>(f, "buttonLogin").PerformClick();
					// The message from the first, refused login attempt is kept; the user is then
					// registered and logs in.
					refused = Find<Label>(f, "labelMessage").Text;
					Find<Button>(f, "buttonRegister").PerformClick();
					Find<Button>(f, "buttonLogin").PerformClick();
				}
				else if (f.GetType().Name == "FormDataList")
				{
					Find<Button>(f, "buttonUpload").PerformClick();
					// After the upload, the in-memory value is overwritten; the download must
					// bring back the uploaded value, which the assertion after the link checks.
					sort.Rows[0]["C2"] = "書換";
					Find<Button>(f, "buttonDownload").PerformClick();
				}
				else f.Close();  // 連動の DLL はテストホストの横には無い（起動時の読込）
			}, () =>
			{
				using (FormMain main = MainWindow.Start())
				{
					// 連動の DLL は exe（ここではテスト）の横にある
					var di = (DataIntegrationManager)typeof(FormMainBase).GetField("diManager", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(main);
					foreach (string field in new[] { "dicDllFileName", "dicDispDllFileName" })
					{
						FieldInfo fi = typeof(DataIntegrationManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
						// Each DLL file name is turned into a full path beside the test binaries,
						// then the assemblies are loaded again from there.
						fi.SetValue(di, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)fi.GetValue(di)));
					}
					di.LoadAssembly();
					MainWindow.Click(main, "新規作成");
					sort = MainWindow.Data(main).DataSet.Tables["15SORT1"];
					object value = sort.Rows[0]["C2"];
					MainWindow.Data(main).Modified = false;
					MainWindow.Click(main, "会計データ連動");
					// Read before Logout is clicked, while the link has left the user logged in.
					logoutShown = main.Toolbars.Toolbars["LogoutToolbar"].Visible;
					Assert.Equal(value, sort.Rows[0]["C2"]);
					// Reading the case back marks the data as modified.
					Assert.True(MainWindow.Data(main).Modified);
					MainWindow.Click(main, "Logout");
					Assert.False(main.Toolbars.Toolbars["LogoutToolbar"].Visible);
					MainWindow.Data(main).Modified = false;
				}
			}));
			Directory.Delete(Path.Combine(FendevioCommonConfigManager.GetInstance().CommonDirectory, "DataIntegrationForCloud", user), true);
			Assert.NotEmpty(refused);  // 登録していないアカウントは入れない
			Assert.True(logoutShown);
		}

		[Fact]
		public void DebugDataCreateFromTheMenuFillsAColumn()
		{
			DataTable heirs = null;
			bool done = false;
			InDebugMode(() => WhileModal(form =>
			{
				if (!(form is DebugDataCreateForm)) form.Close();  // 「処理完了」、起動時の連動 DLL の読込
				else if (done) form.Close();
				else
				{
					// Set before the click, so the form is only filled once; on any later tick it
					// is closed.
					done = true;
					Find<ComboBox>(form, "comboBox1").SelectedItem = "KSOZK11";
					Find<ComboBox>(form, "comboBox2").SelectedItem = "C10";
					Find<TextBox>(form, "textBox1").Text = "相続人{0}";
					// Three rows are filled from the format "相続人{0}", giving 相続人1 to 相続人3, which
					// the final assertion checks.
					Find<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(form, "ultraNumericEditor1").Value = 3;
					form.BeginInvoke(new Action(Find<Button>(form, "button1").PerformClick));  // タイマーの外で（「処理完了」を閉じられるように）
				}
			}, () =>
			{
				using (FormMain main = MainWindow.Start())
				{
					MainWindow.Click(main, "新規作成");
					heirs = MainWindow.Data(main).DataSet.Tables["KSOZK11"];
					MainWindow.Click(main, "ＤＢデータ作成");
					MainWindow.Data(main).Modified = false;
				}
			}));
			Assert.Equal(new object[] { "相続人1", "相続人2", "相続人3" }, heirs.Rows.Cast<DataRow>().Select(r => r["C10"]).ToArray());
		}

		[Fact]
		public void DebugWindowsFromTheMenuShowTheActiveRowAndTheEventLog()
		{
			InDebugMode(() => WhileModal(f => f.Close(), () =>
			{
				using (FormMain main = MainWindow.Start())
				{
					// The debug tool is shown only because InDebugMode is on.
					Assert.True(main.Toolbars.Tools["デバッグ"].SharedProps.Visible);
					MainWindow.Click(main, "新規作成");
					MainWindow.Click(main, "RowDataMonitor");
					MainWindow.Click(main, "デバッグ画面");
					MainWindow.Click(main, "再計算");  // 押したツールは記録に残る
					// Single throws unless exactly one window of each kind is open.
					using (Form monitor = Application.OpenForms.OfType<Hand.Fendevio.Sozok31.FormDebug.RowDebugForm>().Single())
					using (Form log = Application.OpenForms.OfType<Hand.Fendevio.Sozok31.FormDebug.FormDebug>().Single())
					{
						Assert.StartsWith(main.ActiveMdiChild.Text, monitor.Controls.OfType<Label>().Single().Text);
						// The log line ends with the handler name and the key of the tool that was
						// clicked.
						Assert.Contains(log.Controls.OfType<ListBox>().Single().Items.Cast<string>(), s => s.EndsWith("ultraToolbarsManager1_ToolClick  -  再計算"));
					}
					MainWindow.Data(main).Modified = false;
				}
			}));
		}
	}
}
