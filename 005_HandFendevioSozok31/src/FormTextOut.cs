/*
 * Exports the ISANBU1 and ISANBU2 tables of the DataManager's DataSet to one Shift_JIS CSV file,
 * from a small modal dialog where the user picks the folder and the file name. The OK handler
 * checks the path and then calls the static OutputText. For each table, OutputText uses
 * DataColumns to choose the columns, writes the header lines, skips rows that IsEmptyRow judges
 * empty and formats the rest through CsvLine. Failures are mapped to message IDs by exception type
 * and HResult, and the dialog closes with DialogResult.OK only after a successful write.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 遺産分割シート（ISANBU1：財産の分割、ISANBU2：手数料）をテキストファイル（CSV、Shift_JIS）に出力するダイアログ。
	/// 表ごとに表名の行、列名の行、データの行を書き、空行で区切る。空の行（値の無い行）は書かない。
	/// FormTextIN はこの形式を読む
	/// </summary>
	public class FormTextOut : Form
	{
		/// <summary>出力する表（この順に書く）</summary>
		public static readonly string[] TableNames = new string[] { "ISANBU1", "ISANBU2" };
		/// <summary>
		/// Column that holds each row's display order: it decides the order in which rows are
		/// written, but DataColumns keeps it out of the fields.
		/// </summary>
		private const string sVIEWIDX = "VIEWIDX";

		private DataManager D;
		private MessageManager messageMan;

		private Label labelFolder = new Label();
		private TextBox textBoxFolder = new TextBox();
		private Button buttonReference = new Button();
		private Label labelFileName = new Label();
		private TextBox textBoxFileName = new TextBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormTextOut(DataManager D, MessageManager messageMan_)
		{
			this.D = D;
			this.messageMan = messageMan_;

			this.Name = "FormTextOut";
			this.Text = "テキストファイルの出力";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(480, 140);

			labelFolder.Text = "出力先";
			labelFolder.SetBounds(12, 15, 70, 20);
			textBoxFolder.SetBounds(84, 12, 298, 22);
			// The folder box starts at the user's Documents folder, so OK works without pressing
			// 参照 first.
			textBoxFolder.Text = Environment.GetFolderPath(Environment.SpecialFolder.MyDocuments);
			buttonReference.Text = "参照...";
			buttonReference.SetBounds(390, 11, 78, 24);
			buttonReference.Click += new EventHandler(buttonReference_Click);

			labelFileName.Text = "ファイル名";
			labelFileName.SetBounds(12, 49, 70, 20);
			textBoxFileName.SetBounds(84, 46, 298, 22);
			textBoxFileName.Text = "遺産分割シート.csv";

			buttonOK.Text = "OK";
			buttonOK.SetBounds(300, 102, 80, 26);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(388, 102, 80, 26);
			buttonCancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { labelFolder, textBoxFolder, buttonReference, labelFileName, textBoxFileName, buttonOK, buttonCancel });
			// Enter runs buttonOK_Click, and Esc presses キャンセル, whose DialogResult closes the
			// modal dialog without a handler.
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>
		/// CSV の文字コード（FormTextIN と共通）
		/// </summary>
		public static Encoding TextEncoding
		{
			get { return Encoding.GetEncoding("shift_jis"); }
		}

		/// <summary>
		/// 遺産分割シートをファイルに書く
		/// </summary>
		public static void OutputText(DataManager D, string filePath_)
		{
			// The whole file is built in memory and written in one call, so an exception while
			// formatting leaves any existing file at the path untouched.
			StringBuilder text = new StringBuilder();
			foreach (string tableName in TableNames)
			{
				DataTable table = ((DataSet)D.DataSet).Tables[tableName];
				// A table missing from the DataSet is skipped without a header, and the file then
				// holds only the other table.
				if (table == null) continue;
				List<DataColumn> columns = DataColumns(table);

				text.Append(tableName).Append("\r\n");
				List<string> fields = new List<string>();
				foreach (DataColumn column in columns) fields.Add(column.ColumnName);
				text.Append(CsvLine(fields)).Append("\r\n");

				// Sorting by VIEWIDX writes rows in their on-screen order; without that column
				// DataTable.Select returns them in its default order.
				string sort = table.Columns.Contains(sVIEWIDX) ? sVIEWIDX : string.Empty;
				foreach (DataRow row in table.Select(string.Empty, sort))
				{
					if (IsEmptyRow(row, columns)) continue;
					fields.Clear();
					foreach (DataColumn column in columns)
					{
						// Null becomes an empty field, and the invariant culture makes numbers
						// ignore the user's locale, so 1234.5 is always written as 1234.5 and
						// never as 1234,5.
						fields.Add(row.IsNull(column) ? string.Empty : Convert.ToString(row[column], System.Globalization.CultureInfo.InvariantCulture));
					}
					text.Append(CsvLine(fields)).Append("\r\n");
				}
				// Every table block ends with a blank line, including the last one.
				text.Append("\r\n");
			}
			// WriteAllText creates the file or overwrites an existing one.
			File.WriteAllText(filePath_, text.ToString(), TextEncoding);
		}

		/// <summary>
		/// 出力する列：属性（A_）と表示順（VIEWIDX）以外
		/// </summary>
		internal static List<DataColumn> DataColumns(DataTable table_)
		{
			List<DataColumn> columns = new List<DataColumn>();
			foreach (DataColumn column in table_.Columns)
			{
				if (column.ColumnName == sVIEWIDX || column.ColumnName.StartsWith("A_")) continue;
				columns.Add(column);
			}
			return columns;
		}

		/// <summary>
		/// 値が全て空（null・空文字・0・false）の行
		/// </summary>
		private static bool IsEmptyRow(DataRow row_, List<DataColumn> columns_)
		{
			foreach (DataColumn column in columns_)
			{
				// Trace: a row holding null, "", false and 0 is empty and is not written; a single
				// nonzero number or any DateTime value makes it non-empty, because the DateTime
				// case falls through to return false.
				if (row_.IsNull(column)) continue;
				object value = row_[column];
				if (value is string && (string)value == string.Empty) continue;
				if (value is bool && !(bool)value) continue;
				// Numbers of any type are compared as decimal, so 0, 0.0 and 0m all count as
				// empty.
				if (value is IConvertible && !(value is string) && !(value is bool) && !(value is DateTime)
					&& Convert.ToDecimal(value) == 0m) continue;
				return false;
			}
			return true;
		}

		/// <summary>
		/// CSV の１行。カンマ・引用符・改行を含む値は引用符で囲む
		/// </summary>
		private static string CsvLine(List<string> fields_)
		{
			StringBuilder line = new StringBuilder();
			for (int i = 0; i < fields_.Count; i++)
			{
				if (i > 0) line.Append(',');
				string field = fields_[i];
				// Example: the fields a, b,c and x"y give the line a,"b,c","x""y"; an empty list
				// gives an empty string.
				if (field.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) >= 0)
				{
					line.Append('"').Append(field.Replace("\"", "\"\"")).Append('"');
				}
				else
				{
					line.Append(field);
				}
			}
			return line.ToString();
		}

		private void buttonReference_Click(object sender, EventArgs e)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				dialog.Description = "テキストファイルの出力先を選択してください。";
				// Only an existing folder is preselected; otherwise the browser opens at its own
				// default.
				if (Directory.Exists(textBoxFolder.Text)) dialog.SelectedPath = textBoxFolder.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					textBoxFolder.Text = dialog.SelectedPath;
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// Trimming means a name typed with stray spaces, such as " 遺産.csv ", is checked and
			// used without them.
			string folder = textBoxFolder.Text.Trim();
			string fileName = textBoxFileName.Text.Trim();
			// 出力先のフォルダが無い・ファイル名に使えない文字がある
			if (folder == string.Empty || !Directory.Exists(folder)
				|| fileName == string.Empty || fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
			{
				// Bad input shows a message and returns, so the dialog stays open for correction.
				messageMan.MessageShow("SOZOKI060");
				return;
			}
			string filePath = Path.Combine(folder, fileName);
			try
			{
				Cursor = Cursors.WaitCursor;
				OutputText(D, filePath);
			}
			catch (UnauthorizedAccessException)
			{
				// Each catch resets the cursor itself because it returns before the reset that
				// follows the try.
				Cursor = Cursors.Default;
				messageMan.MessageShow("SOZOKI051");
				return;
			}
			catch (IOException ex)
			{
				// The switch below masks HResult to its low 16 bits, which hold the Win32 error
				// code of an IOException.
				Cursor = Cursors.Default;
				// 0x70 ディスクの空き不足、0x35/0x40/0x43 ネットワークの障害
				switch (ex.HResult & 0xFFFF)
				{
					case 0x70:
						messageMan.MessageShow("SOZOKI053");
						break;
					case 0x35:
					case 0x40:
					case 0x43:
						messageMan.MessageShow("SOZOKI052");
						break;
					default:
						messageMan.MessageShow("SOZOKI054");
						break;
				}
				return;
			}
			catch (Exception)
			{
				Cursor = Cursors.Default;
				messageMan.MessageShow("SOZOKI050");
				return;
			}
			Cursor = Cursors.Default;
			// The success message receives the file name and the folder separately; the dialog
			// then sets OK and closes itself, because buttonOK has no DialogResult of its own.
			messageMan.MessageShow("SOZOKI049", Path.GetFileName(filePath), Path.GetDirectoryName(filePath));
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
