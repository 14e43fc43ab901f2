using System;
using System.Data;
using System.IO;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinLog;
using Hand.Fendevio.Sozok31;
using MyNumberCloud;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class MyNumberTests
	{
		const string NUMBER = "123456789018";

		/// <summary>主画面のマイナンバーの口（FormMain.cs と同じく SozokMyNumberCls に渡す）</summary>
		class Main : FormMainBase
		{
			public DataManager Data { get { return _dataManager; } }
			public override bool MakeXMLDataSub(modeType mode_, string id_ = "", string tyohyoN_ = "", bool[] rangeItems_ = null, int idx_ = -1, string[] rangeItemsTeisei_ = null)
			{
				_dataManager.LinkD.mynumberT.mynumber.Clear();
				_dataManager.myHash.Clear();
				if (_dataManager["X_DataID"].S == string.Empty) _dataManager["X_DataID"].SS = Hand.Fendevio.FendevioCipher.CipherUtility.UuidCreate();
				return SozokMyNumberCls.MakeXmlData(mode_, MenuType, _dataManager, id_, tyohyoN_, rangeItems_, idx_);
			}
			public override void SetReturnCloudId() { SozokMyNumberCls.SetReturnCloudId(MenuType, _dataManager); }
			public override void SetMyNumberFromCloudToMyNumberData() { SozokMyNumberCls.SetMyNumberFromCloudToMyNumberData(_dataManager); }
		}

		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "mn" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static DB.KSOZK11Row AddHeir(DataManager d, string name_)
		{
			DB db = (DB)d.T;
			DB.KSOZK11Row r = db.KSOZK11.NewKSOZK11Row();
			r.C1 = db.KSOZK11.Rows.Count + 1;
			r.C11 = name_;
			db.KSOZK11.AddKSOZK11Row(r);
			return r;
		}

		[Fact]
		public void EnteredNumberIsKeptEncryptedInTheCaseReadBackWithThePasswordAndLogged()
		{
			string dir = TempDir();
			MahoujinLogControl.IsMahoujinLogControl = new MahoujinLogControl(false, SozokMyNumberLog.ZEIHO_SOZOK, "31") { IsMyNumberFolderPath = dir };
			var d = new DataManager { DataSet = new DB(), StorageForSave = new LambdaStorage(), StorageForLoad = new LambdaStorage() };
			DB.KSOZK11Row heir = AddHeir(d, "山田太郎");
			d.CipherD.SetNewPassword("pw");
			using (var dlg = new MyNumberInputDialog1(d, null, false))
			{
				dlg.ClearMynumberKey += (c, a) => SozokMyNumberCls.SetMyNumberKey(c, a, d);
				dlg.LoadRows();
				dlg.DataSource.Rows[0].SetCellValue("Number", "123456789012");
				Assert.Equal("山田太郎", dlg.Commit());
				dlg.DataSource.Rows[0].SetCellValue("Number", NUMBER);
				Assert.Null(dlg.Commit());
			}
			Assert.NotEqual(string.Empty, heir.C100);
			string file = Path.Combine(dir, "case.xml");
			d.Save(file);
			Assert.DoesNotContain(NUMBER, File.ReadAllText(file));

			var d2 = new DataManager { DataSet = new DB(), StorageForLoad = new LambdaStorage() };
			d2.Load(file, null);
			Assert.Null(SozokMyNumberCls.GetMyNumberDataRow(d2, heir.C100));
			Assert.False(d2.OpenCipherData("wrong"));
			Assert.True(d2.OpenCipherData("pw"));
			Assert.Equal(NUMBER, SozokMyNumberCls.GetMyNumberDataRow(d2, heir.C100)["mynumber"]);

			string log = File.ReadAllText(Directory.GetFiles(dir, "*.csv", SearchOption.AllDirectories)[0]);
			Assert.Contains(",201,マイナンバー入力＿新規," + d["X_DataID"].S + ",相続人情報,1,山田太郎", log);
		}

		[Fact]
		public void SignInToTheStandInThenSyncSendsAndFetchesTheCasesNumbers()
		{
			CloudServer.StoreDirectory = TempDir();
			using (var main = new Main())
			{
				DataManager d = main.Data;
				d.DataSet = new DB();
				d.IsDataAlive = true;
				DB.KSOZK11Row heir = AddHeir(d, "山田花子");
				heir.C100 = "K1";
				d.CipherD.SetNewPassword("pw");
				d.CipherD.T.Tables["NUMBER1"].Rows.Add(1, "K1", "", "", "山田花子", NUMBER, "", "");

				Assert.False(d.LinkD.SignIn("user", "secret"));
				Assert.True(d.LinkD.Register("user", "secret"));
				Assert.False(d.LinkD.Register("user", "other"));
				Assert.False(d.LinkD.SignIn("user", "wrong"));
				Assert.True(d.LinkD.SignIn("user", "secret"));
				main.MenuType = menuType.YourNumber;

				Assert.True(main.UploadMyNumber());
				Assert.NotEqual(string.Empty, heir.C200);

				// 別の所：手元にマイナンバーが無い
				d.CipherD.T.Tables["NUMBER1"].Clear();
				main.DownloadMyNumber("S01000", "第1表");
				DataRow row = SozokMyNumberCls.GetMyNumberDataRow(d, "K1");
				Assert.Equal(NUMBER, row["mynumber"]);
				Assert.Equal(heir.C200, row["mynumber_id_cloud"]);
				d.LinkD.SignOut();
			}
		}
	}
}
