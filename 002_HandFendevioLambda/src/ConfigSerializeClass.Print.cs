namespace Hand.Fendevio.Lambda {
	public partial class ConfigSerializeClass {
		/// <summary>データの一覧で最後に選んだフォルダ（ファイル一覧の印刷の見出しに印字する）</summary>
		public string SelectDirectory { get; set; } = "";
	}
}
