/*
 * Collects the path of a data file for one ConvertType and closes with OK only when that path
 * names an existing file. The reference button fills the path through an OpenFileDialog, starting
 * in the folder of the current entry when that folder exists. OK is enabled only while the trimmed
 * text is non-empty. The caller reads IsFilePath and IsConvertType after the dialog closes.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 前年度データの読込・修正申告データ作成で、元にするデータファイルを選ぶダイアログ。
	/// OK で閉じたときの IsFilePath を FormMainBase.FormKurikoshiShowProc が読み込み、変換（ConvertMain.NewHenkan / Syusei）して新しいデータにする
	/// </summary>
	public class FormConvert : Form, IFilePathDialog
	{
		private Label labelMessage = new Label();
		private TextBox textBoxFilePath = new TextBox();
		private Button buttonReference = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		private ConvertType camelConvertType;

		public FormConvert(ConvertType type_)
		{
			camelConvertType = type_;

			// ヘルプは "FormConvert0"（変換）・"FormConvert3"（修正）で引く
			this.Name = "FormConvert" + ((int)type_).ToString();
			// Only 修正 changes the title and the message; every other ConvertType gets the
			// prior-year wording.
			this.Text = (type_ == ConvertType.修正) ? "修正申告データ作成" : "前年度データの読込";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(480, 130);

			labelMessage.Text = (type_ == ConvertType.修正)
				? "修正申告の元にする申告済みのデータを選択してください。"
				: "読み込む前年度のデータを選択してください。";
			labelMessage.SetBounds(12, 12, 456, 20);

			textBoxFilePath.SetBounds(12, 40, 370, 22);
			textBoxFilePath.TextChanged += new EventHandler(textBoxFilePath_TextChanged);

			buttonReference.Text = "参照...";
			buttonReference.SetBounds(390, 39, 78, 24);
			buttonReference.Click += new EventHandler(buttonReference_Click);

			buttonOK.Text = "OK";
			buttonOK.SetBounds(300, 92, 80, 26);
			// OK starts disabled because the path box is empty. TextChanged keeps it up to date
			// afterwards, including when IsFilePath is set from code.
			buttonOK.Enabled = false;
			buttonOK.Click += new EventHandler(buttonOK_Click);

			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(388, 92, 80, 26);
			buttonCancel.DialogResult = DialogResult.Cancel;

			this.Controls.AddRange(new Control[] { labelMessage, textBoxFilePath, buttonReference, buttonOK, buttonCancel });
			this.AcceptButton = buttonOK;
			this.CancelButton = buttonCancel;
		}

		/// <summary>
		/// 処理の種類
		/// </summary>
		public ConvertType IsConvertType
		{
			get { return camelConvertType; }
		}

		/// <summary>
		/// 選んだデータファイル
		/// </summary>
		public string IsFilePath
		{
			// The getter trims, so a path typed with surrounding spaces is checked and returned
			// without them, while the text box keeps what was typed.
			get { return textBoxFilePath.Text.Trim(); }
			set { textBoxFilePath.Text = value; }
		}

		private void textBoxFilePath_TextChanged(object sender, EventArgs e)
		{
			buttonOK.Enabled = IsFilePath != string.Empty;
		}

		private void buttonReference_Click(object sender, EventArgs e)
		{
			using (OpenFileDialog dialog = new OpenFileDialog())
			{
				dialog.Title = this.Text;
				dialog.Filter = "すべてのファイル (*.*)|*.*";
				dialog.CheckFileExists = true;
				// When the current entry's folder exists, the browse dialog starts there;
				// otherwise it opens in its default folder.
				if (IsFilePath != string.Empty && Directory.Exists(Path.GetDirectoryName(IsFilePath)))
				{
					dialog.InitialDirectory = Path.GetDirectoryName(IsFilePath);
				}
				if (dialog.ShowDialog(this) == DialogResult.OK)
				{
					IsFilePath = dialog.FileName;
				}
			}
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// 無いファイルでは閉じない
			if (!File.Exists(IsFilePath))
			{
				MessageBox.Show(this, "指定したデータファイルがありません。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				// Focus goes back to the path box and the dialog stays open, so the entry can be
				// corrected.
				textBoxFilePath.Focus();
				return;
			}
			this.DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
