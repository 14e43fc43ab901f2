/*
 * Reads and writes case data files as XML: a root element holding item elements with attributes
 * and text, followed by a Data element that holds the DataSet with its schema. Load clears the
 * manager's items and rows, streams item elements into DataItems, and reads the DataSet into its
 * existing tables or builds them from the file's schema. It then fills missing column values with
 * defaults and accepts changes. Save writes the same layout, and both refuse any DBType other than
 * dbXML first.
 */
using System;
using System.Data;
using System.Xml;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 案件データファイルの読み書き。ファイルは XML で、先に項目（Items）、次に表のデータセット（スキーマ付き）
	/// <code>
	/// &lt;LambdaData&gt;&lt;Items&gt;&lt;Item Name="X_Version" A="0"&gt;3.0&lt;/Item&gt;…&lt;/Items&gt;&lt;Data&gt;（DataSet）&lt;/Data&gt;&lt;/LambdaData&gt;
	/// </code>
	/// </summary>
	public class LambdaStorage {
		public const string ROOT = "LambdaData";
		public const string ITEMS = "Items";
		public const string ITEM = "Item";
		public const string DATA = "Data";

		/// <summary>
		/// ファイルの項目と表を D に読み込む。D の項目と表の行は先に消す
		/// </summary>
		public void Load(DataManager D, string filePath_, DBType dbType_) {
			CheckDBType(dbType_);
			D.ClearItems();
			DataSet ds = D.DataSet;
			// Clear removes rows but keeps the tables and their schema; whether tables exist
			// decides the read mode below.
			ds.Clear();
			XmlReaderSettings settings = new XmlReaderSettings();
			settings.IgnoreWhitespace = true;
			using (XmlReader reader = XmlReader.Create(filePath_, settings)) {
				// 案件の要素が無い XML は案件のデータではない（テキストのファイルと同じく読めない）
				if (!reader.ReadToFollowing(ROOT)) throw new XmlException(ROOT + " がありません");
				// Steps past the root element so the loop starts at its first child.
				reader.Read();
				while (!reader.EOF) {
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == ITEM) {
						// 要素を読み終えると次の節に進んでいる
						ReadItem(D, reader);
						// An extra Read here would skip the element that follows.
						continue;
					}
					// An empty Data element has nothing to read and is passed by the Read at the
					// end of the loop.
					if (reader.NodeType == XmlNodeType.Element && reader.LocalName == DATA && !reader.IsEmptyElement) {
						// Moves onto the DataSet's own element so ReadSubtree covers only that
						// element.
						reader.Read();
						// 表を持つデータセットならその表に読み、空ならファイルのスキーマで作る
						using (XmlReader sub = reader.ReadSubtree()) {
							// IgnoreSchema keeps the program's table definitions and drops the
							// file's schema; an empty DataSet instead takes its tables from the
							// file.
							ds.ReadXml(sub, ds.Tables.Count > 0 ? XmlReadMode.IgnoreSchema : XmlReadMode.ReadSchema);
						}
					}
					reader.Read();
				}
			}
			// ファイルに無い列（前の版のデータ）はスキーマの既定値にする
			foreach (DataTable table in ds.Tables) {
				foreach (DataColumn column in table.Columns) {
					// Columns with no default stay null.
					if (column.DefaultValue == DBNull.Value) continue;
					foreach (DataRow row in table.Rows) {
						// For example, a column added later with default 0 gets 0 in every row
						// read from an older file.
						if (row.IsNull(column)) row[column] = column.DefaultValue;
					}
				}
			}
			// Marks all loaded rows as unchanged, so only later edits are tracked as changes.
			ds.AcceptChanges();
		}

		private static void ReadItem(DataManager D, XmlReader reader_) {
			DataItem item = D[reader_.GetAttribute("Name")];
			string a = reader_.GetAttribute("A");
			// A is parsed as a byte, so a non-numeric value or one over 255 throws.
			if (!string.IsNullOrEmpty(a)) item.EAA = (FieldAttribute)byte.Parse(a);
			string tag = reader_.GetAttribute("Tag");
			// When an attribute is absent, the item keeps whatever value it already has.
			if (tag != null) item.Tag = tag;
			string lname = reader_.GetAttribute("LName");
			if (lname != null) item.LName = lname;
			string litems = reader_.GetAttribute("LItems");
			if (litems != null) item.LItems = litems;
			item.ESS = reader_.ReadElementContentAsString();
		}

		/// <summary>
		/// D の項目と表をファイルに書く
		/// </summary>
		public void Save(DataManager D, string filePath_, DBType dbType_) {
			CheckDBType(dbType_);
			XmlWriterSettings settings = new XmlWriterSettings();
			settings.Indent = true;
			settings.IndentChars = "\t";
			using (XmlWriter writer = XmlWriter.Create(filePath_, settings)) {
				writer.WriteStartDocument(true);
				writer.WriteStartElement(ROOT);
				writer.WriteStartElement(ITEMS);
				foreach (DataItem item in D.Items) {
					writer.WriteStartElement(ITEM);
					writer.WriteAttributeString("Name", item.FieldName);
					// EAA is written as its byte value, which is what ReadItem parses back.
					writer.WriteAttributeString("A", ((byte)item.EAA).ToString());
					// Null values write no attribute, and Load then leaves that property
					// untouched.
					if (item.Tag != null) writer.WriteAttributeString("Tag", item.Tag);
					if (item.LName != null) writer.WriteAttributeString("LName", item.LName);
					if (item.LItems != null) writer.WriteAttributeString("LItems", item.LItems);
					writer.WriteString(item.S);
					writer.WriteEndElement();
				}
				writer.WriteEndElement();
				writer.WriteStartElement(DATA);
				// The schema is written so that a reader with an empty DataSet can rebuild the
				// tables.
				D.DataSet.WriteXml(writer, XmlWriteMode.WriteSchema);
				writer.WriteEndElement();
				writer.WriteEndElement();
				writer.WriteEndDocument();
			}
		}

		/// <summary>
		/// 読み書きできるのは XML 形式だけ
		/// </summary>
		private static void CheckDBType(DBType dbType_) {
			// Any other format is refused before anything is cleared or written, so neither D nor
			// the file changes.
			if (dbType_ != DBType.dbXML) throw new LambdaException(dbType_.ToString() + " 形式のデータは扱えません");
		}
	}
}
