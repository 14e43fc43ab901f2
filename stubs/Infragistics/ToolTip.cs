// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the tool-tip
// manager, one Windows Forms ToolTip per control showing the title and text of its tip info.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinToolTip
{
	public class UltraToolTipInfo
	{
		private string toolTipText = string.Empty;
		private string toolTipTitle = string.Empty;
		internal List<KeyValuePair<ToolTip, Control>> shownOn = new List<KeyValuePair<ToolTip, Control>>();

		public UltraToolTipInfo() { }

		public UltraToolTipInfo(string toolTipText_, ToolTipImage toolTipImage_, string toolTipTitle_, DefaultableBoolean enabled_)
		{
			toolTipText = toolTipText_ ?? string.Empty;
			toolTipTitle = toolTipTitle_ ?? string.Empty;
			Enabled = enabled_;
		}

		public DefaultableBoolean Enabled { get; set; }

		public string ToolTipText
		{
			get { return toolTipText; }
			set { toolTipText = value ?? string.Empty; Refresh(); }
		}

		public string ToolTipTitle
		{
			get { return toolTipTitle; }
			set { toolTipTitle = value ?? string.Empty; Refresh(); }
		}

		internal void Refresh()
		{
			foreach (KeyValuePair<ToolTip, Control> pair in shownOn)
			{
				pair.Key.ToolTipTitle = toolTipTitle;
				pair.Key.SetToolTip(pair.Value, Enabled == DefaultableBoolean.False ? null : toolTipText);
			}
		}
	}

	public class UltraToolTipManager : Component
	{
		private Dictionary<Control, ToolTip> tips = new Dictionary<Control, ToolTip>();

		public UltraToolTipManager() { }
		public UltraToolTipManager(IContainer container_) { container_.Add(this); }

		/// <summary>Whether the tips show at all.</summary>
		public bool Enabled
		{
			get { return enabled; }
			set { enabled = value; foreach (ToolTip tip in tips.Values) tip.Active = value; }
		}
		private bool enabled = true;

		/// <summary>Shows the tip info when the mouse rests on the control.</summary>
		public void SetUltraToolTip(Control control_, UltraToolTipInfo info_)
		{
			ToolTip tip;
			if (!tips.TryGetValue(control_, out tip))
			{
				tip = new ToolTip();
				tip.Active = enabled;
				tips.Add(control_, tip);
			}
			info_.shownOn.Add(new KeyValuePair<ToolTip, Control>(tip, control_));
			info_.Refresh();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing) foreach (ToolTip tip in tips.Values) tip.Dispose();
			base.Dispose(disposing);
		}
	}
}
