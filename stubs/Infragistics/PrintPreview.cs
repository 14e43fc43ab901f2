// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the print preview
// control, a Windows Forms PrintPreviewControl that reports when its pages have been generated and can
// hold its repaint while the caller moves to a start page.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	public enum ScrollMode
	{
		Deferred,
		Immediate,
	}
}

namespace Infragistics.Win.Printing
{
	/// <summary>
	/// 頁の並べ方（列数・行数）とスクロールの仕方
	/// </summary>
	public class PreviewSettings
	{
		private readonly PrintPreviewControl owner;

		internal PreviewSettings(PrintPreviewControl owner_)
		{
			owner = owner_;
		}

		public int Columns
		{
			get { return owner.Columns; }
			set { owner.Columns = value; }
		}

		public int Rows
		{
			get { return owner.Rows; }
			set { owner.Rows = value; }
		}

		public Infragistics.Win.UltraWinScrollBar.ScrollMode ScrollMode { get; set; }
	}

	public class UltraPrintPreviewControl : PrintPreviewControl, ISupportInitialize
	{
		private bool pending = true;
		private int updating;

		public UltraPrintPreviewControl()
		{
			Settings = new PreviewSettings(this);
		}

		public PreviewSettings Settings { get; private set; }

		/// <summary>
		/// 頁を作るとき（描画の前）
		/// </summary>
		public event EventHandler PreviewGenerated;

		public new void InvalidatePreview()
		{
			pending = true;
			base.InvalidatePreview();
		}

		public void BeginUpdate()
		{
			updating++;
		}

		public void EndUpdate()
		{
			if (updating > 0) updating--;
			if (updating == 0) Invalidate();
		}

		public void BeginInit()
		{
		}

		public void EndInit()
		{
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			// 呼出し側は PreviewGenerated で開始頁へ移って EndUpdate するので、描く前に知らせる
			if (pending && Document != null)
			{
				pending = false;
				if (PreviewGenerated != null) PreviewGenerated(this, EventArgs.Empty);
			}
			if (updating > 0) return;
			base.OnPaint(e);
		}
	}
}
