/*
 * Pairs a report window's name with the window size remembered for it in the program settings.
 */
using System.Drawing;

namespace Hand.Fendevio.Lambda {
	/// <summary>
	/// 帳票の画面ごとに覚えておく大きさ（プログラムの設定に保存する）
	/// </summary>
	public class FormSettingItem {
		/// <summary>画面の名前（"ID_区分"）</summary>
		public string FormName { get; set; } = string.Empty;
		public Size Size { get; set; }
	}
}
