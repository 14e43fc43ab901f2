// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the tabbed MDI
// manager's tabs as objects, its tab events and settings. There is one tab group (the tab strip);
// tabs are not dragged, so TabMoving, TabMoved and InitializeTabGroup are never raised.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	public delegate void MdiTabEventHandler(object sender, MdiTabEventArgs e);
	public delegate void CancelableMdiTabEventHandler(object sender, CancelableMdiTabEventArgs e);
	public delegate void MdiTabMovingEventHandler(object sender, MdiTabMovingEventArgs e);
	public delegate void MdiTabGroupEventHandler(object sender, MdiTabGroupEventArgs e);

	/// <summary>The tab of one child form.</summary>
	public class MdiTab
	{
		internal MdiTab(Form form_) { Form = form_; }
		public Form Form { get; private set; }
	}

	public class MdiTabEventArgs : EventArgs
	{
		public MdiTabEventArgs(MdiTab tab_) { Tab = tab_; }
		public MdiTab Tab { get; private set; }
	}

	public class CancelableMdiTabEventArgs : CancelEventArgs
	{
		public CancelableMdiTabEventArgs(MdiTab tab_) { Tab = tab_; }
		public MdiTab Tab { get; private set; }
	}

	public class MdiTabMovingEventArgs : CancelableMdiTabEventArgs
	{
		public MdiTabMovingEventArgs(MdiTab tab_) : base(tab_) { }
	}

	public class MdiTabGroupEventArgs : EventArgs
	{
	}

	/// <summary>The tab groups: the strip is one group while it shows tabs.</summary>
	public class MdiTabGroupsCollection
	{
		private UltraTabbedMdiManager owner;
		internal MdiTabGroupsCollection(UltraTabbedMdiManager owner_) { owner = owner_; }
		public int Count { get { return owner.HasTabs ? 1 : 0; } }
	}

	public class TabGroupSettings
	{
		public UIElementButtonStyle ButtonStyle { get; set; }
		public UltraWinTabs.TabCloseButtonLocation CloseButtonLocation { get; set; }
		public UIElementButtonStyle TabButtonStyle { get; set; }
		public UltraWinTabs.TabStyle TabStyle { get; set; }
	}

	public class TabSettings
	{
		public Appearance ActiveTabAppearance { get; set; }
		public DefaultableBoolean AllowClose { get; set; }
		public DefaultableBoolean DisplayFormIcon { get; set; }
		public DefaultableBoolean HotTrack { get; set; }
		public Appearance HotTrackTabAppearance { get; set; }
	}

	public partial class UltraTabbedMdiManager
	{
		private MdiTabEventHandler tabActivated;
		private CancelableMdiTabEventHandler tabSelecting;
		private bool hooked = false;
		private int tabUpdateLevel = 0;
		private MdiTabGroupsCollection tabGroups;
		private TabGroupSettings tabGroupSettings = new TabGroupSettings();
		private TabSettings tabSettings = new TabSettings();

		/// <summary>Raised when a child form becomes the active one.</summary>
		public event MdiTabEventHandler TabActivated
		{
			add { tabActivated += value; Hook(); }
			remove { tabActivated -= value; }
		}

		/// <summary>Raised when the user picks a tab, before its form is activated; Cancel keeps the current one.</summary>
		public event CancelableMdiTabEventHandler TabSelecting
		{
			add { tabSelecting += value; Hook(); }
			remove { tabSelecting -= value; }
		}

		public event MdiTabMovingEventHandler TabMoving;
		public event MdiTabEventHandler TabMoved;
		public event MdiTabGroupEventHandler InitializeTabGroup;

		public MdiTabGroupsCollection TabGroups
		{
			get { return tabGroups ?? (tabGroups = new MdiTabGroupsCollection(this)); }
		}

		public TabGroupSettings TabGroupSettings { get { return tabGroupSettings; } }
		public TabSettings TabSettings { get { return tabSettings; } }

		internal bool HasTabs { get { return enabled && strip.TabPages.Count > 0; } }

		/// <summary>The tab of a child form (null for a form that is not a child).</summary>
		public MdiTab TabFromForm(Form form_)
		{
			return (form_ == null || mdiParent == null || form_.MdiParent != mdiParent) ? null : new MdiTab(form_);
		}

		/// <summary>Holds the tab events while the caller rearranges the children.</summary>
		public void BeginUpdate() { tabUpdateLevel++; }
		public void EndUpdate() { if (tabUpdateLevel > 0) tabUpdateLevel--; }

		private void Hook()
		{
			if (hooked || mdiParent == null) return;
			hooked = true;
			mdiParent.MdiChildActivate += (s, e) =>
			{
				Form active = mdiParent.ActiveMdiChild;
				if (tabUpdateLevel == 0 && enabled && active != null && tabActivated != null) tabActivated(this, new MdiTabEventArgs(new MdiTab(active)));
			};
			strip.Selecting += (s, e) =>
			{
				if (syncing || tabUpdateLevel > 0 || e.TabPage == null || tabSelecting == null) return;
				CancelableMdiTabEventArgs args = new CancelableMdiTabEventArgs(new MdiTab((Form)e.TabPage.Tag));
				tabSelecting(this, args);
				e.Cancel = args.Cancel;
			};
		}
	}
}
