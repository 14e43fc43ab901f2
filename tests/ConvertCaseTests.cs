/*
 * Checks conversion of older or already-filed cases into this year's data. SavePreviousYearCase
 * writes a partial case file with an older version and a Heisei date. NewCase builds a DataManager
 * with this year's DB, the MainMenu table and ConvertMain.Open as its after-load step. Tests
 * convert through the data-conversion or amended-return commands using PickFile, or load straight
 * into NewCase, then read the typed tables.
 */
using System;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class ConvertCaseTests
	{
		// 元にするデータを選ぶ画面（FormConvert）にファイルを入れて OK を押す
		static void PickFile(Form dialog_, string file_)
		{
			((FormConvert)dialog_).IsFilePath = file_;
			((Button)dialog_.AcceptButton).PerformClick();
		}

		// このプログラムの案件（FormMain と同じ版・データセット・読込後の変換）
		static DataManager NewCase()
		{
			// afterLoadProc makes every Load run ConvertMain.Open after reading, which performs
			// the version upgrades below.
			var d = new DataManager { Edition = 2019, Version = "3.0", Ban = "31", StorageForLoad = new LambdaStorage(), StorageForSave = new LambdaStorage() };
			d.DataSet = new DB();
			// The MainMenu table is a copy, so the case owns its own rows apart from the menu data
			// set.
			d.T.Tables.Add(new MainMenuDataSet().Tables["MainMenu"].Copy());
			d.afterLoadProc = ConvertMain.Open;
			return d;
		}

		// 前年度の形の案件ファイル（表・列は一部だけ、今年に無い列も持つ）
		static string SavePreviousYearCase(string version_, Action<DataSet> fill_)
		{
			var ds = new DataSet("DB");
			fill_(ds);
			var old = new DataManager { Version = version_, Ban = "30", StorageForSave = new LambdaStorage() };
			old.DataSet = ds;
			old["X_Nendo"].S = "2018";
			old["X_SOZOKUDAYera"].S = "平成";
			old["X_SOZOKUDAYyy"].S = "31";
			old["X_SOZOKUDAYmm"].S = "6";
			old["X_SHINKOKUKUBUN"].S = "確定";
			// GetTempFileName creates the file, Save overwrites it, and the caller deletes it.
			string file = Path.GetTempFileName();
			old.Save(file);
			return file;
		}


		[Fact]
		public void LastYearsCaseConvertsIntoThisYearsTables()
		{
			string file = SavePreviousYearCase("2.0", ds =>
			{
				var szairi = ds.Tables.Add("SZAIRI1");
				szairi.Columns.Add("VIEWIDX", typeof(int));
				szairi.Columns.Add("C1", typeof(int));
				szairi.Columns.Add("C2", typeof(int));
				szairi.Columns.Add("C101", typeof(string));
				szairi.Columns.Add("C121", typeof(decimal));
				szairi.Columns.Add("C999", typeof(string));
				// Values follow the column order VIEWIDX, C1, C2, C101, C121, C999, and C999 has
				// no counterpart in this year's schema.
				szairi.Rows.Add(1, 1, 3, "棚卸資産", 1200000m, "前年度だけの列");
				var htoti = ds.Tables.Add("HTOTI11");
				htoti.Columns.Add("VIEWIDX", typeof(int));
				htoti.Columns.Add("C13", typeof(decimal));
				htoti.Columns.Add("C411", typeof(string));
				htoti.Rows.Add(1, 31m, "Ｔ");
			});
			try
			{
				using (var main = MainWindow.Start())
				{
					// 前年度データの読込（データ変換）で前年度のファイルを選ぶ
					MainWindow.OnNextModal(f => PickFile(f, file));
					MainWindow.Click(main, "データ変換");
					DataManager d = MainWindow.Data(main);
					// An empty FilePath means the converted case is not tied to the old file.
					Assert.Equal("", d.FilePath);

					Assert.Equal("2019", d["X_Nendo"].S);
					Assert.Equal("3.0", d["X_Version"].S);
					Assert.Equal(DataStatusType.Working.ToString(), d["X_STATUS"].S);
					// 平成31年6月の相続開始日は令和元年に
					Assert.Equal(Utility.GengoString(5), d["X_SOZOKUDAYera"].S);
					Assert.Equal("1", d["X_SOZOKUDAYyy"].S);
					DB.SZAIRI1Row zai = ((DB)d.T).SZAIRI1[0];
					Assert.Equal("商\u3000\u3000\u3000\u3000品", zai.C101);
					Assert.Equal(1200000m, zai.C121);
					// Both values differ from the ones saved, showing the conversion rewrites
					// these columns rather than copying them.
					Assert.Equal(1m, ((DB)d.T).HTOTI11[0].C13);
					Assert.Equal("Ｕ", ((DB)d.T).HTOTI11[0].C411);
					Assert.True(((DB)d.T)._15SORT1.Rows.Count > 0);
					Assert.True(d.T.Tables["MainMenu"].Rows.Count > 0);
				}
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AnOldVersionFileIsUpgradedOnOpen()
		{
			string file = SavePreviousYearCase("1.0", ds =>
			{
				var kz = ds.Tables.Add("KZYUZO1");
				kz.Columns.Add("VIEWIDX", typeof(int));
				kz.Columns.Add("C10", typeof(decimal));
				kz.Rows.Add(1, 35m);
				var tez = ds.Tables.Add("TEZ0211");
				tez.Columns.Add("C61", typeof(decimal));
				foreach (var c in new[] { "C1601", "C1602", "C1603", "C1604", "C1605" }) tez.Columns.Add(c, typeof(decimal));
				// The breakdown is 10, 20, null, 5 and 0, and the expected total in C1611 is 10 +
				// 20 + 5 + 0 = 35, with the null adding nothing.
				tez.Rows.Add(1m, 10m, 20m, null, 5m, 0m);
			});
			try
			{
				var d = NewCase();
				// The file says 1.0 and the manager expects 3.0, so both upgrade steps are checked
				// by one Load.
				d.Load(file, null);

				// 1.00 → 2.00：贈与の年は平成から令和の年に
				Assert.Equal(5m, ((DB)d.T).KZYUZO1[0].C10);
				// 2.00 → 3.00：内訳の合計を C1611 に持ち、内訳は 0
				DB.TEZ0211Row tez = ((DB)d.T).TEZ0211[0];
				Assert.Equal(35m, tez.C1611);
				Assert.Equal(0m, tez.C1601);
			}
			finally
			{
				File.Delete(file);
			}
		}

		[Fact]
		public void AnInitialReturnBecomesAmendedReturnData()
		{
			var d = NewCase();
			DB db = (DB)d.T;
			// The row is added before C1 and C2 are set. C2=7 is the number that links this heir
			// to the S010001 row below.
			db.KSOZK11.AddKSOZK11Row(db.KSOZK11.NewKSOZK11Row());
			db.KSOZK11[0].C1 = 1;
			db.KSOZK11[0].C2 = 7;
			DB.S010001Row s01 = db.S010001.NewS010001Row();
			s01.C1 = 1;
			s01.C2 = 7;
			s01.C3 = "相続　花子";
			s01.C101 = 50000000m;
			s01.C611 = 1200000m;
			db.S010001.AddS010001Row(s01);
			d["X_SHINKOKUKUBUN"].S = "確定";
			d["X_TEISYUTSUDAYyy"].S = "2";
			d["S01000_T_1_2_2"].S = "50000000";
			string file = Path.GetTempFileName();
			d.Save(file);
			using (var main = MainWindow.Start())
			{
				// 修正申告データ作成で申告済みのファイルを選ぶ
				MainWindow.OnNextModal(f => PickFile(f, file));
				MainWindow.Click(main, "修正申告データ作成");
				// The filed case is now held only in memory, so the file can be deleted before the
				// checks.
				File.Delete(file);
				d = MainWindow.Data(main);
				db = (DB)d.T;
				Assert.Equal("", d.FilePath);
				Assert.Equal("修正", d["X_SHINKOKUKUBUN"].S);
				Assert.Equal(DataStatusType.OPEN.ToString(), d["X_STATUS"].S);
				Assert.Equal(0, d["X_TEISYUTSUDAYyy"].I);
				// 相続人の修正前の欄に申告済みの額、合計の行は VIEWIDX 1
				DB.S010S01Row heir = (DB.S010S01Row)db.S010S01.Select("C2=7")[0];
				// The total row takes VIEWIDX 1, which pushes the heir to 2.
				Assert.Equal(2, heir.VIEWIDX);
				Assert.Equal(50000000m, heir.C1101);
				Assert.Equal(1200000m, heir.C1611);
				DB.S010S01Row sum = (DB.S010S01Row)db.S010S01.Select("C1=0")[0];
				Assert.Equal(1, sum.VIEWIDX);
				Assert.Equal(50000000m, sum.C1202);

				// 修正申告をもう一度修正すると、今の額が修正前の欄に移る
				d.InvokeEvent = false;
				// With InvokeEvent off, this edit starts no calculation, so Syusei copies exactly
				// 48,000,000 into the pre-amendment column. Events are turned back on afterwards.
				heir.C101 = 48000000m;
				ConvertMain.Syusei(d);
				d.InvokeEvent = true;
				Assert.Equal(48000000m, heir.C1101);
			}
		}
	}
}
