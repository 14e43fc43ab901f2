/*
 * Imports a CSV text file in two passes. The file is a series of blocks, each made of a line with
 * a table name, a header line of column names, data lines, and a blank line that ends the block.
 * InputText first turns every block into a list of column-to-value maps, so a bad table name or an
 * unparseable value throws before any table is touched. The second pass deletes the rows of each
 * named table and adds the parsed rows in file order. The dialog checks that the file exists, runs
 * InputText, and reports any exception in a message box.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 遺産分割シートにテキストファイル（FormTextOut の形式の CSV）を受け入れるダイアログ。
	/// ファイルにある表は、その表の既存の行を消してファイルの行に置き換える。ファイルに無い列・表は変えない
	/// </summary>
	public class FormTextIN : Form
	{
		private const string sVIEWIDX = "VIEWIDX";

		private DataManager D;

		private Label labelMessage = new Label();
		private TextBox textBoxFilePath = new TextBox();
		private Button buttonReference = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormTextIN(DataManager D)
		{
			this.D = D;

			this.Name = "FormTextIN";
			this.Text = "データ受入";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(480, 140);

			labelMessage.Text = "受け入れるテキストファイルを選択してください。\r\n実行した場合、遺産分割シートの既存の内容は消去されます。";
			labelMessage.SetBounds(12, 10, 456, 34);
			textBoxFilePath.SetBounds(12, 52, 370, 22);
			textBoxFilePath.TextChanged += new EventHandler(textBoxFilePath_TextChanged);
			buttonReference.Text = "参照...";
			buttonReference.SetBounds(390, 51, 78, 24);
			buttonReference.Click += new EventHandler(buttonReference_Click);

			buttonOK.Text = "OK";
			buttonOK.SetBounds(300, 102, 80, 26);
			buttonOK.Enabled = false;
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(388, 102, 80, 26);
			buttonCancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { labelMessage, textBoxFilePath, buttonReference, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>
		/// テキストファイルを読み、そこにある表の行を置き換える。読めない値があれば何も変えずに例外を返す
		/// </summary>
		public static void InputText(DataManager D, string filePath_)
		{
			DataSet ds = (DataSet)D.DataSet;
			// 表ごとの新しい行の値（列名→値）を先に全部読む
			Dictionary<string, List<Dictionary<string, object>>> tables = new Dictionary<string, List<Dictionary<string, object>>>();
			// The whole file is read with FormTextOut.TextEncoding and split into logical lines
			// first, so line breaks inside quotes stay within their field.
			List<string> lines = ReadCsv(File.ReadAllText(filePath_, FormTextOut.TextEncoding));
			int n = 0;
			while (n < lines.Count)
			{
				// Blank lines between blocks are skipped. The first non-blank line of a block must
				// name a table in the data set.
				string tableName = lines[n].Trim();
				n++;
				if (tableName == string.Empty) continue;
				DataTable table = ds.Tables[tableName];
				// A table name on the last line, with no header line after it, is rejected in the
				// same way as an unknown table.
				if (table == null || n >= lines.Count)
				{
					throw new LambdaException("受け入れられない表です：" + tableName);
				}
				List<string> header = SplitCsv(lines[n]);
				n++;
				List<Dictionary<string, object>> rows = new List<Dictionary<string, object>>();
				// Data lines run until the first empty line or the end of the file. An empty line
				// therefore always ends a block, and a data row can never be completely empty.
				for (; n < lines.Count && lines[n] != string.Empty; n++)
				{
					List<string> fields = SplitCsv(lines[n]);
					Dictionary<string, object> values = new Dictionary<string, object>();
					// Fields beyond the header and header names without a field are ignored.
					// Columns missing from a line keep the defaults of the new row.
					for (int i = 0; i < header.Count && i < fields.Count; i++)
					{
						DataColumn column = table.Columns[header[i]];
						// Unknown header names, VIEWIDX, and any column beginning with A_ are
						// never taken from the file; VIEWIDX is renumbered in the second pass.
						if (column == null || column.ColumnName == sVIEWIDX || column.ColumnName.StartsWith("A_")) continue;
						values[column.ColumnName] = ToValue(column, fields[i]);
					}
					rows.Add(values);
				}
				// When a table appears twice in the file, only its last block is kept.
				tables[tableName] = rows;
			}

			foreach (KeyValuePair<string, List<Dictionary<string, object>>> pair in tables)
			{
				DataTable table = ds.Tables[pair.Key];
				// Select() with no filter returns only current rows, so rows that are already
				// deleted are not touched. Delete removes newly added rows outright and marks the
				// others as Deleted.
				foreach (DataRow row in table.Select())
				{
					row.Delete();
				}
				// VIEWIDX is counted from 1 in file order, so three data lines get 1, 2 and 3.
				int viewIdx = 1;
				foreach (Dictionary<string, object> values in pair.Value)
				{
					DataRow row = table.NewRow();
					// Tables without a VIEWIDX column get no numbering.
					if (table.Columns.Contains(sVIEWIDX)) row[sVIEWIDX] = viewIdx++;
					foreach (KeyValuePair<string, object> value in values)
					{
						// Only columns read from the file are set; every other column keeps the
						// value NewRow gave it.
						row[value.Key] = value.Value;
					}
					table.Rows.Add(row);
				}
			}
		}

		/// <summary>
		/// 列の型に合わせた値。空は DBNull（数値・真偽は既定値があればその値）
		/// </summary>
		private static object ToValue(DataColumn column_, string text_)
		{
			// An empty field in a non-string column becomes the column's DefaultValue. In a string
			// column it stays an empty string.
			if (text_ == string.Empty && column_.DataType != typeof(string))
			{
				return (column_.DefaultValue == null) ? DBNull.Value : column_.DefaultValue;
			}
			if (column_.DataType == typeof(string)) return text_;
			if (column_.DataType == typeof(bool)) return bool.Parse(text_);
			// Dates and numbers are parsed with the invariant culture, so the result does not
			// depend on the machine's regional settings.
			if (column_.DataType == typeof(DateTime)) return DateTime.Parse(text_, CultureInfo.InvariantCulture);
			// Numbers are parsed as decimal after the commas are removed and are then converted to
			// the column type, so "1,234" gives 1234 in an int column. Fractional text in an
			// integer column is rounded by Convert.ChangeType.
			return Convert.ChangeType(decimal.Parse(text_.Replace(",", string.Empty), NumberStyles.Number, CultureInfo.InvariantCulture), column_.DataType, CultureInfo.InvariantCulture);
		}

		/// <summary>
		/// CSV の論理行（引用符の中の改行は行の一部）
		/// </summary>
		private static List<string> ReadCsv(string text_)
		{
			List<string> lines = new List<string>();
			StringBuilder line = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < text_.Length; i++)
			{
				char c = text_[i];
				// Each quote flips the quoted state. A doubled quote flips it twice and so leaves
				// it unchanged. Quotes are kept in the line so that SplitCsv can handle them.
				if (c == '"') quoted = !quoted;
				if (!quoted && (c == '\r' || c == '\n'))
				{
					// CR LF counts as one break, so Windows line endings produce no empty lines
					// between rows; a lone CR or a lone LF also ends a line.
					if (c == '\r' && i + 1 < text_.Length && text_[i + 1] == '\n') i++;
					lines.Add(line.ToString());
					line.Length = 0;
					continue;
				}
				line.Append(c);
			}
			// A last line with no break after it is still kept, and a break at the very end adds
			// no extra empty line.
			if (line.Length > 0) lines.Add(line.ToString());
			return lines;
		}

		/// <summary>
		/// CSV の１行を値に分ける（"" は引用符１つ）
		/// </summary>
		private static List<string> SplitCsv(string line_)
		{
			List<string> fields = new List<string>();
			StringBuilder field = new StringBuilder();
			bool quoted = false;
			for (int i = 0; i < line_.Length; i++)
			{
				char c = line_[i];
				// Commas inside quotes stay part of the text, so a quoted "1,234" remains one
				// field and ToValue strips the comma later.
				if (quoted)
				{
					if (c == '"' && i + 1 < line_.Length && line_[i + 1] == '"') { field.Append('"'); i++; }
					else if (c == '"') quoted = false;
					else field.Append(c);
				}
				else if (c == '"') quoted = true;
				else if (c == ',') { fields.Add(field.ToString()); field.Length = 0; }
				else field.Append(c);
			}
			// The last field is always added, so an empty line yields one empty field and a
			// trailing comma yields a final empty field.
			fields.Add(field.ToString());
			return fields;
		}

		private void textBoxFilePath_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = textBoxFilePath.Text.Trim() != string.Empty;
		}

		private void buttonReference_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = "テキストファイルの受入";
				dialog.Filter = "CSVファイル (*.csv)|*.csv|すべてのファイル (*.*)|*.*";
				dialog.CheckFileExists = true;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					textBoxFilePath.Text = dialog.FileName;
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// The path is trimmed in the same way as in the TextChanged check that enables OK.
			string filePath = textBoxFilePath.Text.Trim();
			if (!File.Exists(filePath))
			{
				MessageBox.Show(this, "指定したテキストファイルがありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			try
			{
				Cursor = Cursors.WaitCursor;
				InputText(D, filePath);
			}
			catch (Exception ex)
			{
				// On an exception the dialog stays open after the message. Because values and
				// table names are all checked before the first delete, a failure of that kind
				// leaves the tables unchanged.
				Cursor = Cursors.Default;
				MessageBox.Show(this, "テキストファイルを受け入れられませんでした。\r\n" + ex.Message, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			Cursor = Cursors.Default;
			// OK is returned only after a successful import, so the caller can act on
			// DialogResult.
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
