/*
 * A fixed progress dialog with no close box and two bars: one for the current file and one for the
 * whole job, plus labels for the file name, byte count and file count. Every setter goes through
 * OnUIThread, so a worker thread can drive the dialog while the UI thread owns the controls.
 * Cancel stops nothing itself; it only sets DialogResult for the code running the work to read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// バックアップ・リストアの進捗ダイアログ。上の棒がファイル一つ、下の棒が全体の進み具合。
	/// 値の設定は作業スレッドから呼んでもよい（画面のスレッドに回す）。キャンセルで DialogResult が Cancel になる
	/// </summary>
	public class DialogProgress2 : Form, IDialogProgress {
		private Label labelFileName = new Label();
		private Label labelCopySize = new Label();
		private Label labelCopyCount = new Label();
		private ProgressBar progressBar1 = new ProgressBar();
		private ProgressBar progressBar2 = new ProgressBar();
		private Button buttonCancel = new Button();

		public DialogProgress2() {
			this.Text = "コピー";
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.StartPosition = FormStartPosition.CenterParent;
			// With no title-bar close box, the Cancel button is the only way the user can signal a
			// stop.
			this.ControlBox = false;
			this.ShowInTaskbar = false;
			this.ClientSize = new Size(440, 170);
			labelFileName.SetBounds(12, 10, 416, 20);
			labelCopySize.SetBounds(12, 34, 416, 20);
			progressBar1.SetBounds(12, 56, 416, 18);
			labelCopyCount.SetBounds(12, 80, 416, 20);
			progressBar2.SetBounds(12, 102, 416, 18);
			buttonCancel.SetBounds(340, 132, 88, 26);
			buttonCancel.Text = "キャンセル";
			buttonCancel.Click += (s, e) => this.DialogResult = DialogResult.Cancel;
			this.Controls.AddRange(new Control[] { labelFileName, labelCopySize, progressBar1, labelCopyCount, progressBar2, buttonCancel });
		}

		/// <summary>画面のスレッドで実行する</summary>
		private void OnUIThread(Action action_) {
			// Invoke is synchronous, so a worker thread blocks until the UI thread has applied the
			// change, and updates arrive in the order they were made.
			if (this.InvokeRequired) {
				this.Invoke(action_);
			} else {
				action_();
			}
		}

		/// <summary>コピー中のファイル名</summary>
		public void SetFileName(string fileName_) {
			OnUIThread(() => labelFileName.Text = fileName_);
		}

		/// <summary>何ファイル目か（"2/5ファイル中"）</summary>
		public void SetCopyCount(string copyCount_) {
			OnUIThread(() => labelCopyCount.Text = copyCount_);
		}

		/// <summary>コピー済みのバイト数（"512/2048バイト中"）</summary>
		public void SetCopySize(string copySize_) {
			OnUIThread(() => labelCopySize.Text = copySize_);
		}

		/// <summary>ファイル一つの進み具合（0～100）</summary>
		public void SetPosition(int position_) {
			// Clamped to 0..Maximum because assigning an out-of-range Value throws; with the
			// default Maximum of 100, 120 shows as 100 and -5 as 0.
			OnUIThread(() => progressBar1.Value = Math.Max(0, Math.Min(progressBar1.Maximum, position_)));
		}

		/// <summary>全体の進み具合（0～100）</summary>
		public void SetPosition2(int position_) {
			OnUIThread(() => progressBar2.Value = Math.Max(0, Math.Min(progressBar2.Maximum, position_)));
		}

		/// <summary>
		/// このダイアログの上にメッセージを出し、押されたボタンの ID を返す
		/// </summary>
		public string MessageShow(MessageManager MessageMan_, string ID_, params string[] Argument_) {
			// The lambda fills result on the UI thread. Because Invoke waits, result is already
			// set when the method returns.
			string result = null;
			// Passing this makes the progress dialog the owner of the message box, so the message
			// box appears above it.
			OnUIThread(() => result = MessageMan_.MessageShow(ID_, Argument_, this));
			return result;
		}
	}
}
