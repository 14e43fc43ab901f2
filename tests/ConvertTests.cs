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
	public class ConvertTests
	{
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
