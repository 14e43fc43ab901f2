/*
 * Holds the PrinterSettings for one print job. The constructor chooses B4 paper for ZOKUGARA_B
 * mode and A4 otherwise. PrinterName reads and writes that same settings object, and PrintableRect
 * reports its printable area in millimetres.
 */
using System.Drawing;
using System.Drawing.Printing;

namespace Hand.Fendevio.Lambda.Print
{
	/// <summary>
	/// 印刷に使うプリンタとその設定（用紙は PrintMode による）
	/// </summary>
	public class PrinterManager
	{
		public PrinterManager()
			: this(PrintMode.NORMAL)
		{
		}

		public PrinterManager(PrintMode mode_)
		{
			PrinterSettings = new PrinterSettings();
			PaperKind kind = (mode_ == PrintMode.ZOKUGARA_B) ? PaperKind.B4 : PaperKind.A4;
			foreach (PaperSize size in PrinterSettings.PaperSizes)
			{
				if (size.Kind == kind)
				{
					// The first paper size of the wanted kind that the printer reports is used; if
					// none matches, the printer's default size stays.
					PrinterSettings.DefaultPageSettings.PaperSize = size;
					break;
				}
			}
		}

		public PrinterSettings PrinterSettings { get; private set; }

		public string PrinterName
		{
			get { return PrinterSettings.PrinterName; }
			set { PrinterSettings.PrinterName = value; }
		}

		/// <summary>
		/// 印刷可能領域（mm）
		/// </summary>
		public RectangleF PrintableRect
		{
			get
			{
				RectangleF r = PrinterSettings.DefaultPageSettings.PrintableArea;
				// PrintableArea is in hundredths of an inch, and 0.01 inch is 0.254 mm, so a width
				// of 800 becomes 203.2 mm.
				return new RectangleF(r.X * 0.254f, r.Y * 0.254f, r.Width * 0.254f, r.Height * 0.254f);
			}
		}

		/// <summary>
		/// システムに登録されたプリンタか
		/// </summary>
		public bool IsValid(string printerName_)
		{
			foreach (string name in PrinterSettings.InstalledPrinters)
			{
				if (name == printerName_) return true;
			}
			return false;
		}
	}
}
