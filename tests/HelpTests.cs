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
			timer.Tick += (s, e) => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToArray()) act_(f); };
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

		static DataManager NewCase()
		{
			var ds = new DataSet();
			ds.Tables.Add("KSOZK11").Columns.Add("C1");
			ds.Tables["KSOZK11"].Rows.Add("相続太郎");
			return new DataManager { DataSet = ds };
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

		[Fact]
		public void AccountingLinkStoresTheCaseAndReadsItBack()
		{
			DataManager d = NewCase();
			var tb = new UltraToolbarsManager();
			tb.Tools.Add(new PopupMenuTool("デバッグ"));
			tb.Toolbars.AddToolbar("FileToolBar");
			var di = new DataIntegrationManager(ProductType.相続税申告支援, true, new MessageManager(), tb);
			di.ToolbarVersionup(tb);
			// 連動の DLL は exe（ここではテスト）の横にある
			foreach (string field in new[] { "dicDllFileName", "dicDispDllFileName" })
			{
				FieldInfo fi = typeof(DataIntegrationManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance);
				fi.SetValue(di, Path.Combine(AppDomain.CurrentDomain.BaseDirectory, (string)fi.GetValue(di)));
			}
			di.LoadAssembly();
			Assert.True(di.IsDataIntegration);

			string user = "u" + Guid.NewGuid().ToString("N"), refused = null;
			WhileModal(f =>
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
					d.DataSet.Tables["KSOZK11"].Rows[0]["C1"] = "書換";
					Find<Button>(f, "buttonDownload").PerformClick();
				}
			}, () => di.DataIntegrationProcess(d, tb));

			Directory.Delete(Path.Combine(FendevioCommonConfigManager.GetInstance().CommonDirectory, "DataIntegrationForCloud", user), true);
			Assert.NotEmpty(refused);  // 登録していないアカウントは入れない
			Assert.True(tb.Toolbars["LogoutToolbar"].Visible);
			Assert.Equal("相続太郎", d.DataSet.Tables["KSOZK11"].Rows[0]["C1"]);
			Assert.True(d.Modified);
		}

		[Fact]
		public void DebugDataCreateFormFillsAColumn()
		{
			DataManager d = NewCase();
			using (var form = new DebugDataCreateForm(d))
			{
				form.Show();
				Find<ComboBox>(form, "comboBox1").SelectedItem = "KSOZK11";
				Find<ComboBox>(form, "comboBox2").SelectedItem = "C1";
				Find<TextBox>(form, "textBox1").Text = "相続人{0}";
				Find<Infragistics.Win.UltraWinEditors.UltraNumericEditor>(form, "ultraNumericEditor1").Value = 3;
				WhileModal(f => f.Close(), () => Find<Button>(form, "button1").PerformClick());  // 「処理完了」
			}
			Assert.Equal(new object[] { "相続人1", "相続人2", "相続人3" }, d.DataSet.Tables["KSOZK11"].Rows.Cast<DataRow>().Select(r => r["C1"]).ToArray());
		}
	}
}
