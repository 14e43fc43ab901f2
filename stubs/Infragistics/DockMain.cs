// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the docking-area
// controls that a main window's designer code places on the form (docking area, dockable window,
// auto-hide control, unpinned tab areas). Here the dock manager docks its panes' controls itself,
// so these are plain hidden containers that only hold what the designer code puts in them.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A container the designer code sizes and fills; it stays hidden.</summary>
	public abstract class DockAreaControlBase : Panel
	{
		protected DockAreaControlBase()
		{
			this.Visible = false;
		}
	}

	public class WindowDockingArea : DockAreaControlBase
	{
	}

	public class DockableWindow : DockAreaControlBase
	{
	}

	public class AutoHideControl : DockAreaControlBase
	{
	}

	public class UnpinnedTabArea : DockAreaControlBase
	{
	}
}
