// Stand-in for the Infragistics Windows Forms controls (no registry serves them): more of the shared
// appearance object (font, border colour, theme transparency), kept for the owner control to read.
namespace Infragistics.Win
{
	public enum Alpha { Default, Opaque, Transparent, UseAlphaLevel }

	/// <summary>Font of an appearance, named as the designer sets it.</summary>
	public class FontData
	{
		public string Name { get; set; }
		public float SizeInPoints { get; set; }
		public string BoldAsString { get; set; }
	}

	public partial class Appearance
	{
		private readonly FontData fontData = new FontData();

		public FontData FontData { get { return fontData; } }
		public System.Drawing.Color BorderColor { get; set; } = System.Drawing.Color.Empty;
		public Alpha ThemedElementAlpha { get; set; }
	}
}
