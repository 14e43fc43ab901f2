/*
 * Holds the session with the personal-number cloud service. SignIn stores the user, the customer
 * ID and the returned token in Hash, and later calls such as Upload and Download pass Hash.
 * mynumberT is the shared exchange table: callers fill it before Upload or Download, and the
 * results are copied into a dictionary the caller supplies.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using MyNumberCloud;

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

		/// <summary>クラウドとやりとりする個人の情報（送る前に作り、受けた後に読む）</summary>
		public MyNumberDataSet mynumberT { get; set; } = new MyNumberDataSet();

		private readonly CloudServer server = new CloudServer();

		/// <summary>クラウドに利用者を登録する。使われているIDなら false</summary>
		public bool Register(string userID_, string password_) {
			return server.Register(userID_, password_);
		}

		/// <summary>
		/// クラウドにサインインする。できれば UserID・CustomerID・Hash（接続の鍵）を覚えて IsLogin にする
		/// </summary>
		public bool SignIn(string userID_, string password_) {
			string customerID;
			string token = server.SignIn(userID_, password_, out customerID);
			// A null token means failure. IsLogin turns false, but UserID, CustomerID and Hash
			// from an earlier sign-in are left unchanged.
			IsLogin = token != null;
			if (IsLogin) {
				UserID = userID_;
				CustomerID = customerID;
				Hash = token;
			}
			return IsLogin;
		}

		/// <summary>サインインしている利用者のパスワードを変える</summary>
		public bool ChangePassword(string oldPassword_, string newPassword_) {
			// When not signed in, the server is not called and the result is false.
			return IsLogin && server.ChangePassword(Hash, UserID, oldPassword_, newPassword_);
		}

		public void SignOut() {
			// Clears the session fields even when not signed in; UserID is kept.
			if (IsLogin) server.SignOut(Hash);
			IsLogin = false;
			Hash = string.Empty;
			CustomerID = string.Empty;
		}

		/// <summary>
		/// mynumberT の個人の情報をクラウドに送る。myHash_ にマイナンバーのID → [0] クラウドのID を入れる
		/// </summary>
		public void Upload(Dictionary<string, string[]> myHash_) {
			foreach (KeyValuePair<string, string> kvp in server.Upload(Hash, mynumberT.mynumber)) {
				// An existing entry with the same key is overwritten, and each value is a
				// one-element array.
				myHash_[kvp.Key] = new string[] { kvp.Value };
			}
		}

		/// <summary>
		/// mynumberT のクラウドのIDの個人をクラウドから受ける。myHash_ にクラウドのID →
		/// [0] マイナンバー、[1] 削除日、[2] 氏名、[3] マイナンバーのID を入れる
		/// </summary>
		public void Download(Dictionary<string, string[]> myHash_) {
			List<string> ids = new List<string>();
			// The IDs are taken from every row of mynumber, in row order.
			foreach (DataRow row in mynumberT.mynumber.Rows) ids.Add((string)row["mynumber_id_cloud"]);
			foreach (DataRow row in server.Download(Hash, ids).Rows) {
				// A missing text cell becomes an empty string. deletedate becomes year/month/day
				// text only when it holds a DateTime; otherwise it is empty.
				myHash_[(string)row["mynumber_id_cloud"]] = new string[] {
					row["mynumber"] as string ?? string.Empty,
					row["deletedate"] is System.DateTime ? ((System.DateTime)row["deletedate"]).ToString("yyyy/MM/dd") : string.Empty,
					row["name"] as string ?? string.Empty,
					row["mynumber_id"] as string ?? string.Empty };
			}
		}
	}
}
