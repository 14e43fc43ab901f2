using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リスト-共有分割財産の画面。財産の取得者の作業表（WZAKYO1、開く前に CalculateDefault.MakeWorkTable_WZAKYO1 が
	/// SZAKYO1 から写す）を表組で入力し、閉じた後に呼出し元が SZAKYO1 に書き戻す
	/// </summary>
	public class Table_SZAKYO : FormMDIBaseTable
	{
		public Table_SZAKYO(DataManager D) : base(D, "WZAKYO", "SZAKYO")
		{
		}

		/// <summary>共有者を入力する財産のキー（財産リストの C1。呼出し元が渡し、閉じた後に読み返す）</summary>
		public int IsC1 { get; set; }

		/// <summary>共有者の作業表を作ったときの条件（呼出し元が渡し、閉じた後に読み返す）</summary>
		public string IsJyoken { get; set; }
	}
}
