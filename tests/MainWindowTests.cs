/*
 * Tests the main form's base class without starting the whole program. A nested subclass exposes
 * protected members and counts the child forms it would create instead of building real ones. A
 * tiny form answers OK as soon as it is shown, to supply a file path. The tests cover the
 * duplicate-start check, menu order with reuse of an open form, and reading a previous year's file
 * into a new unnamed case.
 */
using System;
using System.Data;
using System.IO;
using Hand.Fendevio.Lambda;
using Infragistics.Win.UltraWinToolbars;
using Xunit;

namespace Sozok31.Tests
{
	/// <summary>
	/// The shared "WinForms" collection keeps these tests from running in parallel with the other
	/// tests in that collection.
	/// </summary>
	[Collection("WinForms")]
	public class MainWindowTests
	{
		class Main : FormMainBase
		{
			public DataManager Data { get { return _dataManager; } }
			/// <summary>
			/// Wiring ToolClick to the handler makes tools clicked on the toolbar reach the same
			/// code as the Click helper.
			/// </summary>
			public Main() { Toolbars.ToolClick += (s, e) => ultraToolbarsManager1_ToolClick(s, e); }
			public void Click(string key_) { ultraToolbarsManager1_ToolClick(this, new ToolClickEventArgs(Toolbars.Tools[key_], null)); }
			public int Made;
			public DataTable MenuData { get { return mainMenuDataSet.Tables["MainMenu"]; } }
			/// <summary>
			/// Adds a popup tool for the caption first, then fills it from the menu table rows of
			/// that category.
			/// </summary>
			public void Menu(string kubun_, string caption_) { AddToolPopup(2, caption_, caption_, true); SetMenuList(kubun_, caption_); }
			/// <summary>
			/// The key has the form "ID_category". IsTyohyo short-circuits, so a key that is not a
			/// form never reaches MakeMdiChild.
			/// </summary>
			public bool Form(string key_) { return IsTyohyo(key_) && MakeMdiChild(key_.Split('_')[0], key_.Split('_')[1], key_); }
			/// <summary>
			/// Counting here lets the test see whether a second request built a new child or reused
			/// the open one.
			/// </summary>
			protected override FormMDIBase CreateMdiChild(string id_, string kubun_, string text_) { Made++; return new FormMDIBase(); }
			/// <summary>
			/// The using block disposes the pick form after the read, whether the read succeeds or
			/// throws.
			/// </summary>
			public bool Convert(string path_, ConvertProc proc_) { using (var pick = new Pick { IsFilePath = path_ }) return FormKurikoshiShowProc(pick, proc_, "前年度データ読込", "04-3", null); }
		}

		class Pick : System.Windows.Forms.Form, IFilePathDialog
		{
			public string IsFilePath { get; set; }
			/// <summary>
			/// Setting DialogResult on a form shown modally closes it, so the read gets OK and the
			/// path without any user action.
			/// </summary>
			protected override void OnShown(EventArgs e) { base.OnShown(e); DialogResult = System.Windows.Forms.DialogResult.OK; }
		}

		[Fact]
		public void ASecondStartOfTheSameProductIsRefused()
		{
			// 前の実行が残した印（終わったプロセスのもの）は起動中とみなさない
			string product = "MainWindowTests 相続税";
			// The first call registers the name and reports no other instance running; the second
			// sees that registration and reports a duplicate. A different name is tracked
			// separately.
			Assert.False(Utility.IsDuplexExecution(product));
			Assert.True(Utility.IsDuplexExecution(product));
			Assert.False(Utility.IsDuplexExecution(product + " 別製品"));
		}

		[Fact]
		public void TheFormMenuListsTheShownFormsInOrderAndAFormOpensOnce()
		{
			using (var main = new Main())
			{
				// Columns are ID, category, caption, sort and visible; the third row is hidden.
				main.MenuData.Rows.Add("KKIHON", "KIHON", "基本情報", 2, true);
				main.MenuData.Rows.Add("KSOZK1", "KIHON", "相続人", 1, true);
				main.MenuData.Rows.Add("KZYUZO", "KIHON", "遺産分割", 3, false);
				main.Show();
				main.Click("新規作成");
				main.Menu("KIHON", "基本情報");

				var tools = new System.Collections.Generic.List<string>();
				foreach (ToolBase tool in ((PopupMenuTool)main.Toolbars.Tools["基本情報"]).Tools) tools.Add(tool.Key);
				// Worked example: SORT 1 (KSOZK1) comes before SORT 2 (KKIHON), and KZYUZO is left
				// out because it is not visible.
				Assert.Equal(new[] { "KSOZK1_KIHON", "KKIHON_KIHON" }, tools);
				Assert.Equal(2, main.TreeTyohyo.Nodes["KIHON"].Nodes.Count);
				Assert.Equal("KSOZK1_KIHON", main.TreeTyohyo.Nodes["KIHON"].Nodes[0].Key);

				// 初めは作って出し、開いていればその画面を前に出す。帳票でないキーは帳票を出さない
				Assert.False(main.Form("KKIHON_KIHON"));
				Assert.Equal("KKIHON_KIHON", main.ActiveMdiChild.Name);
				Assert.True(main.Form("KKIHON_KIHON"));
				Assert.Equal(1, main.Made);
				// "Logout" is not a form ID, so nothing is created and Made is still 1.
				Assert.False(main.Form("Logout_KIHON"));
				Assert.Equal(1, main.Made);
			}
		}

		[Fact]
		public void APreviousYearsCaseIsReadConvertedAndLeftWithoutAName()
		{
			string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".xml");
			try
			{
				// A separate data manager writes the source file, so the main form's data has
				// never been linked to that path.
				var d = new DataManager { StorageForSave = new LambdaStorage(), DataSet = new DataSet("DB") };
				d["X_Name"].S = "相続 太郎";
				d.Save(file);
				using (var main = new Main())
				{
					main.Data.DataSet = new DataSet("DB");
					main.Show();

					// 前年度データの読込：読んで変換し、名前の無い新しいデータにする（元のファイルはそのまま）
					Assert.True(main.Convert(file, D => D["X_Name"].S = D["X_Name"].S + "（変換）"));
					Assert.Equal("相続 太郎（変換）", main.Data["X_Name"].S);
					// An empty path with Modified set means the converted data counts as a new,
					// unsaved case.
					Assert.Equal(string.Empty, main.Data.FilePath);
					Assert.True(main.Data.Modified);
					// The value followed by the XML closing tag shows the source file still holds
					// the unconverted name.
					Assert.Contains("相続 太郎<", File.ReadAllText(file));
				}
			}
			finally
			{
				// The temp file is deleted even when an assertion fails.
				File.Delete(file);
			}
		}
	}
}
