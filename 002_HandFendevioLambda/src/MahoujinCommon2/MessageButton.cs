/*
 * Describes one button that MessageManager can show: ID is what a click returns, and Text is its
 * caption.
 */
using System.ComponentModel;

namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// メッセージのボタン定義。ID が押されたときの戻り値になる
	/// </summary>
	public class MessageButton : Component {
		public string ID { get; set; } = "";
		public string Text { get; set; } = "";
		public bool Enable { get; set; }
		public string Tooltip { get; set; } = "";
	}
}
