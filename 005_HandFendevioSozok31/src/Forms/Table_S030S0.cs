/*
 * Opens the S030S0 grid screen but overrides tab creation so the table tabs sit in the right panel
 * of a fill-docked SplitContainer. The left panel of that container starts collapsed, and the
 * container is a public field so its docking can be changed from outside.
 */
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// S030S0 の画面（S030S0 の表を表組で入力する）。表のタブは分割パネルの右に置く
	/// </summary>
	public class Table_S030S0 : FormMDIBaseTable
	{
		/// <summary>表のタブを置く分割パネル（dpi が 96 でないときメイン画面が Dock を外す）</summary>
		public SplitContainer splitContainer1;

		protected override TabControl CreateTabControl()
		{
			splitContainer1 = new SplitContainer();
			splitContainer1.Dock = DockStyle.Fill;
			splitContainer1.Panel1Collapsed = true;
			this.panel1.Controls.Add(splitContainer1);
			TabControl tab = new TabControl();
			splitContainer1.Panel2.Controls.Add(tab);
			return tab;
		}

		public Table_S030S0(DataManager D) : base(D, "S030S0", "S030S0")
		{
		}
	}
}
