/*
 * Shows a fixed modal progress dialog while a caller-supplied ParameterizedThreadStart runs on a
 * background thread. Worker and AutoProgress must be set before the form is shown. The Shown
 * handler starts the thread with the form itself as its argument, then pumps messages until
 * DialogResult becomes OK or Cancel. The worker can report back through the setters below, which
 * marshal onto the UI thread, and it signals failure by assigning Threadexception.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using Hand.Fendevio.MahoujinCommon2;
using Infragistics.Win.UltraWinProgressBar;
using Infragistics.Win.Misc;
using System.ComponentModel;
namespace Hand.Fendevio.Lambda {
	public class DialogProgress1 : System.Windows.Forms.Form,IDialogProgress {
		/// <summary>
		/// Callable from any thread: off the UI thread it re-enters itself through a blocking
		/// Invoke. Both paths then reach the Maximum check, so a full bar pauses the calling thread
		/// for 200 ms.
		/// </summary>
		public void SetPosition(int position_) {
            // クロススレッドエラーを回避
            if (this.ultraProgressBar1.InvokeRequired)
            {
                this.Invoke(new SetInt32(this.SetPosition), new object[] { position_ });
            }
            else
            {
                ultraProgressBar1.Value = position_;
            }

			if (ultraProgressBar1.Value == ultraProgressBar1.Maximum) {
				System.Threading.Thread.Sleep(200);
			}
		}

		private System.ComponentModel.IContainer components;

		public delegate void SetInt32(int value_);

		public void StartTimer() {
			timer1.Start();
		}

		public void StopTimer() {
			timer1.Stop();
		}

		/// <summary>
		/// Timer interval in milliseconds for automatic stepping, where 0 leaves the timer off. It
		/// is read only in the Shown handler, so it must be set before showing.
		/// </summary>
		private int autoProgress = 0;
		public int AutoProgress {
			set {
				this.autoProgress = value;
			}
		}

		// 次に停止する位置の設定をする
		private int nextStopPosition = 0;
		/// <summary>
		/// 0 means no cap; otherwise ticks step only while Value is below it. With Step 5 and a
		/// stop at 50, a value of 45 steps to 50 and later ticks do nothing.
		/// </summary>
		public void SetNextStopPosition(int position_) {
			this.nextStopPosition = position_;
		}

		/// <summary>
		/// キャンセルボタンの表示／非表示をセットします
		/// </summary>
		/// <param name="isVisible_">キャンセルボタンを表示→true,非表示→false</param>
		public void SetCancelButtonVisible(bool isVisible_) {
            this.buttonCancel.Visible = isVisible_;
		}

        /// <summary>
        /// コピー済ファイルサイズ、コピー対象ファイルサイズを表示
        /// </summary>
        /// <param name="copySize_"></param>
        public void SetCopySize(string copySize_)
        {
            // クロススレッドエラーを回避
            if (this.labelCounter.InvokeRequired)
            {
                // Invoke blocks until the UI thread has run the call, and the return keeps the
                // worker thread from touching the label itself.
                this.Invoke(new SetText(this.SetCopySize), new object[] { copySize_ });
                return;
            }
            this.labelCounter.Text = copySize_;
        }

		/// <summary>
		/// 圧縮／解凍中のファイル名を表示
		/// </summary>
		/// <param name="fileName_"></param>
        public void SetFileName(string fileName_)
        {
            // クロススレッドエラーを回避
            if (this.labelFileName.InvokeRequired)
            {
                this.Invoke(new SetText(this.SetFileName), new object[] { fileName_ });
                return;
            }
            this.labelFileName.Text = fileName_;
        }

        public delegate void SetText(string value_);

		public DialogProgress1() {
			InitializeComponent();
		}


		private ParameterizedThreadStart worker = null;
		public    ParameterizedThreadStart Worker {
			set {
				worker = value;
			}
		}
		private Thread thread = null;

		// スレッド内部で発生した例外を格納しておくメンバ変数
		private LambdaException threadexception = null;
		/// <summary>
		/// Setting this also sets DialogResult to Cancel, which ends the polling loop in the Shown
		/// handler. The stored exception can be read after the dialog closes.
		/// </summary>
		public LambdaException Threadexception {
			get { return threadexception;}
			set {
				this.threadexception =value;
				// 例外のスローを伝える
				this.DialogResult = DialogResult.Cancel;
			}
		}
		private void DialogProgress1_Shown(object sender, System.EventArgs e) {
			try {
				if (this.worker != null) {
					thread = new Thread(this.worker);
					this.thread.Start(this);
					if (autoProgress != 0) {
						timer1.Interval = autoProgress;
						timer1.Start();
					}

					// DoEvents lets the UI thread process the worker's Invoke calls, timer ticks
					// and button clicks while this handler runs; without it those Invoke calls
					// would never return. Normal completion needs DialogResult set to OK.
					do {
						//MyApplication.DoEventsと等価
						Application.DoEvents();
					} while (!(this.DialogResult == DialogResult.Cancel || this.DialogResult == DialogResult.OK));
				
					if (thread.IsAlive == true) thread.Abort();
					this.Close();
				}
			} catch (Exception) {
				this.Close();
			}
		}

		private void button1_Click(object sender, System.EventArgs e) {
			this.DialogResult = DialogResult.Cancel;
		}

		private void timer1_Tick(object sender, System.EventArgs e) {
			// 処理停止する位置が設定されていない場合
			if (this.nextStopPosition == 0) {
				this.ultraProgressBar1.PerformStep();
				return;
			}
			// 処理停止する位置が設定されている場合
			if (this.ultraProgressBar1.Value < this.nextStopPosition) {
				this.ultraProgressBar1.PerformStep();
			}
		}

		private delegate string MessageShowDelegate(MessageManager MessageMan_,string ID_,string[] Argument_);

        /// <summary>
        /// Runs on the UI thread with this form as the message owner. The detail flag is reset
        /// after the call, so it affects only this one message.
        /// </summary>
        private  string MessageShowProc(MessageManager MessageMan_, string ID_, string[] Argument_) {
			//GENKA061/062の場合は、詳細メッセージを表示する
			if (ID_ == "GENKA061" || ID_ == "GENKA062") {
                MessageMan_.IsDetailMessageDisp = true;
            }
            string r = MessageMan_.MessageShow(ID_, Argument_, this);
			if (ID_ == "GENKA061" || ID_ == "GENKA062") {
                MessageMan_.IsDetailMessageDisp = false;
            }
            return r;
		}


        public string MessageShow(MessageManager MessageMan_, string ID_, string[] Argument_) {
			return this.Invoke(new MessageShowDelegate(MessageShowProc),new object []{MessageMan_,ID_,Argument_}).ToString();
		}

		/// <summary>
		/// Sizes scale from a 290-pixel design height. At height 290 the group box is 95 high and
		/// the button 105 wide; at 580 they become 190 and 210, and the button is then centred
		/// horizontally.
		/// </summary>
		private void DialogProgress1_Load(object sender, System.EventArgs e) {
			Utility.FormSizeChange(this, new System.Drawing.Size(545, 290));
			ultraGroupBox1.Height = this.Height * 95 / 290;
			buttonCancel.Width = this.Height * 105 / 290;
			buttonCancel.Left = (this.Width - buttonCancel.Width) / 2;
			CenterToScreen();
		}

		/// <summary>Windowsのメッセージを取得/変更するWin32APIを使えるようにする</summary>
		[System.Security.Permissions.SecurityPermission(
			 System.Security.Permissions.SecurityAction.LinkDemand, Flags= System.Security.Permissions.SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m) {
			//閉じるボタンが押されたか調べる
			if (m.Msg == 0x0112) //WM_SYSCOMMAND
			{
				// Windows uses the low four bits of wParam internally, hence the mask. Dropping
				// SC_CLOSE stops Alt+F4 and the system menu from closing the dialog.
				if ((m.WParam.ToInt64() & 0xFFF0) == 0xF060) //SC_CLOSE
				{
					//閉じるのをキャンセルする
					return;
				}
			}

			//特に必要なメッセージなら、親クラスを呼び出す
			base.WndProc(ref m);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private System.Windows.Forms.Label labelCounter;
		private System.Windows.Forms.Timer timer1;
		private Infragistics.Win.UltraWinProgressBar.UltraProgressBar ultraProgressBar1;
		private Infragistics.Win.Misc.UltraButton buttonCancel;
		private Infragistics.Win.Misc.UltraGroupBox ultraGroupBox1;
		private Infragistics.Win.Misc.UltraLabel labelFileName;

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			Infragistics.Win.Appearance appearance11 = new Infragistics.Win.Appearance();
			this.labelCounter = new System.Windows.Forms.Label();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.ultraProgressBar1 = new Infragistics.Win.UltraWinProgressBar.UltraProgressBar();
			this.buttonCancel = new Infragistics.Win.Misc.UltraButton();
			this.ultraGroupBox1 = new Infragistics.Win.Misc.UltraGroupBox();
			this.labelFileName = new Infragistics.Win.Misc.UltraLabel();
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).BeginInit();
			this.ultraGroupBox1.SuspendLayout();
			this.SuspendLayout();
			// 
			// labelCounter
			// 
			this.labelCounter.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.labelCounter.Location = new System.Drawing.Point(308, 118);
			this.labelCounter.Name = "labelCounter";
			this.labelCounter.Size = new System.Drawing.Size(214, 18);
			this.labelCounter.TabIndex = 4;
			this.labelCounter.Text = "処理済数/総数";
			this.labelCounter.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// timer1
			// 
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// ultraProgressBar1
			// 
			this.ultraProgressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.ultraProgressBar1.Location = new System.Drawing.Point(12, 140);
			this.ultraProgressBar1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ultraProgressBar1.Name = "ultraProgressBar1";
			this.ultraProgressBar1.Size = new System.Drawing.Size(513, 34);
			this.ultraProgressBar1.Step = 5;
			this.ultraProgressBar1.Style = Infragistics.Win.UltraWinProgressBar.ProgressBarStyle.Continuous;
			this.ultraProgressBar1.TabIndex = 6;
			this.ultraProgressBar1.Text = "[Formatted]";
			// 
			// buttonCancel
			// 
			this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.buttonCancel.Location = new System.Drawing.Point(215, 204);
			this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 5, 3, 5);
			this.buttonCancel.Name = "buttonCancel";
			this.buttonCancel.Size = new System.Drawing.Size(105, 30);
			this.buttonCancel.TabIndex = 10;
			this.buttonCancel.Text = "キャンセル";
			this.buttonCancel.Click += new System.EventHandler(this.button1_Click);
			// 
			// ultraGroupBox1
			// 
			this.ultraGroupBox1.Controls.Add(this.labelFileName);
			this.ultraGroupBox1.Dock = System.Windows.Forms.DockStyle.Top;
			this.ultraGroupBox1.Location = new System.Drawing.Point(0, 0);
			this.ultraGroupBox1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.ultraGroupBox1.Name = "ultraGroupBox1";
			this.ultraGroupBox1.Size = new System.Drawing.Size(539, 95);
			this.ultraGroupBox1.TabIndex = 11;
			// 
			// labelFileName
			// 
			appearance11.BackColor = System.Drawing.Color.Transparent;
			this.labelFileName.Appearance = appearance11;
			this.labelFileName.Dock = System.Windows.Forms.DockStyle.Fill;
			this.labelFileName.Font = new System.Drawing.Font("メイリオ", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.labelFileName.Location = new System.Drawing.Point(3, 0);
			this.labelFileName.Name = "labelFileName";
			this.labelFileName.Padding = new System.Drawing.Size(5, 5);
			this.labelFileName.Size = new System.Drawing.Size(533, 92);
			this.labelFileName.TabIndex = 3;
			this.labelFileName.Text = "データ繰越中・・・\r\n　法人名：あいうえおあいうえおあいうえおあいうえお\r\n　法人No：0000";
			this.labelFileName.UseMnemonic = false;
			// 
			// DialogProgress1
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(250)))), ((int)(((byte)(250)))), ((int)(((byte)(250)))));
			this.CancelButton = this.buttonCancel;
			this.ClientSize = new System.Drawing.Size(539, 263);
			this.ControlBox = false;
			this.Controls.Add(this.ultraGroupBox1);
			this.Controls.Add(this.buttonCancel);
			this.Controls.Add(this.ultraProgressBar1);
			this.Controls.Add(this.labelCounter);
			this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DialogProgress1";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "タイトル";
			this.Load += new System.EventHandler(this.DialogProgress1_Load);
			this.Shown += new System.EventHandler(this.DialogProgress1_Shown);
			((System.ComponentModel.ISupportInitialize)(this.ultraGroupBox1)).EndInit();
			this.ultraGroupBox1.ResumeLayout(false);
			this.ResumeLayout(false);

        }
	}
}
