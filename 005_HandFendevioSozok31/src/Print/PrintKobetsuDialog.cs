/*
 * A print dialog for a HandDocument that the caller supplies or that a subclass builds. Load lists
 * the installed printers and preselects the PrinterManager's printer. OK writes the printer name,
 * the copies and an optional single-page range into the PrinterManager's settings, prints Document
 * synchronously, and closes with OK. Derived dialogs override buttonOK_Click to build Document
 * first and then call this one. Callers set CurrentPageNo when printing the current page is
 * allowed.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;
using Hand.Fendevio.Lambda.Print;
using MessageManager = Hand.Fendevio.FendevioCommon2.MessageManager;

namespace Hand.Fendevio.Sozok31.Print
{
	/// <summary>
	/// プレビューからの印刷：プリンタ、印刷範囲（全頁か表示中の頁）、部数を選んで、OK でドキュメントを印刷する
	/// </summary>
	public class PrintKobetsuDialog : Form
	{
		protected ComboBox comboBoxPrinters = new ComboBox();
		protected RadioButton radioAll = new RadioButton();
		protected RadioButton radioCurrent = new RadioButton();
		protected NumericUpDown numericCopies = new NumericUpDown();
		protected Button buttonOK = new Button();
		protected Button buttonCancel = new Button();

		public PrintKobetsuDialog()
		{
			Text = "印刷";
			FormBorderStyle = FormBorderStyle.FixedDialog;
			MaximizeBox = MinimizeBox = false;
			StartPosition = FormStartPosition.CenterParent;
			ClientSize = new Size(360, 170);
			Label labelPrinter = new Label();
			labelPrinter.Text = "プリンタ";
			labelPrinter.SetBounds(12, 15, 70, 20);
			comboBoxPrinters.DropDownStyle = ComboBoxStyle.DropDownList;
			comboBoxPrinters.SetBounds(90, 12, 258, 24);
			radioAll.Text = "すべての頁";
			radioAll.SetBounds(12, 48, 160, 22);
			radioAll.Checked = true;
			radioCurrent.Text = "表示中の頁";
			radioCurrent.SetBounds(180, 48, 160, 22);
			Label labelCopies = new Label();
			labelCopies.Text = "部数";
			labelCopies.SetBounds(12, 85, 70, 20);
			numericCopies.SetBounds(90, 82, 60, 24);
			numericCopies.Minimum = 1;
			numericCopies.Maximum = 99;
			buttonOK.Text = "印刷(&P)";
			buttonOK.SetBounds(170, 128, 85, 28);
			buttonOK.Click += new EventHandler(buttonOK_Click);
			buttonCancel.Text = "キャンセル";
			buttonCancel.SetBounds(263, 128, 85, 28);
			buttonCancel.DialogResult = DialogResult.Cancel;
			CancelButton = buttonCancel;
			Controls.AddRange(new Control[] { labelPrinter, comboBoxPrinters, radioAll, radioCurrent, labelCopies, numericCopies, buttonOK, buttonCancel });
			Load += new EventHandler(PrintKobetsuDialog_Load);
		}

		/// <summary>
		/// 印刷する帳票の ID
		/// </summary>
		public string ID { get; set; }

		public HandDocument Document { get; set; }

		public DataManager DataManager { get; set; }

		public MessageManager MessageMan { get; set; }

		/// <summary>
		/// プレビューで表示中の頁
		/// </summary>
		public int CurrentPageNo { get; set; }

		/// <summary>
		/// 選んだプリンタ
		/// </summary>
		public PrinterManager Printer { get; set; }

		private void PrintKobetsuDialog_Load(object sender, EventArgs e)
		{
			// Falls back to a new PrinterManager when the caller supplied none.
			if (Printer == null)
			{
				Printer = new PrinterManager();
			}
			Text = string.Format("印刷《{0}》", ID);
			foreach (string name in PrinterSettings.InstalledPrinters)
			{
				comboBoxPrinters.Items.Add(name);
			}
			// When the PrinterManager's name is not among the installed printers, SelectedItem
			// stays null.
			comboBoxPrinters.SelectedItem = Printer.PrinterName;
			// OK is disabled when no printer is installed.
			buttonOK.Enabled = comboBoxPrinters.Items.Count != 0;
		}

		/// <summary>
		/// 選んだ設定で印刷する
		/// </summary>
		protected virtual void buttonOK_Click(object sender, EventArgs e)
		{
			Printer.PrinterName = (string)comboBoxPrinters.SelectedItem;
			PrinterSettings settings = Printer.PrinterSettings;
			// The limits of 1 to 99 set on numericCopies fit in a short.
			settings.Copies = (short)numericCopies.Value;
			if (radioCurrent.Checked)
			{
				settings.PrintRange = PrintRange.SomePages;
				// One page only: FromPage and ToPage are both the preview page, so
				// HandDocument.OnBeginPrint skips forward to it and stops after it.
				settings.FromPage = settings.ToPage = CurrentPageNo;
			}
			try
			{
				Document.PrinterSettings = settings;
				// StandardPrintController prints without the framework's own progress dialog, so
				// only HandDocument's HandPrintingDialog appears.
				Document.PrintController = new StandardPrintController();
				Document.Print();
			}
			finally
			{
				// The range is restored even if Print throws, so this settings object does not
				// keep the one-page range.
				settings.PrintRange = PrintRange.AllPages;
			}
			// This line is reached only after a print that did not throw; setting DialogResult
			// closes the modal dialog.
			DialogResult = DialogResult.OK;
		}
	}
}
