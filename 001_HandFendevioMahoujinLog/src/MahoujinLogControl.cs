/*
 * Passes audit log records for a number-handling feature to an inner MahoujinMyNumberLog, after a
 * chain of checks that can stop them. Callers build CsvLogMyNumberObjctClass records through the
 * ExecWrite* methods, and every batch goes through WriteLogData. That method first lets a cloud
 * check veto the write, then reloads the config file if it changed on disk, then checks the log
 * folder and the drive space, and finally hands the records to Write_SPOOL_Log. The IsLogWrite
 * flag on the inner log is state shared across calls: a failed check clears it and a later passing
 * check sets it again, so a run of failures shows its error message once. Three static slots hold
 * companion objects that receive folder path changes.
 */
namespace Hand.Fendevio.MahoujinLog
{
	using Hand.Fendevio.MahoujinCipher;
	using Hand.Fendevio.MahoujinCommon2;
	using Infragistics.Win.UltraWinDataSource;
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Globalization;
	using System.IO;
	using System.Threading;

	/// <summary>
	/// Each instance owns one inner MahoujinMyNumberLog; the three static slots are shared by every
	/// instance and stay null until callers assign them.
	/// </summary>
	public class MahoujinLogControl
	{
		private static MahoujinLogControl camelMahoujinLogControl = null;
		private static MahoujinMyNumberBackupRestore camelMahoujinMyNumberBackupRestore = null;
		private static MahoujinMyNumberLogList camelMahoujinMyNumberLogList = null;
		private MahoujinMyNumberLog camelMahoujinMyNumberLog;
		/// <summary>
		/// Raised to show a message. The value holds the folder path and a detail text, or is null
		/// on recovery. ErrorType_ is 0 for folder or write errors and for recovery, and 1 for low
		/// drive space.
		/// </summary>
		public delegate void onAcsessMessage(string[] value, int ErrorType_);
		public event MahoujinLogControl.onAcsessMessage ExecAcsessMessage;
		/// <summary>
		/// When a handler returns true, WriteLogData drops the record before any check runs; with
		/// no handler attached, writes go ahead.
		/// </summary>
		public delegate bool onWriteBeforeCloudCheck();
		public event MahoujinLogControl.onWriteBeforeCloudCheck WriteBeforeCloudCheck;

		public static MahoujinLogControl IsMahoujinLogControl
		{
			get { return MahoujinLogControl.camelMahoujinLogControl; }
			set { MahoujinLogControl.camelMahoujinLogControl = value; }
		}

		/// <summary>
		/// The folder path setter pushes a new path into these companions only if they are assigned
		/// at that moment; a companion assigned later keeps whatever path it already had.
		/// </summary>
		public static MahoujinMyNumberBackupRestore IsMahoujinMyNumberBackupRestore
		{
			get { return MahoujinLogControl.camelMahoujinMyNumberBackupRestore; }
			set { MahoujinLogControl.camelMahoujinMyNumberBackupRestore = value; }
		}

		public static MahoujinMyNumberLogList IsMahoujinMyNumberLogList
		{
			get { return MahoujinLogControl.camelMahoujinMyNumberLogList; }
			set { MahoujinLogControl.camelMahoujinMyNumberLogList = value; }
		}

		/// <summary>
		/// Builds the inner log and then sets the culture. Folder checks read
		/// camelMyNumberFolderPath, which stays null until IsMyNumberFolderPath is set.
		/// </summary>
		public MahoujinLogControl(bool UserControl_, int ZeihoType_, string Ban_)
		{
			this.camelMahoujinMyNumberLog = new MahoujinMyNumberLog(UserControl_, ZeihoType_, Ban_);
			this.Setting();
		}

		/// <summary>
		/// Changes the culture of the calling thread, not only this object. It stores a clone in
		/// MahoujinLogCommon.camelCultureInfo, so the calendar change below does not touch the
		/// thread culture.
		/// </summary>
		private void Setting()
		{
			// Passing false ignores user overrides from the operating system's regional settings,
			// so the stock ja-JP formats apply.
			Thread.CurrentThread.CurrentCulture = new CultureInfo("ja-JP", false);
			MahoujinLogCommon.camelCultureInfo = (CultureInfo)Thread.CurrentThread.CurrentCulture.Clone();
			var gregorianCalendar = new GregorianCalendar();
			// The Localized Gregorian calendar is set on the clone only; the thread culture keeps
			// its own calendar.
			gregorianCalendar.CalendarType = GregorianCalendarTypes.Localized;
			MahoujinLogCommon.camelCultureInfo.DateTimeFormat.Calendar = gregorianCalendar;
		}

		/// <summary>
		/// Drops the reference to the inner log when the instance is finalized; no other cleanup
		/// runs here.
		/// </summary>
		~MahoujinLogControl()
		{
			this.camelMahoujinMyNumberLog = null;
		}

		/// <summary>
		/// The setter passes the value on in order: its own field, then each static companion that
		/// is non-null, then the inner log. The catch only rethrows, so if one assignment fails,
		/// the ones before it stay updated.
		/// </summary>
		public string IsMyNumberFolderPath
		{
			get { return this.camelMyNumberFolderPath; }
			set
			{
				try
				{
					this.camelMyNumberFolderPath = value;
					if (MahoujinLogControl.IsMahoujinMyNumberLogList != null)
					{
						MahoujinLogControl.IsMahoujinMyNumberLogList.IsMyNumberFolderPath = value;
					}
					if (MahoujinLogControl.IsMahoujinMyNumberBackupRestore != null)
					{
						MahoujinLogControl.IsMahoujinMyNumberBackupRestore.IsMyNumberFolderPath = value;
					}
					this.camelMahoujinMyNumberLog.IsMyNumberFolderPath = value;
				}
				catch { throw; }
			}
		}

		public string IsUserName
		{
			get { return this.camelMahoujinMyNumberLog.IsUserName; }
			set { this.camelMahoujinMyNumberLog.IsUserName = value; }
		}

		public int IsZeihoType
		{
			get { return this.camelMahoujinMyNumberLog.IsZeihoType; }
			set { this.camelMahoujinMyNumberLog.IsZeihoType = value; }
		}
		
		/// <summary>
		/// Write-only; the value goes straight to the inner log.
		/// </summary>
		public string SetBan
		{
			set { this.camelMahoujinMyNumberLog.SetBan = value; }
		}

		/// <summary>
		/// The getter reads only the inner log. The setter also pushes to the static log list, but
		/// not to the backup/restore companion.
		/// </summary>
		public bool IsDebug
		{
			get { return this.camelMahoujinMyNumberLog.IsDebug; }
			
			set
			{
				this.camelMahoujinMyNumberLog.IsDebug = value;
				if (MahoujinLogControl.camelMahoujinMyNumberLogList != null)
				{
					MahoujinLogControl.camelMahoujinMyNumberLogList.IsDebug = value;
				}
			}
		}

		/// <summary>
		/// Shared gate on the inner log: it becomes false after a failed check or write, and
		/// BeforeWriteLog sets it back to true once the checks pass.
		/// </summary>
		public bool IsLogWrite
		{
			get { return this.camelMahoujinMyNumberLog.IsLogWrite; }
			set { this.camelMahoujinMyNumberLog.IsLogWrite = value; }
		}

		/// <summary>
		/// Path, size and last write time of the config file as last seen; BeforLogconfigCheck
		/// compares the file against these to detect a change.
		/// </summary>
		protected string camelMyNumberFolderPath;
		protected string camelCommonFilePath;
		protected long camelCommonFileSize;
		protected DateTime camelCommonFileLastWriteTime;
		/// <summary>
		/// Takes the first snapshot. Any error, such as a missing file, is swallowed; the path is
		/// still stored, but size and time keep their earlier values (zero and default on the first
		/// call).
		/// </summary>
		public string SetMyNumberConfigFilePath
		{
			set
			{
				try
				{
					this.camelCommonFilePath = value;
					FileInfo fileInfo = new FileInfo(value);
					this.camelCommonFileSize = fileInfo.Length;
					this.camelCommonFileLastWriteTime = fileInfo.LastWriteTime;
				}
				catch { }
			}
		}

		/// <summary>
		/// Detects a config change by size or last write time only, not by content. On a change it
		/// reloads the shared MynumberConfigManager and moves the log folder through
		/// IsMyNumberFolderPath, so the companions follow. All errors are swallowed.
		/// </summary>
		public void BeforLogconfigCheck()
		{
			try
			{
				if (System.IO.File.Exists(this.camelCommonFilePath))
				{
					FileInfo fileInfo = new FileInfo(this.camelCommonFilePath);
					if (fileInfo.Length != this.camelCommonFileSize || fileInfo.LastWriteTime != this.camelCommonFileLastWriteTime)
					{
						MynumberConfigManager mynumberConfigManager = MynumberConfigManager.GetInstance();
						mynumberConfigManager.Load();
						// Assigns only when the folder differs, which avoids passing an unchanged
						// path on to the companions.
						if (this.IsMyNumberFolderPath != mynumberConfigManager.Setting.LogDirectory)
						{
							this.IsMyNumberFolderPath = mynumberConfigManager.Setting.LogDirectory;
						}
						// The snapshot is updated after the reload. If Load throws, the old
						// snapshot stays and the reload is tried again on the next write.
						this.camelCommonFileSize = fileInfo.Length;
						this.camelCommonFileLastWriteTime = fileInfo.LastWriteTime;
					}
				}
			}
			catch { }
		}


		/// <summary>
		/// ログの実施前処理を行います
		/// </summary>
		/// <param name="IsPrint_">印刷ログかどうか</param>
		/// <returns>処理を続けるかどうか</returns>
		public bool BeforeWriteLog(bool IsPrint_)
		{
			//保存先フォルダ存在チェック
			if (!this.WriteLogFolderCheck(IsPrint_))
			{
				return false;
			}

			//保存先のドライブの空き容量チェック
			if (!this.WriteLogFolderSize(IsPrint_))
			{
				return false;
			}

			//エラー出力後の動きの調整
			if (!this.IsLogWrite)
			{
				//メッセージ出力の雛形
				if (this.ExecAcsessMessage != null && !IsPrint_)
				{
					// A null value with type 0 signals that an earlier failure has ended, not a
					// new error; print logs stay silent.
					this.ExecAcsessMessage(null, 0);
				}
				// Reached only when both checks pass after an earlier failure. Setting the flag
				// here is what turns writing back on after WriteLogFolderCheck, WriteLogFolderSize
				// or Write_SPOOL_Log cleared it.
				this.IsLogWrite = true;

				this.camelMahoujinMyNumberLog.SetUserMyNumberFolderPath(false);
			}
			return true;
		}

		/// <summary>
		/// ログ保存先のフォルダの存在チェック
		/// </summary>
		/// <param name="IsPrint_">印刷ログかどうか</param>
		/// <returns>処理を続けるかどうか</returns>
		private bool WriteLogFolderCheck(bool IsPrint_)
		{
			// Only LambdaException is caught below; other exceptions from FSManager or the inner
			// log leave this method and reach the caller of WriteLogData.
			FileSystemError fileSystemError = FileSystemError.None;
			try
			{
				//フォルダの存在チェック
				fileSystemError = FSManager.FolderCheck(this.camelMyNumberFolderPath);
				if (fileSystemError != FileSystemError.None)
				{
					// Turns the file-system error code into a LambdaException, so it is handled in
					// the same catch as failures from CheckUserMyNumberFolderPath.
					throw new LambdaException("【エラー内容】" + FSManager.GetFileSystemErrorString(fileSystemError));
				}

				//自分のフォルダのアスセス権限取得
				this.camelMahoujinMyNumberLog.CheckUserMyNumberFolderPath();

			}
			catch (LambdaException ex)
			{
				//メッセージ出力の雛形
				if (this.ExecAcsessMessage != null && !IsPrint_ && this.IsLogWrite)
				{
					// The message fires only while IsLogWrite is still true, and the flag is
					// cleared right after. In a run of failing writes the user therefore sees it
					// once, on the first failure.
					this.ExecAcsessMessage(new string[] { this.camelMyNumberFolderPath, ex.Message }, 0);
				}
				this.IsLogWrite = false;
				return false;
			}
			return true;
		}

		/// <summary>
		/// ログ保存先のドライブの空き容量チェック
		/// </summary>
		/// <param name="IsPrint_">印刷ログかどうか</param>
		/// <returns>処理を続けるかどうか</returns>
		private bool WriteLogFolderSize(bool IsPrint_)
		{
			try
			{
				// Finds the drive from the inner log's folder path, which the property setter
				// keeps equal to camelMyNumberFolderPath, the path the message reports. Any
				// exception, such as an invalid path, is swallowed and the check passes.
				DirectoryInfo directoryInfo = new DirectoryInfo(this.camelMahoujinMyNumberLog.IsMyNumberFolderPath);
				DriveInfo driveInfo = new DriveInfo(directoryInfo.Root.Name);
				// TotalFreeSpace is in bytes for the whole drive. A drive with 914 bytes or fewer
				// free fails; 915 passes.
				if (driveInfo.TotalFreeSpace <= 914)
				{
					//メッセージ出力の雛形
					if (this.ExecAcsessMessage != null && !IsPrint_ && this.IsLogWrite)
					{
						// Type 1 marks the low-space case. The format groups thousands: 1234567
						// gives "1,234,567", and 0 gives "0" because of the final 0 placeholder.
						this.ExecAcsessMessage(new string[] { this.camelMyNumberFolderPath, driveInfo.TotalFreeSpace.ToString("###,###,###,##0") }, 1);
					}
					this.IsLogWrite = false;
					return false;
				}
			}
			catch { }
			return true;
		}


		/// <summary>
		/// Same as ExecWriteMLog, but the write is marked as a print log. Every ExecAcsessMessage
		/// call along the way stays silent, while a failure still clears IsLogWrite.
		/// </summary>
		public void ExecWriteMLog_Print(MahoujinMyNumberLogType MahoujinMyNumberLogType_, string DataID_, string[] Details_)
		{
			CsvLogMyNumberObjctClass csvLogMyNumberObjctClass = new CsvLogMyNumberObjctClass();
			try
			{
				// The enum is stored as its int value; IsCloudCheck compares against these ints.
				csvLogMyNumberObjctClass.camelMahoujinMyNumberLogType = (int)MahoujinMyNumberLogType_;
				csvLogMyNumberObjctClass.camelDataID = DataID_;
				csvLogMyNumberObjctClass.camelExecDateTime = DateTime.Now;
				csvLogMyNumberObjctClass.camelDatails = Details_;

				this.WriteLogData(csvLogMyNumberObjctClass, true);
			}
			catch { }
		}


		/// <summary>
		/// Wraps one entry as a single record stamped with the current time and writes it. Any
		/// exception is swallowed, so callers get no feedback beyond the events.
		/// </summary>
		public void ExecWriteMLog(MahoujinMyNumberLogType MahoujinMyNumberLogType_, string DataID_, string[] Details_)
		{
			CsvLogMyNumberObjctClass csvLogMyNumberObjctClass = new CsvLogMyNumberObjctClass();
			try
			{
				csvLogMyNumberObjctClass.camelMahoujinMyNumberLogType = (int)MahoujinMyNumberLogType_;
				csvLogMyNumberObjctClass.camelDataID = DataID_;
				csvLogMyNumberObjctClass.camelExecDateTime = DateTime.Now;
				csvLogMyNumberObjctClass.camelDatails = Details_;

				this.WriteLogData(csvLogMyNumberObjctClass, false);
			}
			catch { }
		}

		/// <summary>
		/// Passes the caller's list on as it is. Unlike the other overloads it has no try/catch, so
		/// exceptions other than LambdaException from the write path reach the caller. As a list,
		/// it also never meets the WriteBeforeCloudCheck veto.
		/// </summary>
		public void ExecWriteMLogs(List<CsvLogMyNumberObjctClass> InCsvLogMyNumberObjctClass_)
		{
			this.WriteLogData(InCsvLogMyNumberObjctClass_, false);
		}

		/// <summary>
		/// Makes one record per detail array, all sharing the type and DataID; each takes its own
		/// DateTime.Now, so times may differ slightly. A null Details_ throws inside the try and
		/// nothing is written.
		/// </summary>
		public void ExecWriteMLogs(MahoujinMyNumberLogType MahoujinMyNumberLogType_, string DataID_, List<string[]> Details_)
		{
			CsvLogMyNumberObjctClass csvLogMyNumberObjctClass;
			List<CsvLogMyNumberObjctClass> InCsvLogMyNumberObjctClass = new List<CsvLogMyNumberObjctClass>();
			try
			{
				foreach (string[] detail in Details_)
				{
					csvLogMyNumberObjctClass = new CsvLogMyNumberObjctClass();
					csvLogMyNumberObjctClass.camelMahoujinMyNumberLogType = (int)MahoujinMyNumberLogType_;
					csvLogMyNumberObjctClass.camelExecDateTime = DateTime.Now;
					csvLogMyNumberObjctClass.camelDataID = DataID_;
					csvLogMyNumberObjctClass.camelDatails = detail;
					InCsvLogMyNumberObjctClass.Add(csvLogMyNumberObjctClass);
				}
				this.WriteLogData(InCsvLogMyNumberObjctClass, false);
			}
			catch { }
		}

		/// <summary>
		/// Folds the rows of a backup or restore grid into one record. For each qualifying row,
		/// seven columns are appended to Details[9..15], joined by SEPARATOR, and Details[7] and
		/// [8] get the two folder paths. Details[0..6] stay null. When no row qualifies, nothing is
		/// written.
		/// </summary>
		public void ExecWriteMyNumberBackupRestoreLog(UltraDataSource uds_, string FolderPath_, string FolderPath1_, bool IsBackup_)
		{
			CsvLogMyNumberObjctClass csvLogMyNumberObjctClass;
			List<CsvLogMyNumberObjctClass> InCsvLogMyNumberObjctClass = new List<CsvLogMyNumberObjctClass>();

			int IsAddRecord = 0;
			// A single character built from the hex code point in the literal, placed between the
			// values taken from each row.
			string SEPARATOR = Convert.ToChar(Convert.ToInt32("0xFFDC", 16)).ToString();
			string[] Details = new string[16];

			try
			{
				for (int i = 0; i < uds_.Rows.Count; i++)
				{
					// A DBNull Result gives null from the as-cast, which is not equal to "", so
					// such rows count too; only rows whose Result is exactly empty are skipped.
					if ((uds_.Rows[i]["Result"] as string) != "")
					{
						// Example: two qualifying rows with Result "A" and "B" give Details[9] =
						// "A" + SEPARATOR + "B"; the first row starts from null, and null += "A"
						// gives "A". DBNull cells add an empty segment, so the segments stay
						// aligned across the seven columns.
						Details[9] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["Result"] is DBNull ? string.Empty : (string)uds_.Rows[i]["Result"]) : (uds_.Rows[i]["Result"] is DBNull ? string.Empty : (string)uds_.Rows[i]["Result"]));
						Details[10] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["Zeimoku"] is DBNull ? string.Empty : (string)uds_.Rows[i]["Zeimoku"]) : (uds_.Rows[i]["Zeimoku"] is DBNull ? string.Empty : (string)uds_.Rows[i]["Zeimoku"]));
						Details[11] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["NozeishaNo"] is DBNull ? string.Empty : (string)uds_.Rows[i]["NozeishaNo"]) : (uds_.Rows[i]["NozeishaNo"] is DBNull ? string.Empty : (string)uds_.Rows[i]["NozeishaNo"]));
						// The name goes through MahoujinLogCommon.RemoveAttentionString before it
						// is joined.
						Details[12] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["NozeishaName"] is DBNull ? string.Empty : MahoujinLogCommon.RemoveAttentionString((string)uds_.Rows[i]["NozeishaName"])) : (uds_.Rows[i]["NozeishaName"] is DBNull ? string.Empty : MahoujinLogCommon.RemoveAttentionString((string)uds_.Rows[i]["NozeishaName"])));
						Details[13] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["FileName"] is DBNull ? string.Empty : (string)uds_.Rows[i]["FileName"]) : (uds_.Rows[i]["FileName"] is DBNull ? string.Empty : (string)uds_.Rows[i]["FileName"]));
						Details[14] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["TourokuSu"] is DBNull ? string.Empty : (string)uds_.Rows[i]["TourokuSu"]) : (uds_.Rows[i]["TourokuSu"] is DBNull ? string.Empty : (string)uds_.Rows[i]["TourokuSu"]));
						Details[15] += (IsAddRecord != 0 ? SEPARATOR + (uds_.Rows[i]["Cloud"] is DBNull ? string.Empty : (string)uds_.Rows[i]["Cloud"]) : (uds_.Rows[i]["Cloud"] is DBNull ? string.Empty : (string)uds_.Rows[i]["Cloud"]));
						IsAddRecord++;
					}
				}

				if (IsAddRecord != 0)
				{
					csvLogMyNumberObjctClass = new CsvLogMyNumberObjctClass();
					// IsBackup_ selects the backup or restore log type; no DataID is set on this
					// record.
					csvLogMyNumberObjctClass.camelMahoujinMyNumberLogType = (IsBackup_ ? (int)MahoujinMyNumberLogType.初期設定＿バックアップ実施 : (int)MahoujinMyNumberLogType.初期設定＿リストア実施);
					csvLogMyNumberObjctClass.camelExecDateTime = DateTime.Now;

					Details[7] = FolderPath_;
					Details[8] = FolderPath1_;
					csvLogMyNumberObjctClass.camelDatails = Details;
					InCsvLogMyNumberObjctClass.Add(csvLogMyNumberObjctClass);
				}

				// The list holds at most one record here, so this test matches IsAddRecord != 0.
				if (InCsvLogMyNumberObjctClass.Count != 0)
				{
					this.WriteLogData(InCsvLogMyNumberObjctClass, false);
				}
			}
			catch { }
		}

        /// <summary>
        /// Compares grid rows with the stored table to log number entry. Rows whose number goes
        /// from empty to set, or that are missing from the table but have a number, form one "new"
        /// record; rows whose stored non-empty number differs from the grid form one "update"
        /// record. IsZeihoType and the table name choose which columns are appended to Detail_, and
        /// the new record is listed first.
        /// </summary>
        public void ExecWriteMyNumberInputLog(DataTable MyNumberTable_, UltraDataSource uds_, string TableName_, string DataID_, string[] Detail_)
        {
            DataRow[] dr = null;

            CsvLogMyNumberObjctClass csvLogMyNumberObjctClass;
            List<CsvLogMyNumberObjctClass> InCsvLogMyNumberObjctClass = new List<CsvLogMyNumberObjctClass>();

            int IsAddRecord = 0;
            int IsAddRecord1 = 0;
            int Idx = 0;
            bool IsNew = false;
            bool IsKoushin = false;
            string SEPARATOR = Convert.ToChar(Convert.ToInt32("0xFFDC", 16)).ToString();
            string[] NewMynumberDetails = null;
            string[] UpdateMynumberDetails = null;
            string[] UpdataMynumberIntro = null;
            string[] CSVRecord = null;

            try
            {
                // Picks the column keys to append. For type 4 only 相続人情報 gets keys, and for type 6
                // only 付表６. Type 7, 基本情報 under types 5 and 6, and any type other than 4 to 7 leave
                // the keys null, so records carry Detail_ alone. Type 5 uses the default set for
                // any table not named.
                switch (this.IsZeihoType)
                {
                    case 4:
                        if (TableName_ == "相続人情報")
                        {
                            UpdataMynumberIntro = new string[] { "No", "shimei", "DeleteDay", "Bikou" };
                        }
                        break;
                    case 5:
                        switch (TableName_)
                        {
                            case "基本情報":
                                UpdataMynumberIntro = null;
                                break;
                            case "社員情報":
                                UpdataMynumberIntro = new string[] { "No", "shimei", "zokugara", "DeleteDay", "Bikou" };
                                break;
                            case "退職所得":
                                UpdataMynumberIntro = new string[] { "No", "shimei", "yakushoku", "DeleteDay", "Bikou" };
                                break;
                            default:
                                UpdataMynumberIntro = new string[] { "No", "shimei", "DeleteDay", "Bikou" };
                                break;
                        }
                        break;
                    case 6:
                        switch (TableName_)
                        {
                            case "基本情報":
                                UpdataMynumberIntro = null;
                                break;
                            case "付表６":
                                UpdataMynumberIntro = new string[] { "shimei", "DeleteDay", "Bikou" };
                                break;
                        }
                        break;
                    case 7:
                        switch (TableName_)
                        {
                            case "基本情報":
                                UpdataMynumberIntro = null;
                                break;
                        }
                        break;
                }

                // Both accumulators get one slot per key; each slot collects a SEPARATOR-joined
                // list over the matching rows.
                if (UpdataMynumberIntro != null)
                {
                    CSVRecord = new string[UpdataMynumberIntro.Length];
                }

                if (UpdataMynumberIntro != null)
                {
                    UpdateMynumberDetails = new string[UpdataMynumberIntro.Length];
                }

                for (int i = 0; i < uds_.Rows.Count; i++)
                {
                    // Doubling single quotes escapes them inside the DataTable.Select filter
                    // literal, so a key ab'c becomes 'ab''c'. Only the first match, dr[0], is
                    // used.
                    dr = MyNumberTable_.Select("mynumber_id = '" + uds_.Rows[i].GetCellValue("Key").ToString().Replace("'", "''") + "'");
                    if (dr.Length != 0)
                    {
                        // Found in the table with an empty stored number and a non-empty grid
                        // number: the row counts as new.
                        if (dr[0]["mynumber"].ToString() == string.Empty && uds_.Rows[i].GetCellValue("Number").ToString() != string.Empty)
                        {
                            if (!IsNew)
                            {
                                IsNew = true;
                            }

                            if (CSVRecord != null)
                            {
                                for (int j = 0; j < CSVRecord.Length; j++)
                                {
                                    // Example with keys {No, shimei, DeleteDay, Bikou}: two new
                                    // rows with shimei "X" and "Y" leave CSVRecord[1] = "X" +
                                    // SEPARATOR + "Y". The first row has no leading separator
                                    // because IsAddRecord is still 0.
                                    CSVRecord[j] += IsAddRecord == 0 ? this.MojiHantei(uds_, i, UpdataMynumberIntro[j]) : (SEPARATOR + this.MojiHantei(uds_, i, UpdataMynumberIntro[j]));
                                }
                                IsAddRecord++;
                            }
                        }
                        else if (dr[0]["mynumber"].ToString() != string.Empty && dr[0]["mynumber"].ToString() != uds_.Rows[i].GetCellValue("Number").ToString())
                        {
                            // Stored number non-empty and different from the grid, including a
                            // grid value cleared to empty: the row counts as an update.
                            if (!IsKoushin)
                            {
                                IsKoushin = true;
                            }

                            if (UpdateMynumberDetails != null)
                            {
                                for (int j = 0; j < UpdateMynumberDetails.Length; j++)
                                {
                                    UpdateMynumberDetails[j] += IsAddRecord1 == 0 ? this.MojiHantei(uds_, i, UpdataMynumberIntro[j]) : (SEPARATOR + this.MojiHantei(uds_, i, UpdataMynumberIntro[j]));
                                }
                                IsAddRecord1++;
                            }
                        }
                    }
                    else
                    {
                        // Not in the table at all: a non-empty grid number counts as new, and an
                        // empty one is ignored.
                        if (!(uds_.Rows[i].GetCellValue("Number").ToString() == string.Empty))
                        {
                            if (!IsNew)
                            {
                                IsNew = true;
                            }

                            if (CSVRecord != null)
                            {
                                for (int j = 0; j < CSVRecord.Length; j++)
                                {
                                    CSVRecord[j] += IsAddRecord == 0 ? this.MojiHantei(uds_, i, UpdataMynumberIntro[j]) : (SEPARATOR + this.MojiHantei(uds_, i, UpdataMynumberIntro[j]));
                                }
                                IsAddRecord++;
                            }
                        }
                    }
                }

                if (IsNew)
                {
                    Idx = 0;
                    // Both records start from Detail_. Without keys, the record uses the caller's
                    // array itself rather than a copy.
                    NewMynumberDetails = Detail_;
                    csvLogMyNumberObjctClass = new CsvLogMyNumberObjctClass();
                    csvLogMyNumberObjctClass.camelExecDateTime = DateTime.Now;
                    csvLogMyNumberObjctClass.camelDataID = DataID_;
                    csvLogMyNumberObjctClass.camelMahoujinMyNumberLogType = (int)MahoujinMyNumberLogType.マイナンバー入力＿新規;
                    if (CSVRecord != null)
                    {
                        // Copies Detail_ into a new, longer array and leaves the caller's array
                        // unchanged. The receiver and the length are read from Detail_ before the
                        // assignment takes effect.
                        NewMynumberDetails.CopyTo(NewMynumberDetails = new string[NewMynumberDetails.Length + CSVRecord.Length], 0);
                        // Fills the tail. With Detail_ of length 3 and four keys, the new array
                        // has 7 slots, and j = 4..1 writes indices 3..6 from CSVRecord[0..3] in
                        // order.
                        for (int j = CSVRecord.Length; j > 0; j--)
                        {
                            NewMynumberDetails[NewMynumberDetails.Length - j] = CSVRecord[Idx];
                            Idx++;
                        }
                    }
                    csvLogMyNumberObjctClass.camelDatails = NewMynumberDetails;
                    InCsvLogMyNumberObjctClass.Add(csvLogMyNumberObjctClass);
                }

                if (IsKoushin)
                {
                    Idx = 0;
                    // Built the same way as the new record, from a fresh copy of Detail_, but with
                    // the update accumulators.
                    NewMynumberDetails = Detail_;
                    csvLogMyNumberObjctClass = new CsvLogMyNumberObjctClass();
                    csvLogMyNumberObjctClass.camelExecDateTime = DateTime.Now;
                    csvLogMyNumberObjctClass.camelMahoujinMyNumberLogType = (int)MahoujinMyNumberLogType.マイナンバー入力＿更新;
                    csvLogMyNumberObjctClass.camelDataID = DataID_;
                    if (UpdateMynumberDetails != null)
                    {
                        NewMynumberDetails.CopyTo(NewMynumberDetails = new string[NewMynumberDetails.Length + UpdateMynumberDetails.Length], 0);
                        for (int j = UpdateMynumberDetails.Length; j > 0; j--)
                        {
                            NewMynumberDetails[NewMynumberDetails.Length - j] = UpdateMynumberDetails[Idx];
                            Idx++;
                        }
                    }
                    csvLogMyNumberObjctClass.camelDatails = NewMynumberDetails;
                    InCsvLogMyNumberObjctClass.Add(csvLogMyNumberObjctClass);
                }

                // When neither flag is set, the list is empty and nothing is written.
                if (InCsvLogMyNumberObjctClass.Count != 0)
                {
                    this.WriteLogData(InCsvLogMyNumberObjctClass, false);
                }
            }
            catch { }
        }

		/// <summary>
		/// ログに書き込むデータの型で変換
		/// </summary>
		/// <param name="udr_"></param>
		/// <returns></returns>
		private string MojiHantei(UltraDataRow udr_, string Key_)
		{
			object val = udr_[Key_];

			if (val is DateTime)
			{
				DateTime DT;
				if (DateTime.TryParse(val.ToString(), out DT))
				{
					return DT.ToString("yyyy/MM/dd");
				}
				return string.Empty;
			}
			else if (val is string)
			{
				return (string)val;
			}

			return val.ToString();
		}

		/// <summary>
		/// ログに書き込むデータの型で変換
		/// </summary>
		private string MojiHantei(UltraDataSource uds_, int Row_, string Key_)
		{
			// Reads one cell as text for the log. A key missing from the band gives an empty
			// string, so tables without a listed column still produce aligned segments. Strings
			// pass through unchanged, and other values use ToString.
			object val = null;
			if (uds_.Band.Columns.Exists(Key_))
			{
				val = uds_.Rows[Row_][Key_];
			}
			else
			{
				return string.Empty;
			}

			if (val is DateTime)
			{
				DateTime DT;
				// Round-trips through the current thread culture, then formats as yyyy/MM/dd; the
				// "/" becomes that culture's date separator. If the parse fails, an empty string
				// is returned.
				if (DateTime.TryParse(val.ToString(), out DT))
				{
					return DT.ToString("yyyy/MM/dd");
				}
				return string.Empty;
			}
			else if (val is string)
			{
				return (string)val;
			}

			return val.ToString();
		}


		/// <summary>
		/// Order matters: the cloud veto runs first, so a vetoed record skips even the config
		/// reload. The config reload runs before the folder checks, so they test the current
		/// folder.
		/// </summary>
		private void WriteLogData(object LogClass_, bool IsPrint_)
		{
			//クラウド表示か
			if (this.IsCloudCheck(LogClass_))
			{
				// True from IsCloudCheck means the record is not written locally.
				return;
			}

			//エラーチェック
			this.BeforLogconfigCheck();

			//データ保存前の処理
			if (!this.BeforeWriteLog(IsPrint_))
			{
				return;
			}

			if (!this.IsLogWrite)
			{
				return;
			}

			//データをログに書き込む
			this.Write_SPOOL_Log(LogClass_, IsPrint_);
		}

		/// <summary>
		/// クラウド表示の確認
		/// </summary>
		private bool IsCloudCheck(object LogClass_)
		{
			// Returns true only for a single CsvLogMyNumberObjctClass that is not one of the six
			// transfer types and whose WriteBeforeCloudCheck handler returns true. Lists, other
			// record classes, ZeihoType 9 and any exception all give false, so the write goes
			// ahead.
			try
			{
				//Localではクラウドログは吐かない
				if (this.IsZeihoType == 9)
				{
					return false;
				}

				//今はMyNumberログのみクラウドに対応している
				if (LogClass_ is CsvLogMyNumberObjctClass)
				{
					//ログ種別
					switch (((CsvLogMyNumberObjctClass)LogClass_).camelMahoujinMyNumberLogType)
					{
						//クラウドマイナンバー関連はチェック不要
						case (int)MahoujinMyNumberLogType.共通＿CSVデータをクラウドへ送る:
						case (int)MahoujinMyNumberLogType.共通＿CSVデータをローカルへ送る:
						case (int)MahoujinMyNumberLogType.共通＿入力データをクラウドへ送る:
						case (int)MahoujinMyNumberLogType.共通＿入力データをローカルへ送る:
						case (int)MahoujinMyNumberLogType.共通＿CSVデータをクラウドへ送る_印刷:
						case (int)MahoujinMyNumberLogType.共通＿CSVデータをローカルへ送る_印刷:
							return false;

						default:
							// With several handlers attached to the event, only the last one's
							// return value counts.
							return (this.WriteBeforeCloudCheck != null ? this.WriteBeforeCloudCheck() : false);
					}
				}
			}
			catch { }
			return false;
		}

		/// <summary>
		/// Turns a single record into a one-element list and hands MyNumber records to the inner
		/// log. A LambdaException reports the folder path with type 0 unless printing, and clears
		/// IsLogWrite, so the next write goes through the recovery branch of BeforeWriteLog. Unlike
		/// WriteLogFolderCheck, this message is not gated on the flag.
		/// </summary>
		private void Write_SPOOL_Log(object obj_, bool IsPrint_)
		{
			try
			{
				if (obj_ is CsvLogObjctClass || obj_ is List<CsvLogObjctClass>)
				{
					List<CsvLogObjctClass> tmpCsvLogClassList = new List<CsvLogObjctClass>();
					if (obj_ is CsvLogObjctClass)
					{
						tmpCsvLogClassList.Add((CsvLogObjctClass)obj_);
					}
					else
					{
						tmpCsvLogClassList = (List<CsvLogObjctClass>)obj_;
					}
					int ActionType_ = tmpCsvLogClassList[0].camelActionType;
					DateTime ExecDateTime_ = tmpCsvLogClassList[0].camelExecDateTime;
				}
				else if (obj_ is CsvLogMyNumberObjctClass || obj_ is List<CsvLogMyNumberObjctClass>)
				{
					List<CsvLogMyNumberObjctClass> tmpMyNumberCsvLogClassList = new List<CsvLogMyNumberObjctClass>();
					if (obj_ is CsvLogMyNumberObjctClass)
					{
						tmpMyNumberCsvLogClassList.Add((CsvLogMyNumberObjctClass)obj_);
					}
					else
					{
						tmpMyNumberCsvLogClassList = (List<CsvLogMyNumberObjctClass>)obj_;
					}
					this.camelMahoujinMyNumberLog.WriteMyNumberLog(tmpMyNumberCsvLogClassList);
				}
			}
			catch (LambdaException ex)
			{
				//メッセージ出力の雛形
				if (this.ExecAcsessMessage != null && !IsPrint_)
				{
					this.ExecAcsessMessage(new string[] { this.camelMyNumberFolderPath, ex.Message }, 0);
				}
				this.IsLogWrite = false;
			}
		}

		/// <summary>
		/// 利用者に関するログ
		/// </summary>
		/// <param name="ActionType_">MahoujinCommonEnum参照</param>
		/// <param name="Details_">ログ保存用配列</param>
		public void ExecWriteLog(MahoujinActionType ActionType_, string[] Details_)
		{
			CsvLogObjctClass csvLogClass = new CsvLogObjctClass();
			try
			{
				csvLogClass.camelActionType = (int)ActionType_;
				csvLogClass.camelExecDateTime = DateTime.Now;
				// Maps up to ten entries of Details_ onto camelDetail1..10. Missing positions and
				// a null array give empty strings, and entries past the tenth are ignored.
				csvLogClass.camelDetail1 = Details_ != null ? (Details_.Length >= 1 ? Details_[0] : string.Empty) : string.Empty;
				csvLogClass.camelDetail2 = Details_ != null ? (Details_.Length >= 2 ? Details_[1] : string.Empty) : string.Empty;
				csvLogClass.camelDetail3 = Details_ != null ? (Details_.Length >= 3 ? Details_[2] : string.Empty) : string.Empty;
				csvLogClass.camelDetail4 = Details_ != null ? (Details_.Length >= 4 ? Details_[3] : string.Empty) : string.Empty;
				csvLogClass.camelDetail5 = Details_ != null ? (Details_.Length >= 5 ? Details_[4] : string.Empty) : string.Empty;
				csvLogClass.camelDetail6 = Details_ != null ? (Details_.Length >= 6 ? Details_[5] : string.Empty) : string.Empty;
				csvLogClass.camelDetail7 = Details_ != null ? (Details_.Length >= 7 ? Details_[6] : string.Empty) : string.Empty;
				csvLogClass.camelDetail8 = Details_ != null ? (Details_.Length >= 8 ? Details_[7] : string.Empty) : string.Empty;
				csvLogClass.camelDetail9 = Details_ != null ? (Details_.Length >= 9 ? Details_[8] : string.Empty) : string.Empty;
				csvLogClass.camelDetail10 = Details_ != null ? (Details_.Length >= 10 ? Details_[9] : string.Empty) : string.Empty;
			}
			catch { }
		}

		/// <summary>
		/// 利用者に関するログ
		/// </summary>
		/// <param name="ActionType_">MahoujinCommonEnum参照</param>
		/// <param name="Details_">ログ保存用配列</param>
		public void ExecWriteLogs(MahoujinActionType ActionType_, List<string[]> Details_)
		{
			CsvLogObjctClass csvLogClass;
			List<CsvLogObjctClass> camelValues = new List<CsvLogObjctClass>();
			try
			{
				// A null Details_ makes the foreach throw into the catch before any record is
				// built.
				foreach (string[] detail in Details_)
				{
					csvLogClass = new CsvLogObjctClass();
					csvLogClass.camelActionType = (int)ActionType_;
					// Here the first entry of each array is a timestamp, parsed with
					// DateTime.Parse in the current culture; an empty array falls back to
					// DateTime.Now. The remaining entries shift onto camelDetail1..10, so an array
					// of length 3 fills only Detail1 and Detail2. A failed parse ends the loop for
					// every later array.
					csvLogClass.camelExecDateTime = (Details_ != null ? (detail.Length >= 1 ? DateTime.Parse(detail[0]) : DateTime.Now) : DateTime.Now);
					csvLogClass.camelDetail1 = Details_ != null ? (detail.Length >= 2 ? detail[1] : string.Empty) : string.Empty;
					csvLogClass.camelDetail2 = Details_ != null ? (detail.Length >= 3 ? detail[2] : string.Empty) : string.Empty;
					csvLogClass.camelDetail3 = Details_ != null ? (detail.Length >= 4 ? detail[3] : string.Empty) : string.Empty;
					csvLogClass.camelDetail4 = Details_ != null ? (detail.Length >= 5 ? detail[4] : string.Empty) : string.Empty;
					csvLogClass.camelDetail5 = Details_ != null ? (detail.Length >= 6 ? detail[5] : string.Empty) : string.Empty;
					csvLogClass.camelDetail6 = Details_ != null ? (detail.Length >= 7 ? detail[6] : string.Empty) : string.Empty;
					csvLogClass.camelDetail7 = Details_ != null ? (detail.Length >= 8 ? detail[7] : string.Empty) : string.Empty;
					csvLogClass.camelDetail8 = Details_ != null ? (detail.Length >= 9 ? detail[8] : string.Empty) : string.Empty;
					csvLogClass.camelDetail9 = Details_ != null ? (detail.Length >= 10 ? detail[9] : string.Empty) : string.Empty;
					csvLogClass.camelDetail10 = Details_ != null ? (detail.Length >= 11 ? detail[10] : string.Empty) : string.Empty;
					camelValues.Add(csvLogClass);
				}
			}
			catch { }
		}
	}
}
