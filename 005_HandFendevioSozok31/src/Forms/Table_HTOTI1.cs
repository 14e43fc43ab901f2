using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// HTOTI1 の画面（HTOTI1 の表の、キー C1 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_HTOTI1 : FormMDIBaseTable
	{
		/// <summary>表のタブ（dpi が 96 でないときメイン画面が Dock を外す）</summary>
		public Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControl1;

		protected override System.Windows.Forms.TabControl CreateTabControl()
		{
			ultraTabControl1 = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
			return ultraTabControl1;
		}

		public Table_HTOTI1(DataManager D, int C1_) : base(D, "HTOTI1", "HTOTI1", "C1", C1_)
		{
		}
	}
}
