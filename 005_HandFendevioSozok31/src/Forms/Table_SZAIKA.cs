using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SZAIKA の画面（SZAIKA の表を表組で入力する）
	/// </summary>
	public class Table_SZAIKA : FormMDIBaseTable
	{
		/// <summary>財産リストを選択分のみ（C213≠0）にして戻る</summary>
		private readonly System.Windows.Forms.CheckBox checkSelected = new System.Windows.Forms.CheckBox();

		public Table_SZAIKA(DataManager D) : base(D, "SZAIKA", "SZAIKA")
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
