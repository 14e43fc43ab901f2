/*
 * Keeps encrypted MyNumber data inside the case data. The ciphertext lives in the X_CipherData
 * item, and OpenCipherData decrypts it into CipherD with a password. SaveCipherData, called from
 * Save, encrypts it back before the storage writes the file. CipherD and LinkD are created on
 * first read, so they are never null.
 */
using System.Collections.Generic;
using Hand.Fendevio.MahoujinCipher;
using Hand.Fendevio.MyNumberAPI;

namespace Hand.Fendevio.Lambda {
	public partial class DataManager {
		/// <summary>暗号化したマイナンバーを入れる項目</summary>
		public const string CIPHER_FIELD = "X_CipherData";

		private CipherDataManager cipherD;
		private LinkDataManager linkD;

		/// <summary>マイナンバーのデータ（パスワードで開くまで空）</summary>
		public CipherDataManager CipherD {
			get { return cipherD ?? (cipherD = new CipherDataManager()); }
			set { cipherD = value; }
		}

		/// <summary>マイナンバーのクラウドとのつながり</summary>
		public LinkDataManager LinkD {
			get { return linkD ?? (linkD = new LinkDataManager()); }
			set { linkD = value; }
		}

		/// <summary>
		/// クラウドとやりとりした結果。送った後はマイナンバーのID → [0] クラウドのID、
		/// 受けた後はクラウドのID → [0] マイナンバー、[1] 削除日、[2] 氏名
		/// </summary>
		public Dictionary<string, string[]> myHash { get; set; } = new Dictionary<string, string[]>();
		/// <summary>生年月日がクラウドに送れない人（氏名、生年月日）</summary>
		public List<string[]> ListAuthorityErr { get; set; } = new List<string[]>();
		public List<string[]> ListBirthErr { get; set; } = new List<string[]>();
		/// <summary>クラウドに問い合わせたマイナンバー（帳票名、氏名、クラウドのID）</summary>
		public List<string[]> ListNotExistMynumber { get; set; } = new List<string[]>();

		/// <summary>
		/// 案件にマイナンバーの暗号文がある（パスワードが決めてある）
		/// </summary>
		public bool HasCipherData {
			// Goes through the indexer, which creates an empty X_CipherData item on first use.
			get { return this[CIPHER_FIELD].S != string.Empty; }
		}

		/// <summary>
		/// 案件のマイナンバーの暗号文をパスワードで開く。パスワードが違えば false
		/// </summary>
		public bool OpenCipherData(string password_) {
			try {
				CipherD.Open(this[CIPHER_FIELD].S, password_);
				return true;
			} catch (System.Security.Cryptography.CryptographicException) {
				// Only a cryptographic failure counts as a wrong password; other exceptions reach
				// the caller.
				return false;
			}
		}

		/// <summary>
		/// マイナンバーのデータを開いていれば、暗号化して案件の項目に入れる（保存の前）
		/// </summary>
		private void SaveCipherData() {
			// Without a password there is nothing open to encrypt, so the stored ciphertext is
			// left as it is.
			if (CipherD.GetPassword() != string.Empty) {
				this[CIPHER_FIELD].ESS = CipherD.Encrypt();
				CipherD.Modified = false;
			}
		}
	}
}
