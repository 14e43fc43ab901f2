/*
 * Shows the program's settings in a fixed-size modal dialog and writes them back on OK. The
 * constructor builds two group boxes of controls and fills both drop-down lists. Only after that
 * does it call LoadSetting, so stored values can be matched against list items. Each public
 * property reads or writes its control directly, so while the dialog is open the controls are the
 * only copy of the values. OK runs SaveSetting, which copies the properties into ConfigManager's
 * setting object and calls Save, and then sets DialogResult; Cancel closes without touching the
 * setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda.Controls;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// 設定。プログラムの設定（ConfigManager の Setting）を変えて、OK で設定ファイルに保存する
	/// </summary>
	public class FormOptionSetting : Form
	{
		private GroupBox groupBoxView = new GroupBox();
		private CheckBox checkBoxStartPage = new CheckBox();
		private CheckBox checkBoxTooltip = new CheckBox();
		private CheckBox checkBoxTyouhyouTree = new CheckBox();
		private Label labelColor = new Label();
		private ComboBox comboBoxColor = new ComboBox();
		private GroupBox groupBoxBackup = new GroupBox();
		private CheckBox checkBoxBackupLog = new CheckBox();
		private Label labelLogCount = new Label();
		private NumericUpDown numericLogCount = new NumericUpDown();
		private Label labelReplace = new Label();
		private ComboBox comboBoxReplace = new ComboBox();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public FormOptionSetting()
		{
			this.Text = "設定";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(420, 300);

			this.groupBoxView.Text = "表示";
			this.groupBoxView.SetBounds(12, 8, 396, 120);
			this.checkBoxStartPage.Text = "起動したとき開始画面を表示する";
			this.checkBoxStartPage.SetBounds(12, 20, 360, 22);
			this.checkBoxTooltip.Text = "説明（ツールチップ）を表示する";
			this.checkBoxTooltip.SetBounds(12, 42, 360, 22);
			this.checkBoxTyouhyouTree.Text = "帳票メニューを表示する";
			this.checkBoxTyouhyouTree.SetBounds(12, 64, 360, 22);
			this.labelColor.Text = "計算項目の色";
			this.labelColor.SetBounds(12, 90, 120, 20);
			this.comboBoxColor.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxColor.SetBounds(140, 86, 160, 23);
			// Only these nine colors are offered. The ColorIndex setter adds any other stored
			// value to the list, so that value still shows and is written back unchanged.
			foreach (LaColorIndex color in new LaColorIndex[] { LaColorIndex.LightGray, LaColorIndex.Gainsboro, LaColorIndex.Aqua, LaColorIndex.Lime,
				LaColorIndex.GreenYellow, LaColorIndex.Byuu, LaColorIndex.Sunny, LaColorIndex.Patch, LaColorIndex.Violet })
			{
				this.comboBoxColor.Items.Add(color);
			}
			this.groupBoxView.Controls.AddRange(new Control[] { this.checkBoxStartPage, this.checkBoxTooltip, this.checkBoxTyouhyouTree, this.labelColor, this.comboBoxColor });

			this.groupBoxBackup.Text = "バックアップ・リストア";
			this.groupBoxBackup.SetBounds(12, 136, 396, 116);
			this.checkBoxBackupLog.Text = "ログを取る";
			this.checkBoxBackupLog.SetBounds(12, 22, 200, 22);
			// Keeps the count box usable only while logging is on. This handler fires only when
			// Checked actually changes, which is why LoadSetting also sets Enabled itself.
			this.checkBoxBackupLog.CheckedChanged += (s, e) => this.numericLogCount.Enabled = this.checkBoxBackupLog.Checked;
			this.labelLogCount.Text = "ログの件数";
			this.labelLogCount.SetBounds(12, 52, 120, 20);
			this.numericLogCount.SetBounds(140, 50, 100, 23);
			// The range is 1 to 100000. BackupLogMaxCount clamps into it because NumericUpDown
			// throws if Value is set outside Minimum and Maximum.
			this.numericLogCount.Minimum = 1;
			this.numericLogCount.Maximum = 100000;
			this.labelReplace.Text = "同じデータがあるとき";
			this.labelReplace.SetBounds(12, 84, 128, 20);
			this.comboBoxReplace.DropDownStyle = ComboBoxStyle.DropDownList;
			this.comboBoxReplace.SetBounds(140, 80, 200, 23);
			// Lists every BackupType value in declaration order, so a new enum member appears here
			// with no change to this code.
			foreach (BackupType type in Enum.GetValues(typeof(BackupType))) this.comboBoxReplace.Items.Add(type);
			this.groupBoxBackup.Controls.AddRange(new Control[] { this.checkBoxBackupLog, this.labelLogCount, this.numericLogCount, this.labelReplace, this.comboBoxReplace });

			this.buttonOK.Text = "OK";
			this.buttonOK.SetBounds(224, 264, 88, 26);
			// SaveSetting runs first; setting DialogResult afterwards is what closes the modal
			// dialog.
			this.buttonOK.Click += (s, e) => { this.SaveSetting(); this.DialogResult = DialogResult.OK; };
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.SetBounds(320, 264, 88, 26);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new Control[] { this.groupBoxView, this.groupBoxBackup, this.buttonOK, this.buttonCancel });

			// Must come after the lists are filled; otherwise SelectedItem could not find the
			// stored color or replace type among the items.
			this.LoadSetting();
		}

		/// <summary>起動したとき開始画面を出す</summary>
		public bool IsStartPageShow
		{
			get { return this.checkBoxStartPage.Checked; }
			set { this.checkBoxStartPage.Checked = value; }
		}

		/// <summary>説明（ツールチップ）を出す</summary>
		public bool IsTooltipShow
		{
			get { return this.checkBoxTooltip.Checked; }
			set { this.checkBoxTooltip.Checked = value; }
		}

		/// <summary>帳票メニューのツリーを出す</summary>
		public bool IsTyouhyouTreeUse
		{
			get { return this.checkBoxTyouhyouTree.Checked; }
			set { this.checkBoxTyouhyouTree.Checked = value; }
		}

		/// <summary>計算項目の色</summary>
		public LaColorIndex ColorIndex
		{
			get { return (LaColorIndex)this.comboBoxColor.SelectedItem; }
			set
			{
				// SelectedItem matches by Equals, so a boxed enum value equal to a listed one
				// selects that item instead of adding a duplicate.
				if (!this.comboBoxColor.Items.Contains(value)) this.comboBoxColor.Items.Add(value);
				this.comboBoxColor.SelectedItem = value;
			}
		}

		/// <summary>バックアップ・リストアのログを取る</summary>
		public bool IsBackupLog
		{
			get { return this.checkBoxBackupLog.Checked; }
			set { this.checkBoxBackupLog.Checked = value; }
		}

		/// <summary>ログの件数</summary>
		public int BackupLogMaxCount
		{
			get { return (int)this.numericLogCount.Value; }
			// Clamps before assigning: a stored 0 becomes 1, and 250000 becomes 100000. The
			// control holds a decimal, and the getter casts it back to int.
			set { this.numericLogCount.Value = Math.Max(this.numericLogCount.Minimum, Math.Min(this.numericLogCount.Maximum, value)); }
		}

		/// <summary>バックアップ・リストア先に同じデータがあるときの扱い</summary>
		public BackupType ReplaceType
		{
			get { return (BackupType)this.comboBoxReplace.SelectedItem; }
			set { this.comboBoxReplace.SelectedItem = value; }
		}

		/// <summary>いまの設定を画面に出す</summary>
		private void LoadSetting()
		{
			ConfigSerializeClass setting = ConfigManager.GetInstance().Setting;
			this.IsStartPageShow = setting.IsStartPageShow;
			this.IsTooltipShow = setting.IsTooltipShow;
			this.IsTyouhyouTreeUse = setting.IsTyouhyouTreeUse;
			this.ColorIndex = setting.ColorIndex;
			this.IsBackupLog = setting.IsBackupLog;
			// Set directly because assigning false to an already unchecked box raises no
			// CheckedChanged, which would leave the count box enabled.
			this.numericLogCount.Enabled = setting.IsBackupLog;
			this.BackupLogMaxCount = setting.BackupLogMaxCount;
			this.ReplaceType = setting.ReplaceType;
		}

		/// <summary>画面の設定を設定に入れて、設定ファイルに保存する</summary>
		public void SaveSetting()
		{
			// All values are copied into the setting object first, and then Save is called once
			// for all of them.
			ConfigManager configManager = ConfigManager.GetInstance();
			ConfigSerializeClass setting = configManager.Setting;
			setting.IsStartPageShow = this.IsStartPageShow;
			setting.IsTooltipShow = this.IsTooltipShow;
			setting.IsTyouhyouTreeUse = this.IsTyouhyouTreeUse;
			setting.ColorIndex = this.ColorIndex;
			setting.IsBackupLog = this.IsBackupLog;
			setting.BackupLogMaxCount = this.BackupLogMaxCount;
			setting.ReplaceType = this.ReplaceType;
			configManager.Save();
		}
	}
}
