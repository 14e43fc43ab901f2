/*
 * Checks that a save folder exists and can be written to, and turns the result into a message for
 * the user. FolderCheck reports problems as a FileSystemError value instead of throwing.
 * GetFileSystemErrorString maps that value to display text, so callers run the check first and
 * then ask for the text.
 */
using System;
using System.IO;

namespace Hand.Fendevio.MahoujinCommon2
{
	/// <summary>
	/// ファイルシステムの確認
	/// </summary>
	public static class FSManager
	{
		/// <summary>
		/// フォルダが存在し、書き込めるかを確認します
		/// </summary>
		public static FileSystemError FolderCheck(string folderPath_)
		{
			if (string.IsNullOrEmpty(folderPath_))
			{
				return FileSystemError.PathEmpty;
			}
			try
			{
				if (!Directory.Exists(folderPath_))
				{
					return FileSystemError.NotFound;
				}

				// 書き込みの権限は実際に一時ファイルを作って確かめる
				string testFile = Path.Combine(folderPath_, "~" + Guid.NewGuid().ToString("N") + ".tmp");
				// CreateNew fails if the name already exists, and the GUID name makes a clash
				// unlikely. DeleteOnClose removes the probe file when the using block ends.
				using (FileStream fs = new FileStream(testFile, FileMode.CreateNew, FileAccess.Write, FileShare.None, 1, FileOptions.DeleteOnClose))
				{
				}
				if (File.Exists(testFile))
				{
					File.Delete(testFile);
				}
			}
			catch (UnauthorizedAccessException)
			{
				return FileSystemError.AccessDenied;
			}
			catch (System.Security.SecurityException)
			{
				return FileSystemError.AccessDenied;
			}
			catch (Exception)
			{
				// Any other failure, such as an I/O error or a malformed path, is reported as
				// IOError.
				return FileSystemError.IOError;
			}
			return FileSystemError.None;
		}

		/// <summary>
		/// フォルダチェックの結果の文言
		/// </summary>
		public static string GetFileSystemErrorString(FileSystemError error_)
		{
			switch (error_)
			{
				case FileSystemError.None:
					return "";
				case FileSystemError.PathEmpty:
					return "保存先のフォルダが設定されていません。";
				case FileSystemError.NotFound:
					return "保存先のフォルダが見つかりません。";
				case FileSystemError.AccessDenied:
					return "保存先のフォルダに書き込む権限がありません。";
				default:
					return "保存先のフォルダにアクセスできません。";
			}
		}
	}
}
