// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the tabbed MDI
// manager, a Windows Forms TabControl strip at the top of the MDI parent with one tab per child
// form; choosing a tab activates its form.
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabbedMdi
{
	public partial class UltraTabbedMdiManager : Component, ISupportInitialize
	{
		private Form mdiParent;
		private bool enabled = true;
		private TabControl strip = new TabControl();
		private bool syncing = false;

		public UltraTabbedMdiManager()
		{
			strip.Dock = DockStyle.Top;
			strip.Height = 24;
			strip.SelectedIndexChanged += (s, e) =>
			{
				if (!syncing && strip.SelectedTab != null) ((Form)strip.SelectedTab.Tag).Activate();
			};
		}

		public UltraTabbedMdiManager(IContainer container_) : this() { container_.Add(this); }

		public Form MdiParent
		{
			get { return mdiParent; }
			set
			{
				if (mdiParent != null) mdiParent.MdiChildActivate -= MdiChildActivate;
				mdiParent = value;
				if (mdiParent == null) return;
				mdiParent.Controls.Add(strip);
				// The tabs dock inside the other docked controls, just above the MDI client area.
				strip.BringToFront();
				foreach (Control control in mdiParent.Controls)
					if (control is MdiClient) { control.BringToFront(); control.ControlRemoved += MdiChildActivate; }
				mdiParent.MdiChildActivate += MdiChildActivate;
				Sync();
			}
		}

		/// <summary>False hides the tabs; the child forms stay as they are.</summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; Sync(); }
		}

		public void BeginInit() { }
		public void EndInit() { }

		/// <summary>A child became active or closed (the last one closing activates none).</summary>
		private void MdiChildActivate(object sender, EventArgs e)
		{
			Sync();
		}

		/// <summary>Makes the tabs match the open child forms and selects the active one.</summary>
		private void Sync()
		{
			if (mdiParent == null) return;
			syncing = true;
			// Mono's TabControl takes the keys when its selected tab changes: while the tabs are rebuilt
			// it cannot, so the keys stay in the active form's cell.
			strip.Enabled = false;
			try
			{
				strip.TabPages.Clear();
				foreach (Form child in mdiParent.MdiChildren)
				{
					if (child.IsDisposed || child.Disposing || !child.Visible) continue;
					TabPage page = new TabPage(child.Text) { Tag = child };
					strip.TabPages.Add(page);
					if (child == mdiParent.ActiveMdiChild) strip.SelectedTab = page;
				}
				strip.Visible = enabled && strip.TabPages.Count > 0;
			}
			finally
			{
				strip.Enabled = true;
				syncing = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) strip.Dispose();
			base.Dispose(disposing);
		}
	}
}
