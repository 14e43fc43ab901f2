/*
 * Saves a minimal case file, backs it up through Copy, and checks the log row and the copied
 * bytes. It then repeats the same backup under the no-overwrite setting and expects it to be
 * skipped.
 */
using System.Data;
using System.IO;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Sozok31.Tests
{
	public class BackupManagerTests
	{
		static BackupManager Copy(bool isBackup, string src, string dest, params string[] files)
		{
			// A new manager is built for every run, so each call's log is read from its own
			// manager.
			var m = new BackupManager(isBackup) { BackupSrcFolder = src, BackupDestFolder = dest };
			m.SelectDatas = new System.Collections.Generic.List<string>(files);
			using (var dlg = new DialogProgress2())
			{
				// The copy runs with a progress dialog that is disposed as soon as CopyDatasProc
				// returns.
				m.CopyDatasProc(dlg);
			}
			return m;
		}

		[Fact]
		public void TheLogNamesTheCaseAndAnExistingCopyIsNotOverwritten()
		{
			string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
			string cases = Directory.CreateDirectory(Path.Combine(root, "data")).FullName;
			string backup = Directory.CreateDirectory(Path.Combine(root, "backup")).FullName;
			try
			{
				var d = new DataManager { Version = "3.0", Ban = "31", StorageForSave = new LambdaStorage() };
				d.DataSet = new DataSet("DB");
				d["X_Number"].S = "0001";
				d["X_SHINKOKUKBNkubunCD"].S = "3";
				string file = Path.Combine(cases, "case1.xml");
				d.Save(file);
				// The setting lives on the shared ConfigManager instance and is set once, before
				// both runs.
				ConfigManager.GetInstance().Setting.ReplaceType = BackupType.上書きしない;

				BackupManager b = Copy(true, cases, backup, file);
				BackupDB.LOGLSTRow row = b.NewLogDB.LOGLST[0];
				Assert.Equal("バックアップしました", row.RESULT);
				Assert.Equal("0001", row.NO);
				Assert.Equal("修正", row.KUBUN);
				// The expected version text combines the Ban "31" and Version "3.0" given to the
				// saved case.
				Assert.Equal("H31 - 3.0", row.VERSION);
				Assert.Equal(File.ReadAllBytes(file), File.ReadAllBytes(Path.Combine(backup, "case1.xml")));

				// 同じファイルがあれば「上書きしない」ではコピーしない
				b = Copy(true, cases, backup, file);
				// The destination already holds an identical case1.xml from the first run, so this
				// run logs a skip instead of copying.
				Assert.Equal("同じデータが存在したのでバックアップしませんでした", b.NewLogDB.LOGLST[0].RESULT);
			}
			finally
			{
				// The recursive delete removes both the data and backup folders under the random
				// root.
				Directory.Delete(root, true);
			}
		}
	}
}
