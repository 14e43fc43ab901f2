// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the font part of
// the shared appearance object, and the small enums the main window's designer code sets.
namespace Infragistics.Win
{
	public partial class Appearance
	{
		private FontData fontData = new FontData();

		/// <summary>Font changes a caller sets; the owner applies them to its control's font.</summary>
		public FontData FontData
		{
			get { return fontData; }
		}
	}

	public partial class FontData
	{
		/// <summary>"True" or "False" (the designer writes the bold flag as a string).</summary>
		public string BoldAsString { get; set; } = "Default";
		public float SizeInPoints { get; set; }

	}

	/// <summary>Look of buttons drawn in tab and toolbar areas.</summary>
	public enum UIElementButtonStyle { Default, Office2003BorderlessToolbarButton }

	/// <summary>Horizontal alignment of text.</summary>
	public enum HAlign { Default }
}

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabCloseButtonLocation { Default, HeaderArea }

	public enum TabStyle { Default, VisualStudio2005 }
}
