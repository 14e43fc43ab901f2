// Stand-in for the Infragistics Windows Forms controls (no registry serves them): more of the shared
// appearance object (font name, border colour, theme transparency), kept for the owner control to read.
namespace Infragistics.Win
{
	public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }

	public partial class FontData
	{
		public string Name { get; set; }
	}

	public partial class Appearance
	{
		public System.Drawing.Color BorderColor { get; set; } = System.Drawing.Color.Empty;
		public Alpha ThemedElementAlpha { get; set; }
	}
}
