using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// プログラムの設定（Config.setting に XML で保存する）
	/// </summary>
	public class ConfigSerializeClass {
		/// <summary>最近開いたデータの記録数</summary>
		private const int OPENFILELOG_MAXCOUNT = 10;

		/// <summary>設定ファイルのパス（ファイルには書かない）</summary>
		[XmlIgnore]
		public string FileName { get; set; }

		public ProductType ProductType { get; set; }
		public string Ban { get; set; } = "";

		/// <summary>バックアップ・リストアのログを取る</summary>
		public bool IsBackupLog { get; set; } = true;
		/// <summary>ログに残す件数</summary>
		public int BackupLogMaxCount { get; set; } = 1000;
		/// <summary>バックアップ・リストア先に同じファイルがあるときの扱い</summary>
		public BackupType ReplaceType { get; set; } = BackupType.毎回確認する;
		public bool IsDebugMode { get; set; }
		/// <summary>計算項目の色</summary>
		public Hand.Fendevio.Lambda.Controls.LaColorIndex ColorIndex { get; set; } = Hand.Fendevio.Lambda.Controls.LaColorIndex.LightGray;
		/// <summary>プロキシサーバを使う（クラウドとのデータ連動）</summary>
		public bool IsUseProxyServer { get; set; }

		/// <summary>最近開いたデータ（新しい順）</summary>
		public List<string> OpenFileLog { get; set; } = new List<string>();

		/// <summary>
		/// 最近開いたデータの先頭に加える（同じパスは前のものを消す）
		/// </summary>
		public void OpenFileLogAdd(string filePath_) {
			if (string.IsNullOrEmpty(filePath_)) return;
			OpenFileLog.RemoveAll(p => string.Equals(p, filePath_, StringComparison.OrdinalIgnoreCase));
			OpenFileLog.Insert(0, filePath_);
			if (OpenFileLog.Count > OPENFILELOG_MAXCOUNT) OpenFileLog.RemoveRange(OPENFILELOG_MAXCOUNT, OpenFileLog.Count - OPENFILELOG_MAXCOUNT);
		}

		/// <summary>
		/// 最近開いたデータの記録を、いまあるファイルだけにする
		/// </summary>
		public void OpenFileLogListUp() {
			OpenFileLog.RemoveAll(p => !File.Exists(p));
		}

		/// <summary>
		/// FileName のファイルを読んで setting_ を置き換える（ファイル名はそのまま）。ファイルが無ければ何もしない
		/// </summary>
		public void Load<T>(ref T setting_) where T : ConfigSerializeClass {
			if (!File.Exists(FileName)) return;
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read, FileShare.Read)) {
				T loaded = (T)serializer.Deserialize(fs);
				loaded.FileName = FileName;
				setting_ = loaded;
			}
		}

		/// <summary>
		/// FileName のファイルに書く
		/// </summary>
		public void Save<T>() where T : ConfigSerializeClass {
			XmlSerializer serializer = new XmlSerializer(typeof(T));
			using (FileStream fs = new FileStream(FileName, FileMode.Create, FileAccess.Write)) {
				serializer.Serialize(fs, this);
			}
		}
	}
}
