using System;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 設定管理クラス
	/// </summary>
	public class ConfigManager {
		/// <summary>
		/// コンフィグ設定プロパティ
		/// </summary>
		private ConfigSerializeClass setting;

		/// <summary>
		/// コンフィグ設定プロパティ
		/// </summary>
		public ConfigSerializeClass Setting {
			get {
				return this.setting;
			}
			set {
				this.setting = value;
			}
		}

		/// <summary>
		/// 版プロパティ
		/// </summary>
		private ProductType productType;

		/// <summary>
		/// 版プロパティ
		/// </summary>
		public ProductType ProductType {
			get { return productType; }
			set { 
				productType = value;
				// Mirrors the value into the current setting object when one exists.
				if (setting != null)setting.ProductType = productType;
			}
		}

		/// <summary>
		///版プロパティ
		/// </summary>
		private string ban="";

		/// <summary>
		///版プロパティ
		/// </summary>
		public string Ban {
			get { return this.ban; }
			set {
				this.ban = value;
				if (setting != null) setting.Ban = ban;
			}
		}
		/// <summary>
		/// コンストラクタ
		/// </summary>
		private ConfigManager() {
			SettingReset();
		}

		///シングルトンパターンでコンストラクタ作る
		private static ConfigManager configManager = new ConfigManager();
		/// <summary>
		/// コンストラクタのインスタンス生成
		/// </summary>
		/// <returns></returns>
		public static ConfigManager GetInstance() {
			// The single instance comes from the static initializer, so it exists before any
			// caller gets it.
			return configManager;
		}

		/// <summary>
		/// 設定ファイルをロードします
		/// </summary>
		public void Load() {
			try {

				// Load may replace setting through ref. Failures are ignored and the current
				// values are kept.
				this.setting.Load<ConfigSerializeClass>(ref setting);
			} catch (Exception) {
			}
		}
		/// <summary>
		/// 設定ファイルを書き込みます
		/// </summary>
		public void Save() {
			try {
				// Save failures are ignored without any message.
				this.setting.Save<ConfigSerializeClass>();
			} catch (Exception) {
			}
		}

		/// <summary>
		/// 設定を初期化します
		/// </summary>
		public void SettingReset() {
			// 初期化
			try {
				setting = null;
				setting = new ConfigSerializeClass();
				setting.FileName = System.IO.Path.Combine(System.Windows.Forms.Application.StartupPath, "Config.setting");
				// Assigning the fields back through the properties copies the ProductType and Ban
				// set before the reset into the new setting object.
				this.ProductType = this.productType;
				this.Ban = this.ban;
			} catch (Exception) {
			}
		}
	}
}
