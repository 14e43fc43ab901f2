/*
 * Gives products one shared configuration object. It holds the master file name and a data folder
 * path under CommonApplicationData, and that folder is created on demand each time the path is
 * read.
 */
using System;
using System.IO;

namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 製品に共通の設定（共通フォルダとマスタファイルの名前）
	/// </summary>
	public class FendevioCommonConfigManager {
		/// <summary>製品共通のマスタファイルの名前</summary>
		public const string MASTER_FILENAME = "FendevioMaster.xml";

		/// <summary>
		/// The instance is created eagerly and the constructor is private, so GetInstance always
		/// returns this one object.
		/// </summary>
		private static FendevioCommonConfigManager instance = new FendevioCommonConfigManager();

		private FendevioCommonConfigManager() {
		}

		public static FendevioCommonConfigManager GetInstance() {
			return instance;
		}

		/// <summary>
		/// 製品が共有するデータのフォルダ（無ければ作る）
		/// </summary>
		public string CommonDirectory {
			get {
				string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Hand", "Fendevio");
				// CreateDirectory does nothing when the folder already exists, so every read is
				// cheap to repeat and callers never have to create the folder themselves.
				Directory.CreateDirectory(dir);
				return dir;
			}
		}
	}
}
