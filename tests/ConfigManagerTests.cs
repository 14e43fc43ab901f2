/*
 * Exercises ConfigSerializeClass in a temporary folder: the recent-file list, its pruning, and a
 * save/load round trip of that list and the replace setting.
 */
using System.IO;
using Hand.Fendevio.Lambda;
using Xunit;

namespace Sozok31.Tests
{
	public class ConfigManagerTests
	{
		[Fact]
		public void RecentFilesAreKeptNewestFirstAndSurviveSaveAndLoad()
		{
			string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
			try
			{
				var s = new ConfigSerializeClass { FileName = Path.Combine(dir, "Config.setting") };
				string a = Path.Combine(dir, "a.xml"), b = Path.Combine(dir, "b.xml");
				// Only a is created on disk, so listing up keeps a and drops b, whose file never
				// existed.
				File.WriteAllText(a, "");
				s.OpenFileLogAdd(a);
				s.OpenFileLogAdd(b);
				// Adding a again moves it to the front rather than adding a second entry.
				s.OpenFileLogAdd(a);
				Assert.Equal(new[] { a, b }, s.OpenFileLog);
				s.OpenFileLogListUp();
				Assert.Equal(new[] { a }, s.OpenFileLog);

				s.ReplaceType = BackupType.上書きしない;
				s.Save<ConfigSerializeClass>();
				var loaded = new ConfigSerializeClass { FileName = s.FileName };
				// Load fills the object passed by ref from the file named by its FileName.
				loaded.Load(ref loaded);
				Assert.Equal(new[] { a }, loaded.OpenFileLog);
				Assert.Equal(BackupType.上書きしない, loaded.ReplaceType);
				Assert.Equal(s.FileName, loaded.FileName);
			}
			finally
			{
				Directory.Delete(dir, true);
			}
		}
	}
}
