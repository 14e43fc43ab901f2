/*
 * Declares a private struct nested in the form class that holds an integer index, two more
 * integers and a string.
 */
using System;

using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinToolbars;
using Infragistics.Win.Misc;
using Infragistics.Win.UltraWinTabControl;
using Infragistics.Win.UltraWinDock;
using Infragistics.Win.UltraWinTree;
using Infragistics.Win.UltraWinTabbedMdi;


using System.Management;

namespace Hand.Fendevio.Sozok31
{
	public partial class Table_Z00000 : FormMDIBaseSozok2
	{
		/// <summary>
		/// Copies of this struct are independent, and a default instance holds zero in each int
		/// field and null in the string field.
		/// </summary>
		private struct Str_KTOKUT
		{
			public int Index;
			public int C2;
			public int C4;
			public string C11;
		}
	}
}
