/*
 * Opens the KZKIHO table as a grid screen and carries a settable common MessageManager for whoever
 * opens it.
 */
using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// KZKIHO の画面（KZKIHO の表を表組で入力する）
	/// </summary>
	public class Table_KZKIHO : FormMDIBaseTable
	{
		public Table_KZKIHO(DataManager D) : base(D, "KZKIHO", "KZKIHO")
		{
		}

		/// <summary>メイン画面のメッセージ（Lambda 共通のメッセージ）</summary>
		public Hand.Fendevio.FendevioCommon2.MessageManager MessageManagerLambda { get; set; }
	}
}
