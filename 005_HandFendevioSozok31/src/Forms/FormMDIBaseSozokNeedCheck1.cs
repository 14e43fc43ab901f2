using Hand.Fendevio.Lambda;

namespace Hand.Fendevio.Sozok31
{
	/// <summary>
	/// 画面を離れるときだけ検証する画面（財産リストなど）の基本クラス。メイン画面は画面を替える・
	/// 閉じる前に入力を確定し、IsNeedCheck_Deactivate が true（誤りあり）なら留まる。
	/// </summary>
	public class FormMDIBaseSozokNeedCheck1 : FormMDIBaseSozokBase
	{
		public FormMDIBaseSozokNeedCheck1()
		{
		}

		public FormMDIBaseSozokNeedCheck1(DataManager D_) : base(D_)
		{
		}

		/// <summary>画面を離れるときの検証。true なら誤りがあり画面に留まる</summary>
		public virtual bool IsNeedCheck_Deactivate()
		{
			return !FormValidating();
		}
	}
}
