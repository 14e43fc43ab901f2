// Stand-in for the Infragistics Windows Forms controls (no registry serves them): what the print
// dialogs call on the tab control — the tab of a page, and the page margins the designer sets.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public partial class UltraTabPageControl
	{
		/// <summary>The tab that shows this page.</summary>
		public UltraTab Tab
		{
			get { return (TabPage)this; }
		}
	}

	/// <summary>Margins around the tab pages (the designer only asks to keep them).</summary>
	public class TabPageMargins
	{
		public bool ForceSerialization { get; set; }
	}

	public partial class UltraTabControl
	{
		private TabPageMargins tabPageMargins = new TabPageMargins();

		public TabPageMargins TabPageMargins
		{
			get { return tabPageMargins; }
		}
	}
}
