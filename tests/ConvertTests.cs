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
					DataTable t = MainWindow.Data(main).T.Tables["ISANBU1"];
					t.Columns.Add("C1", typeof(string));
					DataRow land = t.Rows.Add(1, "土地");

					// テキスト出力：出力先とファイル名を入れて OK、出力した旨のメッセージを閉じる
					MainWindow.OnNextModal(f =>
					{
						FindControl<TextBox>(f).Text = dir;
						FindControl<TextBox>(f, "遺産分割シート.csv").Text = "bunkatsu.csv";
						var message = new Timer { Interval = 200 };
						message.Tick += (s, e) =>
						{
							foreach (Form m in Application.OpenForms)
								if (m.Modal && m.Visible && m != f) { message.Dispose(); FindControl<Button>(m).PerformClick(); return; }
						};
						message.Start();
						f.BeginInvoke((Action)(() => ((Button)f.AcceptButton).PerformClick()));
					});
					MainWindow.Click(main, "Tテキスト出力");
					string file = Path.Combine(dir, "bunkatsu.csv");
					Assert.True(File.Exists(file));

					// データ受入：そのファイルを選ぶと、シートの内容がファイルの内容に置き換わる
					land["C1"] = "消える";
					MainWindow.OnNextModal(f =>
					{
						FindControl<TextBox>(f).Text = file;
						((Button)f.AcceptButton).PerformClick();
					});
					MainWindow.Click(main, "Tデータ受入");
					Assert.Equal(new object[] { "土地" }, t.Select("C1 <> ''").Select(r => r["C1"]).ToArray());
					MainWindow.Data(main).Modified = false;
				}
			}
			finally
			{
				Directory.Delete(dir, true);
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
				MainWindow.Open(main, form_, form_);
				Type shown = null;
				MainWindow.OnNextModal(f => { shown = f.GetType(); f.DialogResult = DialogResult.Cancel; f.Close(); });
				MainWindow.Click(main, tool_);
				Assert.Equal(sub_, shown);
				Assert.Equal(form_, main.ActiveMdiChild.Name);
				MainWindow.Data(main).Modified = false;
			}
		}

		[Fact]
		public void TheDivisionSheetGoesOutAsTextAndComesBackIn()
		{
			var ds = new DataSet("DB");
			var t = ds.Tables.Add("ISANBU1");
			t.Columns.Add("VIEWIDX", typeof(int));
			t.Columns.Add("C1", typeof(string));
			t.Columns.Add("C2", typeof(long));
			t.Columns.Add("A_C2", typeof(byte));
			t.Rows.Add(2, "預金, \"普通\"", 1500000L, (byte)1);
			t.Rows.Add(1, "土地", 30000000L, (byte)1);
			t.Rows.Add(3, "", 0L, (byte)1);
			var d = new DataManager();
			d.DataSet = ds;
			string file = Path.GetTempFileName();
			try
			{
				FormTextOut.OutputText(d, file);
				t.Rows.Clear();
				t.Rows.Add(1, "消える行", 1L, (byte)2);

				FormTextIN.InputText(d, file);

				// 空の行は書かれず、行は表示順に並び直る
				DataRow[] rows = t.Select("", "VIEWIDX");
				Assert.Equal(2, rows.Length);
				Assert.Equal("土地", rows[0]["C1"]);
				Assert.Equal(30000000L, rows[0]["C2"]);
				Assert.Equal("預金, \"普通\"", rows[1]["C1"]);
				Assert.Equal(2, rows[1]["VIEWIDX"]);

				// 知らない表のファイルは受け入れず、表は変わらない
				File.WriteAllText(file, "ZZZ\r\nC1\r\n1\r\n", FormTextOut.TextEncoding);
				Assert.Throws<LambdaException>(() => FormTextIN.InputText(d, file));
				Assert.Equal(2, t.Select().Length);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void ColumnsMissingFromAnOlderCaseFileReadAsTheSchemaDefaults()
		{
			var ds = new DataSet("DB");
			var t = ds.Tables.Add("SZAIRI1");
			t.Columns.Add("C1", typeof(int));
			t.Rows.Add(4);
			var old = new DataManager { Version = "2.0", StorageForSave = new LambdaStorage() };
			old.DataSet = ds;
			string file = Path.GetTempFileName();
			try
			{
				old.Save(file);
				var d = new DataManager { Version = "3.0", StorageForLoad = new LambdaStorage() };
				d.DataSet = new DB();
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
				FindControl<Button>(form, "OK").PerformClick();
			}
			// 土地等は受け入れる行が無かったので全て、預金は選んであった行だけ
			Assert.Equal(new[] { true, true, true, false }, work.Select("", "C104,C102").Cast<DB.WUKETB1Row>().Select(r => r.C1).ToArray());
		}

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
