/*
 * Protects My Number entry with a per-case password and keeps the encrypted My Number data in step
 * with the cloud account held in LinkD. PreProcessOpenMynumberInput unlocks or creates the cipher
 * password and then fetches numbers that exist only in the cloud. SignInCloud signs in and then
 * uploads. UploadMyNumber always downloads first, and both directions stop while the cipher
 * password is empty. MakeXMLDataSub prepares LinkD.mynumberT; its row count decides whether there
 * is anything to transfer, and each transfer passes _dataManager.myHash.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using Hand.Fendevio.FendevioCipher;
using Hand.Fendevio.MahoujinCommon2;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// マイナンバー：入力の前のパスワード、クラウドへのサインイン・パスワードの変更・サインアウトと、クラウドとの同期
	/// </summary>
	public partial class FormMainBase
	{
		private const string MYNUMBER_TITLE = "マイナンバー";

		/// <summary>クラウドにサインインしている</summary>
		protected bool IsCloudSignIn
		{
			// False when no data manager exists yet, so early callers get "signed out" rather than
			// an exception.
			get { return this._dataManager != null && this._dataManager.LinkD.IsLogin; }
		}

		/// <summary>マイナンバーのサインイン状態を情報バー（マイナンバー状態）に出す（製品で上書きできる）</summary>
		protected virtual void ChangeMynumberSininState()
		{
			// The status tool exists only where the toolbar defines it; otherwise nothing is
			// shown.
			if (this.ultraToolbarsManager1.Tools.Exists("マイナンバー状態"))
			{
				this.ultraToolbarsManager1.Tools["マイナンバー状態"].SharedProps.Caption = this.IsCloudSignIn
					? "クラウド：サインイン中（" + this._dataManager.LinkD.UserID + "）"
					: "クラウド：サインインしていません";
			}
		}

		/// <summary>
		/// マイナンバー入力の前の確認。データが開いていて読み取り専用でなく、マイナンバーのデータを開けたら true。
		/// 案件にまだパスワードが無ければ決めてもらい、あれば入れてもらって暗号文を開く。
		/// サインインしていれば、クラウドにだけあるマイナンバーを受ける
		/// </summary>
		protected bool PreProcessOpenMynumberInput()
		{
			// Returns false without any dialog when no data is open or the data is read-only.
			if (!this._dataManager.IsDataAlive || this._dataManager.IsReadOnly)
			{
				return false;
			}
			// A non-empty password means the cipher data is already unlocked, so the dialogs are
			// skipped and only the download runs.
			if (this._dataManager.CipherD.GetPassword() == string.Empty)
			{
				// Without cipher data the case has no password yet, so a new one is set instead of
				// asked for.
				bool isNew = !this._dataManager.HasCipherData;
				using (DialogPassword dlg = isNew
					? new DialogPassword("DialogPasswordSetting", "マイナンバーのパスワードの設定", false, false, true)
					: new DialogPassword("DialogPasswordInputSozok", "マイナンバーのパスワード", false, true, false))
				{
					this.SetPasswordDialogHelp(dlg);
					// Loops until a password is accepted or the dialog is cancelled; a wrong
					// password shows a warning and reopens the same dialog.
					while (true)
					{
						if (dlg.ShowDialog(this) != DialogResult.OK)
						{
							return false;
						}
						if (isNew)
						{
							// A new password changes the case, so Modified is raised to get it
							// saved.
							this._dataManager.CipherD.SetNewPassword(dlg.NewPassword);
							this._dataManager.Modified = true;
							break;
						}
						// An existing password is checked by actually opening the cipher data with
						// it.
						if (this._dataManager.OpenCipherData(dlg.Password))
						{
							break;
						}
						MessageManager.SimpleMessageShow(MYNUMBER_TITLE, "パスワードが違います。", string.Empty, string.Empty, MessageIconType.Warning);
					}
				}
			}
			this.DownloadMyNumbers();
			return true;
		}

		/// <summary>
		/// クラウドにサインインする（利用者IDとパスワード。新規登録もできる）。
		/// サインインできて、案件のマイナンバーのデータが開いていれば、そのマイナンバーをクラウドに送る
		/// </summary>
		protected bool SignInCloud(ForgetPasswordType forgetPasswordType_)
		{
			// Already signed in counts as success, with no dialog and no upload.
			if (this.IsCloudSignIn)
			{
				return true;
			}
			using (DialogPassword dlg = new DialogPassword("DialogCloudSignIn", "クラウドにサインイン", true, true, false))
			{
				this.SetPasswordDialogHelp(dlg);
				// Each failed attempt reopens the dialog; only cancel leaves the loop and returns
				// false.
				while (dlg.ShowDialog(this) == DialogResult.OK)
				{
					// With register ticked, the ID is registered first and then signed in with the
					// same ID and password; a failed registration skips sign-in.
					if (dlg.IsRegister && !this._dataManager.LinkD.Register(dlg.UserID, dlg.Password))
					{
						MessageManager.SimpleMessageShow(dlg.Text, "この利用者IDは登録できません。", "すでに使われています。", string.Empty, MessageIconType.Warning);
						continue;
					}
					if (this._dataManager.LinkD.SignIn(dlg.UserID, dlg.Password))
					{
						this.ChangeMynumberSininState();
						// The upload's result is not checked; it returns false with no message
						// when no cipher data is open, and sign-in still succeeds.
						this.UploadMyNumber();
						return true;
					}
					MessageManager.SimpleMessageShow(dlg.Text, "利用者IDかパスワードが違います。", string.Empty, string.Empty, MessageIconType.Warning);
				}
			}
			return false;
		}

		/// <summary>サインインしている利用者のクラウドのパスワードを変える</summary>
		protected void ChangePassword()
		{
			if (!this.IsCloudSignIn)
			{
				MessageManager.SimpleMessageShow("パスワードの変更", "クラウドにサインインしていません。");
				return;
			}
			using (DialogPassword dlg = new DialogPassword("DialogPasswordChange", "パスワードの変更", false, true, true))
			{
				this.SetPasswordDialogHelp(dlg);
				// Repeats until the change succeeds or the dialog is cancelled.
				while (dlg.ShowDialog(this) == DialogResult.OK)
				{
					if (this._dataManager.LinkD.ChangePassword(dlg.Password, dlg.NewPassword))
					{
						MessageManager.SimpleMessageShow(dlg.Text, "パスワードを変更しました。");
						return;
					}
					MessageManager.SimpleMessageShow(dlg.Text, "今のパスワードが違います。", string.Empty, string.Empty, MessageIconType.Warning);
				}
			}
		}

		/// <summary>サインアウトする（データの見出しのメニューに戻る）</summary>
		protected void SignOut()
		{
			this._dataManager.LinkD.SignOut();
			// After sign-out the menu falls back to the header menu, and enabled states are
			// recalculated for the new state.
			this.MenuType = menuType.HEADER;
			this.ChangeMynumberSininState();
			this.MenuEnableSet();
		}

		/// <summary>
		/// 案件の人とマイナンバーをクラウドに送り、返ったクラウドのIDを人に付ける。
		/// サインインしていて、マイナンバーのデータが開いているときだけ（開く前に送ると、クラウドのマイナンバーを空で上書きする）
		/// </summary>
		public bool UploadMyNumber()
		{
			// Any missing precondition returns false without contacting the cloud.
			if (!this.IsCloudSignIn || !this._dataManager.IsDataAlive || this._dataManager.CipherD.GetPassword() == string.Empty)
			{
				return false;
			}
			// 手元に無いマイナンバーを先に受ける（空のまま送ってクラウドのものを消さないよう）
			this.DownloadMyNumbers();
			// An empty outgoing table after UPDATA mode means there is nothing to send.
			this.MakeXMLDataSub(modeType.UPDATA);
			if (this._dataManager.LinkD.mynumberT.mynumber.Rows.Count == 0)
			{
				return false;
			}
			this._dataManager.LinkD.Upload(this._dataManager.myHash);
			this.SetReturnCloudId();
			// Attaching the returned cloud IDs changes the case, so it is marked for saving.
			this._dataManager.Modified = true;
			return true;
		}

		/// <summary>
		/// マイナンバーを載せる帳票（第1表・第1表の付表1・贈与税の申告書）の人の、手元に無いマイナンバーをクラウドから受ける
		/// </summary>
		private void DownloadMyNumbers()
		{
			// Each of the three report IDs is passed as both the id and the title.
			foreach (string id in new string[] { "S01000", "S010F1", "KSA010" })
			{
				this.DownloadMyNumber(id, id);
			}
		}

		/// <summary>
		/// 帳票 id_ の人のうち、クラウドのIDがあって手元にマイナンバーの無い人のマイナンバーをクラウドから受け、マイナンバーのデータに加える
		/// </summary>
		public void DownloadMyNumber(string id_, string title_)
		{
			// Unlike the upload, this needs only sign-in and an unlocked cipher, not open data.
			if (!this.IsCloudSignIn || this._dataManager.CipherD.GetPassword() == string.Empty)
			{
				return;
			}
			this.MakeXMLDataSub(modeType.REMOTE, id_, title_);
			if (this._dataManager.LinkD.mynumberT.mynumber.Rows.Count == 0)
			{
				return;
			}
			Dictionary<string, string[]> hash = this._dataManager.myHash;
			// After Download, hash is keyed by cloud ID and element 3 of each value holds a local
			// My Number ID, as the matching below reads it.
			this._dataManager.LinkD.Download(hash);
			DataTable number1 = this._dataManager.CipherD.T.Tables["NUMBER1"];
			// The keys are copied to a new list because entries are removed inside the loop;
			// removing from a dictionary while enumerating it would throw.
			foreach (string cloudID in new List<string>(hash.Keys))
			{
				foreach (DataRow row in number1.Rows)
				{
					// An entry is dropped when a local row already has its cloud ID or, when
					// element 3 is non-empty, the same local ID. For example, cloud IDs A and B
					// with a local row holding A leave only B.
					if ((string)row["mynumber_id_cloud"] == cloudID || (hash[cloudID][3] != string.Empty && (string)row["mynumber_id"] == hash[cloudID][3]))
					{
						hash.Remove(cloudID);
						break;
					}
				}
			}
			// When nothing is new, nothing is changed and the Modified flags stay as they were.
			if (hash.Count == 0)
			{
				return;
			}
			// The rows added here are then found below by their empty mynumber_id.
			this.SetMyNumberFromCloudToMyNumberData();
			// 受けた行に手元のマイナンバーのIDを付ける（人の行のIDで引けるように）
			foreach (DataRow row in number1.Rows)
			{
				string[] values;
				// Only rows with an empty local ID whose cloud ID is still in hash get element 3
				// as their ID; rows already linked are left alone.
				if ((string)row["mynumber_id"] == string.Empty && hash.TryGetValue((string)row["mynumber_id_cloud"], out values))
				{
					row["mynumber_id"] = values[3];
				}
			}
			// Both the cipher data and the case are marked so the new numbers get saved.
			this._dataManager.CipherD.Modified = true;
			this._dataManager.Modified = true;
		}
	}
}
