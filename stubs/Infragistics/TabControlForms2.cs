// Stand-in for the Infragistics Windows Forms controls (no registry serves them): what the input forms
// call on the tab control — the selected tab as a tab (its position and key), also for pages added
// straight to TabPages; a tab by its key.
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public partial class UltraTab
	{
		/// <summary>A page added to TabPages without a tab of the Tabs collection.</summary>
		private TabPage plainPage;

		/// <summary>The key the designer gives the tab.</summary>
		public string Key { get; set; }

		/// <summary>The position of the tab (in Tabs, or among the pages for a page without a tab).</summary>
		public int Index
		{
			get
			{
				if (owner == null) return -1;
				if (plainPage != null) return owner.TabPages.IndexOf(plainPage);
				return owner.Tabs.tabs.IndexOf(this);
			}
		}

		/// <summary>The tab of a page of the control.</summary>
		public static implicit operator UltraTab(TabPage page_)
		{
			if (page_ == null) return null;
			UltraTabControl control = page_.Parent as UltraTabControl;
			if (control != null)
			{
				foreach (UltraTab tab in control.Tabs.tabs)
				{
					if (tab.TabPage == page_) return tab;
				}
			}
			return new UltraTab { owner = control, plainPage = page_ };
		}

		/// <summary>The page of the tab.</summary>
		public static implicit operator TabPage(UltraTab tab_)
		{
			if (tab_ == null) return null;
			return tab_.plainPage ?? tab_.TabPage;
		}
	}

	public partial class UltraTabControl
	{
		/// <summary>The tab whose page is shown.</summary>
		public new UltraTab SelectedTab
		{
			get { return base.SelectedTab; }
			set { base.SelectedTab = value; }
		}
	}

	public partial class UltraTabsCollection
	{
		/// <summary>The tab with the key (null if none).</summary>
		public UltraTab this[string key_]
		{
			get { return tabs.Find(tab_ => tab_.Key == key_); }
		}
	}
}
