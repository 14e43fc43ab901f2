// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the dock manager,
// which keeps panes (controls docked on its host form) by key and opens or closes them.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinDock
{
	/// <summary>A docked control that can be closed (hidden) and shown again.</summary>
	public class DockableControlPane
	{
		public DockableControlPane(string key_, Control control_)
		{
			Key = key_;
			Control = control_;
		}

		public string Key { get; private set; }
		public Control Control { get; private set; }

		public string Text
		{
			get { return Control.Text; }
			set { Control.Text = value; }
		}

		public bool Closed
		{
			get { return !Control.Visible; }
			set { Control.Visible = !value; }
		}

		public void Close() { Closed = true; }
		public void Show() { Closed = false; }
	}

	public class DockableControlPanesCollection : IEnumerable
	{
		private List<DockableControlPane> list = new List<DockableControlPane>();

		public DockableControlPane this[string key_]
		{
			get
			{
				foreach (DockableControlPane pane in list)
					if (string.Equals(pane.Key, key_, StringComparison.OrdinalIgnoreCase)) return pane;
				return null;
			}
		}

		public int Count { get { return list.Count; } }

		public void Add(DockableControlPane pane_) { list.Add(pane_); }

		public IEnumerator GetEnumerator() { return list.GetEnumerator(); }
	}

	public class UltraDockManager : Component, ISupportInitialize
	{
		public UltraDockManager() { ControlPanes = new DockableControlPanesCollection(); }
		public UltraDockManager(IContainer container_) : this() { container_.Add(this); }

		public Control HostControl { get; set; }
		public DockableControlPanesCollection ControlPanes { get; private set; }

		public void BeginInit() { }
		public void EndInit() { }
	}
}
