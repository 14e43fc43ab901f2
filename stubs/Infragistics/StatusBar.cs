// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the status bar,
// a Windows Forms StatusStrip.
namespace Infragistics.Win.UltraWinStatusBar
{
	public class UltraStatusBar : System.Windows.Forms.StatusStrip
	{
	}
}
