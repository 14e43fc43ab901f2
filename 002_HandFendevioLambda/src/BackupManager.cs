/*
 * Copies the user's selected files from a source folder to a destination folder as either a backup
 * or a restore, and records one LOGLST row per file in newLogDB with its metadata and outcome.
 * CopyDatasProc takes a DialogProgress2 as its object argument so it can run as a thread start. It
 * updates that dialog for each file and passes it as state to FileRoutines.CopyFile, whose
 * progress calls come back through CopyCallBack. The ReplaceType setting decides what happens when
 * the destination file already exists. The log methods act only when IsBackupLog was on at
 * construction, and they pass log data to BackupLog for BackupLog.xml.
 */
using System;
using System.Data;
using System.Collections.Generic;
using System.IO;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// バックアップ、リストアの関連プロシージャクラス
	/// </summary>
	public class BackupManager {
		/// <summary>
		/// バックアップログファイル名定数
		/// </summary>
		private const string BACKUPLOG_FILENAME="BackupLog.xml";

		/// <summary>
		/// バックアップログオブジェクト
		/// バックアップログ設定がfalseならnull
		/// </summary>
		private BackupLog backupLog;

		/// <summary>
		/// バックアップログ設定プロパティ
		/// </summary>
		private bool isBackupLog;

		/// <summary>
		/// コンフィグマネージャ
		/// </summary>
		private ConfigManager configManager;

		// 終わりのイベントを起こすために返す
		public delegate void InvokeExtLogSet(BackupDB.LOGLSTRow row_,MahoujinData mahoujinData_);
		/// <summary>
		/// Invoked after the standard columns of each row are filled, so the caller can set more
		/// columns from the parsed file. An exception it throws is swallowed along with any other
		/// metadata error.
		/// </summary>
		public InvokeExtLogSet ExtLogSet;

		#region "プロパティ"


		/// <summary>
		/// バックアップリストアフラグ
		/// true:バックアップ
		/// false:リストア
		/// </summary>
		private bool isBackup;

		/// <summary>
		/// バックアップリストアフラグ
		/// true:バックアップ
		/// false:リストア
		/// </summary>
		public bool IsBackup {
			set {
				isBackup = value;
			}
			get {
				return isBackup;
			}
		}

		/// <summary>
		/// バックアップリストア文字列
		/// </summary>
		public string BackupOrRestore {
			get {
				// This word also fills the SHUBETSU column and the text of skip and error results.
				return isBackup ? "バックアップ" : "リストア";
			}
		}

		/// <summary>
		/// 置換文字列プロパティ
		/// </summary>
		private string replaceString;

		/// <summary>
		/// 置換文字列プロパティ
		/// </summary>
		public string ReplaceString {
			get {
				return replaceString;
			}
			set {
				replaceString = value;
			}
		}

		/// <summary>
		/// 選択データプロパティ
		/// </summary>
		private List<string> selectDatas;

		/// <summary>
		/// 選択データプロパティ
		/// </summary>
		public List<string> SelectDatas {
			get {
				return selectDatas;
			}
			set {
				// The setter copies into the existing list instead of replacing it, so a reference
				// taken earlier from the getter keeps seeing the current selection.
				selectDatas.Clear();
				selectDatas.AddRange(value);
			}
		}

		/// <summary>
		/// バックアップ、リストア元フォルダ
		/// </summary>
		private string backupSrcFolder;

		/// <summary>
		/// バックアップ、リストア元フォルダ
		/// </summary>
		public string BackupSrcFolder {
			get {
				return backupSrcFolder;
			}
			set {
				backupSrcFolder = value;
			}
		}
		/// <summary>
		/// バックアップ、リストア先フォルダ
		/// </summary>
		private string backupDestFolder;

		/// <summary>
		/// バックアップ、リストア先フォルダ
		/// </summary>
		public string BackupDestFolder {
			get {
				return backupDestFolder;
			}
			set {
				backupDestFolder = value;
			}
		}

		/// <summary>
		/// 新ログデータベース
		/// </summary>
		private BackupDB newLogDB;

		/// <summary>
		/// 新ログデータベース
		/// </summary>
		public BackupDB NewLogDB {
			get {
				return newLogDB;
			}
			set {
				newLogDB = value;
			}
		}

		/// <summary>
		/// メッセージマネージャ
		/// </summary>
		private Hand.Fendevio.MahoujinCommon2.MessageManager messageMan;

		/// <summary>
		/// メッセージマネージャ
		/// </summary>
		public Hand.Fendevio.MahoujinCommon2.MessageManager MessageMan {
			get {
				return messageMan;
			}
			set {
				messageMan = value;
			}
		}
		#endregion

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="isBackup_">true:バックアップ、false:リストア</param>
		public BackupManager(bool isBackup_) {
			configManager = ConfigManager.GetInstance();
			newLogDB = new BackupDB();
			selectDatas=new List<string>();

			isBackup = isBackup_;
			// バックアップログ取っていた時にバックアップログのインスタンス作って上げるため
			isBackupLog = configManager.Setting.IsBackupLog;
			// backupLog stays null when logging is off. Every log method below returns early on
			// isBackupLog, so it is never used in that case.
			if (isBackupLog) backupLog = new BackupLog(configManager.Setting.BackupLogMaxCount);
		}

		/// <summary>
		/// バックアップログを書き出します
		/// </summary>
		/// <param name="LOGLST_"></param>
		public void WriteLog(BackupDB LOGLST_) {
			if (!isBackupLog) return;

			string strFileName=Path.Combine(System.Windows.Forms.Application.StartupPath, BACKUPLOG_FILENAME);
			try {
				// A write failure is shown as message M100 and not rethrown. LogFileLock, by
				// contrast, shows the same message and then rethrows so the caller can stop.
				this.backupLog.Write(LOGLST_, strFileName);
			} catch (Exception) {
				this.messageMan.MessageShow("M100", this.BackupOrRestore, strFileName);
			}
		}

		/// <summary>
		/// バックアップログを読み込みます
		/// </summary>
		public void ReadLog() {
			if (!isBackupLog) return;
			backupLog.Read(Path.Combine(System.Windows.Forms.Application.StartupPath, BACKUPLOG_FILENAME));
		}

		/// <summary>
		/// ファイルをロックします
		/// </summary>
		public void LogFileLock() {
			if (!isBackupLog) return;

			string strFileName = Path.Combine(System.Windows.Forms.Application.StartupPath, BACKUPLOG_FILENAME);
			try {
				this.backupLog.Lock(strFileName);
			} catch (Exception ex) {
				this.messageMan.MessageShow("M100", this.BackupOrRestore, strFileName);
				throw ex;
			}
		}

		/// <summary>
		/// ロックを解除します
		/// </summary>
		public void LogFileUnLock() {
			if (!isBackupLog) return;

			backupLog.UnLock();
		}

		/// <summary>
		/// ファイルをコピーします(マルチスレッド用）
		/// </summary>
		/// <param name="dialog_"></param>
		public void CopyDatasProc(object dialog_) {
			// The argument is typed object so this method can serve as a parameterized thread
			// start. A wrong argument returns before the try, so DialogResult is not set.
			if (dialog_ == null || !(dialog_ is DialogProgress2)) return;
			DialogProgress2 dlg = dialog_ as DialogProgress2;

			try {
				int ii=1;
				string strFileName="";
				string strDest="";
				BackupDB.LOGLSTRow logRow=null;
				bool contFlg=true;
				foreach (string selectData in this.selectDatas) {
					string strResult=null;

					try {
						// 表示用ファイル名
						strFileName=Path.GetFileName(selectData);
						dlg.SetFileName(strFileName + "をコピーしています...");
						dlg.SetCopyCount(ii.ToString() + "/" + this.selectDatas.Count.ToString() + "ファイル中");
						// 保存先パス
						strDest = Path.Combine(this.backupDestFolder,strFileName);

						// ログデータを作る
						logRow = newLogDB.LOGLST.NewLOGLSTRow();
						logRow.FILENAME = strFileName;
						logRow.SOURCE = this.backupSrcFolder;
						logRow.DESTINATION = this.backupDestFolder;
						logRow.DATETIME = System.DateTime.Now;
						logRow.SHUBETSU = BackupOrRestore;

						// Reading the file's metadata is best effort. A failure here, including
						// int.Parse on a non-numeric kubun code, leaves those columns unset and
						// the copy goes on.
						try {
							MahoujinData mahoujin=new MahoujinData();
							mahoujin.SetFileInfo(new FileInfo(selectData));
							logRow.NO = mahoujin.ItItems.ContainsKey("X_Number") ? mahoujin.ItItems["X_Number"] : string.Empty;
							logRow.NAME =Utility.RemoveAttentionString(mahoujin.ItItems.ContainsKey(LambdaMainProperty.NameField) ? mahoujin.ItItems[LambdaMainProperty.NameField] : string.Empty);
							logRow.KUBUN= mahoujin.ItItems.ContainsKey("X_SHINKOKUKBNkubunCD") ? LambdaMainProperty.ShinkokuKubunString(int.Parse(mahoujin.ItItems["X_SHINKOKUKBNkubunCD"])) : string.Empty;
							logRow.NENDO = LambdaMainProperty.JigyoNendoFormatedString(mahoujin);
							logRow.VERSION = (mahoujin.ItItems.ContainsKey("X_Ban") ? Mahoujin.MahoujinCommon2.CommonUtility.GetBanShortString(mahoujin.ItItems["X_Ban"], this.configManager.ProductType) : "") + " - " + (mahoujin.ItItems.ContainsKey("X_Version") ? mahoujin.ItItems["X_Version"] : "");
							if (ExtLogSet != null) this.ExtLogSet(logRow,mahoujin);
						} catch (Exception) {
						}

						// Each case decides whether to copy when strDest already exists. A skip
						// sets strResult, which later becomes the row's RESULT. A ReplaceType that
						// matches no case copies nothing.
						switch (configManager.Setting.ReplaceType) {
							case BackupType.常に上書きする:
							FileRoutines.CopyFile(
								new FileInfo(selectData),
								new FileInfo(strDest),
								CopyFileOptions.None,
								CopyCallBack,
								dlg);
								break;
							case BackupType.上書きしない:
							if (File.Exists(strDest)) {
								strResult = "同じデータが存在したので" + this.BackupOrRestore + "しませんでした";
							} else {
								FileRoutines.CopyFile(
									new FileInfo(selectData),
									new FileInfo(strDest),
									CopyFileOptions.None,
									CopyCallBack,
									dlg);
							}
								break;
							case BackupType.新しければ上書きする:
							if (File.Exists(strDest)) {
								FileInfo fiDest = new FileInfo(strDest);
								FileInfo fiSrc = new FileInfo(selectData);

								// Example: equal LastWriteTime values skip the file as the same
								// data, a newer destination also skips it, and only a strictly
								// newer source is copied over it.
								if (fiSrc.LastWriteTime == fiDest.LastWriteTime) {
									strResult = "同じデータが存在したので" + this.BackupOrRestore + "しませんでした";
								}else if (fiSrc.LastWriteTime < fiDest.LastWriteTime) {
									strResult = "新しいデータが存在したので" + this.BackupOrRestore + "しませんでした";
								} else {
									FileRoutines.CopyFile(
										new FileInfo(selectData),
										new FileInfo(strDest),
										CopyFileOptions.None,
										CopyCallBack,
										dlg);
								}
							} else {
								FileRoutines.CopyFile(
									new FileInfo(selectData),
									new FileInfo(strDest),
									CopyFileOptions.None,
									CopyCallBack,
									dlg);
							}
								break;
							case BackupType.毎回確認する:
							if (File.Exists(strDest)) {
								FileInfo fiSrc = new FileInfo(selectData);
								FileInfo fiDest = new FileInfo(strDest);
								if (dialog_ is DialogProgress2) {
									// The per-file question M53 shows both paths and both
									// timestamps. Only the answer M53Yes copies the file; any
									// other answer is logged as a user cancel.
									if ((((dialog_ as DialogProgress2).MessageShow(this.MessageMan, "M53",
										Path.GetFileName(selectData), this.BackupOrRestore, Path.GetDirectoryName(selectData),
										fiSrc.LastWriteTime.ToString(), Path.GetDirectoryName(strDest),
										fiDest.LastWriteTime.ToString())) == "M53Yes")) {
										FileRoutines.CopyFile(
											new FileInfo(selectData), 
											new FileInfo(strDest), 
											CopyFileOptions.None, 
											CopyCallBack, 
											dlg);
									}else strResult = "ユーザーによりキャンセルされました";
								}
							} else {
								FileRoutines.CopyFile(
									new FileInfo(selectData),
									new FileInfo(strDest),
									CopyFileOptions.None,
									CopyCallBack,
									dlg);
							}
							break;
						}
					} catch (System.Threading.ThreadAbortException) {
						strResult = "ユーザーによりキャンセルされました";
					} catch (Exception ex) {
						strResult = ex.Message;
					} finally {
						// When no message was set, success is judged by whether strDest exists
						// afterwards.
						if (strResult == null) {
							if (File.Exists(strDest)) {
								logRow.RESULT = isBackup ? "バックアップしました" : "リストアしました";
							} else {
								logRow.RESULT = "失敗しました";
							}
						} else {
							logRow.RESULT = strResult;
						}
						this.newLogDB.LOGLST.AddLOGLSTRow(logRow);
						ii++;
					}
					dlg.SetPosition2((ii*100)/this.selectDatas.Count);
					//バックアップ先のパスが見つからない時は抜ける
					try {
						// After each file the destination folder is checked. If it is gone or
						// cannot be checked, the loop stops.
						if (!new DirectoryInfo(backupDestFolder).Exists) {
							contFlg = false;
							break;
						}
					} catch (Exception) {
						contFlg = false;
						break;
					}

				}
				if (!contFlg) {
					// Every row now in newLogDB, including files already copied, has its result
					// replaced by the path-not-found message.
					foreach (DataRow ImDataRow in this.newLogDB.LOGLST.Rows) {
						(ImDataRow as BackupDB.LOGLSTRow).RESULT = this.BackupOrRestore + "先パスが見つかりませんでした";
					}
					return;
				}
			} finally {
				// Setting DialogResult to OK closes the progress dialog whether the loop finished,
				// stopped early or threw.
				dlg.DialogResult = System.Windows.Forms.DialogResult.OK;
			}
		}

		/// <summary>
		/// バックアップ、リストアコールバック
		/// </summary>
		/// <param name="source_"></param>
		/// <param name="destination_"></param>
		/// <param name="state_"></param>
		/// <param name="totalFileSize_"></param>
		/// <param name="totalBytesTransferred_"></param>
		/// <returns></returns>
		private CopyFileCallbackAction CopyCallBack(FileInfo source_, FileInfo destination_, object state_, long totalFileSize_, long totalBytesTransferred_) {
			// マルチスレッドに譲る
			System.Windows.Forms.Application.DoEvents();

			// ダイアログを更新する
			if (state_ == null || !(state_ is DialogProgress2)) return CopyFileCallbackAction.Cancel;
			DialogProgress2 dlg = state_ as DialogProgress2;
			// FileRoutines.CopyFile calls this as bytes are copied. Returning Cancel stops the
			// copy when the state is not the dialog or the dialog's result is Cancel. The DoEvents
			// call above lets pending window messages run during the copy.
			if (dlg.DialogResult != System.Windows.Forms.DialogResult.Cancel) {
				dlg.SetCopySize(totalBytesTransferred_.ToString() + "/" + totalFileSize_.ToString() + "バイト中");
				// Example: 512 of 2048 bytes gives 25 percent. A zero-byte file shows 100 instead
				// of dividing by zero.
				dlg.SetPosition(totalFileSize_ != 0 ? (int)((totalBytesTransferred_ * 100) / totalFileSize_) : 100);
				return CopyFileCallbackAction.Continue;
			} else {
				return CopyFileCallbackAction.Cancel;			//キャンセル
			}
		}
	}
}
