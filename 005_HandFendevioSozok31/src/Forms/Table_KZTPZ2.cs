using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// KZTPZ2 の画面（KZTPZ2 の表の、キー C2 のレコードの行を表組で入力する）
	/// </summary>
	public class Table_KZTPZ2 : FormMDIBaseTable
	{
		/// <summary>表のタブ（dpi が 96 でないときメイン画面が Dock を外す）</summary>
		public System.Windows.Forms.TabControl tabControl1;

		protected override System.Windows.Forms.TabControl CreateTabControl()
		{
			tabControl1 = new System.Windows.Forms.TabControl();
			return tabControl1;
		}

		public Table_KZTPZ2(DataManager D, int C2_) : base(D, "KZTPZ2", "KZTPZ2", "C2", C2_)
		{
		}
	}
}
