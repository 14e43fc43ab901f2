/*
 * Appends My Number access records to a monthly CSV file. The folder is IsMyNumberFolderPath; when
 * user control is on, IsUserName is added as a subfolder. Either setter recomputes the target
 * folder without creating it. CheckUserMyNumberFolderPath creates the folder and probes it for
 * write access. WriteMyNumberLog builds every row in memory and appends them all in one write.
 * Failures are rethrown as LambdaException.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.MahoujinLog
{
	/// <summary>
	/// マイナンバーのアクセスログを CSV ファイルに書き込みます。
	/// ファイルは保存先フォルダ（ユーザー管理ありのときはその下の利用者名のフォルダ）の
	/// MyNumberLog_yyyyMM.csv で、月ごとに追記します。
	/// </summary>
	public class MahoujinMyNumberLog
	{
		/// <summary>
		/// ログファイルの見出し行
		/// </summary>
		private const string HEADER = "実施日時,利用者,税法,版,種別,種別名,データID,詳細";

		private bool camelUserControl;
		private int camelZeihoType;
		private string camelBan;
		private string camelUserName = "";
		private string camelMyNumberFolderPath;
		private string camelUserMyNumberFolderPath;
		private bool camelDebug;
		private bool camelLogWrite = true;

		/// <param name="UserControl_">ユーザー管理ありか（ありのときは利用者ごとのフォルダに書きます）</param>
		/// <param name="ZeihoType_">税法</param>
		/// <param name="Ban_">版</param>
		public MahoujinMyNumberLog(bool UserControl_, int ZeihoType_, string Ban_)
		{
			this.camelUserControl = UserControl_;
			this.camelZeihoType = ZeihoType_;
			this.camelBan = Ban_;
		}

		public string IsMyNumberFolderPath
		{
			get { return this.camelMyNumberFolderPath; }
			set
			{
				this.camelMyNumberFolderPath = value;
				this.SetUserMyNumberFolderPath(false);
			}
		}

		public string IsUserName
		{
			get { return this.camelUserName; }
			set
			{
				// A null name is stored as empty text, so the folder is then the base folder.
				this.camelUserName = value ?? "";
				this.SetUserMyNumberFolderPath(false);
			}
		}

		public int IsZeihoType
		{
			get { return this.camelZeihoType; }
			set { this.camelZeihoType = value; }
		}

		public string SetBan
		{
			set { this.camelBan = value; }
		}

		/// <summary>
		/// デバッグのときは書き込みエラーの詳細（例外の全文）をメッセージにします
		/// </summary>
		public bool IsDebug
		{
			get { return this.camelDebug; }
			set { this.camelDebug = value; }
		}

		/// <summary>
		/// ログを書ける状態か（保存先のエラーで false になります）
		/// </summary>
		public bool IsLogWrite
		{
			get { return this.camelLogWrite; }
			set { this.camelLogWrite = value; }
		}

		/// <summary>
		/// 利用者のログフォルダを決めます
		/// </summary>
		/// <param name="IsCreate_">フォルダがなければ作るか</param>
		public void SetUserMyNumberFolderPath(bool IsCreate_)
		{
			if (string.IsNullOrEmpty(this.camelMyNumberFolderPath))
			{
				this.camelUserMyNumberFolderPath = null;
				return;
			}
			// With user control on and user name "A", base folder X becomes X\A. When control is
			// off or no name is set, the base folder is used as is.
			this.camelUserMyNumberFolderPath = (this.camelUserControl && this.camelUserName != "")
				? Path.Combine(this.camelMyNumberFolderPath, this.camelUserName)
				: this.camelMyNumberFolderPath;
			if (IsCreate_ && !Directory.Exists(this.camelUserMyNumberFolderPath))
			{
				Directory.CreateDirectory(this.camelUserMyNumberFolderPath);
			}
		}

		/// <summary>
		/// 利用者のログフォルダを用意し、書き込めるかを確認します
		/// </summary>
		public void CheckUserMyNumberFolderPath()
		{
			FileSystemError fileSystemError;
			try
			{
				// With no base folder the path stays null and FolderCheck returns PathEmpty.
				// Otherwise the folder is created first, so a folder that cannot be made surfaces
				// as an exception here rather than as NotFound.
				this.SetUserMyNumberFolderPath(true);
				fileSystemError = FSManager.FolderCheck(this.camelUserMyNumberFolderPath);
			}
			catch (Exception ex)
			{
				// In debug mode the full exception text, including the stack trace, becomes the
				// message; otherwise only Message is used.
				throw new LambdaException("【エラー内容】" + (this.camelDebug ? ex.ToString() : ex.Message), ex);
			}
			if (fileSystemError != FileSystemError.None)
			{
				throw new LambdaException("【エラー内容】" + FSManager.GetFileSystemErrorString(fileSystemError));
			}
		}

		/// <summary>
		/// ログを書き込みます（すべての行を一度に追記します）
		/// </summary>
		public void WriteMyNumberLog(List<CsvLogMyNumberObjctClass> Logs_)
		{
			try
			{
				this.SetUserMyNumberFolderPath(true);
				// The file name takes the year and month of the moment of writing, not of the
				// records. Rows dated in another month still go into the current month's file.
				string fileName = Path.Combine(this.camelUserMyNumberFolderPath, "MyNumberLog_" + DateTime.Now.ToString("yyyyMM") + ".csv");
				StringBuilder sb = new StringBuilder();
				foreach (CsvLogMyNumberObjctClass log in Logs_)
				{
					List<string> fields = new List<string>();
					// Columns follow HEADER: time, user, tax law, version, kind number, kind name
					// and data ID, then any number of detail columns.
					fields.Add(log.camelExecDateTime.ToString("yyyy/MM/dd HH:mm:ss", MahoujinLogCommon.camelCultureInfo));
					fields.Add(this.camelUserName);
					fields.Add(this.camelZeihoType.ToString());
					fields.Add(this.camelBan);
					fields.Add(log.camelMahoujinMyNumberLogType.ToString());
					// A kind number that MahoujinMyNumberLogType does not define gets an empty
					// name column.
					fields.Add(Enum.IsDefined(typeof(MahoujinMyNumberLogType), log.camelMahoujinMyNumberLogType) ? ((MahoujinMyNumberLogType)log.camelMahoujinMyNumberLogType).ToString() : "");
					fields.Add(log.camelDataID);
					if (log.camelDatails != null)
					{
						fields.AddRange(log.camelDatails);
					}
					for (int i = 0; i < fields.Count; i++)
					{
						if (i > 0)
						{
							sb.Append(',');
						}
						sb.Append(ToCsvField(fields[i]));
					}
					sb.Append("\r\n");
				}

				// 他の利用者と同じファイルに書くこともあるので、書く間だけ排他します
				using (FileStream fs = new FileStream(fileName, FileMode.Append, FileAccess.Write, FileShare.Read))
				{
					byte[] bytes;
					// Only an empty file gets the UTF-8 preamble and the header line, so each
					// monthly file has its header written once.
					if (fs.Length == 0)
					{
						bytes = Encoding.UTF8.GetPreamble();
						fs.Write(bytes, 0, bytes.Length);
						sb.Insert(0, HEADER + "\r\n");
					}
					bytes = Encoding.UTF8.GetBytes(sb.ToString());
					fs.Write(bytes, 0, bytes.Length);
				}
			}
			catch (Exception ex)
			{
				throw new LambdaException("【エラー内容】" + (this.camelDebug ? ex.ToString() : ex.Message), ex);
			}
		}

		/// <summary>
		/// CSV の１項目（カンマ、引用符、改行を含むときは引用符で囲みます）
		/// </summary>
		private static string ToCsvField(string value_)
		{
			if (value_ == null)
			{
				return "";
			}
			if (value_.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
			{
				return "\"" + value_.Replace("\"", "\"\"") + "\"";
			}
			return value_;
		}
	}
}
