using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.Sozok31;
using Xunit;

namespace Sozok31.Tests
{
	[Collection("WinForms")]
	public class DialogsTests
	{
		static string NewCase(string dir, string name, string number)
		{
			var d = new DataManager { StorageForSave = new LambdaStorage(), DataSet = new DataSet("DB") };
			d["X_Number"].S = number;
			d["X_STATUS"].S = DataStatusType.データ入力中.ToString();
			string file = Path.Combine(dir, name);
			d.Save(file);
			return file;
		}

		static DataManager Open(string file)
		{
			var d = new DataManager { StorageForLoad = new LambdaStorage(), DataSet = new DataSet() };
			d.Load(file, null);
			return d;
		}

		[Fact]
		public void ACaseIsBackedUpThenRestoredAndBothAreLogged()
		{
			string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			string cases = Directory.CreateDirectory(Path.Combine(root, "data")).FullName;
			string backup = Directory.CreateDirectory(Path.Combine(root, "backup")).FullName;
			File.Delete(FormBackupLog.LogFileName);
			try
			{
				string file = NewCase(cases, "case1.xml", "0001");
				File.WriteAllText(Path.Combine(cases, "memo.txt"), "not a case");
				ConfigManager.GetInstance().Setting.ReplaceType = BackupType.上書きしない;
				var open = new DataManager { FilePath = file };

				// バックアップ：元のフォルダ（開いているデータのフォルダ）から検索で選んでコピーする
				using (var search = new FormSearch())
				using (var form = new FormBackup(open, new MessageManager(), true) { SearchForm = search, DestFolder = backup })
				{
					search.SearchFolder = form.SrcFolder;
					search.Search();
					search.DataList.CheckAll(true);
					Assert.Equal(new[] { file }, search.SelectDatas);
					form.SelectDatas = search.SelectDatas;
					Assert.Null(form.CheckInput());
					Assert.Equal("バックアップしました", form.Execute().LOGLST[0].RESULT);
				}
				File.Delete(file);

				// リストア：バックアップ先から元のフォルダへ戻す
				using (var form = new FormBackup(open, new MessageManager(), false) { SrcFolder = backup })
				{
					Assert.Equal(cases, form.DestFolder);
					form.SelectDatas = new List<string> { Path.Combine(backup, "case1.xml") };
					Assert.Equal("リストアしました", form.Execute().LOGLST[0].RESULT);
					// 開いているデータが書き換わったか（書き換わったら開き直す）
					Assert.True(form.IsCopiedTo(file));
				}
				Assert.Equal("0001", Open(file)["X_Number"].S);

				BackupDB log = FormBackupLog.ReadLogFile();
				Assert.Equal(new[] { "バックアップ", "リストア" }, new[] { log.LOGLST[0].SHUBETSU, log.LOGLST[1].SHUBETSU });
				Assert.Equal("0001", log.LOGLST[1].NO);
			}
			finally
			{
				Directory.Delete(root, true);
				File.Delete(FormBackupLog.LogFileName);
			}
		}

		[Fact]
		public void CasesAreDeletedAndTheirStatusIsChangedInTheFile()
		{
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			try
			{
				string a = NewCase(dir, "a.xml", "1"), b = NewCase(dir, "b.xml", "2");
				using (var form = new FormStatusEdit { SearchFolder = dir })
				{
					// 開いているデータは一覧に出さない
					form.ExcludeDatas.Add(a);
					form.Search();
					form.DataList.CheckAll(true);
					form.Status = DataStatusType.確認中;
					Assert.Empty(form.StatusChange(form.SelectDatas));
				}
				Assert.Equal("確認中", Open(b)["X_STATUS"].S);
				Assert.Equal("データ入力中", Open(a)["X_STATUS"].S);

				using (var form = new FormDelete { SearchFolder = dir })
				{
					form.Search();
					form.DataList.CheckAll(true);
					Assert.Empty(form.DeleteDatas(form.SelectDatas));
				}
				Assert.Empty(Directory.GetFiles(dir));
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}

		[Fact]
		public void AnOptionSavedIsReadAtTheNextStart()
		{
			ConfigSerializeClass setting = ConfigManager.GetInstance().Setting;
			int count = setting.BackupLogMaxCount;
			try
			{
				using (var form = new FormOptionSetting())
				{
					form.BackupLogMaxCount = 321;
					form.ReplaceType = BackupType.上書きしない;
					form.SaveSetting();
				}
				// 印字設定も同じ設定ファイルに残る
				using (var inji = new DialogInjiSettei(new DataManager()))
				{
					inji.InjiSettei.LoadSetting();
					inji.InjiSettei.ckS01000_Page.Checked = true;
					inji.SaveSetting();
				}
				var next = new ConfigSerializeClass { FileName = setting.FileName };
				next.Load(ref next);
				Assert.Equal(321, next.BackupLogMaxCount);
				Assert.True(next.SozokSetting.IsS01000_T_P_2_1);
			}
			finally
			{
				setting.BackupLogMaxCount = count;
				setting.SozokSetting.IsS01000_T_P_2_1 = false;
				File.Delete(setting.FileName);
			}
		}

		[Fact]
		public void AnEditedListItemShowsInTheDropDown()
		{
			ListManager.FileName = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			try
			{
				var d = new DataManager { DataSet = new DataSet("DB") };
				d.getListNameProc = (DataManager D, string field, DataRow row, ref bool isDenshi) => "L";
				d.listDeleteClickAfter = (D, field, item) => item != "使用中";
				d["TEST_EDIT_F"].L[null] = new[,] { { "土地", "1" }, { "建物", "建物" }, { "使用中", "使用中" }, { "固定", "固定" } };
				using (var form = new FormListEdit(d, "TEST_EDIT_F", "L") { ListData = ListManager.GetList(d, "TEST_EDIT_F", "L") })
				{
					form.NotDeleteItems = new List<string> { "固定" };
					Assert.True(form.ChangeItem(1, "家屋"));
					Assert.True(form.AddItem("借地権"));
					Assert.True(form.MoveItem(4, -1));
					Assert.False(form.DeleteItem(2));
					Assert.False(form.DeleteItem(4));
					Assert.False(form.ChangeItem(4, "x"));
					ListManager.SetList(d, "TEST_EDIT_F", "L", form.ListData);
				}
				string[,] list = d["TEST_EDIT_F"].L[null];
				Assert.Equal(new[] { "土地", "1", "家屋", "家屋", "使用中", "使用中", "借地権", "借地権", "固定", "固定" }, Flatten(list));
			}
			finally
			{
				File.Delete(ListManager.FileName);
			}
		}

		static string[] Flatten(string[,] list)
		{
			var items = new List<string>();
			foreach (string s in list) items.Add(s);
			return items.ToArray();
		}
	}
}
