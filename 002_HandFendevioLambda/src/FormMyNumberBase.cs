/*
 * Base form for My Number screens. It carries the case data, product messages and a debug flag,
 * and passes key-rebuild requests to the main window through the ClearMynumberKey event.
 */
using System.Windows.Forms;
using MessageManager = Hand.Fendevio.MahoujinCommon2.MessageManager;

namespace Hand.Fendevio.Lambda
{
	/// <summary>
	/// マイナンバーの画面の土台。案件のデータと、マイナンバーの管理キーを作り直す処理（主画面の SetMyNumberKey）を呼ぶ口を持つ
	/// </summary>
	public class FormMyNumberBase : Form
	{
		/// <summary>管理キーを作り直す（isClear_：キーを消すだけ、isAllClear_：マイナンバーのデータがあっても消す）</summary>
		public delegate void InvokeClearMynumberKey(bool isClear_, bool isAllClear_);

		/// <summary>主画面の管理キーの作り直し</summary>
		public event InvokeClearMynumberKey ClearMynumberKey;

		protected DataManager D;
		protected MessageManager messageManKobetu;
		protected bool isDebug;

		/// <summary>
		/// Leaves D, messageManKobetu and MessageMan null and isDebug false.
		/// </summary>
		public FormMyNumberBase()
		{
		}

		public FormMyNumberBase(DataManager D_, MessageManager messageManKobetu_, bool isDebug_)
		{
			this.D = D_;
			this.messageManKobetu = messageManKobetu_;
			this.isDebug = isDebug_;
		}

		/// <summary>枠組みのメッセージ</summary>
		public MessageManager MessageMan { get; set; }

		/// <summary>管理キーを作り直す（主画面がつないでいれば）</summary>
		protected void OnClearMynumberKey(bool isClear_, bool isAllClear_)
		{
			// With no subscriber the request is dropped, with no error.
			if (this.ClearMynumberKey != null)
			{
				this.ClearMynumberKey(isClear_, isAllClear_);
			}
		}
	}
}
