namespace Hand.Fendevio.MahoujinLog
{
	/// <summary>
	/// マイナンバーのバックアップ・リストア（MahoujinLogControl が保存先フォルダを伝えます）
	/// </summary>
	public class MahoujinMyNumberBackupRestore
	{
		/// <summary>マイナンバーの保存先フォルダ</summary>
		public string IsMyNumberFolderPath { get; set; }
	}
}
