/*
 * Makes new UUID strings and encrypts text under a password. Encrypt and Decrypt must derive their
 * keys the same way, through DeriveKeys, and must agree on the byte offsets of salt, IV,
 * ciphertext and MAC. Decrypt checks the MAC before it decrypts anything.
 */
using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace Hand.Fendevio.FendevioCipher {
	/// <summary>
	/// 暗号の道具。マイナンバーの管理に使うID（UUID）を作り、マイナンバーのデータを利用者の決めたパスワードで暗号化する。
	/// 暗号文は Base64（塩16バイト・IV16バイト・AES-256-CBC の暗号文・HMAC-SHA256 32バイト）。
	/// 鍵はパスワードから PBKDF2 で作る。組み込みの鍵は無い。
	/// </summary>
	public static class CipherUtility {
		private const int SALT_SIZE = 16;
		private const int MAC_SIZE = 32;
		private const int ITERATIONS = 10000;

		/// <summary>
		/// 新しいID（UUID）を返す
		/// </summary>
		public static string UuidCreate() {
			return Guid.NewGuid().ToString();
		}

		/// <summary>
		/// 文字列をパスワードで暗号化する
		/// </summary>
		public static string Encrypt(string plainText_, string password_) {
			if (string.IsNullOrEmpty(password_)) throw new ArgumentException("パスワードがありません", "password_");
			byte[] salt = new byte[SALT_SIZE];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create()) {
				rng.GetBytes(salt);
			}
			byte[] encKey, macKey;
			// A fresh random salt on each call gives different keys and different output every
			// time, even for the same text and password.
			DeriveKeys(password_, salt, out encKey, out macKey);
			using (Aes aes = Aes.Create())
			using (MemoryStream ms = new MemoryStream()) {
				aes.Key = encKey;
				aes.GenerateIV();
				// Salt and IV are written unencrypted ahead of the ciphertext; Decrypt reads them
				// back from the same offsets.
				ms.Write(salt, 0, salt.Length);
				ms.Write(aes.IV, 0, aes.IV.Length);
				using (CryptoStream cs = new CryptoStream(ms, aes.CreateEncryptor(), CryptoStreamMode.Write)) {
					// A null text is encrypted as the empty string.
					byte[] plain = Encoding.UTF8.GetBytes(plainText_ ?? string.Empty);
					cs.Write(plain, 0, plain.Length);
					cs.FlushFinalBlock();
					// Read after FlushFinalBlock so that the padded last block is included. The
					// MAC then covers salt, IV and ciphertext together.
					byte[] body = ms.ToArray();
					byte[] mac;
					using (HMACSHA256 hmac = new HMACSHA256(macKey)) {
						mac = hmac.ComputeHash(body);
					}
					byte[] result = new byte[body.Length + mac.Length];
					Buffer.BlockCopy(body, 0, result, 0, body.Length);
					Buffer.BlockCopy(mac, 0, result, body.Length, mac.Length);
					// Example: 5 bytes of text pad to one 16-byte block, giving 16+16+16+32 = 80
					// bytes, which is 108 Base64 characters.
					return Convert.ToBase64String(result);
				}
			}
		}

		/// <summary>
		/// Encrypt で作った暗号文を戻す。パスワードが違う（改ざんされた）ときは CryptographicException
		/// </summary>
		public static string Decrypt(string cipherText_, string password_) {
			byte[] data = Convert.FromBase64String(cipherText_);
			// 64 bytes is the least that can hold salt, IV and MAC. Malformed Base64 has already
			// thrown FormatException on the line above.
			if (string.IsNullOrEmpty(password_) || data.Length < SALT_SIZE + 16 + MAC_SIZE) throw new CryptographicException("暗号文を戻せません");
			byte[] salt = new byte[SALT_SIZE];
			Buffer.BlockCopy(data, 0, salt, 0, SALT_SIZE);
			byte[] encKey, macKey;
			DeriveKeys(password_, salt, out encKey, out macKey);
			int bodyLength = data.Length - MAC_SIZE;
			byte[] mac;
			using (HMACSHA256 hmac = new HMACSHA256(macKey)) {
				mac = hmac.ComputeHash(data, 0, bodyLength);
			}
			int diff = 0;
			// Compares all 32 bytes before deciding, instead of stopping at the first mismatch.
			for (int i = 0; i < MAC_SIZE; i++) diff |= mac[i] ^ data[bodyLength + i];
			if (diff != 0) throw new CryptographicException("パスワードが違います");
			using (Aes aes = Aes.Create()) {
				aes.Key = encKey;
				byte[] iv = new byte[16];
				Buffer.BlockCopy(data, SALT_SIZE, iv, 0, 16);
				aes.IV = iv;
				using (ICryptoTransform dec = aes.CreateDecryptor()) {
					// Decrypts only the bytes between the IV and the MAC.
					byte[] plain = dec.TransformFinalBlock(data, SALT_SIZE + 16, bodyLength - SALT_SIZE - 16);
					return Encoding.UTF8.GetString(plain);
				}
			}
		}

		private static void DeriveKeys(string password_, byte[] salt_, out byte[] encKey_, out byte[] macKey_) {
			using (Rfc2898DeriveBytes kdf = new Rfc2898DeriveBytes(password_, salt_, ITERATIONS, HashAlgorithmName.SHA256)) {
				// The two calls take consecutive 32-byte pieces of one PBKDF2-SHA256 output: first
				// the AES-256 key, then the HMAC key. Swapping them in only one place would make
				// every earlier ciphertext fail to decrypt.
				encKey_ = kdf.GetBytes(32);
				macKey_ = kdf.GetBytes(32);
			}
		}
	}
}
