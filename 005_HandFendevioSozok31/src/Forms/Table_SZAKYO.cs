using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// SZAKYO の画面（SZAKYO の表を表組で入力する）
	/// </summary>
	public class Table_SZAKYO : FormMDIBaseTable
	{
		public Table_SZAKYO(DataManager D) : base(D, "SZAKYO", "SZAKYO")
		{
		}

		/// <summary>共有者を入力する財産のキー（財産リストの C1。呼出し元が渡し、閉じた後に読み返す）</summary>
		public int IsC1 { get; set; }

		/// <summary>共有者の作業表を作ったときの条件（呼出し元が渡し、閉じた後に読み返す）</summary>
		public string IsJyoken { get; set; }
	}
}
