// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the shared
// appearance object and small enums of Infragistics.Win, applied to Windows Forms colours.
using System.Drawing;

namespace Infragistics.Win
{
	/// <summary>Colours a caller sets on a control or toolbar; the owner copies them to its Windows Forms control.</summary>
	public class Appearance
	{
		public Color BackColor { get; set; } = Color.Empty;
		public Color BackColor2 { get; set; } = Color.Empty;
		public Color ForeColor { get; set; } = Color.Empty;
		public GradientStyle BackGradientStyle { get; set; }

		internal void ApplyTo(System.Windows.Forms.Control control_)
		{
			if (!BackColor.IsEmpty) control_.BackColor = BackColor;
			if (!ForeColor.IsEmpty) control_.ForeColor = ForeColor;
		}
	}

	public enum DefaultableBoolean { Default, True, False }

	public enum GradientStyle { Default, None, Vertical, VerticalReverse, Horizontal, GlassTop, VerticalWithGlassLeft }

	public enum ToolTipImage { Default, None, Info, Warning, Error }
}
