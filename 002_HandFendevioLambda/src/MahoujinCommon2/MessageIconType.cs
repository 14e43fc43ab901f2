/*
 * Names the four icon kinds that a MessageSetting can declare.
 */
namespace Hand.Fendevio.MahoujinCommon2 {
	/// <summary>
	/// メッセージのアイコン
	/// </summary>
	public enum MessageIconType {
		Information,
		Question,
		Warning,
		Error,
	}
}
