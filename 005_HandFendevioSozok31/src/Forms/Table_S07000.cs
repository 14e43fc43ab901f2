/*
 * Opens the S07000 grid screen, with the tab-creation override supplying an Infragistics
 * UltraTabControl. The control is kept in a public field so its layout can be changed from
 * outside.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S07000 の画面（S07000 の表を表組で入力する）
	/// </summary>
	public class Table_S07000 : FormMDIBaseTable
	{
		/// <summary>表のタブ（dpi が 96 でないときメイン画面が Dock を外す）</summary>
		public Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;

		protected override System.Windows.Forms.TabControl CreateTabControl()
		{
			ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			return ultraTabControl1;
		}

		public Table_S07000(DataManager D) : base(D, "S07000", "S07000")
		{
		}
	}
}
