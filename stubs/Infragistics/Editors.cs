// Stand-in for the Infragistics Windows Forms controls (no registry serves them): the numeric
// editor, a Windows Forms NumericUpDown whose value is read and set as an object.
using System;

namespace Infragistics.Win.UltraWinEditors
{
	public class UltraNumericEditor : System.Windows.Forms.NumericUpDown
	{
		public UltraNumericEditor()
		{
			Maximum = int.MaxValue;
		}

		public new object Value
		{
			get { return (int)base.Value; }
			set { base.Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToDecimal(value))); }
		}

		public object MinValue
		{
			get { return (int)Minimum; }
			set { Minimum = Convert.ToDecimal(value); }
		}

		/// <summary>Character shown in empty digit places; a spin box has none, so it is only kept.</summary>
		public char PromptChar { get; set; }
	}
}
