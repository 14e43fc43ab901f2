using System.ComponentModel;

namespace Hand.Fendevio.MyNumberAPI {
	/// <summary>
	/// マイナンバーのクラウドとのつながりの状態（サインインした利用者・データのID・権限）
	/// </summary>
	public class LinkDataManager : Component {
		public string CustomerID { get; set; } = string.Empty;
		public string CustomerIDLambda { get; set; } = string.Empty;
		public string DataID { get; set; } = string.Empty;
		public string Hash { get; set; } = string.Empty;
		/// <summary>閲覧の権限（クラウドが返す文字列のまま）</summary>
		public string IsAccessAuthority { get; set; } = string.Empty;
		/// <summary>編集の権限（クラウドが返す文字列のまま）</summary>
		public string IsEditAuthority { get; set; } = string.Empty;
		public bool IsGroupAuthority { get; set; } = true;
		public bool IsLogin { get; set; }
		/// <summary>メニューからサインインした</summary>
		public bool IsMenuSignIn { get; set; } = true;
		public bool IsUseProxyServer { get; set; }
		public string PaID { get; set; } = string.Empty;
		public string Password { get; set; } = string.Empty;
		public string ProxyPassword { get; set; }
		public string ProxyUserName { get; set; }
		public string UserID { get; set; } = string.Empty;
		public string VerifyKey { get; set; } = string.Empty;
	}
}
