/*
 * Shows the WKYOIK work table in a sub-table screen with a "show selected only" checkbox docked on
 * top. The caller reads the checkbox through IsCheck after the form closes.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リスト-共有一括入力の画面。作業表 WKYOIK1（財産ごとの行、開いた後に CalculateDefault.MakeWorkTable_WKYOIK1 が作る）を表組で見せ、
	/// OK で閉じると呼出し元が行の財産を計算し直す
	/// </summary>
	public class Table_SZAIKA : FormMDIBaseSozokSubTable
	{
		/// <summary>財産リストを選択分のみ（C213≠0）にして戻る</summary>
		private readonly System.Windows.Forms.CheckBox checkSelected = new System.Windows.Forms.CheckBox();

		public Table_SZAIKA(DataManager D) : base(D, "WKYOIK")
		{
			checkSelected.Text = "選択分のみ表示";
			checkSelected.AutoSize = true;
			checkSelected.Dock = System.Windows.Forms.DockStyle.Top;
			this.Controls.Add(checkSelected);
		}

		/// <summary>閉じた後、財産リストを選択分のみにするか</summary>
		public bool IsCheck
		{
			get { return checkSelected.Checked; }
		}
	}
}
