using System;
using System.Data;
using System.IO;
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
	}
}
