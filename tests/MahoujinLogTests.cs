/*
 * Checks the logger that records number-related operations as monthly CSV files under a per-user
 * folder. Each test builds a log control, points it at a new temp folder and a user name, writes
 * entries through ExecWriteMLog, then reads the CSV file directly. The second test shows that a
 * missing folder stops writing and raises a single message. Once the folder exists again, writing
 * resumes and a null message follows.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Hand.Fendevio.MahoujinCommon2;
using Hand.Fendevio.MahoujinLog;
using Xunit;

namespace Sozok31.Tests
{
	public class MahoujinLogTests
	{
		/// <summary>
		/// Every call makes a new uniquely named folder, so tests never read each other's files.
		/// </summary>
		static string TempDir()
		{
			string dir = Path.Combine(Path.GetTempPath(), "mnlog" + Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		static string LogFile(string dir)
		{
			// Builds the path the tests expect the logger to use: a subfolder for the user, and a
			// file name ending in the year and month of the current time.
			return Path.Combine(dir, "tanaka", "MyNumberLog_" + DateTime.Now.ToString("yyyyMM") + ".csv");
		}

		[Fact]
		public void WrittenEntryIsReadBackFromTheUsersCsv()
		{
			string dir = TempDir();
			var log = new MahoujinLogControl(true, 4, "1");
			log.IsMyNumberFolderPath = dir;
			log.IsUserName = "tanaka";

			log.ExecWriteMLog(MahoujinMyNumberLogType.マイナンバー入力＿新規, "D001", new[] { "相続人情報", "山田, 太郎" });

			string[] lines = File.ReadAllLines(LogFile(dir));
			Assert.Equal(2, lines.Length);
			Assert.StartsWith("実施日時,", lines[0]);
			// The last value contains a comma, so the expected line quotes it. The 4 and "1" come
			// from the constructor, and 201 is written just before the type name.
			Assert.EndsWith(",tanaka,4,1,201,マイナンバー入力＿新規,D001,相続人情報,\"山田, 太郎\"", lines[1]);
		}

		[Fact]
		public void MissingFolderStopsTheLogAndReportsUntilItIsBack()
		{
			string dir = TempDir();
			var log = new MahoujinLogControl(true, 4, "1");
			var messages = new List<string[]>();
			log.ExecAcsessMessage += (value, type) => messages.Add(value);
			log.IsMyNumberFolderPath = Path.Combine(dir, "none");
			log.IsUserName = "tanaka";

			log.ExecWriteMLog(MahoujinMyNumberLogType.マイナンバー入力＿更新, "D001", new[] { "a" });
			log.ExecWriteMLog(MahoujinMyNumberLogType.マイナンバー入力＿更新, "D001", new[] { "b" });
			// Two failing writes produce one message, not two: the control reports the loss once
			// and then stays stopped.
			Assert.False(log.IsLogWrite);
			Assert.Single(messages);
			Assert.Equal(Path.Combine(dir, "none"), messages[0][0]);

			// フォルダが戻れば「回復」の通知（null）をして書き込みを再開する
			log.IsMyNumberFolderPath = dir;
			log.ExecWriteMLog(MahoujinMyNumberLogType.マイナンバー入力＿更新, "D001", new[] { "c" });
			Assert.True(log.IsLogWrite);
			Assert.Null(messages[1]);
			string[] lines = File.ReadAllLines(LogFile(dir));
			// Two lines means a header plus the "c" entry only: the "a" and "b" entries were never
			// kept for later.
			Assert.Equal(2, lines.Length);
			Assert.EndsWith(",D001,c", lines[1]);
		}
	}
}
