/*
 * Holds the encrypted personal-number data kept with a case: a NUMBER1 table and a set of DataItem
 * fields. Both stay empty until Open or SetNewPassword supplies a password. Open decrypts a
 * string, reads the Item elements into the fields and the Data element into the table. Encrypt
 * writes the same XML shape and encrypts it with the remembered password, so the two must stay in
 * step.
 */
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Xml;
using Hand.Fendevio.FendevioCipher;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.MahoujinCipher {
	/// <summary>
	/// 暗号化したマイナンバーのデータ（案件のデータに添える）。
	/// 表 NUMBER1（マイナンバーとそのID）と項目（X_Cloud など）を持ち、利用者の決めたパスワードで暗号化した文字列にして案件に保存する。
	/// パスワードを入れて開く（Open）までは中身は空。
	/// </summary>
	public class CipherDataManager : Component {
		private const string ROOT = "CipherData";
		private const string ITEM = "Item";
		private const string DATA = "Data";
		/// <summary>項目の置き場（DataItem の持ち主）</summary>
		private readonly DataManager items = new DataManager();
		private readonly DataSet dataSet = new DataSet(ROOT);
		/// <summary>
		/// Empty means not open, and Encrypt refuses to run in that state. SetNewPassword with an
		/// empty string therefore leaves the data unopened.
		/// </summary>
		private string password = string.Empty;

		/// <summary>
		/// The fixed columns let Open's ReadXml with IgnoreSchema fill this table; data in the text
		/// for other tables or columns is dropped.
		/// </summary>
		public CipherDataManager() {
			DataTable t = dataSet.Tables.Add("NUMBER1");
			t.Columns.Add("VIEWIDX", typeof(int)).DefaultValue = 0;
			foreach (string c in new string[] { "mynumber_id", "mynumber_id_cloud", "data_id", "name", "mynumber", "deletedate" }) {
				t.Columns.Add(c, typeof(string)).DefaultValue = string.Empty;
			}
		}

		/// <summary>読み込んだファイルの中身</summary>
		public object DataFile { get; set; }
		public string FilePath { get; set; } = string.Empty;
		public string FileVersion { get; set; } = string.Empty;
		/// <summary>他で使用中のため読み取り専用で開いた</summary>
		public bool IsInUse { get; set; }
		/// <summary>管理ツールから開いた</summary>
		public bool IsKanriTool { get; set; }
		public bool IsReadOnly { get; set; }
		public bool Modified { get; set; }
		/// <summary>製品（名前は呼び出し側の綴りのまま）</summary>
		public ProductType Procuct { get; set; }
		/// <summary>読み取り専用になった理由</summary>
		public Win32ErrorCode ReadOnlyErrorMode { get; set; }

		/// <summary>マイナンバーの表（NUMBER1）</summary>
		public DataSet T {
			get { return dataSet; }
		}

		/// <summary>項目（X_Cloud：0 ならマイナンバーを手元に持つ）</summary>
		public DataItem this[string fieldName_] {
			get { return items[fieldName_]; }
		}

		/// <summary>開いているときのパスワード。開いていなければ空</summary>
		public string GetPassword() {
			return password;
		}

		/// <summary>
		/// 中身を空にし、パスワードを忘れる（別の案件を開いたとき・閉じたとき）
		/// </summary>
		public void Clear() {
			// Removes the rows but keeps the NUMBER1 table and its columns.
			dataSet.Clear();
			items.ClearItems();
			password = string.Empty;
			Modified = false;
		}

		/// <summary>
		/// 初めてパスワードを決める（まだ暗号文の無い案件）。中身は空のまま開いた状態になる
		/// </summary>
		public void SetNewPassword(string password_) {
			Clear();
			password = password_;
		}

		/// <summary>
		/// 暗号文をパスワードで戻して中身にする。パスワードが違えば CryptographicException で、中身は空のまま
		/// </summary>
		public void Open(string cipherText_, string password_) {
			// Decrypt runs before Clear, so if it throws, the current contents and password stay
			// as they were.
			string xml = CipherUtility.Decrypt(cipherText_, password_);
			Clear();
			using (XmlReader reader = XmlReader.Create(new StringReader(xml))) {
				reader.ReadToFollowing(ROOT);
				// Moves from the root start tag onto its first child.
				reader.Read();
				while (!reader.EOF) {
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == ITEM) {
						DataItem item = items[reader.GetAttribute("Name")];
						item.ESS = reader.ReadElementContentAsString();
						// ReadElementContentAsString has already moved past the element, so
						// reading again here would skip the next one.
						continue;
					}
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == DATA) {
						// The Data element's text is itself the table XML that Encrypt wrote with
						// WriteXml.
						dataSet.ReadXml(new StringReader(reader.ReadElementContentAsString()), XmlReadMode.IgnoreSchema);
						continue;
					}
					reader.Read();
				}
			}
			// Loaded rows count as unchanged, so later edits are the only pending changes.
			dataSet.AcceptChanges();
			// Set last, so GetPassword stays empty unless the whole read succeeded.
			password = password_;
		}

		/// <summary>
		/// 中身をパスワードで暗号化した文字列にする（開いているときだけ）
		/// </summary>
		public string Encrypt() {
			if (password == string.Empty) throw new LambdaException("マイナンバーのデータを開いていません");
			StringWriter sw = new StringWriter();
			using (XmlWriter writer = XmlWriter.Create(sw)) {
				writer.WriteStartElement(ROOT);
				foreach (DataItem item in items.Items) {
					writer.WriteStartElement(ITEM);
					writer.WriteAttributeString("Name", item.FieldName);
					writer.WriteString(item.S);
					writer.WriteEndElement();
				}
				StringWriter data = new StringWriter();
				dataSet.WriteXml(data, XmlWriteMode.IgnoreSchema);
				// WriteElementString escapes the nested table XML, so it is stored as plain text
				// that Open reads back with ReadElementContentAsString.
				writer.WriteElementString(DATA, data.ToString());
				writer.WriteEndElement();
			}
			return CipherUtility.Encrypt(sw.ToString(), password);
		}
	}
}
