/*
 * A resizable window that lists backup and restore log rows in a read-only grid. The grid is bound
 * to BackupDB.LOGLST through fixed column names. It shows either a result passed to ShowLog or, if
 * nothing was set before it loads, the whole log file; the All button reloads the file at any
 * time. Window size and column widths are saved as XML when the window closes and restored when it
 * loads. Any read or write error in that step is ignored.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Linq;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// バックアップ・リストアのログ。今回の結果か、ログファイル（BackupLog.xml）の全件を一覧にする。
	/// 画面の大きさと列の幅は設定ファイルに残し、次に開いたときに戻す（SettingFileReset で初期化）。
	/// </summary>
	public class FormBackupLog : Form
	{
		/// <summary>ログファイル（BackupManager と同じ）</summary>
		public static readonly string LogFileName = Path.Combine(Application.StartupPath, "BackupLog.xml");
		/// <summary>画面の設定ファイル</summary>
		public static readonly string SettingFileName = Path.Combine(Application.StartupPath, "FormBackupLog.setting");

		private DataGridView gridLog = new DataGridView();
		private Button buttonAll = new Button();
		private Button buttonClose = new Button();
		/// <summary>
		/// This is the starting client size, and SettingFileReset also restores it.
		/// </summary>
		private Size defaultSize = new Size(760, 420);

		public FormBackupLog()
		{
			this.Text = "ログ";
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = this.defaultSize;
			this.gridLog.SetBounds(12, 12, 736, 358);
			this.gridLog.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			this.gridLog.ReadOnly = true;
			this.gridLog.AllowUserToAddRows = false;
			this.gridLog.AllowUserToDeleteRows = false;
			this.gridLog.RowHeadersVisible = false;
			this.gridLog.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
			// With auto-generation off, only the columns added below appear. Each column binds by
			// its name, so a name must match a LOGLST column for data to show.
			this.gridLog.AutoGenerateColumns = false;
			AddColumn("DATETIME", "日時", 130);
			AddColumn("SHUBETSU", "種別", 70);
			AddColumn("FILENAME", "ファイル名", 140);
			AddColumn("NO", LambdaMainProperty.NumberCaption, 70);
			AddColumn("NAME", LambdaMainProperty.NameCaption, 140);
			AddColumn("KUBUN", LambdaMainProperty.SinkokuKubunCaption, 60);
			AddColumn("NENDO", LambdaMainProperty.JigyoNendoCaption, 120);
			AddColumn("VERSION", "バージョン", 80);
			AddColumn("SOURCE", "元のフォルダ", 160);
			AddColumn("DESTINATION", "先のフォルダ", 160);
			AddColumn("RESULT", "結果", 220);
			this.buttonAll.Text = "全てのログ";
			this.buttonAll.SetBounds(12, 382, 110, 26);
			this.buttonAll.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
			this.buttonAll.Click += (s, e) => this.ShowLog(ReadLogFile());
			this.buttonClose.Text = "閉じる";
			this.buttonClose.SetBounds(660, 382, 88, 26);
			this.buttonClose.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
			this.buttonClose.DialogResult = DialogResult.OK;
			this.CancelButton = this.buttonClose;
			this.Controls.AddRange(new Control[] { this.gridLog, this.buttonAll, this.buttonClose });
		}

		private void AddColumn(string name_, string header_, int width_)
		{
			DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
			column.Name = name_;
			// The same name serves as the data binding and as the key for saved widths, so
			// renaming a column breaks both.
			column.DataPropertyName = name_;
			column.HeaderText = header_;
			column.Width = width_;
			this.gridLog.Columns.Add(column);
		}

		/// <summary>一覧に出しているログ</summary>
		public BackupDB LogDB { get; private set; }

		/// <summary>ログを一覧に出す</summary>
		public void ShowLog(BackupDB log_)
		{
			this.LogDB = log_;
			// Binding replaces whatever table was shown before. A null log_ throws here.
			this.gridLog.DataSource = log_.LOGLST;
		}

		/// <summary>ログファイルの全件を読む（無ければ 0 件）</summary>
		public static BackupDB ReadLogFile()
		{
			// The log is read through BackupLog using the maximum count from the settings.
			BackupLog log = new BackupLog(ConfigManager.GetInstance().Setting.BackupLogMaxCount);
			log.Read(LogFileName);
			return log.LogDB;
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// LogDB stays set between showings of the same instance, so a later ShowDialog shows
			// the previous log unless ShowLog is called again.
			if (this.LogDB == null) this.ShowLog(ReadLogFile());
			// Saved sizes are applied after the data is bound.
			this.SettingLoad();
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			// The settings are saved before the base close handling runs.
			this.SettingSave();
			base.OnFormClosed(e);
		}

		/// <summary>画面の大きさと列の幅を設定ファイルから戻す</summary>
		private void SettingLoad()
		{
			try
			{
				if (!File.Exists(SettingFileName)) return;
				XElement root = XElement.Load(SettingFileName);
				// Values are applied as they are read. If a later attribute is missing or not a
				// number, the catch leaves the values already applied in place.
				this.ClientSize = new Size((int)root.Attribute("Width"), (int)root.Attribute("Height"));
				foreach (XElement column in root.Elements("Column"))
				{
					string name = (string)column.Attribute("Name");
					// Names no longer in the grid are skipped, so a removed column's saved width
					// is ignored.
					if (this.gridLog.Columns.Contains(name)) this.gridLog.Columns[name].Width = (int)column.Attribute("Width");
				}
			}
			catch (Exception)
			{
				// 読めない設定は使わない
			}
		}

		/// <summary>画面の大きさと列の幅を設定ファイルに残す</summary>
		private void SettingSave()
		{
			try
			{
				// The file holds one root element with Width and Height attributes, and one Column
				// element per column, e.g. <Column Name="DATETIME" Width="130" />.
				XElement root = new XElement("FormBackupLog", new XAttribute("Width", this.ClientSize.Width), new XAttribute("Height", this.ClientSize.Height));
				foreach (DataGridViewColumn column in this.gridLog.Columns)
				{
					root.Add(new XElement("Column", new XAttribute("Name", column.Name), new XAttribute("Width", column.Width)));
				}
				root.Save(SettingFileName);
			}
			catch (Exception)
			{
				// 残せなくても画面は閉じる
			}
		}

		/// <summary>
		/// 画面の設定を初期化する（設定ファイルを消し、大きさと列の幅を最初に戻す）
		/// </summary>
		public void SettingFileReset()
		{
			// With the file gone, the next SettingLoad returns early and the constructor defaults
			// stay.
			if (File.Exists(SettingFileName)) File.Delete(SettingFileName);
			this.ClientSize = this.defaultSize;
		}
	}
}
