/*
 * Keeps a size-limited XML log of backup records in a typed DataSet. Read replaces the in-memory
 * log with the file's contents. Write re-reads the file, trims the oldest rows so that old plus
 * new rows stay within maxCount, appends the new rows and rewrites the whole file. Lock holds the
 * file open until UnLock is called.
 */
using System;
using System.Data;
using System.IO;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda {
	public class BackupLog {
		/// <summary>
		/// バックアップログのデータベース
		/// </summary>
		private BackupDB oldLogDB;

		/// <summary>
		/// ログファイルをロックするためのオブジェクト
		/// </summary>
		private FileStream logFileStream;

		/// <summary>
		/// ログ保存最大数
		/// </summary>
		private int maxCount;

		public BackupLog(int maxCount_) {
			oldLogDB = new BackupDB();
			maxCount = maxCount_;
		}

		public BackupDB LogDB {
			get {
				return oldLogDB;
			}
		}

		/// <summary>
		/// ログファイルを読み込みます
		/// </summary>
		/// <param name="fileName_"></param>
		public void Read(string fileName_) {
			// A missing file leaves the current in-memory rows as they are, because the Clear
			// below is not reached.
			if (!File.Exists(fileName_)) return;
			
			System.Xml.XmlReaderSettings xReaderSetting = new System.Xml.XmlReaderSettings();
			xReaderSetting.IgnoreWhitespace = true;
			System.Xml.XmlReader xReader = System.Xml.XmlReader.Create(fileName_,xReaderSetting);

			// ログXMLを読みます
			try {
				// Any error while parsing is swallowed, and the rows loaded before it stay in the
				// log.
				oldLogDB.Clear();
				while (xReader.Read()) {
					// Only the element named like the DataSet is handed to ReadXml, which reads
					// that whole subtree. BeginLoadData and EndLoadData suspend notifications and
					// constraint checks while the rows are loaded.
					if (xReader.NodeType == System.Xml.XmlNodeType.Element && xReader.LocalName.Equals(oldLogDB.DataSetName)) {
						oldLogDB.LOGLST.BeginLoadData();
						oldLogDB.ReadXml(xReader, System.Data.XmlReadMode.IgnoreSchema);
						oldLogDB.LOGLST.EndLoadData();
					}
				}
			} catch {
			} finally {
				xReader.Close();
			}
		}

		/// <summary>
		/// ログを書き込みます
		/// </summary>
		/// <param name="newDB_"></param>
		/// <param name="fileName_"></param>
		public void Write(BackupDB newDB_,string fileName_) {
			try {
				Read(fileName_);

				// データ容量に関しての処理
				int recordCount = 0;
				int maxCount = this.maxCount;

				// ログに追加するレコードが多くて、全部で多くなる場合
				if (newDB_.LOGLST.Count > maxCount) {
					recordCount = newDB_.LOGLST.Count - maxCount;
					for (int ii = 0; ii < recordCount; ii++) {
						newDB_.LOGLST.RemoveLOGLSTRow(newDB_.LOGLST[0]);
					}
					oldLogDB.LOGLST.Clear();
				}
					//全部で多くなる場合
				else if ((oldLogDB.LOGLST.Count + newDB_.LOGLST.Count) > maxCount) {
					recordCount = (oldLogDB.LOGLST.Count + newDB_.LOGLST.Count) - maxCount;
					for (int ii = 0; ii < recordCount; ii++) {
						oldLogDB.LOGLST.RemoveLOGLSTRow(oldLogDB.LOGLST[0]);
					}
				}

				// XMLに書き出すデータに、新ログを追加
				foreach (DataRow ImDataRow in newDB_.LOGLST.Rows) {
					BackupDB.LOGLSTRow row = oldLogDB.LOGLST.NewLOGLSTRow();
					// Copying ItemArray moves the values into a row owned by oldLogDB, since a
					// DataRow can belong to only one table.
					row.ItemArray=ImDataRow.ItemArray;
					oldLogDB.LOGLST.AddLOGLSTRow(row);
				}
				// XMLデータに書き込む
				// ログファイルのアクセス方法違うからインプットで取って来て
				System.Xml.XmlWriterSettings xWriterSetting = new System.Xml.XmlWriterSettings();
				xWriterSetting.Indent = true;
				xWriterSetting.IndentChars = "\t";
				System.Xml.XmlWriter xWriter = System.Xml.XmlWriter.Create(fileName_,xWriterSetting);
				try {
					xWriter.WriteStartDocument(true);
					oldLogDB.WriteXml(xWriter, System.Data.XmlWriteMode.IgnoreSchema);
					xWriter.WriteEndDocument();
				} catch (Exception ex) {
					throw ex;	//処理はかけない、保留
				} finally {
					xWriter.Close();
				}
			} catch (Exception ex) {
				throw ex;	//処理はかけない、保留
			}
		}

		/// <summary>
		/// ログファイルをロックします
		/// </summary>
		/// <param name="fileName_"></param>
		public void Lock(string fileName_) {
			try {
				//ログファイルが無かったら
				if (!File.Exists(fileName_)) {
					//処理はかけない、保留
					//ファイルを作るか、配るときに空のファイルを配る
					throw new LambdaException();
				}
				// 他のユーザーも読めるようにオープンする。
				logFileStream = new FileStream(fileName_, FileMode.Open, FileAccess.ReadWrite, FileShare.Read);
			} catch (Exception ex) {
				throw new LambdaException("", ex);
			}
		}

		/// <summary>
		/// ログファイルをアンロックします
		/// </summary>
		public void UnLock() {
			// Calling this twice, or without Lock, does nothing because the field is reset to
			// null.
			if (this.logFileStream != null) {
				this.logFileStream.Close();
				this.logFileStream = null;
			}
		}
	}
}
