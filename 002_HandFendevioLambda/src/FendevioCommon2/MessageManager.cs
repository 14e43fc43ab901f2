namespace Hand.Fendevio.FendevioCommon2 {
	/// <summary>
	/// 新しい名前空間から使うメッセージマネージャ（中身は MahoujinCommon2 のもの）
	/// </summary>
	public class MessageManager : Hand.Fendevio.MahoujinCommon2.MessageManager {
	}
}
