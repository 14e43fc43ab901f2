// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the toolbars
// manager. It builds a MenuStrip (main menu bar) and ToolStrips on the form it docks within, shows
// its tools on them as ToolStrip items and raises ToolClick, BeforeToolDropdown and the activate
// events from those items. Tools are looked up by key, ignoring case.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolbars
{
	public delegate void ToolClickEventHandler(object sender, ToolClickEventArgs e);
	public delegate void ToolEventHandler(object sender, ToolEventArgs e);
	public delegate void BeforeToolDropdownEventHandler(object sender, BeforeToolDropdownEventArgs e);

	public class ToolEventArgs : EventArgs
	{
		public ToolEventArgs(ToolBase tool_) { Tool = tool_; }
		public ToolBase Tool { get; private set; }
	}

	public class ToolClickEventArgs : ToolEventArgs
	{
		public ToolClickEventArgs(ToolBase tool_, object listToolItem_) : base(tool_) { ListToolItem = listToolItem_; }
		public object ListToolItem { get; private set; }
	}

	public class BeforeToolDropdownEventArgs : ToolEventArgs
	{
		public BeforeToolDropdownEventArgs(ToolBase tool_) : base(tool_) { }
		public bool Cancel { get; set; }
	}

	/// <summary>Manages the tools and toolbars of one form.</summary>
	public partial class UltraToolbarsManager : Component, ISupportInitialize
	{
		private ContainerControl container;
		private int updateLevel = 0;

		public UltraToolbarsManager()
		{
			Tools = new RootToolsCollection(this);
			Toolbars = new UltraToolbarsCollection(this);
		}

		public UltraToolbarsManager(IContainer container_) : this()
		{
			container_.Add(this);
		}

		public RootToolsCollection Tools { get; private set; }
		public UltraToolbarsCollection Toolbars { get; private set; }

		/// <summary>The form whose top edge carries the toolbars.</summary>
		public ContainerControl DockWithinContainer
		{
			get { return container; }
			set
			{
				container = value;
				foreach (UltraToolbar toolbar in Toolbars) AttachStrip(toolbar);
				if (container != null) container.HandleDestroyed += (s, e) => CloseDropDowns();
			}
		}

		/// <summary>A menu opened from the toolbars does not outlive the form that carries them.</summary>
		private void CloseDropDowns()
		{
			foreach (UltraToolbar toolbar in Toolbars)
				foreach (ToolStripItem item in toolbar.Strip.Items)
					if (item is ToolStripDropDownItem) ((ToolStripDropDownItem)item).HideDropDown();
		}

		public event ToolClickEventHandler ToolClick;
		public event BeforeToolDropdownEventHandler BeforeToolDropdown;
		public event ToolEventHandler AfterToolActivate;
		public event ToolEventHandler AfterToolDeactivate;
		public event ToolEventHandler ToolValueChanged;

		public void BeginUpdate()
		{
			if (updateLevel++ == 0 && container != null) container.SuspendLayout();
		}

		public void EndUpdate()
		{
			if (updateLevel > 0 && --updateLevel == 0 && container != null) container.ResumeLayout();
		}

		public void BeginInit() { }
		public void EndInit() { }

		internal void AttachStrip(UltraToolbar toolbar_)
		{
			if (container == null || toolbar_.Strip.Parent == container) return;
			toolbar_.Strip.Dock = DockStyle.Top;
			container.Controls.Add(toolbar_.Strip);
			if (toolbar_.Strip is MenuStrip && container is Form) (container as Form).MainMenuStrip = (MenuStrip)toolbar_.Strip;
			// The strips go outside every other docked control: the main menu bar on top, then the
			// toolbars in the order they were added. The last one sent to the back docks outermost.
			for (int index = Toolbars.Count - 1; index >= 0; index--)
				if (!Toolbars[index].IsMainMenuBar && Toolbars[index].Strip.Parent == container) Toolbars[index].Strip.SendToBack();
			foreach (UltraToolbar toolbar in Toolbars)
				if (toolbar.IsMainMenuBar && toolbar.Strip.Parent == container) toolbar.Strip.SendToBack();
		}

		internal void OnToolClick(ToolBase tool_)
		{
			if (ToolClick != null) ToolClick(this, new ToolClickEventArgs(tool_, null));
		}

		internal bool OnBeforeToolDropdown(ToolBase tool_)
		{
			BeforeToolDropdownEventArgs e = new BeforeToolDropdownEventArgs(tool_);
			if (BeforeToolDropdown != null) BeforeToolDropdown(this, e);
			return !e.Cancel;
		}

		internal void OnAfterToolActivate(ToolBase tool_)
		{
			if (AfterToolActivate != null) AfterToolActivate(this, new ToolEventArgs(tool_));
		}

		internal void OnAfterToolDeactivate(ToolBase tool_)
		{
			if (AfterToolDeactivate != null) AfterToolDeactivate(this, new ToolEventArgs(tool_));
		}

		internal void OnToolValueChanged(ToolBase tool_)
		{
			if (ToolValueChanged != null) ToolValueChanged(this, new ToolEventArgs(tool_));
		}
	}

	/// <summary>Properties shared by a root tool and every instance of it on toolbars and menus.</summary>
	public class ToolPropsBase
	{
		internal List<ToolBase> instances = new List<ToolBase>();
		private string caption = string.Empty;
		private bool enabled = true;
		private bool visible = true;
		internal bool isChecked;

		public string Caption
		{
			get { return caption; }
			set { caption = value ?? string.Empty; Refresh(); }
		}

		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Refresh(); }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Refresh(); }
		}

		public string Category { get; set; }

		private string toolTipText = string.Empty;

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value ?? string.Empty; Refresh(); }
		}

		internal void Refresh()
		{
			foreach (ToolBase tool in instances) tool.RefreshItem();
		}
	}

	public partial class SharedProps : ToolPropsBase
	{
	}

	/// <summary>Properties of one placement of a tool.</summary>
	public class InstanceProps
	{
		private ToolBase owner;
		private bool isFirstInGroup;

		internal InstanceProps(ToolBase owner_) { owner = owner_; }

		/// <summary>Puts a separator line in front of the tool.</summary>
		public bool IsFirstInGroup
		{
			get { return isFirstInGroup; }
			set { isFirstInGroup = value; owner.RefreshItem(); }
		}
	}

	/// <summary>A tool: the root one lives in the manager's Tools, instances are placed on toolbars and menus.</summary>
	public abstract class ToolBase
	{
		internal UltraToolbarsManager manager;
		internal ToolBase root;
		internal ToolStripItem item;
		internal ToolStripSeparator separator;

		protected ToolBase(string key_)
		{
			Key = key_;
			SharedProps = new SharedProps();
			InstanceProps = new InstanceProps(this);
		}

		public string Key { get; private set; }
		public SharedProps SharedProps { get; private set; }
		public InstanceProps InstanceProps { get; private set; }

		/// <summary>Screen rectangle of this tool's item, or of the first shown instance for a root tool.</summary>
		public Rectangle Bounds
		{
			get
			{
				ToolStripItem shown = item;
				if (shown == null || shown.Owner == null)
				{
					shown = null;
					foreach (ToolBase instance in SharedProps.instances)
						if (instance.item != null && instance.item.Owner != null && instance.item.Visible) { shown = instance.item; break; }
				}
				if (shown == null) return Rectangle.Empty;
				return shown.Owner.RectangleToScreen(shown.Bounds);
			}
		}

		internal ToolBase CreateInstance(UltraToolbarsManager manager_, bool inMenu_)
		{
			ToolBase instance = (ToolBase)MemberwiseClone();
			instance.root = this;
			instance.manager = manager_;
			instance.InstanceProps = new InstanceProps(instance);
			instance.separator = null;
			instance.item = instance.CreateItem(inMenu_);
			instance.item.Click += (s, e) => instance.OnItemClick();
			instance.item.MouseEnter += (s, e) => manager_.OnAfterToolActivate(instance);
			instance.item.MouseLeave += (s, e) => manager_.OnAfterToolDeactivate(instance);
			instance.AfterCreate();
			SharedProps.instances.Add(instance);
			instance.RefreshItem();
			return instance;
		}

		protected abstract ToolStripItem CreateItem(bool inMenu_);

		internal virtual void AfterCreate() { }

		internal virtual void OnItemClick()
		{
			manager.OnToolClick(this);
		}

		internal virtual void RefreshItem()
		{
			if (item == null) return;
			item.Text = SharedProps.Caption;
			item.Enabled = SharedProps.Enabled;
			item.Visible = SharedProps.Visible;
			item.ToolTipText = SharedProps.ToolTipText;
			if (separator != null) separator.Visible = SharedProps.Visible && InstanceProps.IsFirstInGroup;
			else if (InstanceProps.IsFirstInGroup && item.Owner != null)
			{
				separator = new ToolStripSeparator();
				item.Owner.Items.Insert(item.Owner.Items.IndexOf(item), separator);
				separator.Visible = SharedProps.Visible;
			}
		}
	}

	public class ButtonTool : ToolBase
	{
		public ButtonTool(string key_) : base(key_) { }

		protected override ToolStripItem CreateItem(bool inMenu_)
		{
			return inMenu_ ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
		}
	}

	public class LabelTool : ToolBase
	{
		public LabelTool(string key_) : base(key_) { }

		protected override ToolStripItem CreateItem(bool inMenu_)
		{
			return new ToolStripLabel();
		}
	}

	/// <summary>A button that stays pressed: each click flips Checked before ToolClick is raised.</summary>
	public class StateButtonTool : ToolBase
	{
		public StateButtonTool(string key_) : base(key_) { }

		public bool Checked
		{
			get { return SharedProps.isChecked; }
			set
			{
				if (SharedProps.isChecked == value) return;
				SharedProps.isChecked = value;
				SharedProps.Refresh();
				// A change of the state, by a click or by the program, raises ToolClick (the program
				// swallows the click its own change makes where it must)
				UltraToolbarsManager owner = manager ?? (SharedProps.instances.Count > 0 ? SharedProps.instances[0].manager : null);
				if (owner == null) return;
				owner.OnToolValueChanged(this);
				owner.OnToolClick(this);
			}
		}

		protected override ToolStripItem CreateItem(bool inMenu_)
		{
			return inMenu_ ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripButton();
		}

		internal override void OnItemClick()
		{
			Checked = !Checked;
		}

		internal override void RefreshItem()
		{
			base.RefreshItem();
			if (item is ToolStripMenuItem) ((ToolStripMenuItem)item).Checked = SharedProps.isChecked;
			else if (item is ToolStripButton) ((ToolStripButton)item).Checked = SharedProps.isChecked;
		}
	}

	/// <summary>A tool that drops down a menu of other tools.</summary>
	public class PopupMenuTool : ToolBase
	{
		public PopupMenuTool(string key_) : base(key_)
		{
			Tools = new ToolsCollection(this);
		}

		/// <summary>Tools on this menu.</summary>
		public ToolsCollection Tools { get; private set; }

		internal ToolStripItemCollection DropDownItems
		{
			get { return ((ToolStripDropDownItem)item).DropDownItems; }
		}

		protected override ToolStripItem CreateItem(bool inMenu_)
		{
			return inMenu_ ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
		}

		internal override void AfterCreate()
		{
			// An instance has its own item, so it gets its own copies of the menu's tools.
			ToolsCollection rootTools = Tools;
			Tools = new ToolsCollection(this);
			foreach (ToolBase tool in rootTools) Tools.AddTool(tool.Key);
			ToolStripDropDownItem dropDownItem = (ToolStripDropDownItem)item;
			dropDownItem.DropDownOpening += (s, e) =>
			{
				if (!manager.OnBeforeToolDropdown(this)) dropDownItem.HideDropDown();
			};
		}

		internal override void OnItemClick()
		{
			// Opening a menu is not a tool click.
		}

		/// <summary>Closes the menu and the menus it was opened from.</summary>
		public void ClosePopup()
		{
			foreach (ToolBase tool in SharedProps.instances)
			{
				ToolStripDropDownItem dropDownItem = tool.item as ToolStripDropDownItem;
				if (dropDownItem == null || !dropDownItem.DropDown.Visible) continue;
				ToolStripItem current = dropDownItem;
				while (current != null)
				{
					if (current is ToolStripDropDownItem) ((ToolStripDropDownItem)current).HideDropDown();
					current = current.OwnerItem;
				}
			}
		}
	}

	/// <summary>A tool that drops down a control (for example a list) instead of a menu.</summary>
	public class PopupControlContainerTool : ToolBase
	{
		private Control control;

		public PopupControlContainerTool(string key_) : base(key_) { }

		public Control Control
		{
			get { return control; }
			set { control = value; foreach (ToolBase tool in SharedProps.instances) ((PopupControlContainerTool)tool).Host(); }
		}

		protected override ToolStripItem CreateItem(bool inMenu_)
		{
			return inMenu_ ? (ToolStripItem)new ToolStripMenuItem() : new ToolStripDropDownButton();
		}

		internal override void AfterCreate()
		{
			ToolStripDropDownItem dropDownItem = (ToolStripDropDownItem)item;
			dropDownItem.DropDown = new ToolStripDropDown();
			Host();
			dropDownItem.DropDownOpening += (s, e) =>
			{
				if (!manager.OnBeforeToolDropdown(this)) { dropDownItem.HideDropDown(); return; }
				ToolStripControlHost host = dropDownItem.DropDown.Items.Count > 0 ? dropDownItem.DropDown.Items[0] as ToolStripControlHost : null;
				if (host != null) host.Size = ((PopupControlContainerTool)root).control.Size;
			};
		}

		private void Host()
		{
			ToolStripDropDownItem dropDownItem = item as ToolStripDropDownItem;
			Control shown = ((PopupControlContainerTool)(root ?? this)).control;
			if (dropDownItem == null || shown == null) return;
			dropDownItem.DropDown.Items.Clear();
			dropDownItem.DropDown.Items.Add(new ToolStripControlHost(shown) { AutoSize = false, Size = shown.Size });
		}

		internal override void OnItemClick()
		{
		}

		public void ClosePopup()
		{
			foreach (ToolBase tool in SharedProps.instances)
			{
				ToolStripItem current = tool.item;
				while (current != null)
				{
					if (current is ToolStripDropDownItem) ((ToolStripDropDownItem)current).HideDropDown();
					current = current.OwnerItem;
				}
			}
		}
	}

	/// <summary>Tools looked up by key, ignoring case.</summary>
	public abstract class KeyedToolsCollection : IEnumerable
	{
		protected List<ToolBase> list = new List<ToolBase>();

		public ToolBase this[string key_]
		{
			get
			{
				ToolBase tool = Find(key_);
				if (tool == null) throw new KeyNotFoundException("Tool not found: " + key_);
				return tool;
			}
		}

		public ToolBase this[int index_] { get { return list[index_]; } }

		public int Count { get { return list.Count; } }

		public bool Exists(string key_) { return Find(key_) != null; }

		internal ToolBase Find(string key_)
		{
			foreach (ToolBase tool in list)
				if (string.Equals(tool.Key, key_, StringComparison.OrdinalIgnoreCase)) return tool;
			return null;
		}

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	/// <summary>The manager's own tools: every tool placed on a toolbar or menu is first added here.</summary>
	public partial class RootToolsCollection : KeyedToolsCollection
	{
		private UltraToolbarsManager manager;

		internal RootToolsCollection(UltraToolbarsManager manager_) { manager = manager_; }

		public void Add(ToolBase tool_)
		{
			if (Exists(tool_.Key)) throw new ArgumentException("Key already exists: " + tool_.Key);
			tool_.manager = manager;
			list.Add(tool_);
		}

		public void AddRange(ToolBase[] tools_)
		{
			foreach (ToolBase tool in tools_) Add(tool);
		}
	}

	/// <summary>Tools placed on one toolbar or popup menu.</summary>
	public partial class ToolsCollection : KeyedToolsCollection
	{
		private UltraToolbar toolbar;
		private PopupMenuTool popup;

		internal ToolsCollection(UltraToolbar toolbar_) { toolbar = toolbar_; }
		internal ToolsCollection(PopupMenuTool popup_) { popup = popup_; }

		/// <summary>Places the manager's tool of that key here and returns the placed instance.</summary>
		public ToolBase AddTool(string key_)
		{
			UltraToolbarsManager manager = toolbar != null ? toolbar.manager : popup.manager;
			if (popup != null && popup.item == null)
			{
				// A root menu only records its tools; each instance builds items from them.
				ToolBase rootTool = manager.Tools[key_];
				list.Add(rootTool);
				foreach (ToolBase instance in popup.SharedProps.instances) ((PopupMenuTool)instance).Tools.AddTool(key_);
				return rootTool;
			}
			bool inMenu = popup != null || (toolbar != null && toolbar.IsMainMenuBar);
			ToolBase tool = manager.Tools[key_].CreateInstance(manager, inMenu);
			list.Add(tool);
			if (popup != null) popup.DropDownItems.Add(tool.item);
			else toolbar.Strip.Items.Add(tool.item);
			tool.RefreshItem();
			return tool;
		}

		public void AddToolRange(string[] keys_)
		{
			foreach (string key in keys_) AddTool(key);
		}
	}

	public class ToolbarSettings
	{
		private UltraToolbar owner;
		private Appearance appearance = new Appearance();

		internal ToolbarSettings(UltraToolbar owner_) { owner = owner_; }

		public DefaultableBoolean AllowCustomize { get; set; }
		public DefaultableBoolean AllowDockBottom { get; set; }
		public DefaultableBoolean AllowDockLeft { get; set; }
		public DefaultableBoolean AllowDockRight { get; set; }
		public DefaultableBoolean AllowDockTop { get; set; }
		public DefaultableBoolean AllowFloating { get; set; }
		public DefaultableBoolean AllowHiding { get; set; }

		/// <summary>Colours of the toolbar strip (BackColor is applied when the strip is laid out).</summary>
		public Appearance Appearance
		{
			get { return appearance; }
			set { appearance = value ?? new Appearance(); }
		}

		/// <summary>True stretches the strip over the whole row.</summary>
		public DefaultableBoolean FillEntireRow
		{
			get { return owner.Strip.Stretch ? DefaultableBoolean.True : DefaultableBoolean.False; }
			set { owner.Strip.Stretch = value != DefaultableBoolean.False; }
		}
	}

	/// <summary>A toolbar: a ToolStrip on the manager's form, or its MenuStrip when it is the main menu bar.</summary>
	public partial class UltraToolbar
	{
		internal UltraToolbarsManager manager;
		private bool visible = true;

		public UltraToolbar(string key_) : this(key_, false) { }

		internal UltraToolbar(string key_, bool isMainMenuBar_)
		{
			Key = key_;
			IsMainMenuBar = isMainMenuBar_;
			Strip = isMainMenuBar_ ? new MenuStrip() : new ToolStrip();
			Strip.Paint += (s, e) => Settings.Appearance.ApplyTo(Strip);
			Settings = new ToolbarSettings(this);
			Tools = new ToolsCollection(this);
		}

		public string Key { get; private set; }
		public bool IsMainMenuBar { get; set; }
		public ToolsCollection Tools { get; private set; }
		public ToolbarSettings Settings { get; private set; }
		internal ToolStrip Strip { get; private set; }

		public string Text
		{
			get { return Strip.Text; }
			set { Strip.Text = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; Strip.Visible = value; }
		}

		public int DockedRow { get; set; }
		public int DockedColumn { get; set; }
	}

	/// <summary>The manager's toolbars, looked up by key ignoring case.</summary>
	public class UltraToolbarsCollection : IEnumerable
	{
		private UltraToolbarsManager manager;
		private List<UltraToolbar> list = new List<UltraToolbar>();

		internal UltraToolbarsCollection(UltraToolbarsManager manager_) { manager = manager_; }

		public UltraToolbar this[string key_]
		{
			get
			{
				foreach (UltraToolbar toolbar in list)
					if (string.Equals(toolbar.Key, key_, StringComparison.OrdinalIgnoreCase)) return toolbar;
				throw new KeyNotFoundException("Toolbar not found: " + key_);
			}
		}

		public UltraToolbar this[int index_] { get { return list[index_]; } }

		public int Count { get { return list.Count; } }

		public bool Exists(string key_)
		{
			foreach (UltraToolbar toolbar in list)
				if (string.Equals(toolbar.Key, key_, StringComparison.OrdinalIgnoreCase)) return true;
			return false;
		}

		public void Add(UltraToolbar toolbar_)
		{
			toolbar_.manager = manager;
			list.Add(toolbar_);
			manager.AttachStrip(toolbar_);
		}

		public void AddRange(UltraToolbar[] toolbars_)
		{
			foreach (UltraToolbar toolbar in toolbars_) Add(toolbar);
		}

		public UltraToolbar AddToolbar(string key_)
		{
			UltraToolbar toolbar = new UltraToolbar(key_);
			Add(toolbar);
			return toolbar;
		}

		/// <summary>Adds the main menu bar, shown as the form's MenuStrip.</summary>
		public UltraToolbar AddMainMenuBar(string key_)
		{
			UltraToolbar toolbar = new UltraToolbar(key_, true);
			Add(toolbar);
			return toolbar;
		}

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}
}
