// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the check editor,
// a Windows Forms CheckBox that the designer initialises like the other editors.
using System.ComponentModel;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraCheckEditor : CheckBox, ISupportInitialize
	{
		public void BeginInit() { }
		public void EndInit() { }
	}
}
