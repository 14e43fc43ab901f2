/*
 * Holds the single shared MynumberConfigSetting, read from MyNumber.setting in the program's
 * startup folder. Callers take the instance from GetInstance and call Load. Until a Load succeeds,
 * Setting is a default-constructed object.
 */
using System;
using System.IO;
using System.Xml.Serialization;

namespace Hand.Fendevio.MahoujinCipher
{
	/// <summary>
	/// マイナンバーの設定管理クラス（プログラムのフォルダの MyNumber.setting）
	/// </summary>
	public class MynumberConfigManager
	{
		private MynumberConfigSetting setting = new MynumberConfigSetting();

		/// <summary>
		/// 設定
		/// </summary>
		public MynumberConfigSetting Setting
		{
			get { return this.setting; }
		}

		private MynumberConfigManager()
		{
		}

		///シングルトンパターンでコンストラクタ作る
		private static MynumberConfigManager mynumberConfigManager = new MynumberConfigManager();

		/// <summary>
		/// インスタンスを取得します
		/// </summary>
		public static MynumberConfigManager GetInstance()
		{
			return mynumberConfigManager;
		}

		/// <summary>
		/// 設定ファイルをロードします。読めないときは今の設定のままです
		/// </summary>
		public void Load()
		{
			try
			{
				string fileName = Path.Combine(System.Windows.Forms.Application.StartupPath, "MyNumber.setting");
				using (FileStream fs = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
				{
					// Any error, such as a missing file or bad XML, is caught below, so the
					// earlier setting object is kept.
					this.setting = (MynumberConfigSetting)new XmlSerializer(typeof(MynumberConfigSetting)).Deserialize(fs);
				}
			}
			catch (Exception)
			{
			}
		}
	}
}
