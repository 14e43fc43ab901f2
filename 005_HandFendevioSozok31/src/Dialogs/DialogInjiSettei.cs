/*
 * Wraps a UCInjiSettei with OK and Cancel buttons. The control's LoadSetting runs when the form
 * loads. OK copies the check boxes back into the shared ConfigManager setting, writes the
 * configuration, and then closes with DialogResult.OK. Cancel closes without touching the setting.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 印字設定の画面。OK なら選択を設定に入れて設定ファイルに保存する
	/// </summary>
	public class DialogInjiSettei : Form
	{
		private UCInjiSettei ucInjiSettei1 = new UCInjiSettei();
		private Button buttonOK = new Button();
		private Button buttonCancel = new Button();

		public DialogInjiSettei(DataManager dataManager_)
		{
			this.Name = "DialogInjiSettei";
			this.Text = "印字設定";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			this.MinimizeBox = false;
			this.MaximizeBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(642, 420);
			this.ucInjiSettei1.SetBounds(0, 0, 642, 376);
			this.ucInjiSettei1.D = dataManager_;
			this.buttonOK.Text = "OK";
			this.buttonOK.SetBounds(446, 384, 88, 26);
			// SaveSetting has to run before DialogResult is set, because setting DialogResult
			// closes a modal form. The control's own SaveSetting does nothing unless LoadSetting
			// has run.
			this.buttonOK.Click += (s, e) => { this.SaveSetting(); this.DialogResult = DialogResult.OK; };
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.SetBounds(542, 384, 88, 26);
			this.buttonCancel.DialogResult = DialogResult.Cancel;
			this.AcceptButton = this.buttonOK;
			this.CancelButton = this.buttonCancel;
			this.Controls.AddRange(new Control[] { this.ucInjiSettei1, this.buttonOK, this.buttonCancel });
		}

		/// <summary>最初に出すタブ（相続税 / 贈与税）</summary>
		public string DefaultTab
		{
			get { return this.ucInjiSettei1.DefaultTab; }
			set { this.ucInjiSettei1.DefaultTab = value; }
		}

		/// <summary>印字の選択</summary>
		public UCInjiSettei InjiSettei
		{
			get { return this.ucInjiSettei1; }
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);
			// Loading here rather than in the constructor lets the caller set DefaultTab after
			// construction, so LoadSetting selects the requested tab.
			this.ucInjiSettei1.LoadSetting();
		}

		/// <summary>選択を設定に入れて設定ファイルに保存する</summary>
		public void SaveSetting()
		{
			this.ucInjiSettei1.SaveSetting();
			ConfigManager.GetInstance().Save();
		}
	}
}
