// Stand-in for the Infragistics Windows Forms controls (no registry serves them): placing a tool at
// a given position of a toolbar or menu, and taking tools off again (the main window's form menus).
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public partial class ToolsCollection
	{
		/// <summary>Places the manager's tool of that key at index_ (or last) and returns the placed instance.</summary>
		public ToolBase InsertTool(int index_, string key_)
		{
			if (popup != null && popup.item == null)
			{
				// A root menu only records its tools; each instance places its own item at the index.
				ToolBase rootTool = popup.manager.Tools[key_];
				list.Insert(Math.Max(0, Math.Min(index_, list.Count)), rootTool);
				foreach (ToolBase instance in popup.SharedProps.instances) ((PopupMenuTool)instance).Tools.InsertTool(index_, key_);
				return rootTool;
			}
			ToolBase tool = AddTool(key_);
			int index = Math.Max(0, Math.Min(index_, list.Count - 1));
			list.Remove(tool);
			list.Insert(index, tool);
			if (tool.item != null && tool.item.Owner != null)
			{
				ToolStripItemCollection items = tool.item.Owner.Items;
				items.Remove(tool.item);
				// The items may hold separators too, so the new item goes in front of the tool now after it.
				if (index + 1 < list.Count && list[index + 1].item != null && items.Contains(list[index + 1].item))
					items.Insert(items.IndexOf(list[index + 1].item), tool.item);
				else
					items.Add(tool.item);
			}
			return tool;
		}

		/// <summary>Takes the placed tool of that key off this toolbar or menu.</summary>
		public void Remove(string key_)
		{
			ToolBase tool = Find(key_);
			if (tool == null) return;
			list.Remove(tool);
			if (popup != null && popup.item == null)
			{
				// A root menu only records its tools; its instances hold the placed ones.
				foreach (ToolBase instance in popup.SharedProps.instances) ((PopupMenuTool)instance).Tools.Remove(key_);
				return;
			}
			if (tool.item != null && tool.item.Owner != null) tool.item.Owner.Items.Remove(tool.item);
			if (tool.separator != null && tool.separator.Owner != null) tool.separator.Owner.Items.Remove(tool.separator);
			if (tool.root != null) tool.root.SharedProps.instances.Remove(tool);
		}

		/// <summary>Takes every placed tool off.</summary>
		public void Clear()
		{
			while (list.Count > 0) Remove(list[0].Key);
		}
	}

	public partial class RootToolsCollection
	{
		/// <summary>Removes the manager's tool of that key (its placements first).</summary>
		public void Remove(string key_)
		{
			ToolBase tool = Find(key_);
			if (tool == null) return;
			foreach (ToolBase instance in tool.SharedProps.instances.ToArray())
				if (instance.item != null && instance.item.Owner != null) instance.item.Owner.Items.Remove(instance.item);
			tool.SharedProps.instances.Clear();
			list.Remove(tool);
		}
	}
}

namespace Infragistics.Win.UltraWinToolbars
{
	/// <summary>How a tool shows: text, image or both.</summary>
	public enum ToolDisplayStyle { Default, ImageOnlyOnToolbars }

	public partial class SharedProps
	{
		/// <summary>How the tool shows. The stand-in's tools have no images, so they keep their text.</summary>
		public ToolDisplayStyle DisplayStyle { get; set; }
	}

	public partial class UltraToolbar
	{
		/// <summary>Whether the toolbar is offered in the list of toolbars the user can show or hide.</summary>
		public bool ShowInToolbarList { get; set; }
	}

	public partial class UltraToolbarsManager
	{
		private bool toolbarsVisible = true;

		/// <summary>False hides every toolbar and the menu bar; true shows again those that are Visible.</summary>
		public bool Visible
		{
			get { return toolbarsVisible; }
			set
			{
				toolbarsVisible = value;
				foreach (UltraToolbar toolbar in Toolbars) toolbar.Strip.Visible = value && toolbar.Visible;
			}
		}
	}
}
