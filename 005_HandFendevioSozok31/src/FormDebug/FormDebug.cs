/*
 * Keeps a rolling, time-stamped log in a list box. EventLogAdd appends one line, removes the
 * oldest lines until at most MAX_LOG_COUNT remain, and scrolls to the newest line only while the
 * window is visible. The clear button empties the list. Calls made after the form is disposed are
 * ignored.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Sozok31.FormDebug
{
	/// <summary>
	/// デバッグ画面：主画面の処理（ツールのクリックなど）の記録を時刻付きで一覧にする。
	/// 画面を出していなくても記録し、古いものから捨てる
	/// </summary>
	public class FormDebug : Form
	{
		/// <summary>残す記録の数</summary>
		private const int MAX_LOG_COUNT = 1000;

		private ListBox listBoxLog = new ListBox();
		private Button buttonClear = new Button();

		public FormDebug()
		{
			this.Text = "デバッグ画面";
			this.ClientSize = new Size(600, 400);
			this.ShowInTaskbar = false;
			buttonClear.Text = "消去";
			buttonClear.Dock = DockStyle.Bottom;
			buttonClear.Click += (s, e) => listBoxLog.Items.Clear();
			listBoxLog.Dock = DockStyle.Fill;
			listBoxLog.HorizontalScrollbar = true;
			this.Controls.Add(listBoxLog);
			this.Controls.Add(buttonClear);
		}


		/// <summary>記録を一つ足す</summary>
		public void EventLogAdd(string text_)
		{
			if (this.IsDisposed) return;
			// Times use HH:mm:ss.fff, which gives millisecond resolution with no date.
			listBoxLog.Items.Add(DateTime.Now.ToString("HH:mm:ss.fff") + "  " + text_);
			while (listBoxLog.Items.Count > MAX_LOG_COUNT) listBoxLog.Items.RemoveAt(0);
			if (this.Visible) listBoxLog.TopIndex = listBoxLog.Items.Count - 1;
		}
	}
}
