// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the vertical text
// alignment an appearance gives a label ("Top", "Middle" or "Bottom"), as the print dialogs set it.
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	public partial class Appearance
	{
		public string TextVAlignAsString { get; set; }

		/// <summary>The label alignment for TextVAlignAsString, keeping the text at the left.</summary>
		internal ContentAlignment? TextAlign
		{
			get
			{
				switch (TextVAlignAsString)
				{
					case "Top": return ContentAlignment.TopLeft;
					case "Middle": return ContentAlignment.MiddleLeft;
					case "Bottom": return ContentAlignment.BottomLeft;
					default: return null;
				}
			}
		}
	}
}
