/*
 * A preview form that places a toolbar over an UltraPrintPreviewControl, which renders the
 * assigned HandDocument. Setting Document first applies this form's PrinterManager settings and
 * printable area, then hands the document to the control. Page navigation goes through
 * CurrentPageNo, which maps the 1-based number onto the control's 0-based StartPage and clamps it
 * to MaxPageNo. MaxPageNo is computed from the draw classes rather than from rendered pages. Every
 * change refreshes the "current / total" label.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.Printing;
using MessageManager = Hand.Fendevio.FendevioCommon2.MessageManager;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 印刷プレビュー画面の基本：ツールバー（印刷、機能ボタン1～3、前頁・次頁、頁表示、閉じる）と
	/// ドキュメント（HandDocument）の頁を並べるプレビュー。
	/// </summary>
	public class HandPreviewDialog : Form
	{
		protected UltraPrintPreviewControl PreviewControl;
		protected ToolStrip toolStrip1;
		protected ToolStripButton ButtonPrintOut;
		protected ToolStripButton ButtonPrintOption1;
		protected ToolStripButton ButtonPrintOption2;
		protected ToolStripButton ButtonPrintOption3;
		protected ToolStripSeparator toolStripSeparator1;
		private ToolStripButton buttonPrev;
		private ToolStripButton buttonNext;
		private ToolStripLabel labelPage;
		private ToolStripButton buttonClose;
		private HandDocument document;

		public HandPreviewDialog()
		{
			PreviewControl = new UltraPrintPreviewControl();
			toolStrip1 = new ToolStrip();
			ButtonPrintOut = new ToolStripButton("印刷(&P)");
			ButtonPrintOption1 = new ToolStripButton("機能1");
			ButtonPrintOption2 = new ToolStripButton("機能2");
			ButtonPrintOption3 = new ToolStripButton("機能3");
			toolStripSeparator1 = new ToolStripSeparator();
			buttonPrev = new ToolStripButton("前頁(&B)");
			buttonNext = new ToolStripButton("次頁(&N)");
			labelPage = new ToolStripLabel();
			buttonClose = new ToolStripButton("閉じる(&C)");
			// The option buttons are hidden by default; because the fields are protected, derived
			// dialogs can show and wire them.
			ButtonPrintOption1.Visible = ButtonPrintOption2.Visible = ButtonPrintOption3.Visible = false;
			toolStrip1.Items.AddRange(new ToolStripItem[] { ButtonPrintOut, ButtonPrintOption1, ButtonPrintOption2, ButtonPrintOption3,
				toolStripSeparator1, buttonPrev, labelPage, buttonNext, new ToolStripSeparator(), buttonClose });
			// Previous and next only shift CurrentPageNo by one, and its setter does the clamping,
			// so pressing previous on page 1 stays on page 1.
			buttonPrev.Click += delegate(object sender, EventArgs e) { CurrentPageNo = CurrentPageNo - 1; };
			buttonNext.Click += delegate(object sender, EventArgs e) { CurrentPageNo = CurrentPageNo + 1; };
			buttonClose.Click += delegate(object sender, EventArgs e) { Close(); };
			PreviewControl.Dock = DockStyle.Fill;
			PreviewControl.UseAntiAlias = true;
			PreviewControl.Zoom = 1.0;
			Controls.Add(PreviewControl);
			Controls.Add(toolStrip1);
			StartPosition = FormStartPosition.CenterScreen;
			Text = "印刷プレビュー";
			Printer = new PrinterManager();
		}

		/// <summary>
		/// プレビューしている帳票の ID
		/// </summary>
		public string ID { get; set; }

		public PrinterManager Printer { get; set; }

		public MessageManager MessageMan { get; set; }

		/// <summary>
		/// 呼出し元のメイン画面（印刷設定を変えたときの注意の表示に使う）
		/// </summary>
		public FormMainBase formMainBase;

		/// <summary>
		/// プレビューするドキュメント（プリンタの設定はこの画面のプリンタのもの）
		/// </summary>
		public HandDocument Document
		{
			get { return document; }
			set
			{
				document = value;
				// Printer settings are assigned before the control receives the document, so
				// preview pages are laid out for this form's printer.
				document.PrinterSettings = Printer.PrinterSettings;
				document.PrintableRect = Printer.PrintableRect;
				PreviewControl.Document = document;
				ShowPageNo();
			}
		}

		/// <summary>
		/// 総頁数（描画クラス毎の頁数×印刷ターゲット数）
		/// </summary>
		public int MaxPageNo
		{
			get
			{
				int count = 0;
				// With no document, the count is 0 and the label shows "1 / 0".
				if (document == null) return 0;
				foreach (DrawClass dc in document.DrawClassList)
				{
					// Each set target bit adds the class's page count, counted as at least one
					// page; for example, a class with MaxPageNo 3 and two target bits contributes
					// 6.
					int targets = dc.TargetFlags & dc.Target.Target;
					for (; targets != 0; targets &= targets - 1)
					{
						count += Math.Max(dc.MaxPageNo, 1);
					}
				}
				return count;
			}
		}

		/// <summary>
		/// 表示している頁（1から）
		/// </summary>
		public int CurrentPageNo
		{
			// StartPage is 0-based, so the displayed number is one higher.
			get { return PreviewControl.StartPage + 1; }
			set
			{
				// The value is clamped to the range 1 to MaxPageNo and then made 0-based. A value
				// of 0 gives StartPage 0, a value of 9 with 5 pages gives 4, and with MaxPageNo 0
				// the result is still 0.
				PreviewControl.StartPage = Math.Max(0, Math.Min(value, MaxPageNo) - 1);
				ShowPageNo();
			}
		}

		private void ShowPageNo()
		{
			labelPage.Text = string.Format("{0} / {1}", CurrentPageNo, MaxPageNo);
		}
	}
}
