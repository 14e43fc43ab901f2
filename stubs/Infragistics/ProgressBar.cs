// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the progress bar,
// a Windows Forms ProgressBar.
namespace Infragistics.Win.UltraWinProgressBar
{
	public enum ProgressBarStyle { Segmented, Continuous }

	public class UltraProgressBar : System.Windows.Forms.ProgressBar
	{
		private ProgressBarStyle style = ProgressBarStyle.Segmented;

		public new ProgressBarStyle Style
		{
			get { return style; }
			set
			{
				style = value;
				base.Style = value == ProgressBarStyle.Continuous ? System.Windows.Forms.ProgressBarStyle.Continuous : System.Windows.Forms.ProgressBarStyle.Blocks;
			}
		}
	}
}
