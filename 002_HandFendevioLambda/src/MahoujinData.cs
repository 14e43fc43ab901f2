/*
 * Reads the Item elements at the head of a case data file into a name-to-value dictionary. It
 * streams with XmlReader and stops at the Data element, so the table section is never parsed.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 案件データファイルの見出し（項目だけ）を、ファイルを全部読まずに取り出す
	/// </summary>
	public class MahoujinData {
		private Dictionary<string, string> itItems = new Dictionary<string, string>();

		/// <summary>
		/// 項目名と値（X_Number・X_Version・X_Ban など）
		/// </summary>
		public Dictionary<string, string> ItItems {
			get { return itItems; }
		}

		/// <summary>
		/// ファイルの項目を読む。表のデータ（Data）に来たら読むのをやめる
		/// </summary>
		public void SetFileInfo(FileInfo fileInfo_) {
			// Cleared first so that a reused instance holds only this file's items; if a Name
			// repeats, the last value is kept.
			itItems.Clear();
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreWhitespace = true;
			using (XmlReader reader = XmlReader.Create(fileInfo_.FullName, settings)) {
				reader.ReadToFollowing(LambdaStorage.ROOT);
				reader.Read();
				while (!reader.EOF) {
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == LambdaStorage.DATA) break;
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == LambdaStorage.ITEM) {
						string name = reader.GetAttribute("Name");
						// 要素を読み終えると次の節に進んでいる
						itItems[name] = reader.ReadElementContentAsString();
						continue;
					}
					reader.Read();
				}
			}
		}
	}
}
