// Stand-in for the Infragistics Windows Forms controls (no registry serves them): button, group box
// and label of Infragistics.Win.Misc, each a plain Windows Forms control.
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.Misc
{
	public class UltraButton : Button
	{
	}

	public class UltraGroupBox : GroupBox, ISupportInitialize
	{
		public void BeginInit() { SuspendLayout(); }
		public void EndInit() { ResumeLayout(false); }
	}

	public class UltraLabel : Label
	{
		private Appearance appearance = new Appearance();

		/// <summary>Colours of the label; set them before assigning, as the designer does.</summary>
		public Appearance Appearance
		{
			get { return appearance; }
			set
			{
				appearance = value ?? new Appearance();
				appearance.ApplyTo(this);
				if (appearance.TextAlign.HasValue) TextAlign = appearance.TextAlign.Value;
			}
		}

		/// <summary>Whether an application style would override the appearance; the stand-in has none.</summary>
		public bool UseAppStyling { get; set; }

		/// <summary>Space around the text: Width left and right, Height top and bottom.</summary>
		public new Size Padding
		{
			get { return new Size(base.Padding.Left, base.Padding.Top); }
			set { base.Padding = new System.Windows.Forms.Padding(value.Width, value.Height, value.Width, value.Height); }
		}
	}
}
