/*
 * Reads the version of the shared master file by opening only its root element.
 */
using System.IO;
using System.Xml;

namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 製品共通のマスタファイル
	/// </summary>
	public static class MasterFileLibrary {
		/// <summary>
		/// 共通フォルダのマスタファイルの版（最上位の要素の Version 属性）。ファイルが無ければ FileNotFoundException
		/// </summary>
		public static string GetMasterFileVersion() {
			string file = Path.Combine(FendevioCommonConfigManager.GetInstance().CommonDirectory, FendevioCommonConfigManager.MASTER_FILENAME);
			using (XmlReader reader = XmlReader.Create(file)) {
				// MoveToContent skips the XML declaration, comments and whitespace, so
				// GetAttribute reads the root element. A root without Version gives "0".
				reader.MoveToContent();
				return reader.GetAttribute("Version") ?? "0";
			}
		}
	}
}
