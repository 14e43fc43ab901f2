// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the tabs of the tab
// control as the designer builds them. Each UltraTab shows its page (a TabPage) while Visible, in the
// order of the tabs; Selected selects it. The shared-controls page is kept, not shown as a tab.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabs
{
	public enum TabLayoutStyle { SingleRowAutoSize, SingleRowFixed, SingleRowSizeToFit, MultiRowAutoSize, MultiRowFixed, MultiRowSizeToFit }
}

namespace Infragistics.Win.UltraWinTabControl
{
	/// <summary>The page of one tab.</summary>
	public partial class UltraTabPageControl : TabPage
	{
	}

	/// <summary>Controls shared by all tabs (none shown here).</summary>
	public class UltraTabSharedControlsPage : TabPage
	{
	}

	public partial class UltraTab
	{
		private UltraTabPageControl page;
		private string text;
		private bool visible = true;
		internal UltraTabControl owner;

		public UltraTabPageControl TabPage
		{
			get { return page; }
			set { page = value; if (page != null && text != null) page.Text = text; }
		}

		public string Text
		{
			get { return text; }
			set { text = value; if (page != null) page.Text = value; }
		}

		public bool Visible
		{
			get { return visible; }
			set { visible = value; if (owner != null) owner.ShowTab(this); }
		}

		public bool Selected
		{
			get { return owner != null && page != null && ((TabControl)owner).SelectedTab == page; }
			set { if (value && owner != null && visible && page != null) ((TabControl)owner).SelectedTab = page; }
		}
	}

	public partial class UltraTabsCollection
	{
		private readonly UltraTabControl owner;
		internal readonly List<UltraTab> tabs = new List<UltraTab>();

		internal UltraTabsCollection(UltraTabControl owner_) { owner = owner_; }

		public int Count { get { return tabs.Count; } }

		public UltraTab this[int index_] { get { return tabs[index_]; } }

		public void AddRange(UltraTab[] tabs_)
		{
			foreach (UltraTab tab in tabs_)
			{
				tab.owner = owner;
				tabs.Add(tab);
				owner.ShowTab(tab);
			}
		}
	}

	public partial class UltraTabControl : ISupportInitialize
	{
		private UltraTabsCollection tabsCollection;

		public UltraTabsCollection Tabs
		{
			get { return tabsCollection ?? (tabsCollection = new UltraTabsCollection(this)); }
		}

		public UltraTabSharedControlsPage SharedControlsPage { get; set; }
		public bool AllowTabClosing { get; set; }
		public DefaultableBoolean ShowPartialTabs { get; set; }
		public bool UseAppStyling { get; set; }
		public DefaultableBoolean UseOsThemes { get; set; }

		public UltraWinTabs.TabLayoutStyle TabLayoutStyle
		{
			get { return Multiline ? UltraWinTabs.TabLayoutStyle.MultiRowSizeToFit : UltraWinTabs.TabLayoutStyle.SingleRowAutoSize; }
			set { Multiline = value >= UltraWinTabs.TabLayoutStyle.MultiRowAutoSize; }
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>Shows or hides the tab's page, keeping the order of the tabs.</summary>
		internal void ShowTab(UltraTab tab_)
		{
			if (tab_.TabPage == null) return;
			bool shown = TabPages.Contains(tab_.TabPage);
			if (tab_.Visible == shown) return;
			if (!tab_.Visible)
			{
				TabPages.Remove(tab_.TabPage);
				return;
			}
			int index = 0;
			foreach (UltraTab tab in Tabs.tabs)
			{
				if (tab == tab_) break;
				if (tab.Visible && tab.TabPage != null && TabPages.Contains(tab.TabPage)) index++;
			}
			TabPages.Insert(index, tab_.TabPage);
		}

		protected override Control.ControlCollection CreateControlsInstance()
		{
			return new SharedPageSkippingCollection(this);
		}

		/// <summary>The pages of the control; the shared-controls page is not a tab.</summary>
		private class SharedPageSkippingCollection : TabControl.ControlCollection
		{
			public SharedPageSkippingCollection(TabControl owner_) : base(owner_) { }

			public override void Add(Control value)
			{
				if (value is UltraTabSharedControlsPage) return;
				base.Add(value);
			}
		}
	}
}
