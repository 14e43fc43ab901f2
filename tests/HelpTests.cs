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
using Infragistics.Win.UltraWinToolbars;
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
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).Reverse().ToArray()) act_(f); };
			timer.Start();
			try { run_(); } finally { timer.Dispose(); }
		}

		static T Find<T>(Control c_, string name_) where T : Control
		{
			return (T)c_.Controls.Find(name_, true)[0];
		}

		static string Texts(Control c_)
		{
			return c_.Text + "\n" + string.Join("\n", c_.Controls.Cast<Control>().Select(Texts));
		}

		[Fact]
		public void HelpPageAndManual()
		{
			// FormMain.GetPasswordDialogHelpPage → SozokHelp.GetHelpPage（知らない名前は 0 = 目次）
			MethodInfo page = typeof(Hand.Fendevio.Sozok31.DB).Assembly.GetType("Hand.Fendevio.Sozok31.SozokHelp").GetMethod("GetHelpPage", new[] { typeof(string) });
			Assert.Equal(64, page.Invoke(null, new object[] { "DialogPasswordChange" }));
			Assert.Equal(0, page.Invoke(null, new object[] { "FormUnknown" }));

			// マニュアル（白紙の代わり）は exe の横。ここの起動パスはテストホストなのでフルパスで渡す。
			// この機械には Adobe Reader が登録されていないので、そう告げて終わる
			ShowHelp.pdfName = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Sozok31.pdf");
			string shown = null;
			WhileModal(f => { shown = Texts(f); f.Close(); }, () => ShowHelp.ShowPDFHelp(64));
			Assert.Contains("Adobe Readerが見つかりません", shown);

			// DDE のサーバは居ない：接続は DMLERR_NO_CONV_ESTABLISHED で失敗する
			var client = new DdeClient();
			client.Initialize(0);
			Assert.Contains("DDE接続エラー(3)", Assert.Throws<Exception>(() => client.Connect("AcroviewR11", "Control")).Message);
		}

		/// <summary>会計データ連動・デバッグのツールはデバッグモードのときだけ：run_ の間デバッグモードにする</summary>
		static void InDebugMode(Action run_)
		{
			ConfigManager.GetInstance().Setting.IsDebugMode = true;
			try { run_(); } finally { ConfigManager.GetInstance().Setting.IsDebugMode = false; }
		}

		[Fact]
		public void AccountingLinkFromTheMenuStoresTheCaseAndReadsItBack()
		{
			string user = "u" + Guid.NewGuid().ToString("N"), refused = null;
			DataTable heirs = null;
			bool logoutShown = false;
			InDebugMode(() => WhileModal(f =>
			{
				if (f.GetType().Name == "FormLogin")
				{
					Find<TextBox>(f, "textBoxUserID").Text = user;
					Find<TextBox>(f, "textBoxPassword").Text = "pw";
					Find<Button>(f, "buttonLogin").PerformClick();
					refused = Find<Label>(f, "labelMessage").Text;
					Find<Button>(f, "buttonRegister").PerformClick();
					Find<Button>(f, "buttonLogin").PerformClick();
				}
				else if (f.GetType().Name == "FormDataList")
				{
					Find<Button>(f, "buttonUpload").PerformClick();
					heirs.Rows[0]["C10"] = "書換";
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
						fi.SetValue(di, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)fi.GetValue(di)));
					}
					di.LoadAssembly();
					MainWindow.Click(main, "新規作成");
					heirs = MainWindow.Data(main).DataSet.Tables["KSOZK11"];
					heirs.Rows.Add(heirs.NewRow());
					heirs.Rows[0]["C10"] = "相続太郎";
					MainWindow.Data(main).Modified = false;
					MainWindow.Click(main, "会計データ連動");
					logoutShown = main.Toolbars.Toolbars["LogoutToolbar"].Visible;
					Assert.Equal("相続太郎", heirs.Rows[0]["C10"]);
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
				else if (done = true)
				{
					Find<ComboBox>(form, "comboBox1").SelectedItem = "KSOZK11";
					Find<ComboBox>(form, "comboBox2").SelectedItem = "C10";
					Find<TextBox>(form, "textBox1").Text = "相続人{0}";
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
					Assert.True(main.Toolbars.Tools["デバッグ"].SharedProps.Visible);
					MainWindow.Click(main, "新規作成");
					MainWindow.Click(main, "RowDataMonitor");
					MainWindow.Click(main, "デバッグ画面");
					MainWindow.Click(main, "再計算");  // 押したツールは記録に残る
					using (Form monitor = Application.OpenForms.OfType<Hand.Fendevio.Sozok31.FormDebug.RowDebugForm>().Single())
					using (Form log = Application.OpenForms.OfType<Hand.Fendevio.Sozok31.FormDebug.FormDebug>().Single())
					{
						Assert.StartsWith(main.ActiveMdiChild.Text, monitor.Controls.OfType<Label>().Single().Text);
						Assert.Contains(log.Controls.OfType<ListBox>().Single().Items.Cast<string>(), s => s.EndsWith("ultraToolbarsManager1_ToolClick  -  再計算"));
					}
					MainWindow.Data(main).Modified = false;
				}
			}));
		}
	}
}
