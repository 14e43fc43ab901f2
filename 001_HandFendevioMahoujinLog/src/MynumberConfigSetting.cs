namespace Hand.Fendevio.MahoujinCipher
{
	/// <summary>
	/// マイナンバーの設定（MyNumber.setting の内容）
	/// </summary>
	public class MynumberConfigSetting
	{
		/// <summary>マイナンバーログの保存先フォルダ</summary>
		public string LogDirectory { get; set; }
	}
}
