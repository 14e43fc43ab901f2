// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the tab control,
// a Windows Forms TabControl that reports the change of the selected tab.
using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinTabControl
{
	public delegate void SelectedTabChangedEventHandler(object sender, SelectedTabChangedEventArgs e);

	public class SelectedTabChangedEventArgs : EventArgs
	{
		public SelectedTabChangedEventArgs(TabPage previousSelectedTab_, TabPage tab_)
		{
			PreviousSelectedTab = previousSelectedTab_;
			Tab = tab_;
		}

		public TabPage PreviousSelectedTab { get; private set; }
		public TabPage Tab { get; private set; }
	}

	public class UltraTabControl : TabControl
	{
		private TabPage previous;

		public event SelectedTabChangedEventHandler SelectedTabChanged;

		protected override void OnSelectedIndexChanged(EventArgs e)
		{
			base.OnSelectedIndexChanged(e);
			if (SelectedTabChanged != null) SelectedTabChanged(this, new SelectedTabChangedEventArgs(previous, SelectedTab));
			previous = SelectedTab;
		}
	}
}
