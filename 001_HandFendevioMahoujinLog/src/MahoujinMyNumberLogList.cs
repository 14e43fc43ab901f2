namespace Hand.Fendevio.MahoujinLog
{
	/// <summary>
	/// マイナンバーログの一覧（MahoujinLogControl が保存先フォルダとデバッグの指定を伝えます）
	/// </summary>
	public class MahoujinMyNumberLogList
	{
		/// <summary>ログの保存先フォルダ</summary>
		public string IsMyNumberFolderPath { get; set; }

		/// <summary>デバッグ</summary>
		public bool IsDebug { get; set; }
	}
}
