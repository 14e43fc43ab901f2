// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the small enums the
// main window's designer code sets.
namespace Infragistics.Win
{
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
