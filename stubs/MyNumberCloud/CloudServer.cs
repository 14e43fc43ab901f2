// Local stand-in for the my-number cloud service, a server that can't be had here.
// It keeps, in one XML file in StoreDirectory, the accounts registered through the program and the
// personal records each account sends, and hands the records back by their cloud id. Sign-in checks
// the password against the stored account (PBKDF2 hash); there are no built-in accounts or answers.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Security.Cryptography;

namespace MyNumberCloud
{
	public class CloudServer
	{
		/// <summary>Folder holding the stand-in's store (MyNumberCloud.xml).</summary>
		public static string StoreDirectory { get; set; } =
			Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "MyNumberCloudStandIn");

		private static readonly Dictionary<string, string> sessions = new Dictionary<string, string>();
		private static readonly object storeLock = new object();

		private static string StorePath { get { return Path.Combine(StoreDirectory, "MyNumberCloud.xml"); } }

		private static DataSet NewStore()
		{
			DataSet ds = new DataSet("MyNumberCloud");
			DataTable a = ds.Tables.Add("account");
			foreach (string c in new[] { "user_id", "customer_id", "salt", "hash" }) a.Columns.Add(c, typeof(string));
			DataTable r = ds.Tables.Add("record");
			foreach (string c in new[] { "customer_id", "mynumber_id_cloud", "mynumber_id", "name", "name_kn", "address", "mynumber" })
				r.Columns.Add(c, typeof(string));
			r.Columns.Add("birth", typeof(DateTime));
			r.Columns.Add("deletedate", typeof(DateTime));
			return ds;
		}

		private static DataSet Load()
		{
			DataSet ds = NewStore();
			if (File.Exists(StorePath)) ds.ReadXml(StorePath, XmlReadMode.IgnoreSchema);
			return ds;
		}

		private static void Save(DataSet ds)
		{
			Directory.CreateDirectory(StoreDirectory);
			ds.WriteXml(StorePath, XmlWriteMode.WriteSchema);
		}

		private static string Hash(string password, string salt)
		{
			using (var kdf = new Rfc2898DeriveBytes(password, Convert.FromBase64String(salt), 10000, HashAlgorithmName.SHA256))
				return Convert.ToBase64String(kdf.GetBytes(32));
		}

		private static DataRow FindAccount(DataSet ds, string userId)
		{
			foreach (DataRow row in ds.Tables["account"].Rows)
				if ((string)row["user_id"] == userId) return row;
			return null;
		}

		/// <summary>Registers an account. False when the user id is taken or a value is empty.</summary>
		public bool Register(string userId, string password)
		{
			if (string.IsNullOrEmpty(userId) || string.IsNullOrEmpty(password)) return false;
			lock (storeLock)
			{
				DataSet ds = Load();
				if (FindAccount(ds, userId) != null) return false;
				byte[] salt = new byte[16];
				using (var rng = RandomNumberGenerator.Create()) rng.GetBytes(salt);
				string s = Convert.ToBase64String(salt);
				ds.Tables["account"].Rows.Add(userId, Guid.NewGuid().ToString(), s, Hash(password, s));
				Save(ds);
				return true;
			}
		}

		/// <summary>Signs in. Returns a session token and the customer id, or null when the account or password is wrong.</summary>
		public string SignIn(string userId, string password, out string customerId)
		{
			customerId = null;
			lock (storeLock)
			{
				DataRow account = FindAccount(Load(), userId ?? string.Empty);
				if (account == null || password == null || Hash(password, (string)account["salt"]) != (string)account["hash"]) return null;
				customerId = (string)account["customer_id"];
				string token = Guid.NewGuid().ToString("N");
				sessions[token] = customerId;
				return token;
			}
		}

		/// <summary>Changes the password of a signed-in account after checking the old one.</summary>
		public bool ChangePassword(string token, string userId, string oldPassword, string newPassword)
		{
			if (string.IsNullOrEmpty(newPassword)) return false;
			lock (storeLock)
			{
				DataSet ds = Load();
				DataRow account = FindAccount(ds, userId ?? string.Empty);
				string customerId;
				if (account == null || !sessions.TryGetValue(token ?? string.Empty, out customerId) || customerId != (string)account["customer_id"]) return false;
				if (Hash(oldPassword ?? string.Empty, (string)account["salt"]) != (string)account["hash"]) return false;
				account["hash"] = Hash(newPassword, (string)account["salt"]);
				Save(ds);
				return true;
			}
		}

		public void SignOut(string token)
		{
			lock (storeLock) sessions.Remove(token ?? string.Empty);
		}

		private static string Customer(string token)
		{
			string customerId;
			if (!sessions.TryGetValue(token ?? string.Empty, out customerId)) throw new UnauthorizedAccessException("not signed in");
			return customerId;
		}

		/// <summary>
		/// Keeps the records sent (columns as the program's mynumber table). A record whose cloud id is
		/// already the account's is replaced; others get a new cloud id. Returns local id to cloud id.
		/// </summary>
		public Dictionary<string, string> Upload(string token, DataTable records)
		{
			var result = new Dictionary<string, string>();
			lock (storeLock)
			{
				string customerId = Customer(token);
				DataSet ds = Load();
				DataTable store = ds.Tables["record"];
				foreach (DataRow src in records.Rows)
				{
					string cloudId = src["mynumber_id_cloud"] as string;
					DataRow dest = null;
					foreach (DataRow r in store.Rows)
						if ((string)r["customer_id"] == customerId && (string)r["mynumber_id_cloud"] == cloudId) dest = r;
					if (dest == null)
					{
						dest = store.NewRow();
						dest["customer_id"] = customerId;
						dest["mynumber_id_cloud"] = Guid.NewGuid().ToString();
						store.Rows.Add(dest);
					}
					foreach (DataColumn c in store.Columns)
					{
						if (c.ColumnName == "customer_id" || c.ColumnName == "mynumber_id_cloud" || !records.Columns.Contains(c.ColumnName)) continue;
						dest[c.ColumnName] = src[c.ColumnName];
					}
					result[src["mynumber_id"] as string ?? string.Empty] = (string)dest["mynumber_id_cloud"];
				}
				Save(ds);
			}
			return result;
		}

		/// <summary>Hands back the account's records with the given cloud ids (unknown ids are left out).</summary>
		public DataTable Download(string token, IEnumerable<string> cloudIds)
		{
			lock (storeLock)
			{
				string customerId = Customer(token);
				DataTable store = Load().Tables["record"];
				DataTable result = store.Clone();
				var wanted = new HashSet<string>(cloudIds);
				foreach (DataRow r in store.Rows)
					if ((string)r["customer_id"] == customerId && wanted.Contains((string)r["mynumber_id_cloud"])) result.ImportRow(r);
				return result;
			}
		}
	}
}
