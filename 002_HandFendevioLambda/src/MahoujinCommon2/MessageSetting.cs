/*
 * Holds one message definition that MessageManager looks up by ID. It carries the title, the main
 * and detail text with argument placeholders, the button IDs to lay out, the ID for Enter and the
 * ID returned when the dialog closes without a button.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// メッセージ一件の定義。本文・詳細の {0}, {1}… に MessageShow の引数が入る
	/// </summary>
	public class MessageSetting : Component {
		public string ID { get; set; } = "";
		public string Title { get; set; } = "";
		public string MessageMain { get; set; } = "";
		public string MessageDetail { get; set; } = "";
		public MessageIconType IconType { get; set; }
		/// <summary>並べるボタンの ID</summary>
		public List<string> Button { get; set; } = new List<string>();
		/// <summary>Enter で押されるボタンの ID</summary>
		public string AcceptButton { get; set; } = "";
		/// <summary>Esc・閉じるで返るボタンの ID</summary>
		public string CancelButton { get; set; } = "";
		public string CheckBoxText { get; set; } = "";
	}
}
