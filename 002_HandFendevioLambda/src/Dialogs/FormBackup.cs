/*
 * A dialog that collects a source folder, a destination folder and a list of data files, then
 * copies them through BackupManager in the direction chosen at construction. Data is picked
 * through an injected FormSearch, and results are shown through an injected FormBackupLog. Either
 * may be null, in which case its button does nothing. Execute makes sure the log file exists,
 * locks it for the copy, and runs the copy under a DialogProgress2. It unlocks in a finally block,
 * appends the new entries to the log, and keeps them in Result for IsCopiedTo.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// バックアップ・リストア。元のフォルダから選んだデータを先のフォルダにコピーし（BackupManager）、
	/// 結果をログ（BackupLog.xml）に残して一覧に出す。
	/// </summary>
	public class FormBackup : Form
	{
		private DataManager dataManager;
		private MessageManager messageMan;
		private bool isBackup;
		/// <summary>
		/// Holds the full paths of the data to copy, while the list box shows only the file names.
		/// </summary>
		private List<string> selectDatas = new List<string>();

		private Label labelSrc = new Label();
		private TextBox textBoxSrc = new TextBox();
		private Button buttonSrc = new Button();
		private Label labelDest = new Label();
		private TextBox textBoxDest = new TextBox();
		private Button buttonDest = new Button();
		private Label labelDatas = new Label();
		private ListBox listBoxDatas = new ListBox();
		private Button buttonSelect = new Button();
		private Button buttonLog = new Button();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		/// <summary>データを選ぶ画面</summary>
		public FormSearch SearchForm { get; set; }

		/// <summary>結果とログを出す画面</summary>
		public FormBackupLog BackupLogForm { get; set; }

		/// <param name="dataManager_">開いているデータ（そのフォルダを元・先の初期値にする）</param>
		/// <param name="messageMan_">コピー中の確認・ログのエラーのメッセージ</param>
		/// <param name="isBackup_">true:バックアップ、false:リストア</param>
		public FormBackup(DataManager dataManager_, MessageManager messageMan_, bool isBackup_)
		{
			this.dataManager = dataManager_;
			this.messageMan = messageMan_;
			this.isBackup = isBackup_;

			// This word feeds every label and message, so all of them read バックアップ or リストア
			// consistently.
			string name = isBackup_ ? "バックアップ" : "リストア";
			this.Text = name;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(560, 330);

			this.labelSrc.Text = name + "元";
			this.labelSrc.SetBounds(12, 15, 96, 20);
			this.textBoxSrc.SetBounds(112, 12, 348, 23);
			this.buttonSrc.Text = "参照...";
			this.buttonSrc.SetBounds(468, 11, 80, 26);
			this.buttonSrc.Click += (s, e) => this.FolderSelect(this.textBoxSrc);
			this.labelDest.Text = name + "先";
			this.labelDest.SetBounds(12, 47, 96, 20);
			this.textBoxDest.SetBounds(112, 44, 348, 23);
			this.buttonDest.Text = "参照...";
			this.buttonDest.SetBounds(468, 43, 80, 26);
			this.buttonDest.Click += (s, e) => this.FolderSelect(this.textBoxDest);
			this.labelDatas.Text = name + "するデータ";
			this.labelDatas.SetBounds(12, 80, 200, 20);
			this.listBoxDatas.SetBounds(12, 102, 448, 176);
			this.buttonSelect.Text = "データ選択...";
			this.buttonSelect.SetBounds(468, 101, 80, 26);
			this.buttonSelect.Click += (s, e) => this.DataSelect();
			this.buttonLog.Text = "ログ...";
			this.buttonLog.SetBounds(12, 292, 88, 26);
			this.buttonLog.Click += (s, e) => this.LogShow(null);
			this.buttonOK.Text = "実行";
			this.buttonOK.SetBounds(364, 292, 88, 26);
			this.buttonOK.Click += this.buttonOK_Click;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.SetBounds(460, 292, 88, 26);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new Control[] { this.labelSrc, this.textBoxSrc, this.buttonSrc, this.labelDest, this.textBoxDest, this.buttonDest,
				this.labelDatas, this.listBoxDatas, this.buttonSelect, this.buttonLog, this.buttonOK, this.buttonCancel });

			// 開いているデータのフォルダを、バックアップなら元、リストアなら先にする
			if (dataManager_ != null && !string.IsNullOrEmpty(dataManager_.FilePath))
			{
				// For open data at C:\Data\a.dat, the folder is C:\Data.
				string folder = Path.GetDirectoryName(dataManager_.FilePath);
				if (isBackup_) this.SrcFolder = folder; else this.DestFolder = folder;
			}
		}

		/// <summary>true:バックアップ、false:リストア</summary>
		public bool IsBackup
		{
			get { return this.isBackup; }
		}

		/// <summary>コピー元のフォルダ</summary>
		public string SrcFolder
		{
			get { return this.textBoxSrc.Text; }
			set { this.textBoxSrc.Text = value; }
		}

		/// <summary>コピー先のフォルダ</summary>
		public string DestFolder
		{
			get { return this.textBoxDest.Text; }
			set { this.textBoxDest.Text = value; }
		}

		/// <summary>コピーするデータ（フルパス）</summary>
		public List<string> SelectDatas
		{
			get { return this.selectDatas; }
			set
			{
				// The incoming list is copied, so later changes made by the caller do not reach
				// this form. A null value throws here.
				this.selectDatas = new List<string>(value);
				this.listBoxDatas.Items.Clear();
				foreach (string data in this.selectDatas) this.listBoxDatas.Items.Add(Path.GetFileName(data));
			}
		}

		private void FolderSelect(TextBox textBox_)
		{
			using (FolderBrowserDialog dialog = new FolderBrowserDialog())
			{
				// The browser starts at the typed folder only when that folder exists.
				if (Directory.Exists(textBox_.Text)) dialog.SelectedPath = textBox_.Text;
				if (dialog.ShowDialog(this) == DialogResult.OK) textBox_.Text = dialog.SelectedPath;
			}
		}

		/// <summary>元のフォルダのデータを検索の画面で選ぶ</summary>
		private void DataSelect()
		{
			// Without a search form, the data-selection button does nothing.
			if (this.SearchForm == null) return;
			this.SearchForm.Text = this.Text + "するデータの選択";
			this.SearchForm.SearchFolder = this.SrcFolder;
			// The search runs before the form is shown, so its list reflects the current source
			// folder.
			this.SearchForm.Search();
			if (this.SearchForm.ShowDialog(this) == DialogResult.OK)
			{
				// The user may change folders in the search screen, so the source folder is read
				// back from it along with the selection.
				this.SrcFolder = this.SearchForm.SearchFolder;
				this.SelectDatas = this.SearchForm.SelectDatas;
			}
		}

		/// <summary>最後に実行した結果（実行していなければ null）</summary>
		public BackupDB Result { get; private set; }

		/// <summary>最後の実行でそのファイルに書いたか（コピー先のファイルのフルパス）</summary>
		public bool IsCopiedTo(string path_)
		{
			if (this.Result == null || string.IsNullOrEmpty(path_)) return false;
			foreach (BackupDB.LOGLSTRow row in this.Result.LOGLST.Rows)
			{
				// Only rows whose RESULT is the kind followed by しました count as written, e.g.
				// SHUBETSU バックアップ with RESULT バックアップしました. Both paths are made full and compared
				// ignoring case, so C:\Dest\a.dat matches c:\dest\A.DAT.
				if (row.RESULT == row.SHUBETSU + "しました"
					&& string.Equals(Path.GetFullPath(Path.Combine(row.DESTINATION, row.FILENAME)), Path.GetFullPath(path_), StringComparison.OrdinalIgnoreCase)) return true;
			}
			return false;
		}

		/// <summary>入力の誤り（無ければ null）</summary>
		public string CheckInput()
		{
			// The checks run in order, and the first failure is the message returned.
			if (!Directory.Exists(this.SrcFolder)) return this.labelSrc.Text + "のフォルダがありません。";
			if (!Directory.Exists(this.DestFolder)) return this.labelDest.Text + "のフォルダがありません。";
			// Trailing separators are trimmed and case is ignored, so C:\Data and c:\data\ count
			// as the same folder.
			if (string.Equals(Path.GetFullPath(this.SrcFolder).TrimEnd(Path.DirectorySeparatorChar), Path.GetFullPath(this.DestFolder).TrimEnd(Path.DirectorySeparatorChar), StringComparison.OrdinalIgnoreCase))
				return this.labelSrc.Text + "と" + this.labelDest.Text + "に同じフォルダは指定できません。";
			if (this.selectDatas.Count == 0) return this.Text + "するデータを選択してください。";
			return null;
		}

		/// <summary>
		/// 選んだデータをコピーしてログに残す。ログの間はログファイルを他から書けないようにする。
		/// コピーは進捗の画面を出して行い、その取り消しで止まる。今回の結果を返す
		/// </summary>
		public BackupDB Execute()
		{
			// The flag passed here sets the copy direction for the whole run.
			BackupManager manager = new BackupManager(this.isBackup);
			manager.MessageMan = this.messageMan;
			manager.BackupSrcFolder = this.SrcFolder;
			manager.BackupDestFolder = this.DestFolder;
			manager.SelectDatas = this.selectDatas;

			// ログファイルはロックする前に在ること（初めてなら空のログを作る）
			if (ConfigManager.GetInstance().Setting.IsBackupLog && !File.Exists(FormBackupLog.LogFileName))
			{
				// The file is written as an empty BackupDB, so it holds valid log XML with no
				// rows.
				new BackupDB().WriteXml(FormBackupLog.LogFileName);
			}
			// The lock is taken before the progress dialog appears. The finally block below
			// releases it even if the copy throws.
			manager.LogFileLock();
			try
			{
				using (DialogProgress2 dialog = new DialogProgress2())
				{
					dialog.Text = this.Text;
					// The dialog is shown modeless, with this form as owner, so CopyDatasProc can
					// run on this thread while the dialog stays on top.
					dialog.Show(this);
					// コピーの途中は BackupManager のコールバックが画面の処理を回す
					manager.CopyDatasProc(dialog);
				}
			}
			finally
			{
				manager.LogFileUnLock();
			}
			// New entries are written only after the lock is released. Nothing is written if the
			// copy threw.
			manager.WriteLog(manager.NewLogDB);
			// Result is replaced only after a run finishes, so IsCopiedTo always answers for the
			// latest completed run.
			this.Result = manager.NewLogDB;
			return manager.NewLogDB;
		}

		/// <summary>ログの画面を出す（結果が無ければログファイルの全件）</summary>
		private void LogShow(BackupDB log_)
		{
			if (this.BackupLogForm == null) return;
			this.BackupLogForm.ShowLog(log_ ?? FormBackupLog.ReadLogFile());
			this.BackupLogForm.ShowDialog(this);
		}

		private void buttonOK_Click(object sender, EventArgs e)
		{
			// A validation failure is shown as information, and the dialog stays open.
			string error = this.CheckInput();
			if (error != null)
			{
				MessageBox.Show(this, error, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
				return;
			}
			BackupDB result;
			try
			{
				result = this.Execute();
			}
			catch (LambdaException)
			{
				// ログファイルが使えない（メッセージは出してある）
				return;
			}
			// The run's own entries are shown before the dialog closes with OK.
			this.LogShow(result);
			this.DialogResult = DialogResult.OK;
		}
	}
}
