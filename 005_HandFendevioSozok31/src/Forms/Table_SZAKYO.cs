using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 財産リスト-共有分割財産の画面。財産の取得者の作業表（WZAKYO1、開く前に CalculateDefault.MakeWorkTable_WZAKYO1 が
	/// SZAKYO1 から写す）を表組で入力し、閉じた後に呼出し元が SZAKYO1 に書き戻す
	/// </summary>
	public class Table_SZAKYO : FormMDIBaseSozokSubTable
	{
		public Table_SZAKYO(DataManager D) : base(D, "WZAKYO")
		{
			(D.T as DB).WZAKYO1.ColumnChanged += WZAKYO1_ColumnChanged;
		}

		/// <summary>共有者を入力する財産のキー（財産リストの C1。呼出し元が渡し、閉じた後に読み返す）</summary>
		public int IsC1 { get; set; }

		/// <summary>共有者の作業表を作ったときの条件（呼出し元が渡し、閉じた後に読み返す）</summary>
		public string IsJyoken { get; set; }

		/// <summary>№ か氏名を入れたら、財産リストの分割（C151・C153）と同じく相続人から番号・内部コード・氏名を入れる</summary>
		private void WZAKYO1_ColumnChanged(object sender, DataColumnChangeEventArgs e)
		{
			if (!D.InvokeEvent) return;
			if (e.Column.ColumnName == "C101")
				CalculateCommon.SetSozokuJyoho(D, e.Row["C101"].ToString(), string.Empty, "C101", "C102", "C111", e.Row);
			else if (e.Column.ColumnName == "C111")
				CalculateCommon.SetSozokuJyoho(D, string.Empty, e.Row["C111"].ToString(), "C101", "C102", "C111", e.Row);
		}

		protected override void OnFormClosed(FormClosedEventArgs e)
		{
			(D.T as DB).WZAKYO1.ColumnChanged -= WZAKYO1_ColumnChanged;
			base.OnFormClosed(e);
		}
	}
}
