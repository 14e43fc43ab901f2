// Stand-in for the cloud accounting-data link library (DataIntegrationForCloud.dll), which can't be had.
// DataIntegrationManager (002) loads it by reflection and uses only the members below. There is no cloud
// here: accounts and the linked data live in a local folder (<common directory>/DataIntegrationForCloud/<user>/),
// a sign-in is refused unless the account was registered through RegisterAccount, and a link stores the
// case's data set there (Upload) and reads it back (Download).
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;

namespace Hand.Fendevio.DataIntegrationForCloud
{
    public delegate string[] ShowDialogProxyEventHandler();
    public delegate bool ShowDialogLoginEventHandler(bool isStart2StepAuth_, object dicInstance_, Assembly dicDispAssembly_, Form parentForm_);
    public delegate void VisibleLogoutToolbarEventHandler(object ultraToolbarsManager_);

    public class DataIntegrationForCloud : IDisposable
    {
        private readonly string rootDirectory;
        private readonly Assembly dispAssembly;
        private readonly object ultraToolbarsManager;
        private string userID = null;

        /// <summary>プロキシの認証情報を求める（この代替はネットワークを使わないので呼ばない）</summary>
        public event ShowDialogProxyEventHandler ShowDialogProxy;
        /// <summary>サインインしていないときにログイン画面を求める</summary>
        public event ShowDialogLoginEventHandler ShowDialogLogin;
        /// <summary>サインインしたときにログアウトツールバーの表示を求める</summary>
        public event VisibleLogoutToolbarEventHandler VisibleLogoutToolbar;

        public DataIntegrationForCloud(bool isDebug_, string commonDirectory_, bool isUseProxyServer_, Assembly dicDispAssembly_, int product_, object ultraToolbarsManager_)
        {
            this.rootDirectory = Path.Combine(commonDirectory_, "DataIntegrationForCloud");
            this.IsUseProxyServer = isUseProxyServer_;
            this.dispAssembly = dicDispAssembly_;
            this.ultraToolbarsManager = ultraToolbarsManager_;
            this.ProductID = product_.ToString();
        }

        public string ProductID { get; set; }
        public string ProductVersion { get; set; }
        public string XBRLVersion { get; set; }
        public bool IsUseProxyServer { get; set; }

        public bool IsLogin
        {
            get { return this.userID != null; }
        }

        /// <summary>
        /// アカウントを登録する。ID が空か、ファイル名に使えない文字を含むか、登録済みなら false
        /// </summary>
        public bool RegisterAccount(string userID_, string password_)
        {
            if (!IsValidID(userID_) || string.IsNullOrEmpty(password_)) return false;
            string file = AccountFile(userID_);
            if (File.Exists(file)) return false;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            File.WriteAllText(file, Hash(userID_, password_));
            return true;
        }

        /// <summary>
        /// サインインする。登録したアカウントとパスワードが合うときだけ true
        /// </summary>
        public bool SignIn(string userID_, string password_)
        {
            if (!IsValidID(userID_) || !File.Exists(AccountFile(userID_))) return false;
            if (File.ReadAllText(AccountFile(userID_)) != Hash(userID_, password_ ?? string.Empty)) return false;
            this.userID = userID_;
            if (this.VisibleLogoutToolbar != null) this.VisibleLogoutToolbar(this.ultraToolbarsManager);
            return true;
        }

        public void Logout()
        {
            this.userID = null;
        }

        /// <summary>
        /// 連動したデータの名前（新しい順）
        /// </summary>
        public string[] GetDataList(Form parentForm_)
        {
            if (!this.EnsureLogin(parentForm_)) return new string[0];
            DirectoryInfo dir = new DirectoryInfo(this.DataDirectory);
            if (!dir.Exists) return new string[0];
            return dir.GetFiles("*.xml").OrderByDescending(f => f.LastWriteTimeUtc).Select(f => Path.GetFileNameWithoutExtension(f.Name)).ToArray();
        }

        /// <summary>
        /// 案件のデータセットを連動先に保存し、その名前を返す
        /// </summary>
        public string Upload(DataSet data_, Form parentForm_)
        {
            if (!this.EnsureLogin(parentForm_)) throw new InvalidOperationException("サインインしていません。");
            Directory.CreateDirectory(this.DataDirectory);
            string name = DateTime.Now.ToString("yyyyMMddHHmmssfff");
            data_.WriteXml(Path.Combine(this.DataDirectory, name + ".xml"), XmlWriteMode.WriteSchema);
            return name;
        }

        /// <summary>
        /// 連動先に保存したデータセットを読む
        /// </summary>
        public DataSet Download(string name_, Form parentForm_)
        {
            if (!this.EnsureLogin(parentForm_)) throw new InvalidOperationException("サインインしていません。");
            string file = Path.Combine(this.DataDirectory, name_ + ".xml");
            if (!IsValidID(name_) || !File.Exists(file)) throw new FileNotFoundException("連動したデータがありません。", name_);
            DataSet data = new DataSet();
            data.ReadXml(file, XmlReadMode.ReadSchema);
            return data;
        }

        public void Dispose()
        {
            this.Logout();
        }

        private bool EnsureLogin(Form parentForm_)
        {
            if (!this.IsLogin && this.ShowDialogLogin != null) this.ShowDialogLogin(false, this, this.dispAssembly, parentForm_);
            return this.IsLogin;
        }

        private string DataDirectory
        {
            get { return Path.Combine(this.rootDirectory, this.userID, this.ProductID ?? string.Empty); }
        }

        private string AccountFile(string userID_)
        {
            return Path.Combine(this.rootDirectory, userID_, "account");
        }

        private static bool IsValidID(string id_)
        {
            return !string.IsNullOrEmpty(id_) && id_ != "." && id_ != ".." && id_.IndexOfAny(Path.GetInvalidFileNameChars()) < 0;
        }

        private static string Hash(string userID_, string password_)
        {
            using (SHA256 sha = SHA256.Create())
            {
                return BitConverter.ToString(sha.ComputeHash(Encoding.UTF8.GetBytes(userID_ + "\n" + password_)));
            }
        }
    }
}
