/*
 * A progress box that HandDocument updates during printing. The document sets Caption to the
 * document name, increments Value once per page, and reads IsCancel after each page. The form has
 * no control box, so the stop button is the only way to ask for a cancel. The button only raises
 * the flag and does not close the form.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 印刷中の進行表示（帳票名と印刷済み頁数、中止ボタン）
	/// </summary>
	public class HandPrintingDialog : Form
	{
		private Label labelCaption = new Label();
		private Label labelValue = new Label();
		private Button buttonCancel = new Button();
		private int value;

		public HandPrintingDialog()
		{
			Text = "印刷中";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			ControlBox = false;
			ClientSize = new Size(320, 110);
			StartPosition = FormStartPosition.CenterScreen;
			labelCaption.SetBounds(12, 12, 296, 20);
			labelValue.SetBounds(12, 40, 296, 20);
			buttonCancel.SetBounds(116, 72, 88, 26);
			buttonCancel.Text = "中止";
			// The flag is never reset, so a dialog is good for one print run; HandDocument creates
			// a new one for each run.
			buttonCancel.Click += delegate(object sender, EventArgs e) { IsCancel = true; };
			Controls.AddRange(new Control[] { labelCaption, labelValue, buttonCancel });
		}

		/// <summary>
		/// 印刷中の帳票名
		/// </summary>
		public string Caption
		{
			get { return labelCaption.Text; }
			set { labelCaption.Text = value; }
		}

		/// <summary>
		/// 印刷済み頁数
		/// </summary>
		public int Value
		{
			get { return value; }
			set
			{
				this.value = value;
				// Value++ in the document runs the getter and then this setter, so the label
				// refreshes each page, for example "3 頁".
				labelValue.Text = string.Format("{0} 頁", value);
			}
		}

		/// <summary>
		/// 中止ボタンが押されたか
		/// </summary>
		public bool IsCancel { get; private set; }
	}
}
