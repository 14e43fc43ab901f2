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

namespace Infragistics.Win.UltraWinDock
{
	public delegate void BeforeNavigatorDisplayedHandler(object sender, BeforeNavigatorDisplayedEventArgs e);

	/// <summary>Before the window navigator (Ctrl+Tab list) shows; the stand-in has no navigator, so it is never raised.</summary>
	public class BeforeNavigatorDisplayedEventArgs : System.ComponentModel.CancelEventArgs
	{
	}

	public enum DockedState { Docked, Floating }

	public class DockSettings
	{
		public bool ForceSerialization { get; set; }
	}

	public class NavigatorSettings
	{
		public Appearance ItemDescriptionAreaAppearance { get; set; }
		public string MdiListCaption { get; set; }
		public Appearance SelectedItemAppearance { get; set; }
	}

	public partial class DockableControlPane
	{
		/// <summary>The stand-in docks every pane on an edge of the form; none floats.</summary>
		public DockedState DockedState
		{
			get { return DockedState.Docked; }
		}

		/// <summary>Keeps the pane shown on its edge (the stand-in's panes never auto-hide, so they stay as they are).</summary>
		public void Pin()
		{
		}
	}

	public partial class UltraDockManager
	{
		private DockSettings defaultGroupSettings = new DockSettings();
		private DockSettings defaultPaneSettings = new DockSettings();
		private NavigatorSettings navigatorSettings = new NavigatorSettings();

		public DockSettings DefaultGroupSettings { get { return defaultGroupSettings; } }
		public DockSettings DefaultPaneSettings { get { return defaultPaneSettings; } }
		public NavigatorSettings NavigatorSettings { get { return navigatorSettings; } }
		public bool ShowCloseButton { get; set; }

		public event BeforeNavigatorDisplayedHandler BeforeNavigatorDisplayed;

		/// <summary>
		/// Applies a saved layout: for each &lt;Pane Key= Text= Dock= Size= Closed=&gt; whose key is one of the panes,
		/// its caption, docked edge, width or height and whether it is closed.
		/// </summary>
		public void LoadFromXML(string fileName_)
		{
			System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
			doc.Load(fileName_);
			foreach (System.Xml.XmlElement element in doc.GetElementsByTagName("Pane"))
			{
				DockableControlPane pane = ControlPanes[element.GetAttribute("Key")];
				if (pane == null) continue;
				if (element.HasAttribute("Text")) pane.Text = element.GetAttribute("Text");
				if (element.HasAttribute("Dock"))
					pane.Control.Dock = (DockStyle)System.Enum.Parse(typeof(DockStyle), element.GetAttribute("Dock"));
				int size;
				if (int.TryParse(element.GetAttribute("Size"), out size))
				{
					if (pane.Control.Dock == DockStyle.Left || pane.Control.Dock == DockStyle.Right) pane.Control.Width = size;
					else pane.Control.Height = size;
				}
				if (element.HasAttribute("Closed")) pane.Closed = element.GetAttribute("Closed") == "true";
			}
		}
	}
}
